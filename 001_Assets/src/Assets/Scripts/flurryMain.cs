using UnityEngine;

[System.Serializable]
public class flurryMain : MonoBehaviour {
	
	public virtual void SendEvent(string olay){			// Ekranın ya da oyunun sonucunu Flurry'ye gönder
		FlurryAgent.LogEvent(olay);
	}
}
