/*
 * Moves the credits panel to x=0.5 and plays menu_open, or plays menu_close when state is false;
 * audio plays only in scene Tropik_20.
 */
using System;
using UnityEngine;

[Serializable]
public class credits : MonoBehaviour
{
	public virtual void ShowCredits(bool state)
	{
		if (state)
		{
				Vector3 vector = this.transform.position;
				vector.x = 0.5f;
				this.transform.position = vector;
				GetComponent<Animation>().Play("menu_open");
				if (Application.loadedLevelName == "Tropik_20")
				{
					GetComponent<AudioSource>().Play();
				}
		}
		else
		{
				GetComponent<Animation>().Play("menu_close");
		}
	}
	
}
