/*
 * Turns mouse or touch input into menu button presses. A press raycasts from the main camera to
 * pick the object under the pointer, a drag of more than 20 pixels on either axis cancels it, and
 * the release then acts on that object by name. Each action checks guiLock on the mainMenu
 * component of this same GameObject. Loading a scene or opening credits sets the lock, so later
 * presses are ignored.
 */
using UnityEngine;

[System.Serializable]
public class menuButton : MonoBehaviour
{
	private GameObject mainScript;
	private GameObject currentBtn;
	
	private bool oneTouch;
	private Vector2 mousePos;
	

	private RaycastHit hit;

	
	public void Start(){
		GameObject.Find("FlurryMain").GetComponent<flurryMain>().SendEvent("MainMenu");
		mainScript= this.gameObject;
		
		// The SoundButton's active child mirrors the saved Sound value, so a stored 0 shows it
		// turned off.
		if(GameObject.Find("SoundButton")!=null)
		if(PlayerPrefs.GetFloat("Sound",1)>0)GameObject.Find("SoundButton").transform.Find("active").gameObject.active=true;
		else GameObject.Find("SoundButton").transform.Find("active").gameObject.active=false;

	}
	
	public void Update () {
		
		if(Input.GetKeyUp(KeyCode.Escape))if(!mainScript.GetComponent<mainMenu>().guiLock)Application.Quit();

		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0)) {
			mousePos = Input.mousePosition;
			oneTouch=true;
			
			if (Physics.Raycast (ray, out hit, 100)) {
				if(!mainScript.GetComponent<mainMenu>().guiLock)
				{
					currentBtn=hit.transform.gameObject;
					this.audio.Play();
				}
				else currentBtn=null;
			}
			else currentBtn=null;
		}
		
		if(Input.GetMouseButton(0))
		{
			// Each axis is checked on its own, so moving from (100,100) to (115,125) cancels the
			// tap because y moved 25.
			if(Mathf.Abs(mousePos.x-Input.mousePosition.x)>20)oneTouch=false;
			if(Mathf.Abs(mousePos.y-Input.mousePosition.y)>20)oneTouch=false;
		}
		
		
		if(Input.GetMouseButtonUp(0) && oneTouch==true && currentBtn!=null)
		{
			string currentName = currentBtn.transform.name; 
			
			if(currentName == "PlayButton")
			{
				if(!mainScript.GetComponent<mainMenu>().guiLock)
				{
					Instantiate(Resources.Load("Loading", typeof(GameObject)));
					mainScript.GetComponent<mainMenu>().guiLock=true;
					Application.LoadLevel("SelectCountry");

				}
			}
			
			if(currentName == "CoopButton")
			{
				if(!mainScript.GetComponent<mainMenu>().guiLock)
				{
					// Stores the current scene name in LastScene before loading Store.
					PlayerPrefs.SetString("LastScene",Application.loadedLevelName);
					Instantiate(Resources.Load("Loading", typeof(GameObject)));
					mainScript.GetComponent<mainMenu>().guiLock=true;
					Application.LoadLevel("Store");
				
				}
			}
			
			if(currentName == "CreditsButton")
			{
				if(!mainScript.GetComponent<mainMenu>().guiLock)
				{
					GameObject.Find("Credits").GetComponent<credits>().ShowCredits(true);
					mainScript.GetComponent<mainMenu>().guiLock=true;
				}
			}
			
			if(currentName == "SoundButton")
			{
				if(!mainScript.GetComponent<mainMenu>().guiLock)
				{
					// The active child is flipped first and its new state is passed to Mute, so
					// the icon and the volume change together.
					currentBtn.transform.Find("active").gameObject.active=!currentBtn.transform.Find("active").gameObject.active;
					mainScript.GetComponent<mainMenu>().Mute(currentBtn.transform.Find("active").gameObject.active);
				}
			}
		}
	}
	
}
