/*
 * Animates a score label. puanYaz sets the text, builds four two-key curves and starts zaman at 0.
 * Update then raises the label while shrinking it, holds it, and lowers it back while restoring
 * its scale before destroying it. The x scale is always the y scale times 1.4444. While zaman is
 * -1 the label stays idle.
 */
using System;
using UnityEngine;
public class puan : MonoBehaviour {
	float animSpeed = 5;
	float sure = 3f;
	float zaman = -1f;
	AnimationCurve anim;
	Keyframe[] ks;
	AnimationCurve anim2;
	Keyframe[] ks2;
	AnimationCurve anim3;
	Keyframe[] ks3;
	AnimationCurve anim4;
	Keyframe[] ks4;
	public virtual void Start() {
		Vector3 pos = transform.position;
		pos.z = -0.01F;
		transform.position = pos;
	}
	public virtual void Update() {
		if (!(zaman<0)) {
			// With animSpeed 5, each unit of zaman lasts 0.2 s: the first phase takes 0.2 s, the
			// hold from 1 to sure+1 takes 0.6 s, and the return takes 0.2 s.
			zaman = (zaman+(UnityEngine.Time.deltaTime*animSpeed));
			if (!(zaman>=1)) {
				float v = anim.Evaluate(zaman);
				Vector3 scaleY = transform.localScale;
				scaleY.y = v;
				transform.localScale = scaleY;
				float x = (anim.Evaluate(zaman)*1.4444F);
				Vector3 scaleX = transform.localScale;
				scaleX.x = x;
				transform.localScale = scaleX;
				float f = anim2.Evaluate(zaman);
				Vector3 posY = transform.position;
				posY.y = f;
				transform.position = posY;
			}
			else if (zaman<=1 || zaman>=sure+1) {
				// Between sure+1 and sure+2 the return curves are evaluated on zaman shifted back
				// into 0..1; beyond that the label is removed.
				if (!(zaman<=sure+1) && !(zaman>=sure+2)) {
					float v = anim3.Evaluate(zaman-sure-1);
					Vector3 scaleY = transform.localScale;
					scaleY.y = v;
					transform.localScale = scaleY;
					float x = (anim3.Evaluate(zaman-sure-1)*1.4444F);
					Vector3 scaleX = transform.localScale;
					scaleX.x = x;
					transform.localScale = scaleX;
					float f = anim4.Evaluate(zaman-sure-1);
					Vector3 posY = transform.position;
					posY.y = f;
					transform.position = posY;
				}
				else {
					zaman = -1;
					UnityEngine.Object.Destroy(gameObject);
				}
			}
			// z is forced to -1 on every active frame, overriding the -0.01 set in Start.
			Vector3 posZ = transform.position;
			posZ.z = -1;
			transform.position = posZ;
		}
	}
	public virtual void puanYaz(int puan) {
		float scl = 0.01F;
		// al is the rise height: the int Range excludes 150, so al runs from 0.70 to 1.49 units.
		float al = scl*UnityEngine.Random.Range(70, 150);
		((TextMesh)transform.GetComponent(typeof(TextMesh))).text = string.Empty+puan;
		zaman = 0;
		// The curves capture the current scale and height, and the return curves end at those
		// values, so the label finishes where puanYaz found it.
		ks = new Keyframe[2];
		ks[0] = new Keyframe(0, transform.localScale.y);
		ks[0].outTangent = 0;
		ks[1] = new Keyframe(1, scl);
		ks[1].outTangent = 0;
		anim = new AnimationCurve(ks);
		ks2 = new Keyframe[2];
		ks2[0] = new Keyframe(0, transform.position.y);
		ks2[0].outTangent = 0;
		ks2[1] = new Keyframe(1, transform.position.y+al);
		ks2[1].inTangent = 0;
		anim2 = new AnimationCurve(ks2);
		ks3 = new Keyframe[2];
		ks3[0] = new Keyframe(0, scl);
		ks3[0].outTangent = 0;
		ks3[1] = new Keyframe(1, transform.localScale.y);
		ks3[1].inTangent = 0;
		anim3 = new AnimationCurve(ks3);
		ks4 = new Keyframe[2];
		ks4[0] = new Keyframe(0, transform.position.y+al);
		ks4[0].outTangent = 0;
		ks4[1] = new Keyframe(1, transform.position.y);
		ks4[1].inTangent = 0;
		anim4 = new AnimationCurve(ks4);
	}
	public virtual void Main() {
	}
}
