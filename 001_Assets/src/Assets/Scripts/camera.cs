/*
 * Sizes the orthographic camera so the visible width is 6.36 units on any aspect ratio, with the
 * view's bottom edge at y=0.
 */
using System;
using UnityEngine;

[Serializable]
public class camera : MonoBehaviour
{
	public virtual void Start()
	{
			float ratio = (float)Screen.height / (float)Screen.width;
			GetComponent<Camera>().orthographicSize = ratio * 3.18f;
		float posY = ratio * 3.18f;
		Vector3 vector = this.GetComponent<Camera>().transform.position;
		vector.y = posY;
		this.GetComponent<Camera>().transform.position = vector;
	}
	
}
