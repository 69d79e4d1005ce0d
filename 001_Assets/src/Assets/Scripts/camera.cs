using System;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class camera : MonoBehaviour
{
	public virtual void Start()
	{
			float ratio = UnityBuiltins.parseFloat(Screen.height) / UnityBuiltins.parseFloat(Screen.width);
			GetComponent<Camera>().orthographicSize = ratio * 3.18f;
		float posY = ratio * 3.18f;
		Vector3 vector = this.GetComponent<Camera>().transform.position;
		vector.y = posY;
		this.GetComponent<Camera>().transform.position = vector;
	}
	
}
