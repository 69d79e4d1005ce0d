/*
 * Runs one level: Start reads the country and level from the scene name and spawns that country's
 * Tavuk prefab at the "Start" marker. It also fills the counter GUIs and decides whether a
 * tutorial keeps play paused. Update turns mouse input into mouseDown, and FixedUpdate turns
 * mouseDown into upward force paid for with yem; device tilt adds sideways force and a roll angle.
 * camRefresh keeps the camera on the Tavuk between Tavan and Zemin and drives four parallax
 * layers, while Update also spawns Kartopu and Maymun objects on timers. DalKes toggles a frozen
 * mode with TestereBtn objects over branches, and YumurtaEkle keeps the egg counter.
 */
using UnityEngine;

[System.Serializable]
public class main : MonoBehaviour {

	/// <summary>
	/// Each FixedUpdate with mouseDown set takes one from yem, floored at zero. Input is ignored
	/// once it reaches zero. Start adds its starting value to endGameMenu.toplamPuan.
	/// </summary>
	public float yem = 1000;
	
	/// <summary>
	/// Base spawn intervals in seconds; zero or less turns that spawn off, otherwise each next
	/// spawn comes between the value and twice the value later.
	/// </summary>
	public float kartopuSure, meyveSure;
	public float yumDonmaSure;
	public int toplamYumurta;
	
	public bool tutorial;

	public bool mouseDown;
	/// <summary>
	/// A hold only gives thrust if its press began below the top tenth of the screen: a press there
	/// clears mouseLock, and release sets it again.
	/// </summary>
	bool mouseLock = true;

	GameObject tavukObj;
	GameObject yemGUI, testereGUI, yumurtaGUI, iksirGUI, yemAlert;
	GameObject gokyuzu, bulutlar, manzara1, manzara2, tavan, zemin;

	/// <summary>
	/// Starting yem, kept so the low-food alert can fire under a fifth of it.
	/// </summary>
	int tmpYem;
	float tmpBar;
	
	float camPos;
	float kartopuTimer, meyveTimer;
	
	/// <summary>
	/// While true, the camera stays where Start put it and flap and tilt input are ignored; it
	/// clears after two seconds, or at once if the Tavuk already fits in view.
	/// </summary>
	bool firstView = true;
	float fvTimer;
	
	string country;
	string level;
	
	public bool dalkesMod; //kesilir obj
	
	public void Start () {
		// Time.timeScale persists across scene loads, so a level left paused would otherwise start
		// frozen.
		Time.timeScale = 1;
		Application.targetFrameRate = 60;
		
		// orthographicSize is half the view height, so scaling it by height/width fixes the view
		// width at 6.36 units; e.g. 960x640 gives size 4.77, height 9.54, width 6.36.
		float r = (float)Screen.height / (float)Screen.width;
		Camera.mainCamera.orthographicSize = r * 3.18f;
	
		GameObject tvn = GameObject.Find("Tavan");
		if(tvn) {
			// The ceiling is only ever raised, to twice the half-height minus 0.88; e.g. size 4.77
			// gives 8.66.
			float maxCamY = Camera.mainCamera.orthographicSize * 2 - 0.88f;
			if(tvn.transform.position.y < maxCamY) {
				Vector3 tvnPos = tvn.transform.position;
				tvnPos.y = maxCamY;
				tvn.transform.position = tvnPos;
			}
		}
		
		// Scene names take the form Country_Level, e.g. "Ilkbahar_3" gives country "Ilkbahar" and
		// level "3"; a name without an underscore throws on levelParts[1].
		string[] levelParts = Application.loadedLevelName.Split("_"[0]);
		country = levelParts[0];
		level = levelParts[1];
		
		// In Kis, a positive "Saman" pref swaps the Saman object's material for the one held by
		// its saman component.
		if(country == "Kis" && PlayerPrefs.GetInt("Saman", 0) > 0)
			GameObject.Find("Saman").renderer.material = (GameObject.Find("Saman").GetComponent("saman") as saman).material;

		
		Vector3 startPos = GameObject.Find("Start").transform.position;
		// Each of the four countries loads its own prefab and hides accessories; any other country
		// leaves tavukObj null, and the next lines fail.
		if(country == "Ilkbahar") {
			tavukObj = Instantiate(Resources.Load("IB_Tavuk", typeof(GameObject)), startPos, Quaternion.identity) as GameObject;
			tavukObj.transform.Find("Atki").gameObject.active = false;
			tavukObj.transform.Find("Bere").gameObject.active = false;
		}
		if(country == "Sonbahar") {
			tavukObj = Instantiate(Resources.Load("SB_Tavuk", typeof(GameObject)), startPos, Quaternion.identity) as GameObject;
			tavukObj.transform.Find("Bere").gameObject.active = false;
		}
		if(country == "Kis") {
			tavukObj = Instantiate(Resources.Load("KS_Tavuk", typeof(GameObject)), startPos, Quaternion.identity) as GameObject;
			tavukObj.transform.Find("Atki").gameObject.active = false;
		}
		if(country == "Tropik") {
			tavukObj = Instantiate(Resources.Load("TP_Tavuk", typeof(GameObject)), startPos, Quaternion.identity) as GameObject;
			tavukObj.transform.Find("Atki").gameObject.active = false;
			tavukObj.transform.Find("Bere").gameObject.active = false;
		}
		
		tavukObj.name = "Tavuk";
		tavukObj.transform.Find("buz1").gameObject.active = false;
		tavukObj.transform.Find("buz2").gameObject.active = false;
		tavukObj.transform.Find("buz3").gameObject.active = false;
		tavukObj.transform.Find("buz4").gameObject.active = false;
		tavukObj.transform.Find("buz5").gameObject.active = false;
	
		// The marker is only needed for its position.
		Destroy(GameObject.Find("Start").gameObject);
	
		yemGUI = GameObject.Find("YemGUI");
		(yemGUI.transform.Find("YemAdet").GetComponent("GUIText") as GUIText).text = "" + yem;
		
		// The alert starts at alpha 0 until the low-food branch in Update plays its animation.
		yemAlert = Instantiate(Resources.Load("Alert")) as GameObject; yemAlert.name = "Alert";
		Color alertColor = (yemAlert.GetComponent("GUITexture") as GUITexture).guiTexture.color;
		alertColor.a = 0;
		(yemAlert.GetComponent("GUITexture") as GUITexture).guiTexture.color = alertColor;
		endGameMenu endMenu = this.transform.GetComponent("endGameMenu") as endGameMenu;
		endMenu.toplamPuan = (int)(endMenu.toplamPuan + yem);
		
		testereGUI = GameObject.Find("TestereGUI");
		(testereGUI.transform.Find("TestereAdet").GetComponent("GUIText") as GUIText).text = "" + PlayerPrefs.GetInt("Testere", 0);
		iksirGUI = GameObject.Find("IksirGUI");
		(iksirGUI.transform.Find("IksirAdet").GetComponent("GUIText") as GUIText).text = "" + PlayerPrefs.GetInt("Iksir", 0);
		
		yumurtaGUI = GameObject.Find("YumurtaGUI");
		(yumurtaGUI.transform.Find("YumurtaAdet").GetComponent("GUIText") as GUIText).text = "0";
		
		// On a first play (TutorialPlay 0) the game pauses, then: Ilkbahar levels 1, 2, 3, 7 and
		// 10 spawn a tutorial prefab and stay paused; levels 4–6, 8 and 9 resume with tutorial
		// still true; any other level resumes with tutorial false. Where counters are not needed
		// yet, they are moved to x 10, off screen.
		if(PlayerPrefs.GetInt("TutorialPlay", 0) == 0) {
			tutorial = true;
			(this.transform.GetComponent("pauseGameMenu") as pauseGameMenu).gamePaused = true;
			Time.timeScale = 0;
			
			if(country == "Ilkbahar" && level == "1") {
				(tavukObj.GetComponent("tavuk") as tavuk).hassasiyet = 100;
				SetPosX(yemGUI, 10);
				SetPosX(testereGUI, 10);
				SetPosX(iksirGUI, 10);
				SetPosX(yumurtaGUI, 0.8589888f);
				(Instantiate(Resources.Load("Tutorial_1", typeof(GameObject))) as GameObject).name = "Tutorial_1";
			} else if(country == "Ilkbahar" && level == "2") {
				SetPosX(testereGUI, 10);
				SetPosX(iksirGUI, 10);
				(Instantiate(Resources.Load("Tutorial_4", typeof(GameObject))) as GameObject).name = "Tutorial_4";
			} else if(country == "Ilkbahar" && level == "3") {
				SetPosX(iksirGUI, 10);
				(Instantiate(Resources.Load("Tutorial_5", typeof(GameObject))) as GameObject).name = "Tutorial_5";
			} else if(country == "Ilkbahar" && level == "7") {
				SetPosX(iksirGUI, 10);
				(Instantiate(Resources.Load("Tutorial_7", typeof(GameObject))) as GameObject).name = "Tutorial_7";
			} else if(country == "Ilkbahar" && level == "10") {
				(Instantiate(Resources.Load("Tutorial_8", typeof(GameObject))) as GameObject).name = "Tutorial_8";
			} else if(country == "Ilkbahar" && (level == "4" || level == "5" || level == "6" || level == "8" || level == "9")) {
				SetPosX(iksirGUI, 10);
				(this.transform.GetComponent("pauseGameMenu") as pauseGameMenu).gamePaused = false;
				GameObject.Find("Main Camera").audio.Play();
				Time.timeScale = 1;
			} else {
				tutorial = false;
				(this.transform.GetComponent("pauseGameMenu") as pauseGameMenu).gamePaused = false;
				GameObject.Find("Main Camera").audio.Play();
				Time.timeScale = 1;
			}
		} else GameObject.Find("Main Camera").audio.Play();
		
		gokyuzu = GameObject.Find("Gokyuzu");
		bulutlar = GameObject.Find("Bulutlar");
		manzara1 = GameObject.Find("Manzara1");
		manzara2 = GameObject.Find("Manzara2");
		
		tavan = GameObject.Find("Tavan");
		zemin = GameObject.Find("Zemin");
		
		tmpYem = (int)yem;

		// The camera's bottom edge starts level with the floor's bottom: centre = floor min y plus
		// the half-height.
		float maxY = zemin.collider.bounds.min.y + Camera.mainCamera.orthographicSize;
		Vector3 camStart = Camera.mainCamera.transform.position;
		camStart.y = maxY;
		Camera.mainCamera.transform.position = camStart;
		camPos = Camera.mainCamera.transform.position.y;
		if(camPos+Camera.mainCamera.orthographicSize > tavukObj.collider.bounds.max.y) firstView = false;
		fvTimer = Time.time + 2;
		
		// No Kartopu or Maymun spawns in the first five seconds.
		kartopuTimer = Time.time + 5;
		meyveTimer = Time.time + 5;
	}
	
	/// <summary>
	/// Only x changes; GUIText positions use viewport units, so x 10 sits off screen.
	/// </summary>
	void SetPosX(GameObject obj, float x) {
		Vector3 pos = obj.transform.position;
		pos.x = x;
		obj.transform.position = pos;
	}
	
	public void FixedUpdate () {
		float _tmpForce;
		
		// Thrust is 1.2 plus the falling speed, so a flap cancels a fall quickly; e.g. velocity y
		// -3 gives force 4.2.
		if(mouseDown) {
			if(tavukObj.rigidbody.velocity.y < 0) 
				_tmpForce = 1.2f - tavukObj.rigidbody.velocity.y;
			else _tmpForce = 1.2f;
			
			tavukObj.rigidbody.AddForce(new Vector3(0, _tmpForce, 0));
			// The first tutorial play of Ilkbahar_1 costs no yem.
			if(PlayerPrefs.GetInt("TutorialPlay", 0) > 0 ||
			  Application.loadedLevelName != "Ilkbahar_1") {
				yem--;
				if(yem<0) yem=0;
				(yemGUI.transform.Find("YemAdet").GetComponent("GUIText") as GUIText).text = "" + ((int)yem).ToString();
			}
		}
		
		
		// Tilt steers only while the Tavuk moves vertically (|vy| > 0.01). E.g. acceleration.y 0.2
		// gives h -0.6, clamped to [-1, 1], for a push to the left. Then h*-10 = 6 sets z rotation
		// to 6; a negative h wraps to 360+h. With h at zero the rotation is left as it was.
		if(!(this.transform.GetComponent("pauseGameMenu") as pauseGameMenu).gamePaused && !(this.transform.GetComponent("endGameMenu") as endGameMenu).gameEnded && !firstView) {
			if(tavukObj.rigidbody.velocity.y > 0.01f || tavukObj.rigidbody.velocity.y < -0.01f) {
				float h = Input.acceleration.y * -3; 
				h = Mathf.Clamp(h, -1f, 1f);
				tavukObj.rigidbody.AddForce(new Vector3(h, 0, 0));

				h *= -10;
				if(h < 0) { float _a = 360+h; Vector3 ea = tavukObj.transform.eulerAngles; ea.z = _a; tavukObj.transform.eulerAngles = ea; }
				else if(h > 0) { float _a = h; Vector3 ea = tavukObj.transform.eulerAngles; ea.z = _a; tavukObj.transform.eulerAngles = ea; }
			}
		}
		
		// The camera follows only after the first view and outside dalkesMod.
		if(!firstView && !dalkesMod) camRefresh();
	}

	public void Update () {
		// Escape pauses a running game; if the game is already paused or ended, it shows Loading
		// and goes back to SelectLevel.
		if(Input.GetKeyUp(KeyCode.Escape)) {
			if(!(this.transform.GetComponent("endGameMenu") as endGameMenu).gameEnded && !(this.transform.GetComponent("pauseGameMenu") as pauseGameMenu).gamePaused) {
				(this.transform.GetComponent("pauseGameMenu") as pauseGameMenu).pauseGame();
			} else {
				print("a");
				Instantiate(Resources.Load("Loading", typeof(GameObject)));
				Application.LoadLevel("SelectLevel");
			}
		}
		
		if(Time.time > fvTimer && firstView) firstView = false;
		if(!firstView && !dalkesMod) {
			// Input is read only while playing with yem above zero; otherwise the flap sound stops
			// and mouseDown clears.
			if(!(this.transform.GetComponent("pauseGameMenu") as pauseGameMenu).gamePaused && !(this.transform.GetComponent("endGameMenu") as endGameMenu).gameEnded && yem > 0) {
			
			if(Input.GetMouseButtonDown (0)) {
				// Mouse y counts from the bottom, so with height 960 only presses below 864 count.
				if(Input.mousePosition.y < Screen.height-(Screen.height)*0.1f) {
					mouseDown = false;
					mouseLock = false;
					
					(tavukObj.GetComponent("tavuk") as tavuk).kanatDurum = Durum.Uc;
					if(!tavukObj.transform.Find("SoundTavukKanat").audio.isPlaying) tavukObj.transform.Find("SoundTavukKanat").audio.Play();
				}
			}
			if(Input.GetMouseButton(0)) {
				if(Input.mousePosition.y < Screen.height-(Screen.height)*0.1f) {
					// In Kis, each held frame sets donma and calls BuzSil.
					if(country == "Kis") {
						if(!(tavukObj.GetComponent("tavuk") as tavuk).donma) (tavukObj.GetComponent("tavuk") as tavuk).donma = true;
						(tavukObj.GetComponent("tavuk") as tavuk).BuzSil();
					}
					
					if(!mouseLock) mouseDown = true;
					else mouseDown = false;
				}
			} 
			if(Input.GetMouseButtonUp(0)) {
				mouseDown = false;
				mouseLock = true;
				
				(tavukObj.GetComponent("tavuk") as tavuk).kanatDurum = Durum.Suzul;
				if(tavukObj.transform.Find("SoundTavukKanat").audio.isPlaying) tavukObj.transform.Find("SoundTavukKanat").audio.Stop();
			}
			
			// The alert fires when yem falls under a fifth of the start, e.g. 1000 gives 200 by
			// integer division; yemgui_anim.zaman below zero gates a restart.
			if(yem < tmpYem/5 && (yemGUI.GetComponent("yemgui_anim") as yemgui_anim).zaman < 0) {
				(yemGUI.GetComponent("yemgui_anim") as yemgui_anim).AnimStart();
				yemAlert.animation.Play();
				
				Camera.mainCamera.audio.pitch = 1.1f;
			}
			}
			else {
				if(tavukObj.transform.Find("SoundTavukKanat").audio.isPlaying) {
					tavukObj.transform.Find("SoundTavukKanat").audio.Stop();
					mouseDown = false;
				}
			}
			
			
			
			// A Kartopu appears at a random x across the floor, 0.5 above the view's top edge. It
			// is parented to the camera so it moves with the view.
			if(!(this.transform.GetComponent("pauseGameMenu") as pauseGameMenu).gamePaused && !(this.transform.GetComponent("endGameMenu") as endGameMenu).gameEnded && kartopuSure > 0 && Time.time > kartopuTimer && kartopuTimer > 0) {
				GameObject _kartopu = Instantiate(Resources.Load("Kartopu")) as GameObject; _kartopu.name = "Kartopu";
				float xx = Random.Range(zemin.collider.bounds.min.x, zemin.collider.bounds.max.x);
				
				float kPozy = Camera.mainCamera.orthographicSize + Camera.mainCamera.transform.position.y + 0.5f;
				Vector3 kPos = _kartopu.transform.position;
				kPos.y = kPozy;
				_kartopu.transform.position = kPos;
				
				float kPozx = xx;
				kPos = _kartopu.transform.position;
				kPos.x = kPozx;
				_kartopu.transform.position = kPos;
				
				_kartopu.transform.parent = Camera.mainCamera.gameObject.transform;
				
				// Next interval is between kartopuSure and twice that, e.g. 4 gives 4 to 8
				// seconds.
				kartopuTimer = Time.time + Random.Range(kartopuSure, kartopuSure*2);
			}
				
			// Same scheme as Kartopu, but a Maymun spawns 1.2 above the view's top edge.
			if(!(this.transform.GetComponent("pauseGameMenu") as pauseGameMenu).gamePaused && !(this.transform.GetComponent("endGameMenu") as endGameMenu).gameEnded && meyveSure > 0 && Time.time > meyveTimer && meyveTimer > 0) {
				GameObject _meyve = Instantiate(Resources.Load("Maymun")) as GameObject; _meyve.name = "Maymun";
				float xx = Random.Range(zemin.collider.bounds.min.x, zemin.collider.bounds.max.x);
				
				float kPozy = Camera.mainCamera.orthographicSize + Camera.mainCamera.transform.position.y + 1.2f;
				Vector3 mPos = _meyve.transform.position;
				mPos.y = kPozy;
				_meyve.transform.position = mPos;
				
				float kPozx = xx;
				mPos = _meyve.transform.position;
				mPos.x = kPozx;
				_meyve.transform.position = mPos;
				
				_meyve.transform.parent = Camera.mainCamera.gameObject.transform;
				
				meyveTimer = Time.time + Random.Range(meyveSure, meyveSure*2);
			}

		} else mouseDown = false;
	}

	/// <summary>
	/// The target is the Tavuk's y, clamped so the view stays between the ceiling's bottom and the
	/// floor's bottom. E.g. size 4.77 with ceiling min 20 and Tavuk at 18 gives a target of 15.23.
	/// The camera moves a 2*deltaTime fraction of the gap per call.
	/// </summary>
	public void camRefresh () {
		camPos = tavukObj.transform.position.y;
		if(camPos+Camera.mainCamera.orthographicSize > tavan.collider.bounds.min.y) camPos = tavan.collider.bounds.min.y - Camera.mainCamera.orthographicSize;
		if(camPos-Camera.mainCamera.orthographicSize < zemin.collider.bounds.min.y) camPos = zemin.collider.bounds.min.y + Camera.mainCamera.orthographicSize;

		Vector3 camVec = Camera.mainCamera.transform.position;
		camVec.y = Mathf.Lerp(Camera.mainCamera.transform.position.y, camPos, Time.deltaTime * 2);
		Camera.mainCamera.transform.position = camVec;
		
		(gokyuzu.GetComponent("parallax") as parallax).ParallaxUpdate();
		(bulutlar.GetComponent("parallax") as parallax).ParallaxUpdate();
		(manzara1.GetComponent("parallax") as parallax).ParallaxUpdate();
		(manzara2.GetComponent("parallax") as parallax).ParallaxUpdate();
	}
	
	/// <summary>
	/// The first call puts a TestereBtn at z -1 over each object whose name contains "_dal_" and
	/// links it through dal_kes.dalObj. Only if any was found does it freeze time, set dalkesMod
	/// and add a Karart at z -0.8 behind the buttons. The next call destroys every TestereBtn and
	/// Karart and resumes at timeScale 1.
	/// </summary>
	public void DalKes() {
		if(!dalkesMod) {
			
			bool _find = false;
			GameObject[] objs = FindObjectsOfType(typeof(GameObject)) as GameObject[];
			for(int i=0;i<objs.Length;i++) {
				if(objs[i].name.Contains("_dal_")) {
					GameObject _obj = Instantiate(Resources.Load("TestereBtn")) as GameObject;
					_obj.transform.position = objs[i].transform.position;
					Vector3 btnPos = _obj.transform.position;
					btnPos.z = -1;
					_obj.transform.position = btnPos;
					_obj.name = "TestereBtn";
					(_obj.GetComponent("dal_kes") as dal_kes).dalObj = objs[i].gameObject;
					_find = true;
				}
			}
			
			if(_find) {
				Time.timeScale = 0;
				dalkesMod = true;
				
				GameObject img = Instantiate(Resources.Load("Karart")) as GameObject;
				img.transform.position = Camera.mainCamera.transform.position;
				Vector3 imgPos = img.transform.position;
				imgPos.z = -0.8f;
				img.transform.position = imgPos;
				
				img.name = "Karart";
			}
			
		} else {
		
			GameObject[] objs = FindObjectsOfType(typeof(GameObject)) as GameObject[];
			for(int j=0;j<objs.Length;j++) {
				if(objs[j].name == "TestereBtn" ||
				   objs[j].name == "Karart") {
					Destroy(objs[j]);
				}
			}
			
			Time.timeScale = 1;
			dalkesMod = false;
			
		}
	}
	
	/// <summary>
	/// arti adds one egg, otherwise one is removed with no floor at zero; the counter text is
	/// refreshed either way.
	/// </summary>
	public void YumurtaEkle(bool arti) {
		if(arti)
			toplamYumurta++;
		else
			toplamYumurta--;
			
		(yumurtaGUI.transform.Find("YumurtaAdet").GetComponent("GUIText") as GUIText).text = "" + toplamYumurta;
	}
}
