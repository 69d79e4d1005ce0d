using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

// The menus: main menu, season and level select, the store, and the analytics each screen sends.
public class MenuTests
{
	[Fact]
	public void MusicStartsOnceTheSoundSettingIsAppliedAndEscapeQuits()
	{
		// A saved Sound of 0 still starts the music but sets the listener volume to 0. Each tap of
		// SoundButton flips between 1 and 0 and saves the new value.
		var game = new Game(() => PlayerPrefs.SetFloat("Sound", 0));
		Assert.True(Get<AudioSource>("GameMenuMusic").isPlaying);
		Assert.Equal(0, AudioListener.volume);
		Assert.False(GameObject.Find("SoundButton").transform.Find("active").gameObject.activeSelf);
		game.Run("tap SoundButton");
		Assert.Equal(1, PlayerPrefs.GetFloat("Sound", 0));
		Assert.Equal(1, AudioListener.volume);
		game.Run("tap SoundButton");
		Assert.Equal(0, AudioListener.volume);

		game.Run("tap PlayButton", "frames 2", "tap BackButton", "frames 2");
		Assert.Equal("MainMenu", Scene);
		// Coming back to MainMenu must not create a second GameMenuMusic.
		Assert.Single(Object.FindObjectsOfType(typeof(GameObject)), o => o.name == "GameMenuMusic");
		game.Run("key escape");
		Assert.True(game.Stopped);
	}

	[Fact]
	public void CreditsShowAndHideAndCoopOpensTheStore()
	{
		var game = new Game();
		game.Run("tap CreditsButton");
		Assert.Equal(0.5f, At("Credits").x);
		Assert.Equal("menu_open", Get<Animation>("Credits").clip.name);
		game.Run("tap credits_ok");
		Assert.Equal(20, At("Credits").x);
		Assert.False(Get<mainMenu>("TitleScript").guiLock);

		// Escape with the credits open closes them instead of quitting.
		game.Run("tap CreditsButton", "key escape");
		Assert.False(game.Stopped);
		Assert.Equal(20, At("Credits").x);
		game.Run("tap PlayButton", "frames 2");
		Assert.Equal("SelectCountry", Scene);
		game.Run("tap BackButton", "frames 2", "tap CoopButton", "frames 2");
		Assert.Equal("Store", Scene);
	}

	[Fact]
	public void SeasonsShowTheirTotalsAndOnlyOpenSeasonsOpen()
	{
		var game = new Game();
		// Expected totals: score 1500 + 700 = 2200. Saved chicks 2 and 4 give 5 out of 60, so the
		// level saved with 4 counts only 3. Sonbahar has no flag and stays locked, while Kis is
		// set to 1 and opens.
		Prefs(("Ilkbahar_1", 1500), ("Ilkbahar_2", 700), ("Ilkbahar_1_civcivs", 2), ("Ilkbahar_2_civcivs", 4), ("Kis", 1));
		var shown = game.Run("tap PlayButton", "frames 2", "show");
		Assert.Contains("score (320, 336) \"2200\"", shown);
		Assert.Contains("civciv (320, 240) \"5/60\"", shown);
		Assert.True(GameObject.Find("Sonbahar").transform.Find("country_lock").gameObject.activeSelf);
		Assert.False(GameObject.Find("Kis").transform.Find("country_lock").gameObject.activeSelf);

		// The drag swipes Sonbahar to the centre, but tapping it while locked stays on
		// SelectCountry.
		game.Run("drag 0.8 0.2", "frames 30", "tap Sonbahar", "frames 2");
		Assert.Equal(0.5f, At("Sonbahar").x, 2);
		Assert.Equal("SelectCountry", Scene);

		game.Run("drag 0.8 0.2", "frames 30", "tap Kis", "frames 2");
		Assert.Equal("SelectLevel", Scene);
		Assert.Equal("Kis", PlayerPrefs.GetString("ActiveCountry", ""));
		game.Run("tap BackButton", "frames 2", "tap BackButton", "frames 2");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void TropikPurchaseIsAnsweredUnpaid()
	{
		var game = new Game();
		PlayerPrefs.SetString("ActiveCountry", "Tropik");
		var shown = game.Run("tap PlayButton", "frames 2", "show");
		Assert.Contains("price (320, 624) \"1,99$\"", shown);
		shown = game.Run("tap Tropik/country_lock", "show");
		Assert.Contains("sales_title (320, 624) \"Please_Wait...\"", shown);
		shown = game.Run("frames 1", "show");
		Assert.Contains("sales_title (320, 624) \"Transaction_was\\nunsuccessful!\"", shown);
		Assert.True(Shown("sales_btn_ok"));

		game.Run("tap sales_btn_ok", "frames 2");
		Assert.Equal(20, At("SalesMenu").x);
		Assert.False(Get<tropikMain>("StoreKitManager").guiLock);
		Assert.Equal(0, PlayerPrefs.GetInt("Tropik", 0));
		Assert.Equal("SelectCountry", Scene);
	}

	[Fact]
	public void LevelsShowTheirChicksAndOpenOnlyAfterALevelWithChicks()
	{
		var game = new Game();
		// Level 3 opens because level 2 has chicks. Level 4 stays locked because level 3 has none,
		// so Open stops on SelectLevel. Level 1 with 2 chicks shows civciv2 but not civciv3, and
		// level 2 with 4 shows its iksir mark.
		Prefs(("Sonbahar", 1), ("Sonbahar_1_civcivs", 2), ("Sonbahar_2_civcivs", 4));
		game.Open("Sonbahar", 4);
		Assert.Equal("SelectLevel", Scene);
		Assert.True(Shown("Sonbahar") && !Shown("Ilkbahar") && !Shown("Kis"));
		var level = GameObject.Find("1").transform;
		Assert.True(level.Find("civciv2").gameObject.activeSelf && !level.Find("civciv3").gameObject.activeSelf);
		Assert.True(GameObject.Find("2").transform.Find("iksir").gameObject.activeSelf);
		Assert.True(GameObject.Find("4").transform.Find("lock").gameObject.activeSelf);
		Assert.False(GameObject.Find("3").transform.Find("lock").gameObject.activeSelf);

		game.Run("key escape", "frames 2");
		Assert.Equal("SelectCountry", Scene);
		game.Run("tap Sonbahar", "frames 2", "tap 3", "frames 2");
		Assert.Equal("Sonbahar_3", Scene);
		Assert.False(Get<AudioSource>("GameMenuMusic").isPlaying);
	}

	[Fact]
	public void StoreShowsCountsChickensAndPricesAndAPurchaseIsAnsweredUnpaid()
	{
		var game = new Game();
		Prefs(("Testere", 7), ("Iksir", 2), ("SbTavuk", 1), ("Kis_5_civcivs", 4));
		var shown = game.Run("tap CoopButton", "frames 2", "show");
		Assert.Contains("\"7\"", shown);
		Assert.Contains("\"x3\"", shown);
		Assert.False(GameObject.Find("SbTavuk").transform.Find("kilit").gameObject.activeSelf);
		Assert.True(GameObject.Find("KsTavuk").transform.Find("kilit").gameObject.activeSelf);
		// KsTavuk stays locked and hidden even with 4 chicks saved on Kis level 5.
		Assert.False(GameObject.Find("KsTavuk").transform.Find("tavuk").gameObject.activeSelf);

		shown = game.Run("tap BuyIksir", "show");
		Assert.Matches("iksir_fiyat_4 \\(\\d+, \\d+\\) \"99,99\\$\"", shown);
		// The bundle on iksir_btn_2 is sent as potion5. Start and error events surround the
		// waiting and failure texts, and the saved 2 potions are left unchanged.
		shown = game.Run("tap iksir_btn_2", "show", "frames 1", "show");
		Assert.Matches("(?s)flurry: Purchase_Start\\(potion5\\).*\"Please_Wait...\".*flurry: Purchase_Error\\(.*\"Transaction_was\\\\nunsuccessful!\"", shown);
		Assert.Equal(2, PlayerPrefs.GetInt("Iksir", 0));

		game.Run("tap sales_btn_ok", "tap BuyTestere", "tap testere_btn_iptal");
		Assert.Equal(20, At("TestereList").x);
		Assert.False(Get<storeMain>("StoreKitManager").guiLock);
		game.Run("tap BackButton", "frames 2");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void EachScreenAndOutcomeSendsItsEvent()
	{
		var game = new Game();
		PlayerPrefs.SetInt("TutorialPlay", 1);
		var sent = game.Open("Ilkbahar", 1) + game.Run("frames 1", "hit Tavuk Karga 0.1", "frames 130", "tap end_btn_menu", "frames 2",
			"tap BackButton", "frames 2", "tap BackButton", "frames 2", "tap CoopButton", "frames 1");
		var events = sent.Split('\n').Where(l => l.StartsWith("flurry: ")).Select(l => l.Substring(8).Trim());
		// Entering a level logs the season's SelectLevel event and then the level name. A crow
		// loss logs Lose_Karga, and every screen passed on the way back to the store logs once, in
		// order.
		Assert.Equal(new[] { "SelectSeason", "SelectLevel_Ilkbahar", "Ilkbahar_1", "Lose_Karga", "SelectLevel_Ilkbahar", "SelectSeason", "MainMenu", "Store" }, events);
	}
}
