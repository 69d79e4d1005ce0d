/*
 * Handles taps on country-select buttons. A press over the button records its name and x position,
 * and a drag of more than 20 pixels cancels the tap. A release over the same button acts.
 * BackButton loads MainMenu, and any other button whose country_lock child is inactive stores its
 * name as ActiveCountry and loads SelectLevel. guiLock on the StoreKitManager's tropikMain allows
 * one load, and each frame its inverse goes to pageSlide.start.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(GUITexture))]
public class guiCountryButton : MonoBehaviour
{
	private GameObject mainScript;
	private GameObject tropikScript;
	private GUITexture gui;
	private string guiName;
	private bool oneTouch;
	private float mousePosX;
	private bool guiLock = false;
	
	public virtual void Start()
	{
			this.gui = (GUITexture)this.GetComponent(typeof(GUITexture));
			this.tropikScript = GameObject.Find("StoreKitManager");
			this.mainScript = GameObject.Find("TitleScript");
	}
	
	public virtual void Update()
	{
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
				// The 20-pixel limit tells a page swipe from a tap, and only the default case
				// checks oneTouch.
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
							if (!((tropikMain) this.tropikScript.GetComponent(typeof(tropikMain))).guiLock)
							{
								Instantiate(Resources.Load("Loading", typeof(GameObject)));
		
				
								( (tropikMain) this.tropikScript.GetComponent(typeof(tropikMain))).guiLock = true;
								GameObject.Find("TitleScript").GetComponent<AudioSource>().Play();
								Application.LoadLevel("MainMenu");
							}
							break;
					
						default:
							if (!(this.transform.Find("country_lock")).gameObject.activeSelf && this.oneTouch && !((tropikMain) this.tropikScript.GetComponent(typeof(tropikMain))).guiLock)
							{
								Instantiate(Resources.Load("Loading", typeof(GameObject)));
		
								( (tropikMain) this.tropikScript.GetComponent(typeof(tropikMain))).guiLock = true;
								PlayerPrefs.SetString("ActiveCountry", this.transform.name);
								GameObject.Find("TitleScript").GetComponent<AudioSource>().Play();
								Application.LoadLevel("SelectLevel");
							}
							break;
			
					}
			
				}
				else
				{
					// A release elsewhere clears the stored press, so a later release over this
					// button doesn't fire.
					this.guiName = string.Empty;
				}
			}
		}
		
		( (pageSlide) this.mainScript.GetComponent(typeof(pageSlide))).start = !((tropikMain) this.tropikScript.GetComponent(typeof(tropikMain))).guiLock;
        
	}
	
}
