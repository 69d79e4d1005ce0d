/*
 * Start keeps one fruit child, HCeviz or Muz, chosen at random, and destroys the other. Birak
 * detaches the kept fruit and lets it fall. Update then drops it 4 units per second, turning it
 * yuvarla degrees each frame, until it is below y -2. It then destroys the fruit and this object's
 * parent. Falling stops while the game is paused or main.dalkesMod is set.
 */
using UnityEngine;

[System.Serializable]
public class maymun : MonoBehaviour {

	GameObject meyve;
	bool atildi;

	GameObject mainScript;
	float yuvarla;

	public void Start () {
		mainScript = GameObject.Find("MainScript");

		if(Random.Range(0f,1f) < 0.5f) {
			meyve = transform.Find("HCeviz").gameObject;
			Destroy(transform.Find("Muz").gameObject);
		} else {
			meyve = transform.Find("Muz").gameObject;
			Destroy(transform.Find("HCeviz").gameObject);
		}
		
		yuvarla = Random.Range(-5f,5f);
	}

	public void Update () {
		if(atildi && !(mainScript.GetComponent("pauseGameMenu") as pauseGameMenu).gamePaused && !(mainScript.GetComponent("main") as main).dalkesMod) {
			float x = meyve.transform.position.y-Time.deltaTime*4;
			Vector3 pos = meyve.transform.position;
			pos.y = x;
			meyve.transform.position = pos;
			
			meyve.transform.Rotate(0,0,yuvarla);
			
			if(meyve.transform.position.y < -2) {
				Destroy(meyve.gameObject);
				Destroy(transform.parent.gameObject);
			}
		}
	}
	
	public void Birak() {
		meyve.transform.parent = null;		
		atildi = true;
	}
	
	public void Gul() {
		audio.Play();
	}
}
