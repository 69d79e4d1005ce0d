/*
 * Steps through tutorial panels. Each ok_N button spawns the next Tutorial_N prefab and destroys
 * its own parent panel. While TutorialPlay is 0, steps 3, 4, 7 and 9 call TutorialEnd instead of
 * going on. Steps 6 and 9 instead restore time and, once each, grant 5 Testere or 3 Iksir. Once
 * step 9 sets TutorialPlay to 1, every step from 1 to 9 runs in order. TutorialEnd clears
 * main.tutorial and gamePaused, restores timeScale and plays the Main Camera audio.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(GUITexture))]
public class guiTutorialButton : MonoBehaviour
{
	private GUITexture gui;
	private string guiName;
	private bool guiLock = false;
	private GameObject mainScript;
	
	public virtual void Start()
	{
			this.gui = (GUITexture)this.GetComponent(typeof(GUITexture));
			this.mainScript = GameObject.Find("MainScript");
	}
	
	public virtual void Update()
	{
		if (this.gui.enabled)
		{
			if (Input.GetMouseButtonDown(0) && this.gui.HitTest(Input.mousePosition))
			{
				this.guiName = this.transform.name;
			}
			if (Input.GetMouseButtonUp(0))
			{
				if (this.gui.HitTest(Input.mousePosition) && this.guiName == this.transform.name)
				{
					string name = this.transform.name;
					switch (name)
					{
						case "ok_1":
							Instantiate(Resources.Load("Tutorial_2", typeof(GameObject))).name = "Tutorial_2";
							Destroy(this.transform.parent.gameObject);
							break;
						case "ok_2":
							Instantiate(Resources.Load("Tutorial_3", typeof(GameObject))).name = "Tutorial_3";
							Destroy(this.transform.parent.gameObject);
							break;
						case "ok_3":
							// Destroying the parent comes after the branch, so the panel goes
							// whether the tutorial ends or goes on.
							if (PlayerPrefs.GetInt("TutorialPlay", 0) == 0)
							{
								this.TutorialEnd();
							}
							else
							{
								Instantiate(Resources.Load("Tutorial_4", typeof(GameObject))).name = "Tutorial_4";
							}
							Destroy(this.transform.parent.gameObject);
							break;
						case "ok_4":
							if (PlayerPrefs.GetInt("TutorialPlay", 0) == 0)
							{
								this.TutorialEnd();
							}
							else
							{
								Instantiate(Resources.Load("Tutorial_5", typeof(GameObject))).name = "Tutorial_5";
							}
							Destroy(this.transform.parent.gameObject);
							break;
						case "ok_5":
							Instantiate(Resources.Load("Tutorial_6", typeof(GameObject))).name = "Tutorial_6";
							Destroy(this.transform.parent.gameObject);
							break;
						case "ok_6":
							if (PlayerPrefs.GetInt("TutorialPlay", 0) == 0)
							{
								// The SuprizTestere flag limits the gift to one grant; for
								// example, 2 owned becomes 7, and TestereAdet shows the new count.
								// TutorialEnd isn't called in the gift branch, so main.tutorial
								// and gamePaused stay set.
								Time.timeScale = 1;
								if (PlayerPrefs.GetInt("SuprizTestere", 0) == 0)
								{
									Instantiate(Resources.Load("SuprizTestere", typeof(GameObject))).name = "SuprizTestere";
									PlayerPrefs.SetInt("SuprizTestere", 1);
									PlayerPrefs.SetInt("Testere", PlayerPrefs.GetInt("Testere", 0) + 5);
									( (GUIText) GameObject.Find("TestereAdet").GetComponent(typeof(GUIText))).text = string.Empty + PlayerPrefs.GetInt("Testere", 0);
									GameObject.Find("TestereSupriz").GetComponent<Animation>().Play();
								}
								else
								{
									this.TutorialEnd();
								}
							}
							else
							{
								Instantiate(Resources.Load("Tutorial_7", typeof(GameObject))).name = "Tutorial_7";
							}
							Destroy(this.transform.parent.gameObject);
							break;
						case "ok_7":
							if (PlayerPrefs.GetInt("TutorialPlay", 0) == 0)
							{
								this.TutorialEnd();
							}
							else
							{
								Instantiate(Resources.Load("Tutorial_8", typeof(GameObject))).name = "Tutorial_8";
							}
							Destroy(this.transform.parent.gameObject);
							break;
						case "ok_8":
							Instantiate(Resources.Load("Tutorial_9", typeof(GameObject))).name = "Tutorial_9";
							Destroy(this.transform.parent.gameObject);
							break;
						case "ok_9":
							if (PlayerPrefs.GetInt("TutorialPlay", 0) == 0)
							{
								Time.timeScale = 1;
								// The same one-time gift pattern applies for Iksir, adding 3 and
								// refreshing IksirAdet.
								if (PlayerPrefs.GetInt("SuprizIksir", 0) == 0)
								{
									Instantiate(Resources.Load("SuprizIksir", typeof(GameObject))).name = "SuprizIksir";
									PlayerPrefs.SetInt("SuprizIksir", 1);
									PlayerPrefs.SetInt("Iksir", PlayerPrefs.GetInt("Iksir", 0) + 3);
									( (GUIText) GameObject.Find("IksirAdet").GetComponent(typeof(GUIText))).text = string.Empty + PlayerPrefs.GetInt("Iksir", 0);
									GameObject.Find("IksirSupriz").GetComponent<Animation>().Play();
								}
								else
								{
									this.TutorialEnd();
								}
							}
							else
							{
								this.TutorialEnd();
							}
							// Set after every branch of step 9, so later runs of the tutorial go
							// through all nine panels.
							PlayerPrefs.SetInt("TutorialPlay", 1);
							Destroy(this.transform.parent.gameObject);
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
	
	/// <summary>
	/// Whatever item is passed, the call ends in TutorialEnd.
	/// </summary>
	public virtual void Supriz(string item)
	{
		switch (item)
		{
			case "testere":
				
				break;
			case "iksir":
				
				break;
		
		}
		this.TutorialEnd();
	}
	
	public virtual void TutorialEnd()
	{
		((main) this.mainScript.GetComponent(typeof(main))).tutorial = false;
		((pauseGameMenu) this.mainScript.GetComponent(typeof(pauseGameMenu))).gamePaused = false;
		Time.timeScale = 1;
		GameObject.Find("Main Camera").GetComponent<AudioSource>().Play();
	}
	
}
