/*
 * Pauses and resumes the game by toggling the time scale and the pause menu's x position. It also
 * shows the level number taken from the scene name. A mute setting kept in PlayerPrefs drives the
 * global audio volume and whether the mute button is visible.
 */
using System;
using UnityEngine;
public class pauseGameMenu : MonoBehaviour {
	public GameObject pauseMenu;
	public Boolean gamePaused;
	string country;
	string level;
	int score;
	GameObject menuCountry;
	GameObject menuLevel;
	GameObject muteButton;
	public virtual void Start() {
		// The scene name must contain an underscore: "X_7" gives level "7", and a name without one
		// makes the index 1 lookup throw.
		country = Application.loadedLevelName.Split(new char[] { "_"[0] })[0];
		level = Application.loadedLevelName.Split(new char[] { "_"[0] })[1];
		((GUIText)GameObject.Find("pause_level").GetComponent(typeof(GUIText))).text = "Level_:_"+level+"/20";
		AudioListener.volume = UnityEngine.PlayerPrefs.GetFloat("Sound", 1);
		muteButton = GameObject.Find("pause_btn_mute_active");
		if (UnityEngine.PlayerPrefs.GetFloat("Sound", 1)==0) muteButton.gameObject.active = false;
	}
	public virtual void pauseGame() {
		if (!gamePaused) {
			gamePaused = true;
			Time.timeScale = 0;
			showMenu(true);
		}
		else {
			gamePaused = false;
			// Unpausing restores normal speed only when main's dalkesMod is off; otherwise the
			// time scale stays at 0.
			if (!((main)transform.GetComponent(typeof(main))).dalkesMod) Time.timeScale = 1;
			showMenu(false);
		}
	}
	public virtual void showMenu(Boolean state) {
		if (state) {
			Vector3 pos = pauseMenu.transform.position;
			// The menu is shown or hidden by its x position alone: 0.5 when paused, 20 otherwise.
			pos.x = 0.5F;
			pauseMenu.transform.position = pos;
		}
		else {
			Vector3 pos = pauseMenu.transform.position;
			pos.x = 20;
			pauseMenu.transform.position = pos;
		}
	}
	public virtual void Mute() {
		// Sound holds 1 or 0, and a missing key counts as 1, so sound starts enabled.
		if (UnityEngine.PlayerPrefs.GetFloat("Sound", 1)==0) {
			UnityEngine.PlayerPrefs.SetFloat("Sound", 1);
			muteButton.gameObject.active = true;
		}
		else {
			UnityEngine.PlayerPrefs.SetFloat("Sound", 0);
			muteButton.gameObject.active = false;
		}
		AudioListener.volume = UnityEngine.PlayerPrefs.GetFloat("Sound", 1);
	}
	public virtual void Main() {
	}
}
