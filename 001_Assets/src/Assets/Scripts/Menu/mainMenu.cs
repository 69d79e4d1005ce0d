/*
 * Applies the saved Sound volume at start and reuses an existing GameMenuMusic object, creating
 * one from Resources only when none is found. Mute stores and applies the setting, and guiLock is
 * a flag that menuButton reads and sets to block menu input.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum Surat { Normal=1, Gulumse=2, Agla=3, Kork=4 }

[System.Serializable]
public enum Durum { Ayakta=  1,Uc=2,Suzul=3,Otur=4 }

[System.Serializable]
public class mainMenu : MonoBehaviour
{
	public bool guiLock = false;
	
	public void Start () {
		GameObject loading = (GameObject)Resources.Load("Loading", typeof(GameObject));
		AudioListener.volume = PlayerPrefs.GetFloat("Sound",1);
		if(GameObject.Find("GameMenuMusic")==null)
		{
			GameObject theMusic = (GameObject)Instantiate(Resources.Load("GameMenuMusic"));
			theMusic.name="GameMenuMusic";
		}
		else
		{
			if(!GameObject.Find("GameMenuMusic").audio.isPlaying)GameObject.Find("GameMenuMusic").audio.Play();
		}

	}	
	/// <summary>
	/// A true state means sound on, so true stores and applies volume 1 and false stores 0, the
	/// same Sound value read in Start.
	/// </summary>
	public void Mute(bool state){
		float val;
		if(state)val=1;else val=0;
		PlayerPrefs.SetFloat("Sound", val);
		AudioListener.volume=val;
	}
}
