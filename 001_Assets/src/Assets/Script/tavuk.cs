/*
 * Drives a physics-driven MonoBehaviour each frame. It keeps the body below the "Tavan" collider
 * and picks a face from a forward raycast and from its resting or crashed state. It switches child
 * parts between poses and animates the face by shifting texture offsets on the "Kafa" child with
 * random timers. Collisions and triggers route to Crash, which acts once (guarded by carpti) and
 * starts endGameMenu.endGame; resting on "Saman" while some Yumurta has durum set ends the game as
 * a win. termometre's Kontrol removes one egg and calls Crash when none named "Yumurta" is left.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class tavuk : MonoBehaviour {
	/// <summary>
	/// Update overwrites surat every frame from the current state, so an inspector value only lasts
	/// until the first frame.
	/// </summary>
	public Surat surat = Surat.Normal;
	/// <summary>
	/// Used three ways: speed above it (with a raycast hit) gives Kork, impact above half spawns
	/// feathers, and impact above the full value may crash. With 0.5, an impact of 0.3 only spawns
	/// Tuyler, while 0.6 does both.
	/// </summary>
	public float hassasiyet = 0.5F;
	/// <summary>
	/// Name of the last object collided with; Update checks it against "Saman" while the body
	/// rests.
	/// </summary>
	public string temas	= "";
	public Durum kanatDurum = Durum.Uc;
	public bool donma;
	public bool superTavuk;
	/// <summary>
	/// Counts Baloncuk triggers, so SepeteGit receives 1, 2, 3 and so on.
	/// </summary>
	private int yumurtaNo;
	private int buzCounter;
	private Surat suratDurum = Surat.Normal;
	/// <summary>
	/// Pushed 0.2 s ahead on every moving frame, so a win needs the body at rest past that point;
	/// the &gt; 0 check blocks a win before the first moving frame.
	/// </summary>
	private float sepetTimer;
	/// <summary>
	/// Set only by Crash; it stops repeat endGame calls and moves Update into its crashed branches.
	/// </summary>
	private bool carpti;
	private GameObject mainScript;
	private float tavanPosy = 0;
	
	/// <summary>
	/// In each pair, timer1 schedules the next cycle and timer2 sets how long the alternate frame
	/// is held.
	/// </summary>
	private float gozTimer1;
	private float gozTimer2;
	private float gozTimer3;
	private float gozTimer4;
	private float gagaTimer1;
	private float gagaTimer2;
	private float aglaTimer1;
	private float aglaTimer2;
	/// <summary>
	/// Zero means idle; otherwise it is the time at which the next buz piece appears.
	/// </summary>
	private float donmaTimer;
	
	public virtual void Start () {
		mainScript = GameObject.Find("MainScript");
		// Needs objects named MainScript and Tavan, the latter with a collider.
		tavanPosy = GameObject.Find("Tavan").collider.bounds.min.y;
	}
	
	public virtual void Update () {

		// Zeroes vertical velocity in either direction and pins the body at the ceiling height;
		// after a crash this clamp no longer applies.
		if (transform.position.y > tavanPosy && !carpti)
		{
			var velocity = rigidbody.velocity;
			velocity.y = 0;
			rigidbody.velocity = velocity;
			var position = transform.position;
			position.y = tavanPosy;
			transform.position = position;
		}

		// Looks up to 3 units along the direction of travel; Kork needs a non-trigger hit and a
		// speed above hassasiyet.
		var hit = new RaycastHit();
		if(Physics.Raycast(collider.transform.position, rigidbody.velocity.normalized, out hit, 3))
			if (rigidbody.velocity.magnitude > hassasiyet && !hit.collider.isTrigger)
				suratDurum = Surat.Kork;
			else
				suratDurum = Surat.Normal;
		else
			suratDurum = Surat.Normal;

		if (!carpti)
		{
			if (rigidbody.IsSleeping())
			{
				Animasyon(Durum.Otur);
				surat = Surat.Gulumse;
				if (!mainScript.GetComponent<endGameMenu>().gameEnded)
				{
					if (temas == "Saman")
					{
						var sepetteYumurta = false;
						// Scans every active GameObject on each frame that the body rests on
						// Saman.
						var nesneler = (GameObject[])FindObjectsOfType(typeof(GameObject));
						
						for(var i=0; i < nesneler.Length; i++)
							if (nesneler[i].name == "Yumurta" && nesneler[i].GetComponent<yumurta>().durum == true)
								sepetteYumurta = true;
						
						if(sepetteYumurta == true)
						{	if (Time.time > sepetTimer && sepetTimer > 0)
								mainScript.GetComponent<endGameMenu>().StartCoroutine(mainScript.GetComponent<endGameMenu>().endGame(true, (int)mainScript.GetComponent<main>().yem, ""));
						}
						else
							if (mainScript.GetComponent<main>().yem == 0)
								Crash("YemBitti");
					}
					else if (mainScript.GetComponent<main>().yem == 0)
						Crash("YemBitti");
					else if (donma && rigidbody.isKinematic == false)
					{
						surat = Surat.Kork;
						// The first resting frame sets a deadline 0.8 s out, and each expiry
						// resets it to 0 so the next frame sets a new one. Resting from t=10 shows
						// buz1 at about 10.8 and buz5 at about 14.0, where buzCounter 5 > 4 calls
						// Crash.
						if (donmaTimer == 0)
							donmaTimer = Time.time + 0.8F;

						if (Time.time > donmaTimer && donmaTimer > 0)
						{
							donmaTimer = 0;
							buzCounter++;
							transform.Find("buz" + buzCounter).gameObject.active = true;
							if (buzCounter > 4)
								Crash("TavukDonma");
						}
					}
				}			
			}
			else
			{
				// Moving: wing pose from kanatDurum, face from the raycast, and any ice is
				// cleared.
				Animasyon(kanatDurum);
				surat = suratDurum;
				sepetTimer = Time.time + 0.2F;
				BuzSil();
			}
		}
		else if (rigidbody.isKinematic == false)
		{
			Animasyon(Durum.Otur);
			surat = Surat.Agla;
		}
		else
		{
			Animasyon(Durum.Suzul);
			surat = Surat.Kork;
		}

		if (surat ==  Surat.Normal)
		{
			// When gozTimer1 passes, this shows frame 0.125 for 0.1–0.2 s. The next block then
			// fires only after gozTimer2, restores 0 and schedules the next blink. The extra 0.1
			// makes the restore block win before this block could repeat.
			if (Time.time > gozTimer1 && Time.time > gozTimer2+0.1F)
			{
				TextureOffsetX("Kafa", 0.125F);
				gozTimer2 = Time.time + Random.Range(0.1F, 0.2F);
			}
			if (Time.time > gozTimer1 && Time.time > gozTimer2)
			{
				TextureOffsetX("Kafa", 0);
				// The integer overload excludes the max, giving 1 to 4 whole seconds.
				gozTimer1 = Time.time + Random.Range(1, 5);
			}
			// Same pattern for the beak, and it plays SoundTavukGidak on each cycle. Both cycles
			// write Kafa's offset, so the later write in a frame wins.
			if (Time.time > gagaTimer1 && Time.time > gagaTimer2+0.1F)
			{
				TextureOffsetX("Kafa", 0.25F);
				transform.Find("SoundTavukGidak").audio.Play();
				gagaTimer2 = Time.time + Random.Range(0.1F, 0.2F);
			}
			if (Time.time > gagaTimer1 && Time.time > gagaTimer2)
			{
				TextureOffsetX("Kafa", 0);
				gagaTimer1 = Time.time + Random.Range(1, 5);
			}
		}
		else if (surat ==  Surat.Gulumse)
		{
			// Same blink pattern, but the resting frame is 0.375 instead of 0.
			if (Time.time > gozTimer3 && Time.time > gozTimer4+0.1F)
			{
				TextureOffsetX("Kafa", 0.125F);
				gozTimer4 = Time.time + Random.Range(0.1F, 0.2F);
			}
			if (Time.time > gozTimer3 && Time.time > gozTimer4)
			{
				TextureOffsetX("Kafa", 0.375F);
				gozTimer3 = Time.time + Random.Range(1, 5);
			}
		}
		else if (surat ==  Surat.Agla)
		{
			// Alternates frames 0.875 and 0.75 in steps of at least 0.1 s.
			if (Time.time > aglaTimer1 && Time.time > aglaTimer2+0.1F)
			{
				TextureOffsetX("Kafa", 0.875F);
				aglaTimer2 = Time.time + 0.1F;
			}
			if (Time.time > aglaTimer1 && Time.time > aglaTimer2)
			{
				TextureOffsetX("Kafa", 0.75F);
				aglaTimer1 = Time.time + 0.1F;
			}
		}
		else if (surat ==  Surat.Kork)
			TextureOffsetX("Kafa", 0.5F);
	}
	
	/// <summary>
	/// Ayakta and Otur set identical poses. Pelerin is touched only while superTavuk is set.
	/// </summary>
	public virtual void Animasyon (Durum durum) {

		if (durum ==  Durum.Ayakta)
		{
			LocalPositionY("Ayaklar", 0);
			TextureOffsetY("Govde", 0);
			if(transform.Find("Kanatlar").animation.isPlaying)
				transform.Find("Kanatlar").animation.Stop();
			
			TextureOffsetY("Kanatlar", 0);
			if (superTavuk)
			{
				if(transform.Find("Pelerin").animation.isPlaying)
					transform.Find("Pelerin").animation.Stop();
				
				TextureOffsetY("Pelerin", 0.75F);
			}
		}
		else if (durum ==  Durum.Otur)
		{
			LocalPositionY("Ayaklar", 0);
			TextureOffsetY("Govde", 0);
			if(transform.Find("Kanatlar").animation.isPlaying)
				transform.Find("Kanatlar").animation.Stop();
			
			TextureOffsetY("Kanatlar", 0);
			if(superTavuk)
			{
				if(transform.Find("Pelerin").animation.isPlaying)
					transform.Find("Pelerin").animation.Stop();
				
				TextureOffsetY("Pelerin", 0.75F);
			}
		}
		else if (durum ==  Durum.Uc)
		{
			// In flight the wing offset is left to the Kanatlar clip.
			LocalPositionY("Ayaklar", -0.205F);
			TextureOffsetY("Govde", 0.5F);
			if(!transform.Find("Kanatlar").animation.isPlaying)
				transform.Find("Kanatlar").animation.Play();
			
			if(superTavuk)
				if(!transform.Find("Pelerin").animation.isPlaying)
					transform.Find("Pelerin").animation.Play();
		}
		else if (durum ==  Durum.Suzul)
		{
			LocalPositionY("Ayaklar", -0.205F);
			TextureOffsetY("Govde", 0.5F);
			if(transform.Find("Kanatlar").animation.isPlaying)
				transform.Find("Kanatlar").animation.Stop();
			
			TextureOffsetY("Kanatlar", 0.75F);
			if(superTavuk)
				if(!transform.Find("Pelerin").animation.isPlaying)
					transform.Find("Pelerin").animation.Play();
		}
	}

	/// <summary>
	/// Offsets and positions are struct copies, so each helper reads the value, changes one axis
	/// and assigns it back. Reading renderer.material gives the child its own material instance.
	/// </summary>
	private void TextureOffsetX (string child, float x) {
		var offset = transform.Find(child).renderer.material.mainTextureOffset;
		offset.x = x;
		transform.Find(child).renderer.material.mainTextureOffset = offset;
	}

	private void TextureOffsetY (string child, float y) {
		var offset = transform.Find(child).renderer.material.mainTextureOffset;
		offset.y = y;
		transform.Find(child).renderer.material.mainTextureOffset = offset;
	}

	private void LocalPositionY (string child, float y) {
		var position = transform.Find(child).transform.localPosition;
		position.y = y;
		transform.Find(child).transform.localPosition = position;
	}
	
	/// <summary>
	/// Must run through StartCoroutine. It takes one Iksir from PlayerPrefs, refreshes the
	/// IksirAdet text and shows a 0.1-scale copy of superCot playing Buyu for 1.48 s before
	/// destroying it.
	/// </summary>
	public virtual IEnumerator Super () {

		superTavuk = true;
		mainScript.GetComponent<endGameMenu>().superTavuk = true;
		transform.Find("Pelerin").gameObject.active = true;
		PlayerPrefs.SetInt("Iksir", PlayerPrefs.GetInt("Iksir", 0) - 1);
		((GUIText)GameObject.Find("IksirAdet").GetComponent(typeof(GUIText))).text = "" + PlayerPrefs.GetInt("Iksir", 0);

		var copy = (GameObject)Instantiate(transform.Find("superCot").gameObject);
		copy.transform.parent = transform;
		copy.active = true;
		copy.transform.localScale = new Vector3(0.1F, 0.1F, 0.1F);
		
		copy.animation.Play("Buyu");
		transform.Find("SoundMagic").audio.Play();

		yield return new WaitForSeconds(1.48F);

		Destroy(copy.gameObject);
	}
	
	public virtual void OnTriggerEnter (Collider collision) {

		if (collision.name == "Baloncuk")
		{
			// SoundMagic and Yumurta are detached before the Baloncuk is destroyed, so the sound
			// keeps playing and the egg survives.
			Destroy(collision.transform.Find("balonlar").gameObject);
			collision.transform.Find("SoundMagic").audio.Play();
			collision.transform.Find("SoundMagic").transform.parent = null;
			yumurtaNo++;
			collision.transform.Find("Yumurta").GetComponent<yumalt_anim>().SepeteGit(yumurtaNo);
			collision.transform.Find("Yumurta").transform.parent = null;
			mainScript.GetComponent<main>().YumurtaEkle(true);
			Destroy(collision.gameObject);
		}
	}
	
	public virtual void OnCollisionEnter (Collision collision) {

		GameObject g = null;
		if(collision.contacts.Length > 0)
		{
			if(collision.impactForceSum.magnitude > hassasiyet / 2)
			{
				var spark = (GameObject)Instantiate(transform.Find("Tuyler").gameObject);
				spark.transform.position = transform.position;
				spark.particleEmitter.emit = true;
			}
			if(collision.impactForceSum.magnitude > hassasiyet)
			{
				// While yem is 0, any hard impact crashes with "Yem", even in super mode.
				// Otherwise a hard hit on Saman gives KirikYumurta. Other hard hits give Carpma,
				// except on Ilkbahar_2 while TutorialPlay is still 0.
				if (mainScript.GetComponent<main>().yem > 0)
				{
					if (!superTavuk)
					{
						if (collision.gameObject.name == "Saman")
							Crash("KirikYumurta");
						else if (PlayerPrefs.GetInt("TutorialPlay", 0) > 0 || Application.loadedLevelName != "Ilkbahar_2")
							Crash("Carpma");
					}
				}
				else
					Crash("Yem");
			}
			// These enemy checks ignore impact force. In super mode, Karga, Papagan and Tilki are
			// replaced by Duman 0.2 above them, and Kartopu, HCeviz and Muz get their Super call;
			// otherwise the name becomes the crash reason.
			if (collision.gameObject.name == "Karga")
			{
				if (superTavuk)
				{
					g = (GameObject)Instantiate(Resources.Load("Duman"));
					g.transform.position = new Vector3(collision.transform.position.x, collision.transform.position.y + 0.2F, -0.5F);
					Destroy(collision.gameObject);
				}
				else
					Crash("Karga");
			}
			if (collision.gameObject.name == "Kartopu")
			{
				if (superTavuk)
					((kartopu)collision.transform.GetComponent(typeof(kartopu))).Super();
				else
					Crash("Kartopu");
			}
			if (collision.gameObject.name == "Papagan")
			{
				if (superTavuk)
				{
					g = (GameObject)Instantiate(Resources.Load("Duman"));
					g.transform.position = new Vector3(collision.transform.position.x, collision.transform.position.y + 0.2F, -0.5F);
					Destroy(collision.gameObject);
				}
				else
					Crash("Papagan");
			}
			if (collision.gameObject.name == "HCeviz")
			{
				if (superTavuk)
					((meyve)collision.transform.GetComponent(typeof(meyve))).Super();
				else
					Crash("HCeviz");
			}
			if (collision.gameObject.name == "Muz")
			{
				if (superTavuk)
					((meyve)collision.transform.GetComponent(typeof(meyve))).Super();
				else
					Crash("Muz");
			}
			if (collision.gameObject.name == "Tilki")
			{
				if (superTavuk)
				{
					g = (GameObject)Instantiate(Resources.Load("Duman"));
					g.transform.position = new Vector3(collision.transform.position.x, collision.transform.position.y + 0.2F, -0.5F);
					Destroy(collision.gameObject);
				}
				else
					Crash("Tilki");
			}
			// Recorded after any crash so that Update sees the latest contact.
			temas = collision.gameObject.name;
		}
	}
	
	/// <summary>
	/// Expects children buz1 to buz5.
	/// </summary>
	public virtual void BuzSil () {
		buzCounter = 0;
		for(var i=1; i<6; i++)
			transform.Find("buz" + i).gameObject.active = false;
	}

	/// <summary>
	/// The first group of reasons always spawns Duman, even after an earlier crash. The listed
	/// reasons show no smoke and, except TavukDonma, make the body kinematic, which drives Update's
	/// Suzul branch. Every first call stops the camera audio and starts endGame(false, 0, why).
	/// </summary>
	public virtual void Crash (string why) {

		if (why != "TilkiYum" && why != "YemBitti" && why != "TavukDonma" && why != "YumurtaDonma")
		{
			var g = (GameObject)Instantiate(Resources.Load("Duman"));
			g.transform.position = new Vector3(transform.position.x, transform.position.y, -0.5F);
			g.particleEmitter.emit = true;
			
			if (!carpti)
			{
				// Replaces any earlier constraints, leaving the body free to fall and spin in its
				// plane.
				transform.rigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
				carpti = true;
				Camera.mainCamera.audio.Stop();
				transform.Find("SoundTavukCiglik").audio.Play();
				transform.Find("SoundLose").audio.Play();
				mainScript.GetComponent<endGameMenu>().StartCoroutine(mainScript.GetComponent<endGameMenu>().endGame(false, 0, why));
			}
		}
		else
		{
			if (!carpti)
			{
				carpti = true;
				Camera.mainCamera.audio.Stop();
				if (why !=  "TavukDonma")
					transform.rigidbody.isKinematic = true;
				transform.Find("SoundLose").audio.Play();
				transform.Find("SoundTavukCiglik").audio.Play();
				mainScript.GetComponent<endGameMenu>().StartCoroutine(mainScript.GetComponent<endGameMenu>().endGame(false, 0, why));
			}
		}
	}
}

/// <summary>
/// Holds one egg's freeze timer for Kontrol to act on.
/// </summary>
[System.Serializable]
public class termometre : MonoBehaviour {

	public GameObject yumurtaObj;
	public float yukseklik;

	private float scale;
	private float sure;
	private float asure;
	private GameObject mainScript;
	private GameObject yumurtaGui;
	private GameObject tavukObj;
	
	public virtual void Start () {
		mainScript = GameObject.Find("MainScript");
		yumurtaGui = GameObject.Find("YumurtaGUI");
		tavukObj = GameObject.Find("Tavuk");
		scale = transform.Find("t_gosterge").localScale.y;
		// Example: yumDonmaSure 10 with yukseklik 0.5 gives 5.
		sure = asure = mainScript.GetComponent<main>().yumDonmaSure * yukseklik;
		print(sure);
	}

	public virtual void Kontrol () {
 		// Renaming first keeps this egg out of the "Yumurta" search, so Crash runs only when no
 		// other egg remains. yumurtaObj must be assigned.
 		yumurtaObj.name = "YumurtaBuz";
		var yumurtaVar = false;
		for(var i=0; i < FindObjectsOfType(typeof(GameObject)).Length; i++)
		if (FindObjectsOfType(typeof(GameObject))[i].name ==  "Yumurta")
		yumurtaVar = true;
		if (!yumurtaVar)
		tavukObj.GetComponent<tavuk>().Crash("YumurtaDonma");
		mainScript.GetComponent<main>().YumurtaEkle(false);
		yumurtaGui.transform.Find("Anim").animation.Play();
		Destroy(gameObject);
	}
}
