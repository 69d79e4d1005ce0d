// The scenes and prefabs of the game, as the Unity editor holds them: each object with the components the scripts
// look up, its position and scale, and the field values a scene would hold. Art and sound are blank.
// GUI objects stand in screen fractions; menus wait off-screen at x = 20. What a player sees drawn has a Renderer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public partial class Player
{
	/// <summary>
	/// The cache also stores null for an unknown name, so a missing prefab is reported only once.
	/// </summary>
	static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
	/// <summary>
	/// This order decides the order of SelectCountry's pages and of SelectLevel's backgrounds.
	/// </summary>
	static readonly string[] Seasons = { "Ilkbahar", "Sonbahar", "Kis", "Tropik" };

	// The animation events that the game's clips hold, by the component that gets them: all that `event` may fire.
	static readonly (Type type, string method)[] Events = { (typeof(testere), "Bitti"), (typeof(tilki), "Cal"), (typeof(tilki), "Kac"),
		(typeof(maymun), "Birak"), (typeof(maymun), "Gul"), (typeof(omlet), "Dur"), (typeof(omlet), "Sil"),
		(typeof(guiTutorialButton), "Supriz"), (typeof(termometre), "Kontrol") };

	// A part of an object: a component with the values it holds in the scene.
	class Part { public Type type; public Action<Component> set; }
	/// <summary>
	/// O adds a component of typeof(T) and hands exactly that component to set, so the cast
	/// receives the type the Part was made for.
	/// </summary>
	static Part With<T>(Action<T> set) where T : Component => new Part { type = typeof(T), set = c => set((T)c) };
	/// <summary>
	/// The z scale stays 1, so a Collider's box is 1 deep.
	/// </summary>
	static Vector3 Size(float x, float y) => new Vector3(x, y, 1);
	/// <summary>
	/// O matches this string in a constant pattern and deactivates the object. Any other string,
	/// and any null part, matches no case and is ignored.
	/// </summary>
	const string Off = "off";

	// A menu's Animation: its clip menu_close takes the menu back off the screen, where the scenes keep it.
	static Part Menu => With<Animation>(a => a.GetClip("menu_close").sample = t => t.position = new Vector3(20, t.position.y, 0));

	// An object at (x, y): parts are component types, Parts, a scale, children (placed at their own x, y inside it) or Off.
	static GameObject O(string name, float x, float y, params object[] parts)
	{
		var go = new GameObject(name);
		// Children are built before their parent, because they are arguments; the position given
		// is kept as a local position once the child is attached.
		go.transform.localPosition = new Vector3(x, y, 0);
		foreach (var part in parts)
			switch (part)
			{
				// Components are added in the order listed.
				case Type t: go.AddComponent(t); break;
				// A Part's values are set right after its component is added, before any later
				// part.
				case Part p: p.set(go.AddComponent(p.type)); break;
				case Vector3 s: go.transform.localScale = s; break;
				// The child, made earlier as a root, is linked both ways through parentField and
				// the children list.
				case GameObject child: child.transform.parentField = go.transform; go.transform.children.Add(child.transform); break;
				// Only the object's own flag is set, so it and its children start inactive.
				case Off: go.activeField = false; break;
			}
		// The object is returned without being enabled; Load enables a scene's new objects later.
		return go;
	}

	/// <summary>
	/// The caller's parts come first, then the GUITexture, the script (a Type or a Part) and a 0.12
	/// × 0.06 size. Because the size comes last, it replaces any size among the parts.
	/// </summary>
	static GameObject Button(string name, float x, float y, object script, params object[] parts) =>
		O(name, x, y, parts.Concat(new[] { typeof(GUITexture), script, Size(0.12f, 0.06f) }).ToArray());

	static GameObject Text(string name, float x, float y) => O(name, x, y, typeof(GUIText));
	/// <summary>
	/// Icons are 0.05 × 0.05 screen fractions and carry guiOtoScale.
	/// </summary>
	static GameObject Icon(string name, float x, float y) => O(name, x, y, typeof(GUITexture), typeof(guiOtoScale), Size(0.05f, 0.05f));
	static GameObject Sound(string name) => O(name, 0, 0, typeof(AudioSource));

	bool Build(string scene)
	{
		// Matches a season followed by a level from 1 to 20: "Kis_20" matches, while "Kis_0",
		// "Kis_05" and "Kis_21" do not. Only the season reaches Level, so every level of a season
		// builds the same scene.
		var level = Regex.Match(scene, "^(Ilkbahar|Sonbahar|Kis|Tropik)_([1-9]|1[0-9]|20)$");
		if (scene == "MainMenu") MainMenu();
		else if (scene == "SelectCountry") SelectCountry();
		else if (scene == "SelectLevel") SelectLevel();
		else if (scene == "Store") Store();
		else if (level.Success) Level(level.Groups[1].Value);
		else return false;
		// A false return makes Load print "no scene" instead of setting loadedLevelName.
		return true;
	}

	/// <summary>
	/// The Camera comes first, then the extra parts; the camera object sits at z = -10.
	/// </summary>
	static void MainCamera(params object[] parts) =>
		O("Main Camera", 0, 0, new object[] { typeof(UnityEngine.Camera) }.Concat(parts).ToArray()).transform.position = new Vector3(0, 0, -10);

	static void MainMenu()
	{
		MainCamera(typeof(camera));
		// title is the mainScript that credits_ok reports to.
		var title = O("TitleScript", 0, 0, typeof(mainMenu), typeof(menuButton), typeof(AudioSource));
		O("FlurryMain", 0, 0, typeof(flurryMain), typeof(dont_destroy));
		O("PlayButton", 0, 6, typeof(BoxCollider), typeof(Renderer), Size(2, 1));
		O("CoopButton", 0, 4.5f, typeof(BoxCollider), typeof(Renderer), Size(2, 1));
		O("CreditsButton", 0, 3, typeof(BoxCollider), typeof(Renderer), Size(2, 1));
		// The SoundButton's child is named "active".
		O("SoundButton", 2.2f, 8.5f, typeof(BoxCollider), typeof(Renderer), O("active", 0, 0, typeof(Renderer)));
		// The Credits menu waits at x = 20, and its menu_close clip returns it there.
		O("Credits", 20, 0.5f, typeof(credits), Menu, typeof(AudioSource),
			Button("credits_ok", 0, -0.35f, With<guiMainButton>(b => b.mainScript = title)));
	}

	/// <summary>
	/// Each scene gives its own script to the OK button; the SalesMenu waits off the screen like
	/// the other menus.
	/// </summary>
	static GameObject SalesMenu(Type button) =>
		O("SalesMenu", 20, 0.5f, Menu, O("menu", 0, 0, Text("sales_title", 0, 0.15f), Button("sales_btn_ok", 0.35f, -0.2f, button)));

	static void SelectCountry()
	{
		MainCamera();
		// pageSlide is built with start false.
		var title = O("TitleScript", 0, 0, typeof(countryCreate), With<pageSlide>(p => p.start = false), typeof(AudioSource));
		// Four pages wait off the screen in Seasons order. Only Tropik gets a price text and a
		// tropikButton on its lock; the other seasons pass null, which O ignores.
		var pages = Seasons.Select(s => O(s, 20, 0.5f, typeof(GUITexture), typeof(guiCountryButton), Size(0.4f, 0.4f),
			Text("score", 0, -0.15f), Text("civciv", 0, -0.25f), s == "Tropik" ? Text("price", 0, 0.15f) : null,
			O("country_lock", 0, 0.27f, typeof(GUITexture), s == "Tropik" ? typeof(tropikButton) : null, Size(0.12f, 0.06f)))).ToArray();
		// countryCreate receives the pages in Seasons order, so index 3 is Tropik.
		title.GetComponent<countryCreate>().pages = pages;
		Button("BackButton", 0.1f, 0.05f, typeof(guiCountryButton));
		O("StoreKitManager", 0, 0, typeof(tropikMain), typeof(StoreKitEventListener));
		O("RRInappBillingCallback", 0, 0, typeof(RRInappBillingCallback));
		SalesMenu(typeof(tropikButton));
	}

	static void SelectLevel()
	{
		MainCamera();
		// 5 columns × 4 rows × 1 page give 20 slots, matching the levels 1–20 that Build accepts.
		var title = O("TitleScript", 0, 0, typeof(mainMenu), With<levelCreate>(l => { l.pageColumn = 5; l.pageRow = 4; l.pageCount = 1; }),
			With<pageSlide>(p => p.start = false), typeof(AudioSource));
		// Page and Level are templates waiting off the screen at x = 20.
		O("Page", 20, 0.5f);
		// Each level button carries a number text, a lock, three civciv icons, and iksir and close
		// icons.
		O("Level", 20, 0.5f, typeof(GUITexture), With<guiLevelButton>(b => b.mainScript = title), Size(0.12f, 0.1f),
			Text("no", 0, 0), Icon("lock", 0, 0.02f), Icon("iksir", 0.04f, 0.03f), Icon("civciv1", -0.03f, -0.03f), Icon("civciv2", 0, -0.03f),
			Icon("civciv3", 0.03f, -0.03f), Icon("close", -0.04f, 0.03f));
		Button("BackButton", 0.1f, 0.05f, With<guiLevelButton>(b => b.mainScript = title));
		// One background per season, each with a Particle child. levelBg gets them in Seasons
		// order, and they also become children of Background.
		var bg = Seasons.Select(s => O(s, 0, 0, typeof(Renderer), O("Particle", 0, 0))).ToArray();
		O("Background", 0, 0, With<levelBg>(l => l.bg = bg), bg[0], bg[1], bg[2], bg[3]);
	}

	/// <summary>
	/// Buttons go down in steps of 0.08 from y = 0.1. With 4 buttons they sit at 0.02, -0.06, -0.14
	/// and -0.22, with cancel at -0.30. A one-button list always uses the names saman_btn and
	/// saman_fiyat, and each price text sits 0.1 to the right of its button.
	/// </summary>
	static GameObject List(string item, float x, int buttons) => O(item, 20, 0.5f, Menu, O("menu", 0, 0,
		Enumerable.Range(1, buttons).SelectMany(i => new object[] {
			Button(buttons == 1 ? "saman_btn" : $"{item}_btn_{i}", x, 0.1f - 0.08f * i, typeof(storeButton)),
			Text(buttons == 1 ? "saman_fiyat" : $"{item}_fiyat_{i}", x + 0.1f, 0.1f - 0.08f * i) })
		.Append(Button(item + "_btn_iptal", x, 0.1f - 0.08f * (buttons + 1), typeof(storeButton))).ToArray()));

	static void Store()
	{
		MainCamera();
		O("StoreKitManager", 0, 0, typeof(storeMain));
		var i = 0;
		// i++ is applied after use, so the four objects sit at x = -2.4, -0.8, 0.8 and 2.4.
		foreach (var name in new[] { "IbTavuk", "SbTavuk", "KsTavuk", "TpTavuk" })
			O(name, -2.4f + 1.6f * i++, -2, O("kilit", 0, 0, typeof(Renderer)), O("tavuk_zzz", 0, 0, typeof(Renderer)), O("zzz", 0, 0.5f, typeof(Renderer)),
				O("tavuk", 0, 0, typeof(Renderer)));
		// List names the object after its item, so it is renamed here.
		List("iksir", -0.35f, 4).name = "IksirList";
		List("testere", -0.15f, 4).name = "TestereList";
		List("saman", 0.1f, 1).name = "SamanList";
		SalesMenu(typeof(storeButton));
		O("BuyIksir", -2, 3, typeof(BoxCollider), typeof(Renderer));
		O("BuyTestere", 0, 3, typeof(BoxCollider), typeof(Renderer));
		O("BuySaman", 2, 3, typeof(BoxCollider), typeof(Renderer));
		O("TestereAdet", -2, 1.5f, typeof(TextMesh));
		O("IksirAdet", 0, 1.5f, typeof(TextMesh));
		O("CivcivAdet", 2, 1.5f, typeof(TextMesh));
		Button("BackButton", 0.1f, 0.05f, typeof(storeButton));
	}

	static void Level(string season)
	{
		MainCamera(typeof(AudioSource));
		// The pause menu waits off the screen; main's pauseGameMenu gets a reference to it below.
		var pause = O("PauseMenu", 20, 0.5f, Text("pause_level", 0, 0.3f),
			Button("pause_btn_resume", 0, 0.15f, typeof(guiGameButton)), Button("pause_btn_replay", 0, 0.05f, typeof(guiGameButton)),
			Button("pause_btn_menu", 0, -0.05f, typeof(guiGameButton)), Button("pause_btn_help", 0, -0.15f, typeof(guiGameButton)),
			Button("pause_btn_mute", 0, -0.25f, typeof(guiGameButton)), Icon("pause_btn_mute_active", 0.15f, -0.25f));
		// Kis sets kartopuSure and yumDonmaSure, and Tropik sets meyveSure; the other seasons keep
		// main's own values.
		O("MainScript", 0, 0, With<main>(m =>
		{
			if (season == "Kis") { m.kartopuSure = 3; m.yumDonmaSure = 2; }
			if (season == "Tropik") m.meyveSure = 3;
		}), typeof(endGameMenu), With<pauseGameMenu>(p => p.pauseMenu = pause));
		O("Start", 0, 1);
		// Ceiling and floor boxes are 8 wide, at y = 14 and y = -0.5.
		O("Tavan", 0, 14, typeof(BoxCollider), Size(8, 1));
		O("Zemin", 0, -0.5f, typeof(BoxCollider), Size(8, 1));
		// The Saman material gets its name "saman" here; a new Material has none.
		O("Saman", 0, 0.2f, typeof(BoxCollider), typeof(Renderer), With<saman>(s => s.material = new Material { name = "saman" }), Size(1.2f, 0.3f));
		// The four parallax layers take Distance 0.9, 0.7, 0.4 and 0.2, from the sky down.
		O("Gokyuzu", 0, 4, With<parallax>(p => p.Distance = 0.9f));
		O("Bulutlar", 0, 5, With<parallax>(p => p.Distance = 0.7f));
		O("Manzara1", 0, 2, With<parallax>(p => p.Distance = 0.4f));
		O("Manzara2", 0, 1, With<parallax>(p => p.Distance = 0.2f));
		O("YemGUI", 0.1f, 0.95f, typeof(GUITexture), typeof(yemgui_anim), Size(0.08f, 0.06f), Text("YemAdet", 0.06f, 0));
		Button("TestereGUI", 0.3f, 0.95f, typeof(guiGameButton), Text("TestereAdet", 0.06f, 0), O("TestereSupriz", 0, 0, typeof(Animation)));
		Button("IksirGUI", 0.5f, 0.95f, typeof(guiGameButton), Text("IksirAdet", 0.06f, 0), O("IksirSupriz", 0, 0, typeof(Animation)));
		O("YumurtaGUI", 0.7f, 0.95f, Text("YumurtaAdet", 0.05f, 0), O("Anim", 0, 0, typeof(Animation)));
		Button("PauseButton", 0.9f, 0.95f, typeof(guiGameButton));
		O("Credits", 20, 0.5f, typeof(credits), Menu, typeof(AudioSource));
		// Three Baloncuk objects at these points, each a trigger box holding a Yumurta that has
		// its own trigger box and an isiklar particle child.
		foreach (var (x, y) in new[] { (1.5f, 4f), (-2f, 8f), (1f, 11f) })
			O("Baloncuk", x, y, typeof(baloncuk), With<BoxCollider>(c => c.isTrigger = true), Size(0.6f, 0.6f), O("balonlar", 0, 0, typeof(Renderer)), Sound("SoundMagic"),
				O("Yumurta", 0, 0, typeof(yumurta), typeof(yumalt_anim), With<BoxCollider>(c => c.isTrigger = true), typeof(Renderer), Size(0.3f, 0.4f),
					O("isiklar", 0, 0, typeof(ParticleEmitter))));
		O("Agac_dal_1", -1.5f, 5, O("dal", 0, 0, typeof(BoxCollider), typeof(Renderer), Size(1.5f, 0.2f)));
		O("Karga", -2.5f, 6.5f, typeof(karga), typeof(AudioSource), typeof(BoxCollider), typeof(Renderer), Size(0.5f, 0.4f));
		// Tilki has two child sounds, SoundGulme and SoundCalma, besides its Animation and box.
		O("Tilki", 3.1f, 0.2f, typeof(tilki), typeof(Animation), typeof(BoxCollider), typeof(Renderer), Size(0.8f, 0.5f), Sound("SoundGulme"), Sound("SoundCalma"));
		O("Papagan", 2, 7, typeof(BoxCollider), typeof(Renderer), Size(0.5f, 0.5f));
		O("Kelebek", -1, 3, typeof(kelebek), typeof(Renderer));
		O("Gunes", 2.5f, 8, typeof(gunes), typeof(Renderer));
	}

	// Resources.Load: the prefab asset, built once; it is no scene object until Instantiate copies it.
	static GameObject LoadPrefab(string name)
	{
		// A cached entry, null included, is returned without building anything.
		if (prefabs.TryGetValue(name, out var asset)) return asset;
		// The flag is on only while Prefab builds, and finally clears it even if building throws.
		GameObject.buildingAsset = true;
		try { asset = Prefab(name); }
		finally { GameObject.buildingAsset = false; }
		if (asset == null) Console.WriteLine("error: no prefab " + name);
		// A null result is cached too, so the next call returns null without another message.
		return prefabs[name] = asset;
	}

	static GameObject Prefab(string name)
	{
		// Tutorial_1 to Tutorial_9 each get an OK button named after the digit, such as ok_3.
		var tutorial = Regex.Match(name, "^Tutorial_([1-9])$");
		if (tutorial.Success) return O(name, 0.5f, 0.5f, Button("ok_" + tutorial.Groups[1].Value, 0, -0.3f, typeof(guiTutorialButton)));
		switch (name)
		{
			case "IB_Tavuk": case "SB_Tavuk": case "KS_Tavuk": case "TP_Tavuk":
				// Pelerin and superCot start inactive; all the other children start active.
				return O(name, 0, 0, typeof(tavuk), typeof(Rigidbody), typeof(BoxCollider), Size(0.6f, 0.6f), O("Atki", 0, 0), O("Bere", 0, 0),
					O("buz1", 0, 0), O("buz2", 0, 0), O("buz3", 0, 0), O("buz4", 0, 0), O("buz5", 0, 0),
					O("Kafa", 0, 0.2f, typeof(Renderer)), O("Govde", 0, 0, typeof(Renderer)), O("Ayaklar", 0, -0.2f, typeof(Renderer)),
					O("Kanatlar", 0, 0, typeof(Renderer), typeof(Animation)), O("Pelerin", 0, 0, typeof(Renderer), typeof(Animation), Off),
					O("superCot", 0, 0, typeof(Animation), Off), O("Tuyler", 0, 0, typeof(ParticleEmitter)), Sound("SoundTavukKanat"),
					Sound("SoundTavukGidak"), Sound("SoundTavukCiglik"), Sound("SoundLose"), Sound("SoundMagic"));
			// Alert starts at size 0 in the middle of the screen.
			case "Alert": return O(name, 0.5f, 0.5f, typeof(GUITexture), typeof(Animation), Size(0, 0));
			case "EndMenu":
				string[] icons = { "end_civciv_icon", "end_bugday_icon", "end_ib_carpma_icon", "end_sb_carpma_icon", "end_ks_carpma_icon",
					"end_tp_carpma_icon", "end_kirik_icon", "end_yem_icon", "end_tilki_icon", "end_tilkiyum_icon", "end_karga_icon",
					"end_papagan_icon", "end_hceviz_icon", "end_muz_icon", "end_kartopu_icon", "end_yumbuz_icon", "end_buz_icon",
					"end_iksir_icon", "end_saman_icon", "end_testere_icon", "end_iksir_tutorial", "end_testere_tutorial",
					"end_saman_tutorial", "end_win_grid", "end_lose_grid", "end_new_highscore",
					"civciv_sari_1", "civciv_sari_2", "civciv_sari_3", "civciv_gri_1", "civciv_gri_2", "civciv_gri_3" };
				string[] texts = { "end_level", "end_mesaj", "end_score", "end_score_text", "end_civciv_puan", "end_bugday_puan", "end_highscore" };
				// The seven texts step down from y = 0.4 by 0.06, so end_highscore sits at 0.04.
				// The 32 icons fill rows of 10 (i % 10 gives the column, i / 10 the row): icon 31
				// lands at x = -0.32, y = 0.27. The (object) casts let Concat join these onto the
				// object array.
				return O(name, 20, 0.5f, new object[] { typeof(Animation),
					Button("end_btn_menu", -0.25f, -0.35f, typeof(guiGameButton)), Button("end_btn_replay", 0, -0.35f, typeof(guiGameButton)),
					Button("end_btn_next", 0.25f, -0.35f, typeof(guiGameButton)), Button("end_btn_buy", 0.25f, -0.25f, typeof(guiGameButton)) }
					.Concat(texts.Select((t, i) => (object)Text(t, 0, 0.4f - 0.06f * i)))
					.Concat(icons.Select((t, i) => (object)Icon(t, -0.4f + 0.08f * (i % 10), 0.45f - 0.06f * (i / 10)))).ToArray());
			case "Loading": return O(name, 0, 0);
			// GameMenuMusic's AudioSource has playOnAwake set, and the object carries
			// dont_destroy.
			case "GameMenuMusic": return O(name, 0, 0, With<AudioSource>(a => a.playOnAwake = true), typeof(dont_destroy));
			case "Civciv": return O(name, 0, 0, typeof(Rigidbody), O("puan", 0, 0, typeof(puan), typeof(TextMesh)));
			case "Duman": return O(name, 0, 0, typeof(ParticleEmitter));
			case "Kartopu": return O(name, 0, 0, typeof(kartopu), typeof(BoxCollider), typeof(Renderer), Size(0.4f, 0.4f), O("karlar", 0, 0, typeof(ParticleEmitter), typeof(ParticleAnimator)));
			case "Maymun":
				// The maymun script sits on an inner child, and HCeviz and Muz hang 0.3 below it.
				return O(name, 0, 0, O("maymun", 0, 0, typeof(maymun), typeof(AudioSource), typeof(Animation), typeof(Renderer),
					O("HCeviz", 0, -0.3f, typeof(meyve), typeof(BoxCollider), typeof(Renderer), Size(0.3f, 0.3f), O("parcalar", 0, 0, typeof(ParticleEmitter))),
					O("Muz", 0, -0.3f, typeof(meyve), typeof(BoxCollider), typeof(Renderer), Size(0.3f, 0.3f), O("parcalar", 0, 0, typeof(ParticleEmitter)))));
			case "TestereBtn": return O(name, 0, 0, typeof(dal_kes));
			case "Karart": return O(name, 0, 0, O("btn_back", 2.5f, 4, typeof(dal_kes)));
			case "Testere": return O(name, 0, 0, O("testere", 0, 0, typeof(testere), typeof(Animation)));
			case "Omlet": return O(name, 0, 0, O("omlet", 0, 0, typeof(omlet), typeof(Animation)));
			case "TermometreGUI": return O(name, 0.15f, 0.85f, typeof(termometre), O("t_gosterge", 0, 0, Size(0.02f, 0.1f)));
			case "SuprizTestere": case "SuprizIksir":
				return O(name, 0.5f, 0.6f, typeof(GUITexture), typeof(guiTutorialButton), typeof(Animation), Size(0.3f, 0.2f));
			case "SuprizSonbahar": case "SuprizKis": return O(name, 0, 0);
			case "IksirSatis": case "TestereSatis":
				var item = name == "IksirSatis" ? "iksir" : "testere";
				return O(name, 0.5f, 0.5f, Button(item + "_btn_ok", -0.15f, -0.1f, typeof(guiGameButton)), Button(item + "_btn_close", 0.15f, -0.1f, typeof(guiGameButton)));
		}
		// Any other name gives null, which LoadPrefab reports and caches.
		return null;
	}
}
