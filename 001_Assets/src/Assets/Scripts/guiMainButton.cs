/*
 * Closes the credits panel on Escape or on a tap of credits_ok. Each close clears mainMenu.guiLock
 * so the other menu buttons respond again. Taps use the same
 * press-and-release-over-the-same-button test as the other buttons.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(GUITexture))]
public class guiMainButton : MonoBehaviour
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
		// Escape calls ShowCredits(false) in every instance and on every release, whether or not
		// the credits are showing.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			( (credits) GameObject.Find("Credits").GetComponent(typeof(credits))).ShowCredits(false);
			((mainMenu) this.mainScript.GetComponent(typeof(mainMenu))).guiLock = false;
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
						case "credits_ok":
							( (credits) GameObject.Find("Credits").GetComponent(typeof(credits))).ShowCredits(false);
							((mainMenu) this.mainScript.GetComponent(typeof(mainMenu))).guiLock = false;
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
