/*
 * After a short random delay, plays this object's animation and shifts its parent by a fixed
 * offset every frame until Dur stops it; Sil destroys the object.
 */
using System;
using UnityEngine;
public class omlet : MonoBehaviour {
	Vector3 konum;
	bool anim;
	float timer;
	public virtual void Start() {
		// The offset scales with the parent's start position: a parent x of 10 with factor 0.2
		// gives 2 units per frame, and a parent at 0 never moves on that axis.
		konum.x = transform.parent.transform.position.x*UnityEngine.Random.Range(0.1F, 0.4F);
		konum.y = transform.parent.transform.position.y*UnityEngine.Random.Range((-0.4F), 0.3F);
		timer = UnityEngine.Time.time+UnityEngine.Random.Range(0, 0.2F);
	}
	public virtual void Update() {
		// Dur sets timer to 0, so this check stays false afterwards.
		if (!(UnityEngine.Time.time<=timer) && !(timer<=0)) {
			anim = true;
			animation.Play();
		}
		if (anim) {
			float x = (transform.parent.transform.position.x+konum.x);
			Vector3 posX = transform.parent.transform.position;
			posX.x = x;
			transform.parent.transform.position = posX;
			float y = (transform.parent.transform.position.y+konum.y);
			Vector3 posY = transform.parent.transform.position;
			posY.y = y;
			transform.parent.transform.position = posY;
		}
	}
	public virtual void Dur() {
		anim = false;
		timer = 0;
	}
	public virtual void Sil() {
		UnityEngine.Object.Destroy(gameObject);
	}
	public virtual void Main() {
	}
}
