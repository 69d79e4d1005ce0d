using UnityEngine;

[System.Serializable]
public class levelBg : MonoBehaviour {
	public GameObject[] bg;		// ülkeleri göstereceğimiz array
	
	public virtual void Start () {
		for(int i=0;i<bg.Length;i++){
			// Matching compares the object name against the saved ActiveCountry. Every other
			// background is hidden.
			if(bg[i].transform.name!=PlayerPrefs.GetString("ActiveCountry","")){		// ülke oyuncunun aktif ülkesi değilse yokol
				bg[i].transform.gameObject.active=false;
				// The Particle child is turned off too, but only when it exists.
				if(bg[i].transform.Find("Particle")!=null) bg[i].transform.Find("Particle").gameObject.active=false;
			}
		}
	}
}
