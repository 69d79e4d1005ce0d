/*
 * Handles level-select buttons with the same press, 20-pixel slide and release test as the country
 * buttons. guiLock on mainMenu of the assigned mainScript allows one scene load, and each load
 * also sets pageSlide.start to false. Escape or BackButton returns to SelectCountry. Any other
 * button whose lock child is inactive loads the scene named ActiveCountry, then "_", then the
 * button's name.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(GUITexture))]
public class guiLevelButton : MonoBehaviour
{
	public GameObject mainScript;
	private GUITexture gui;
	private string guiName;
	private bool oneTouch;
	private float mousePosX;
	private bool guiLock = false;
	
	public virtual void Start()
	{
			this.gui = (GUITexture)this.GetComponent(typeof(GUITexture));
	}
	
	public virtual void Update()
	{
		// Every instance checks Escape before the enabled test. The first one to run sets the
		// shared guiLock, so the rest skip the load in that frame.
		if (Input.GetKeyUp(KeyCode.Escape) && !((mainMenu) this.mainScript.GetComponent(typeof(mainMenu))).guiLock)
		{
			((mainMenu) this.mainScript.GetComponent(typeof(mainMenu))).guiLock = true;
			((pageSlide) this.mainScript.GetComponent(typeof(pageSlide))).start = false;
			Instantiate(Resources.Load("Loading", typeof(GameObject)));
			Application.LoadLevel("SelectCountry");
		}
		if (this.gui.enabled)
		{
			if (Input.GetMouseButtonDown(0) && this.gui.HitTest(Input.mousePosition))
			{
				this.guiName = this.transform.name;
				this.mousePosX = Input.mousePosition.x;
				this.oneTouch = true;
			}
			if (Input.GetMouseButton(0))
			{
				if (Mathf.Abs(this.mousePosX - Input.mousePosition.x) > 20)
				{
					this.oneTouch = false;
				}
			}
			if (Input.GetMouseButtonUp(0))
			{
				if (this.gui.HitTest(Input.mousePosition) && this.guiName == this.transform.name)
				{
					string name = this.transform.name;
					switch (name)
					{
						case "BackButton":
							if (!((mainMenu) this.mainScript.GetComponent(typeof(mainMenu))).guiLock)
							{
								Instantiate(Resources.Load("Loading", typeof(GameObject)));
		
				
								( (mainMenu) this.mainScript.GetComponent(typeof(mainMenu))).guiLock = true;
								((pageSlide) this.mainScript.GetComponent(typeof(pageSlide))).start = false;
								GameObject.Find("TitleScript").GetComponent<AudioSource>().Play();
								Application.LoadLevel("SelectCountry");
							}
							break;
					
						default:
							if (this.oneTouch && !(this.transform.Find("lock")).gameObject.activeSelf && !((mainMenu) this.mainScript.GetComponent(typeof(mainMenu))).guiLock)
							{
								Instantiate(Resources.Load("Loading", typeof(GameObject)));
		
								( (mainMenu) this.mainScript.GetComponent(typeof(mainMenu))).guiLock = true;
								((pageSlide) this.mainScript.GetComponent(typeof(pageSlide))).start = false;
								GameObject.Find("TitleScript").GetComponent<AudioSource>().Play();
								GameObject.Find("GameMenuMusic").GetComponent<AudioSource>().Stop();
								// For example, ActiveCountry "Kis" and a button named 5 load
								// Kis_5, the Season_Number form that guiGameButton parses.
								Application.LoadLevel(PlayerPrefs.GetString("ActiveCountry", string.Empty) + "_" + this.transform.name);
							}
							break;
			
					}
			
				}
				else
				{
					this.guiName = string.Empty;
				}
			}
		}
	}
	
}
