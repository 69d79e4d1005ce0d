/*
 * At start, multiplies the y scale by width/height; for example, a scale of 1.5 at 1920x1080
 * becomes about 2.67.
 */
using System;
using UnityEngine;

[Serializable]
public class guiOtoScale : MonoBehaviour
{
	public virtual void Start()
	{
			float ratio = (float)Screen.width / (float)Screen.height;
			float scaleY = this.transform.localScale.y * ratio;
			Vector3 vector = this.transform.localScale;
			vector.y = scaleY;
			this.transform.localScale = vector;
	}
	
}
