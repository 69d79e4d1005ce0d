/*
 * Runs the end of a level in a Unity scene. Start splits the scene name into country and level,
 * spawns the EndMenu prefab away from its shown position, and records the active country. The
 * endGame coroutine then handles a win or a loss once, guarded by gameEnded. On a win, each
 * qualifying egg becomes a chick and adds its points, level-20 unlocks are handled, and the high
 * score and chick count are saved in PlayerPrefs. On a loss, it shows the matching cause icon and
 * an item suggestion through ItemSec. showMenu must run before any menu field is used, because it
 * is what fills them.
 */
#pragma warning disable 109
#pragma warning disable 168
#pragma warning disable 219
#pragma warning disable 414

using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class endGameMenu : MonoBehaviour
{
	public int toplamPuan;

	/// <summary>
	/// Becomes true when a win finds at least one egg, or as soon as a loss starts; after that,
	/// endGame does nothing.
	/// </summary>
	public bool gameEnded;

	/// <summary>
	/// When set, a win stores 4 as the chick count for this level and sends "Win_Super" instead of
	/// "Win".
	/// </summary>
	public bool superTavuk;

	/// <summary>
	/// Holds the item last passed to ItemSec; it starts as an empty string.
	/// </summary>
	public string storeUrun;

	private string country;

	private string level;

	/// <summary>
	/// Collects egg points during a win, then has the wheat count added, so it ends as the total
	/// that is compared with the stored high score.
	/// </summary>
	private int score;

	private GameObject menuCountry;

	private GameObject menuLevel;

	private GameObject menuMesaj;

	private GameObject menuScore;

	private GameObject menuScoreText;

	private GameObject menuCivScore;

	private GameObject menuCivIcon;

	private GameObject menuIbCarpIcon;

	private GameObject menuSbCarpIcon;

	private GameObject menuKsCarpIcon;

	private GameObject menuTpCarpIcon;

	private GameObject menuKirikIcon;

	private GameObject menuBugdayIcon;

	private GameObject menuTilkiIcon;

	private GameObject menuTilkiYumIcon;

	private GameObject menuKargaIcon;

	private GameObject menuPapaganIcon;

	private GameObject menuKartopuIcon;

	private GameObject menuHCevizIcon;

	private GameObject menuMuzIcon;

	private GameObject menuYumBuzIcon;

	private GameObject menuBuzIcon;

	private GameObject menuIksirIcon;

	private GameObject menuSamanIcon;

	private GameObject menuTestereIcon;

	private GameObject menuIksirTutorial;

	private GameObject menuTestereTutorial;

	private GameObject menuSamanTutorial;

	private GameObject menuWinGrid;

	private GameObject menuLoseGrid;

	private GameObject menuYemScore;

	private GameObject menuYemIcon;

	private GameObject menuHighScore;

	private GameObject menuNewHS;

	private GameObject btnNext;

	private GameObject btnReplay;

	private GameObject btnBuy;

	private GameObject civciv1;

	private GameObject civciv2;

	private GameObject civciv3;

	private GameObject civcivGolge1;

	private GameObject civcivGolge2;

	private GameObject civcivGolge3;

	private GameObject HighScore;

	private GameObject Level;

	private float timer;

	/// <summary>
	/// The EndMenu instance made in Start; showMenu moves it to x = 0.5 and looks up its named
	/// children.
	/// </summary>
	private GameObject gameMenu;

	public endGameMenu()
	{
		storeUrun = string.Empty;
	}

	public virtual void Start()
	{
		// The scene name must contain an underscore: "Ilkbahar_1" gives country "Ilkbahar" and
		// level "1", and with no underscore, levelParts[1] throws.
		string[] levelParts = Application.loadedLevelName.Split(new char[] { "_"[0] });
		country = levelParts[0];
		level = levelParts[1];
		gameMenu = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("EndMenu"));
		gameMenu.name = "EndMenu";
		Vector3 position = gameMenu.transform.position;
		// Keeps the menu at x = 20, away from the x = 0.5 where showMenu places it, until the
		// level ends.
		position.x = 20f;
		gameMenu.transform.position = position;
		PlayerPrefs.SetString("ActiveCountry", country);
		((flurryMain)GameObject.Find("FlurryMain").GetComponent(typeof(flurryMain))).SendEvent(Application.loadedLevelName);
	}

	public virtual void addScore(int newscore)
	{
		// The checked block makes an overflowing sum throw OverflowException instead of wrapping.
		score = checked(score + newscore);
	}

	/// <summary>
	/// Yields, so it must be run with StartCoroutine. state true means a win, yem is the wheat
	/// count, and why names the loss cause.
	/// </summary>
	public virtual IEnumerator endGame(bool state, int yem, string why)
	{
		if (!gameEnded)
		{
			if (state)
			{
				bool yumDurum = false;
				int yumAdet = 0;
				int i = 0;
				// Scans every GameObject in the scene for eggs to hatch.
				GameObject[] objs = (GameObject[])UnityEngine.Object.FindObjectsOfType(typeof(GameObject));
				int length = objs.Length;
				while (i < length)
				{
					// Only objects named "Yumurta" whose yumurta component has durum set are
					// counted.
					if (objs[i].name == "Yumurta" && ((yumurta)objs[i].GetComponent(typeof(yumurta))).durum)
					{
						GameObject civciv = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Civciv"));
						civciv.transform.position = objs[i].transform.position;
						Vector3 vector = civciv.transform.position;
						// Sets z to -1 so the chick sits at z = -1 instead of the egg's depth.
						vector.z = -1;
						civciv.transform.position = vector;
						((puan)civciv.transform.Find("puan").GetComponent(typeof(puan))).puanYaz(((yumurta)objs[i].GetComponent(typeof(yumurta))).puan);
						// Random.Range with the bounds reversed still gives a value between -0.5
						// and 0.5, so chicks scatter left or right.
						float x = UnityEngine.Random.Range(0.5f, -0.5f);
						float y = UnityEngine.Random.Range(0.1f, 0.5f);
						civciv.GetComponent<Rigidbody>().AddForce(new Vector3(x, y, 0f));
						// The same puan value shown by puanYaz is added to score.
						addScore(((yumurta)objs[i].GetComponent(typeof(yumurta))).puan);
						// The egg is destroyed after its values are read, so the same egg cannot
						// be counted twice.
						UnityEngine.Object.Destroy(objs[i]);
						yumDurum = true;
						yumAdet++;
					}
					i++;
				}
				// If no egg qualified, nothing else happens and gameEnded stays false, so a later
				// call can run the whole check again.
				if (yumDurum)
				{
					// Set before the wait, so any call during the three seconds returns at once.
					gameEnded = true;
					yield return new WaitForSeconds(3f);
					// On the first tutorial play of Ilkbahar_1, wheat is zeroed and adds nothing
					// to the total.
					if (PlayerPrefs.GetInt("TutorialPlay", 0) == 0 && Application.loadedLevelName == "Ilkbahar_1")
					{
						yem = 0;
					}
					// Finishing level 20 unlocks the next country (Ilkbahar to Sonbahar, Sonbahar
					// to Kis), and the surprise prefab shows only the first time. Tropik instead
					// hides the next button and shows the credits for five seconds.
					if (level == "20")
					{
						if (country == "Ilkbahar")
						{
							if (PlayerPrefs.GetInt("Sonbahar", 0) == 0)
							{
								UnityEngine.Object.Instantiate(Resources.Load("SuprizSonbahar", typeof(GameObject)));
								yield return new WaitForSeconds(3f);
							}
							PlayerPrefs.SetInt("SbTavuk", 1);
							PlayerPrefs.SetInt("Sonbahar", 1);
						}
						if (country == "Sonbahar")
						{
							if (PlayerPrefs.GetInt("Kis", 0) == 0)
							{
								UnityEngine.Object.Instantiate(Resources.Load("SuprizKis", typeof(GameObject)));
								yield return new WaitForSeconds(3f);
							}
							PlayerPrefs.SetInt("KsTavuk", 1);
							PlayerPrefs.SetInt("Kis", 1);
						}
						if (country == "Tropik")
						{
							GameObject.Find("end_btn_next").SetActive(false);
							((credits)GameObject.Find("Credits").GetComponent(typeof(credits))).ShowCredits(true);
							yield return new WaitForSeconds(5f);
							((credits)GameObject.Find("Credits").GetComponent(typeof(credits))).ShowCredits(false);
						}
					}
					// Fills every menu field used below, so it has to come first.
					showMenu();
					// A win hides all loss-cause icons, the item suggestions, the lose grid and
					// the buy button.
					menuIbCarpIcon.gameObject.SetActive(false);
					menuSbCarpIcon.gameObject.SetActive(false);
					menuKsCarpIcon.gameObject.SetActive(false);
					menuTpCarpIcon.gameObject.SetActive(false);
					menuKirikIcon.gameObject.SetActive(false);
					menuBugdayIcon.gameObject.SetActive(false);
					menuTilkiIcon.gameObject.SetActive(false);
					menuTilkiYumIcon.gameObject.SetActive(false);
					menuKargaIcon.gameObject.SetActive(false);
					menuPapaganIcon.gameObject.SetActive(false);
					menuKartopuIcon.gameObject.SetActive(false);
					menuHCevizIcon.gameObject.SetActive(false);
					menuMuzIcon.gameObject.SetActive(false);
					menuYumBuzIcon.gameObject.SetActive(false);
					menuBuzIcon.gameObject.SetActive(false);
					menuIksirIcon.gameObject.SetActive(false);
					menuSamanIcon.gameObject.SetActive(false);
					menuTestereIcon.gameObject.SetActive(false);
					menuIksirTutorial.gameObject.SetActive(false);
					menuTestereTutorial.gameObject.SetActive(false);
					menuSamanTutorial.gameObject.SetActive(false);
					menuLoseGrid.gameObject.SetActive(false);
					btnBuy.gameObject.SetActive(false);
					// The replay button is centred at x = 0 on a win and moved to 0.3004292 on a
					// loss.
					Vector3 localPosition = btnReplay.transform.localPosition;
					localPosition.x = 0f;
					btnReplay.transform.localPosition = localPosition;
					((GUIText)menuCivScore.GetComponent(typeof(GUIText))).text = "x_" + score;
					((GUIText)menuYemScore.GetComponent(typeof(GUIText))).text = "x_" + yem;
					((GUIText)menuScore.GetComponent(typeof(GUIText))).text = string.Empty + checked(score + yem);
					((yemgui_anim)GameObject.Find("YemGUI").GetComponent(typeof(yemgui_anim))).AnimStop();
					// Stops the alert animation and sets its alpha to 0, so it is not left visible
					// over the menu.
					GameObject.Find("Alert").animation.Stop();
					Color alertColor = ((GUITexture)GameObject.Find("Alert").GetComponent(typeof(GUITexture))).guiTexture.color;
					alertColor.a = 0f;
					((GUITexture)GameObject.Find("Alert").GetComponent(typeof(GUITexture))).guiTexture.color = alertColor;
					// From here on, score includes the wheat points.
					score = checked(score + yem);
					menuNewHS.gameObject.SetActive(false);
					bool nhs = false;
					// The first yellow chick always stays on. One egg hides the second and third,
					// and two eggs hide only the third.
					if (yumAdet < 3)
					{
						civciv3.gameObject.SetActive(false);
					}
					if (yumAdet < 2)
					{
						civciv2.gameObject.SetActive(false);
					}
					// The high score key is country_level, e.g. "Ilkbahar_1". It is only written
					// when the new total is strictly higher.
					if (score > PlayerPrefs.GetInt(country + "_" + level, 0))
					{
						PlayerPrefs.SetInt(country + "_" + level, score);
						nhs = true;
					}
					// The stored count is replaced when more eggs were saved, or when the stored
					// value is 4. For example, a stored 4 followed by a normal win with 2 eggs
					// saves 2.
					if (superTavuk)
					{
						PlayerPrefs.SetInt(country + "_" + level + "_civcivs", 4);
					}
					else if ((yumAdet > PlayerPrefs.GetInt(country + "_" + level + "_civcivs", 0)) || ((PlayerPrefs.GetInt(country + "_" + level + "_civcivs", 0) == 4)))
					{
						PlayerPrefs.SetInt(country + "_" + level + "_civcivs", yumAdet);
					}
					((GUIText)menuHighScore.GetComponent(typeof(GUIText))).text = "HighScore_:_" + PlayerPrefs.GetInt(country + "_" + level, 0).ToString();
					if (nhs)
					{
						menuNewHS.gameObject.SetActive(true);
					}
					// Sends an analytics event whose name depends on superTavuk.
					if (superTavuk)
					{
						((flurryMain)GameObject.Find("FlurryMain").GetComponent(typeof(flurryMain))).SendEvent("Win_Super");
					}
					else
					{
						((flurryMain)GameObject.Find("FlurryMain").GetComponent(typeof(flurryMain))).SendEvent("Win");
					}
				}
			}
			else
			{
				// Set before the two-second wait, so repeated loss or win calls during it return
				// at once.
				gameEnded = true;
				yield return new WaitForSeconds(2f);
				showMenu();
				// For "Carpma" and "TavukDonma", only the current country's collision icon stays
				// visible. Any other cause hides all four.
				if (why == "Carpma" || why == "TavukDonma")
				{
					if (country != "Ilkbahar")
					{
						menuIbCarpIcon.gameObject.SetActive(false);
					}
					if (country != "Sonbahar")
					{
						menuSbCarpIcon.gameObject.SetActive(false);
					}
					if (country != "Kis")
					{
						menuKsCarpIcon.gameObject.SetActive(false);
					}
					if (country != "Tropik")
					{
						menuTpCarpIcon.gameObject.SetActive(false);
					}
				}
				else
				{
					menuIbCarpIcon.gameObject.SetActive(false);
					menuSbCarpIcon.gameObject.SetActive(false);
					menuKsCarpIcon.gameObject.SetActive(false);
					menuTpCarpIcon.gameObject.SetActive(false);
				}
				// Each cause icon stays only when why matches it. "Yem" and "YemBitti" share the
				// wheat icon, and "TavukDonma" keeps both its collision icon and the ice icon.
				if (why != "KirikYumurta")
				{
					menuKirikIcon.gameObject.SetActive(false);
				}
				if (why != "Yem" && why != "YemBitti")
				{
					menuBugdayIcon.gameObject.SetActive(false);
				}
				if (why != "Tilki")
				{
					menuTilkiIcon.gameObject.SetActive(false);
				}
				if (why != "TilkiYum")
				{
					menuTilkiYumIcon.gameObject.SetActive(false);
				}
				if (why != "Karga")
				{
					menuKargaIcon.gameObject.SetActive(false);
				}
				if (why != "Papagan")
				{
					menuPapaganIcon.gameObject.SetActive(false);
				}
				if (why != "Kartopu")
				{
					menuKartopuIcon.gameObject.SetActive(false);
				}
				if (why != "HCeviz")
				{
					menuHCevizIcon.gameObject.SetActive(false);
				}
				if (why != "Muz")
				{
					menuMuzIcon.gameObject.SetActive(false);
				}
				if (why != "YumurtaDonma")
				{
					menuYumBuzIcon.gameObject.SetActive(false);
				}
				if (why != "TavukDonma")
				{
					menuBuzIcon.gameObject.SetActive(false);
				}
				// Hides the win grid, score, chick and wheat items, which only apply to a win.
				menuWinGrid.gameObject.SetActive(false);
				menuScore.gameObject.SetActive(false);
				menuScoreText.gameObject.SetActive(false);
				menuCivIcon.gameObject.SetActive(false);
				menuCivScore.gameObject.SetActive(false);
				menuYemIcon.gameObject.SetActive(false);
				menuYemScore.gameObject.SetActive(false);
				((GUIText)menuMesaj.GetComponent(typeof(GUIText))).text = "YOU_LOSE!";
				((GUIText)menuHighScore.GetComponent(typeof(GUIText))).text = "HighScore_:_" + PlayerPrefs.GetInt(country + "_" + level, 0).ToString();
				btnNext.gameObject.SetActive(false);
				civciv1.gameObject.SetActive(false);
				civciv2.gameObject.SetActive(false);
				civciv3.gameObject.SetActive(false);
				civcivGolge1.gameObject.SetActive(false);
				civcivGolge2.gameObject.SetActive(false);
				civcivGolge3.gameObject.SetActive(false);
				menuNewHS.gameObject.SetActive(false);
				Vector3 localPosition = btnReplay.transform.localPosition;
				localPosition.x = 0.3004292f;
				btnReplay.transform.localPosition = localPosition;
				// Picks the item to suggest: "saman" for a frozen egg, "testere" for a crash or
				// frozen hen, and "iksir" for every other cause.
				if (why == "YumurtaDonma")
				{
					ItemSec("saman");
				}
				else if (why == "Carpma" || why == "TavukDonma")
				{
					ItemSec("testere");
				}
				else
				{
					ItemSec("iksir");
				}
				((flurryMain)GameObject.Find("FlurryMain").GetComponent(typeof(flurryMain))).SendEvent("Lose_" + why);
			}
		}
	}

	/// <summary>
	/// Moves the menu into place and looks up its children by name on every call. GameObject.Find
	/// only returns active objects, so a child hidden earlier comes back as null on a later call.
	/// </summary>
	public virtual void showMenu()
	{
		Vector3 position = gameMenu.transform.position;
		position.x = 0.5f;
		gameMenu.transform.position = position;
		menuLevel = GameObject.Find("end_level");
		menuMesaj = GameObject.Find("end_mesaj");
		menuScore = GameObject.Find("end_score");
		menuScoreText = GameObject.Find("end_score_text");
		menuCivIcon = GameObject.Find("end_civciv_icon");
		menuCivScore = GameObject.Find("end_civciv_puan");
		menuYemIcon = GameObject.Find("end_bugday_icon");
		menuYemScore = GameObject.Find("end_bugday_puan");
		menuHighScore = GameObject.Find("end_highscore");
		menuNewHS = GameObject.Find("end_new_highscore");
		menuIbCarpIcon = GameObject.Find("end_ib_carpma_icon");
		menuSbCarpIcon = GameObject.Find("end_sb_carpma_icon");
		menuKsCarpIcon = GameObject.Find("end_ks_carpma_icon");
		menuTpCarpIcon = GameObject.Find("end_tp_carpma_icon");
		menuKirikIcon = GameObject.Find("end_kirik_icon");
		menuBugdayIcon = GameObject.Find("end_yem_icon");
		menuTilkiIcon = GameObject.Find("end_tilki_icon");
		menuTilkiYumIcon = GameObject.Find("end_tilkiyum_icon");
		menuKargaIcon = GameObject.Find("end_karga_icon");
		menuPapaganIcon = GameObject.Find("end_papagan_icon");
		menuHCevizIcon = GameObject.Find("end_hceviz_icon");
		menuMuzIcon = GameObject.Find("end_muz_icon");
		menuKartopuIcon = GameObject.Find("end_kartopu_icon");
		menuYumBuzIcon = GameObject.Find("end_yumbuz_icon");
		menuBuzIcon = GameObject.Find("end_buz_icon");
		menuIksirIcon = GameObject.Find("end_iksir_icon");
		menuSamanIcon = GameObject.Find("end_saman_icon");
		menuTestereIcon = GameObject.Find("end_testere_icon");
		menuIksirTutorial = GameObject.Find("end_iksir_tutorial");
		menuTestereTutorial = GameObject.Find("end_testere_tutorial");
		menuSamanTutorial = GameObject.Find("end_saman_tutorial");
		menuWinGrid = GameObject.Find("end_win_grid");
		menuLoseGrid = GameObject.Find("end_lose_grid");
		btnNext = GameObject.Find("end_btn_next");
		btnBuy = GameObject.Find("end_btn_buy");
		btnReplay = GameObject.Find("end_btn_replay");
		civciv1 = GameObject.Find("civciv_sari_1");
		civciv2 = GameObject.Find("civciv_sari_2");
		civciv3 = GameObject.Find("civciv_sari_3");
		civcivGolge1 = GameObject.Find("civciv_gri_1");
		civcivGolge2 = GameObject.Find("civciv_gri_2");
		civcivGolge3 = GameObject.Find("civciv_gri_3");
		((GUIText)menuLevel.GetComponent(typeof(GUIText))).text = "Level_:_" + level + "/20";
		// Plays the "menu_open" clip on the menu's animation component.
		gameMenu.animation.Play("menu_open");
	}

	/// <summary>
	/// Hides all three item icons and tutorials, then shows only the pair for item and hides the
	/// buy button. Any other string leaves all of them hidden but is still stored in storeUrun.
	/// </summary>
	public virtual void ItemSec(string item)
	{
		menuIksirIcon.gameObject.SetActive(false);
		menuSamanIcon.gameObject.SetActive(false);
		menuTestereIcon.gameObject.SetActive(false);
		menuIksirTutorial.gameObject.SetActive(false);
		menuTestereTutorial.gameObject.SetActive(false);
		menuSamanTutorial.gameObject.SetActive(false);
		storeUrun = item;
		if (item == "iksir")
		{
			menuIksirIcon.gameObject.SetActive(true);
			menuIksirTutorial.gameObject.SetActive(true);
			btnBuy.gameObject.SetActive(false);
		}
		if (item == "saman")
		{
			menuSamanIcon.gameObject.SetActive(true);
			menuSamanTutorial.gameObject.SetActive(true);
			btnBuy.gameObject.SetActive(false);
		}
		if (item == "testere")
		{
			menuTestereIcon.gameObject.SetActive(true);
			menuTestereTutorial.gameObject.SetActive(true);
			btnBuy.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Empty; it does nothing when called.
	/// </summary>
	public virtual void Main()
	{
	}
}
