/*
 * Dispatches in-game button taps by object name, and a tap counts only if it both starts and ends
 * over the same button. End and pause buttons load SelectLevel, reload the scene or advance a
 * level. PauseButton, IksirGUI and TestereGUI act only while MainScript's endGameMenu and
 * pauseGameMenu say the game is neither ended nor paused. Using an item with none owned freezes
 * time and opens a purchase prompt. The prompt's ok buttons open Store, and its close buttons
 * resume play. The local guiLock limits the scene-loading cases to one load.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(GUITexture))]
public class guiGameButton : MonoBehaviour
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
				// Unlike the menu buttons, there is no slide test here, so any release over the
				// same button counts.
				this.guiName = this.transform.name;
			}
			if (Input.GetMouseButtonUp(0))
			{
				if (this.gui.HitTest(Input.mousePosition) && this.guiName == this.transform.name)
				{
					string name = this.transform.name;
					switch (name)
					{
						case "end_btn_menu":
						case "pause_btn_menu":
							if (!this.guiLock)
							{
								Instantiate(Resources.Load("Loading", typeof(GameObject)));
								this.guiLock = true;
								Application.LoadLevel("SelectLevel");
						
							}
							break;
						
						case "end_btn_replay":
						case "pause_btn_replay":
							if (!this.guiLock)
							{
								Instantiate(Resources.Load("Loading", typeof(GameObject)));
								this.guiLock = true;
								Application.LoadLevel(Application.loadedLevelName);
						
							}
							break;
						
						case "end_btn_next":
							if (!this.guiLock)
							{
								Instantiate(Resources.Load("Loading", typeof(GameObject)));
								this.guiLock = true;
								// Scene names are read as Season_Number. For example, Kis_7 splits
								// into "Kis" and 7 and loads Kis_8. A name without an underscore,
								// or with a non-numeric second part, throws here.
								string[] levelParts = Application.loadedLevelName.Split('_');
								string season = levelParts[0];
								int levelNumber = int.Parse(levelParts[1]);
								if (levelNumber < 20)
								{
									Application.LoadLevel(season + "_" + (levelNumber + 1));
								}
								else
								{
									// After level 20 the order runs Ilkbahar to Sonbahar to Kis.
									// From Kis, the Tropik PlayerPrefs flag picks Tropik_1, or
									// SelectCountry with Tropik set active. Any other season
									// leaves nextLevel empty.
									string nextLevel = string.Empty;
									if (season == "Ilkbahar")
									{
										nextLevel = "Sonbahar_1";
									}
									if (season == "Sonbahar")
									{
										nextLevel = "Kis_1";
									}
									if (season == "Kis")
									{
										if (PlayerPrefs.GetInt("Tropik", 0) == 1)
										{
											nextLevel = "Tropik_1";
										}
										else
										{
											PlayerPrefs.SetString("ActiveCountry", "Tropik");
											nextLevel = "SelectCountry";
										}
									}
									Application.LoadLevel(nextLevel);
								}
						
							}
							break;
						
						case "PauseButton":
							if (!((endGameMenu) this.mainScript.GetComponent(typeof(endGameMenu))).gameEnded && !((pauseGameMenu) this.mainScript.GetComponent(typeof(pauseGameMenu))).gamePaused)
							{
								((pauseGameMenu) this.mainScript.GetComponent(typeof(pauseGameMenu))).pauseGame();
							}
							break;
						
						case "IksirGUI":
							if (!((endGameMenu) this.mainScript.GetComponent(typeof(endGameMenu))).gameEnded && !((pauseGameMenu) this.mainScript.GetComponent(typeof(pauseGameMenu))).gamePaused)
							{
								// With at least one Iksir owned, the Super coroutine starts on
								// Tavuk's tavuk, but only while superTavuk is false.
								if (PlayerPrefs.GetInt("Iksir", 0) > 0)
								{
									if (!((tavuk) GameObject.Find("Tavuk").GetComponent(typeof(tavuk))).superTavuk)
									{
										( (tavuk) GameObject.Find("Tavuk").GetComponent(typeof(tavuk))).StartCoroutine((( (tavuk) GameObject.Find("Tavuk").GetComponent(typeof(tavuk))).Super()));
									}
								}
								else
								{
									((pauseGameMenu) this.mainScript.GetComponent(typeof(pauseGameMenu))).gamePaused = true;
									// Setting gamePaused and a timeScale of 0 freeze play behind
									// the prompt. The prompt is renamed so iksir_btn_close can
									// find it with GameObject.Find.
									this.guiLock = true;
									Time.timeScale = 0;
									Instantiate(Resources.Load("IksirSatis")).name = "IksirSatis";
								}
							}
							break;
						
						case "TestereGUI":
							if (!((endGameMenu) this.mainScript.GetComponent(typeof(endGameMenu))).gameEnded && !((pauseGameMenu) this.mainScript.GetComponent(typeof(pauseGameMenu))).gamePaused)
							{
								// With at least one Testere owned, main.DalKes runs at once;
								// otherwise the TestereSatis prompt opens the same way as
								// IksirSatis.
								if (PlayerPrefs.GetInt("Testere", 0) > 0)
								{
									((main) this.mainScript.GetComponent(typeof(main))).DalKes();
								}
								else
								{
									((pauseGameMenu) this.mainScript.GetComponent(typeof(pauseGameMenu))).gamePaused = true;
									this.guiLock = true;
									Time.timeScale = 0;
									Instantiate(Resources.Load("TestereSatis")).name = "TestereSatis";
								}
							}
							break;
						
						case "pause_btn_resume":
							((pauseGameMenu) this.mainScript.GetComponent(typeof(pauseGameMenu))).pauseGame();
							break;
						
						// pauseGame runs first. Then gamePaused, main.tutorial and a timeScale of
						// 0 are set for Tutorial_1, and guiTutorialButton.TutorialEnd later clears
						// them.
						case "pause_btn_help":
							    ((pauseGameMenu) this.mainScript.GetComponent(typeof(pauseGameMenu))).pauseGame();
							
							( (main) this.mainScript.GetComponent(typeof(main))).tutorial = true;
							((pauseGameMenu) this.mainScript.GetComponent(typeof(pauseGameMenu))).gamePaused = true;
							Time.timeScale = 0;
							Instantiate(Resources.Load("Tutorial_1", typeof(GameObject))).name = "Tutorial_1";
							break;
					
						case "pause_btn_mute":
							((pauseGameMenu) this.mainScript.GetComponent(typeof(pauseGameMenu))).Mute();
							break;
				
						case "iksir_btn_ok":
							// The Store scene gets its data through PlayerPrefs: the scene name in
							// LastScene and the product key in Urun.
							PlayerPrefs.SetString("LastScene", Application.loadedLevelName);
							PlayerPrefs.SetString("Urun", "iksir");
							Instantiate(Resources.Load("Loading", typeof(GameObject)));
							this.guiLock = true;
							Application.LoadLevel("Store");
					
							break;
					   
						case "iksir_btn_close":
							// Destroys the prompt and undoes the freeze set by IksirGUI by
							// restoring timeScale to 1 and clearing gamePaused.
							UnityEngine.Object.Destroy(GameObject.Find("IksirSatis").gameObject);
							Time.timeScale = 1;
							((pauseGameMenu) this.mainScript.GetComponent(typeof(pauseGameMenu))).gamePaused = false;
							break;
					
						case "testere_btn_ok":
							PlayerPrefs.SetString("LastScene", Application.loadedLevelName);
							PlayerPrefs.SetString("Urun", "testere");
							Instantiate(Resources.Load("Loading", typeof(GameObject)));
							this.guiLock = true;
							Application.LoadLevel("Store");
					
							break;
					   
						case "testere_btn_close":
							UnityEngine.Object.Destroy(GameObject.Find("TestereSatis").gameObject);
							Time.timeScale = 1;
							((pauseGameMenu) this.mainScript.GetComponent(typeof(pauseGameMenu))).gamePaused = false;
							break;
					
						case "end_btn_buy":
							if (!this.guiLock)
							{
								PlayerPrefs.SetString("LastScene", Application.loadedLevelName);
								// The product key for the end-screen purchase comes from
								// endGameMenu.storeUrun.
								PlayerPrefs.SetString("Urun", ((endGameMenu) this.mainScript.GetComponent(typeof(endGameMenu))).storeUrun);
								Instantiate(Resources.Load("Loading", typeof(GameObject)));
								this.guiLock = true;
								Application.LoadLevel("Store");
						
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
