/*
 * Drives a Game through scripted taps and frame steps from seeded prefs, then checks prefs, scene,
 * visibility and positions. The first two tests make billing answer paid before tapping a buy
 * button. The third checks that Try returns an error for an off-screen tap and for an unknown
 * animation event, and that the scene and Iksir stay unchanged.
 */
using UnityEngine;
using Xunit;
using static Game;

// What is bought through billing made to pay by the test's own call.
public class PurchaseTests
{
	[Fact]
	public void ABoughtNestShowsInKis()
	{
		var game = new Game(() => Prefs(("Kis", 1), ("TutorialPlay", 1)));
		// Set before the buy tap, so that purchase is answered as paid.
		RRInappBillingPluginKit.AnswerPaidForTest(true);
		game.Run("tap CoopButton", "frames 2", "tap BuySaman", "tap saman_btn", "frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("Saman", 0));
		Assert.False(Shown("BuySaman"));

		game.Run("tap sales_btn_ok", "tap BackButton", "frames 2");
		game.Open("Kis", 1);
		Assert.Equal("Kis_1", Scene);
		Assert.Same(Get<saman>("Saman").material, GameObject.Find("Saman").renderer.material);
	}

	[Fact]
	public void WinningTropik20ShowsTheCreditsThenTheEndMenuWithoutNext()
	{
		var game = new Game(() => Prefs(("TutorialPlay", 1)));
		// Marks levels 1 through 19 (i stops before 20), so level 20 is the one left to win.
		for (int i = 1; i < 20; i++) PlayerPrefs.SetInt("Tropik_" + i + "_civcivs", 1);
		RRInappBillingPluginKit.AnswerPaidForTest(true);
		PlayerPrefs.SetString("ActiveCountry", "Tropik");
		game.Run("tap PlayButton", "frames 2", "tap Tropik/country_lock", "frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("Tropik", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("TpTavuk", 0));
		game.Run("tap sales_btn_ok", "tap Tropik", "frames 2", "tap 20", "frames 2");
		Assert.Equal("Tropik_20", Scene);

		var sent = game.Run(Win);
		Assert.Equal(0.5f, At("Credits").x);
		Assert.True(Get<AudioSource>("Credits").isPlaying);
		// The Win event and the end menu are checked only after these 300 frames pass.
		sent += game.Run("frames 300");
		Assert.Contains("flurry: Win", sent);
		Assert.Equal("menu_close", Get<Animation>("Credits").clip.name);
		Assert.Equal(0.5f, At("EndMenu").x);
		Assert.True(Shown("end_btn_replay") && !Shown("end_btn_next"));
	}

	[Fact]
	public void NeitherTheOffScreenNextNorAnyOtherEventPassesALockOrAPurchase()
	{
		var game = new Game(() => Prefs(("TutorialPlay", 1)));
		game.Open("Ilkbahar", 1);
		// Try yields the error text so it can be asserted, and the scene check after it shows the
		// tap changed nothing.
		Assert.Contains("error: end_btn_next is not on the screen", game.Try("tap end_btn_next", "frames 2"));
		Assert.Equal("Ilkbahar_1", Scene);

		game.Run("tap IksirGUI", "tap iksir_btn_ok", "frames 2");
		Assert.Contains("error: StoreKitManager has no animation event islemTamam", game.Try("event StoreKitManager islemTamam potion160", "frames 1"));
		Assert.Equal(0, PlayerPrefs.GetInt("Iksir", 0));
	}
}
