/*
 * Bobs the object 0.1 units up and back down forever. Start builds a rising curve and a falling
 * curve from the starting y, both with flat tangents. Update advances a clock, uses the first
 * curve for times 0 to 1 and the second for 1 to 2, then wraps.
 */
using System;
using UnityEngine;

[Serializable]
public class baloncuk : MonoBehaviour
{
	private float zaman;
	private float anihiz;
	private AnimationCurve anim;
	private Keyframe[] ks;
	private AnimationCurve anim2;
	private Keyframe[] ks2;
	
	public virtual void Start()
	{
			float yy = this.transform.position.y;
			// A random phase of 0 to 0.5 and a speed factor of 1 to 1.5 keep instances out of
			// step.
			this.zaman = UnityEngine.Random.Range(0, 0.5f);
			this.anihiz = UnityEngine.Random.Range(1f, 1.5f);
			this.ks = new Keyframe[2];
			ks[0] = new Keyframe(0, yy);
			ks[0].outTangent = 0;
			ks[1] = new Keyframe(1, yy + 0.1f);
			ks[1].outTangent = 0;
			this.anim = new AnimationCurve(this.ks);
			this.ks2 = new Keyframe[2];
			// The second curve is keyed on times 1 to 2, so it reads the same unwrapped clock as
			// the first.
			ks2[0] = new Keyframe(1, yy + 0.1f);
			ks2[0].outTangent = 0;
			ks2[1] = new Keyframe(2, yy);
			ks2[1].inTangent = 0;
			this.anim2 = new AnimationCurve(this.ks2);
	}
	
	public virtual void Update()
	{
		if (zaman >= 0)
		{
			this.zaman += Time.deltaTime * this.anihiz;
			if (this.zaman <= 1)
			{
				float yy = this.anim.Evaluate(this.zaman);
				Vector3 vector = this.transform.position;
				vector.y = yy;
				this.transform.position = vector;
			}
			else if (this.zaman > 1 && this.zaman <= 2)
			{
				float yy = this.anim2.Evaluate(this.zaman);
				Vector3 vector = this.transform.position;
				vector.y = yy;
				this.transform.position = vector;
			}
			else if (this.zaman > 2)
			{
				// For example, at speed 1.2 one cycle lasts about 1.67 s, and the frame that
				// passes 2 moves nothing.
				this.zaman = 0;
			}
		}
	}
	
}
