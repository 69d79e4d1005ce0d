/*
 * Plays whole levels through the Game helper: each test seeds saved progress, walks the menus into
 * a level, sends text commands such as hold, tilt, touch, hit, rest, event and frames, and then
 * checks scene objects, GUI texts, PlayerPrefs and the analytics lines the commands printed. Level
 * is the shared way in and checks the loaded scene before it returns, so a setup that cannot reach
 * its level fails there and not in the test's own asserts.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

// The levels: flight, eggs and the nest, losing, the pause and end menus, saws, potions, the tutorial and hazards.
public class LevelTests
{
	// A level reached through the menus, with the season and the levels before it open and the tutorial seen.
	static Game Level(string season, int level, params (string, int)[] saved)
	{
		// Saves the caller's entries first, then TutorialPlay and the season at 1, then one chick
		// for each level before the target, so that level is open. Example: Level("Kis", 3) adds
		// Kis_1_civcivs and Kis_2_civcivs; for level 1 the range is empty. A later key overwrites
		// an earlier one, so a season key passed in saved would end as 1.
		var game = new Game(() => Prefs(saved.Append(("TutorialPlay", 1)).Append((season, 1))
			.Concat(Enumerable.Range(1, level - 1).Select(i => ($"{season}_{i}_civcivs", 1))).ToArray()));
		game.Open(season, level);
		Assert.Equal(season + "_" + level, Scene);
		return game;
	}

	static string Text(string name) => Get<GUIText>(name).text;

	/// <summary>
	/// Feed falls by one per held frame: 1000 becomes 880 after hold 120. The later holds add 600 +
	/// 100 + 200, for 1020 in all, which runs past 1000. Alert is still off with 280 feed left and
	/// plays once 180 are left.
	/// </summary>
	[Fact]
	public void TheChickenFlapsOnFeedSteersUnderTheCeilingAndLosesWithoutFeed()
	{
		var game = Level("Sonbahar", 1);
		var chicken = GameObject.Find("Tavuk").transform;
		Assert.True(chicken.Find("Atki").gameObject.activeSelf && !chicken.Find("Bere").gameObject.activeSelf);
		Assert.Equal("1000", Text("YemAdet"));

		game.Run("tilt 0.3", "hold 120");
		Assert.Equal("880", Text("YemAdet"));
		Assert.True(chicken.position.y > 1 && chicken.position.x < 0);
		float sky = At("Gokyuzu").y;
		game.Run("hold 600");
		// Past the ceiling the chicken stays at the bottom of Tavan's box, which is the collider's
		// position minus half its scale.
		Assert.Equal(GameObject.Find("Tavan").collider.bounds.min.y, chicken.position.y);
		Assert.True(At("Main Camera").y > 4 && At("Gokyuzu").y > sky);
		Assert.False(GameObject.Find("Alert").animation.isPlaying);

		game.Run("hold 100");
		Assert.True(GameObject.Find("Alert").animation.isPlaying);
		game.Run("hold 200", "rest Tavuk", "frames 150");
		Assert.Equal("0", Text("YemAdet"));
		Assert.Equal("YOU_LOSE!", Text("end_mesaj"));
		Assert.True(Shown("end_yem_icon"));
	}

	/// <summary>
	/// Score is 1000 per chick plus the feed left. Hold 20 uses 20 of 1000, leaving 980, so two
	/// eggs give x_2000, x_980 and 2980.
	/// </summary>
	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	public void EggsTakenToTheNestWinAsManyChicksWithScoreAndFeed(int eggs)
	{
		var game = Level("Ilkbahar", 1);
		game.Run("hold 20");
		// Each round first takes the i-th bubble and then carries the i-th egg to the chicken.
		for (int i = 1; i <= eggs; i++) game.Run("touch Tavuk Baloncuk:" + i, $"touch Yumurta:{i} Tavuk");
		Assert.Equal(eggs.ToString(), Text("YumurtaAdet"));
		// Win.Skip(3).Take(2) is the nest hit and the rest, which stop short of the end menu, so
		// the floating puan scores can be caught before Win.Last() finishes the level. The output
		// of both runs is added together, so the Win event is found whichever run printed it.
		var sent = game.Run(Win.Skip(3).Take(2).Append("frames 16").ToArray());
		var scores = Object.FindObjectsOfType(typeof(GameObject)).Where(o => o.name == "puan").Select(o => ((GameObject)o).transform).ToArray();
		Assert.Equal(eggs, scores.Length);
		Assert.All(scores, score => Assert.True(score.position.y > score.parent.position.y));
		sent += game.Run(Win.Last());
		Assert.Contains("flurry: Win", sent);
		Assert.Equal(0.5f, At("EndMenu").x);
		Assert.Equal($"x_{eggs}000", Text("end_civciv_puan"));
		Assert.Equal("x_980", Text("end_bugday_puan"));
		Assert.Equal($"{eggs}980", Text("end_score"));
		Assert.Equal($"HighScore_:_{eggs}980", Text("end_highscore"));
		// civciv_sari_3 must show only in the three-egg case.
		Assert.True(Shown("end_new_highscore") && Shown("civciv_sari_" + eggs) && Shown("civciv_sari_3") == (eggs == 3) && !Shown("end_lose_grid"));
		Assert.Equal(eggs * 1000 + 980, PlayerPrefs.GetInt("Ilkbahar_1", 0));
		Assert.Equal(eggs, PlayerPrefs.GetInt("Ilkbahar_1_civcivs", 0));
	}

	/// <summary>
	/// The Win path carries one egg, so it scores 1000 + 980 = 1980, which is below the saved 5000.
	/// A saved 3 chicks stays at 3, while a saved 4 is replaced by this win's 1.
	/// </summary>
	[Theory]
	[InlineData(3, 3)]
	[InlineData(4, 1)]
	public void ALowerScoreKeepsTheHighScoreAndTheChicksSavedButASuperWinsFour(int savedChicks, int keptChicks)
	{
		var game = Level("Ilkbahar", 1, ("Ilkbahar_1", 5000), ("Ilkbahar_1_civcivs", savedChicks));
		game.Run(Win);
		Assert.Equal("HighScore_:_5000", Text("end_highscore"));
		Assert.False(Shown("end_new_highscore"));
		Assert.Equal(keptChicks, PlayerPrefs.GetInt("Ilkbahar_1_civcivs", 0));
	}

	[Fact]
	public void WinningLevel20OpensTheNextSeasonAndNextGoesOn()
	{
		// Only a win on the last level, 20, is checked to open the next season. Sonbahar and
		// SbTavuk are asserted after the 200 extra frames, not at once.
		var game = Level("Ilkbahar", 20);
		game.Run(Win);
		Assert.True(Shown("SuprizSonbahar(Clone)"));
		game.Run("frames 200");
		Assert.Equal(1, PlayerPrefs.GetInt("Sonbahar", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("SbTavuk", 0));
		game.Run("tap end_btn_next", "frames 2");
		Assert.Equal("Sonbahar_1", Scene);
	}

	/// <summary>
	/// Each row gives a season, loss commands split on '|', the reason icons it must show (also
	/// split on '|') and the one item icon offered. The icon check sorts both lists and compares
	/// them whole, so any extra end_*_icon also fails the row.
	/// </summary>
	[Theory]
	[InlineData("Sonbahar", "hit Tavuk Zemin 1", "end_sb_carpma_icon", "end_testere_icon")]
	[InlineData("Ilkbahar", "hit Tavuk Karga 0.1", "end_karga_icon", "end_iksir_icon")]
	[InlineData("Ilkbahar", "hit Tavuk Saman 1", "end_kirik_icon", "end_iksir_icon")]
	[InlineData("Kis", "hold 10|rest Tavuk|frames 300", "end_buz_icon|end_ks_carpma_icon", "end_testere_icon")]
	public void ALossShowsItsReasonAndTheItemThatWouldHaveHelped(string season, string loss, string reason, string item)
	{
		var game = Level(season, 1);
		// The 130 frames after the loss leave time for the end menu to show.
		var sent = game.Run(loss.Split('|').Append("frames 130").ToArray());
		Assert.Contains("flurry: Lose_", sent);
		Assert.Equal("YOU_LOSE!", Text("end_mesaj"));
		var icons = Object.FindObjectsOfType(typeof(GameObject)).Select(o => o.name).Where(n => n.StartsWith("end_") && n.EndsWith("_icon"));
		Assert.Equal(reason.Split('|').Append(item).OrderBy(n => n), icons.OrderBy(n => n));
		// The item's tutorial is found by swapping the suffix: end_testere_icon becomes
		// end_testere_tutorial.
		Assert.True(Shown(item.Replace("_icon", "_tutorial")) && !Shown("end_btn_next"));

		game.Run("tap end_btn_replay", "frames 2");
		Assert.Equal(season + "_1", Scene);
		Assert.False(Get<endGameMenu>("MainScript").gameEnded);
	}

	/// <summary>
	/// Open menus sit at x 0.5 and closed ones are moved to x 20. Pausing sets timeScale to 0, and
	/// resuming sets it back to 1.
	/// </summary>
	[Fact]
	public void ThePauseMenuPausesResumesMutesHelpsReplaysAndLeaves()
	{
		var game = Level("Ilkbahar", 2);
		game.Run("tap PauseButton");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0.5f, At("PauseMenu").x);
		Assert.Equal("Level_:_2/20", Text("pause_level"));
		game.Run("tap pause_btn_mute");
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Shown("pause_btn_mute_active"));
		game.Run("tap pause_btn_resume");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(20, At("PauseMenu").x);

		game.Run("key escape", "tap pause_btn_help", "frames 1");
		Assert.True(Shown("Tutorial_1") && Get<pauseGameMenu>("MainScript").gamePaused);
		// The help pages run from ok_1 to ok_9, and the game stays paused until the last one is
		// tapped.
		for (int page = 1; page <= 9; page++) game.Run("tap ok_" + page);
		Assert.False(Get<pauseGameMenu>("MainScript").gamePaused);
		Assert.Equal(1, Time.timeScale);

		var before = GameObject.Find("MainScript");
		game.Run("tap PauseButton", "tap pause_btn_replay", "frames 2");
		Assert.Equal("Ilkbahar_2", Scene);
		// The MainScript found before the replay must compare equal to null after it, so the
		// replay destroyed it and did not keep it.
		Assert.True(before == null);
		game.Run("key escape", "tap pause_btn_menu", "frames 2");
		Assert.Equal("SelectLevel", Scene);
	}

	[Theory]
	[InlineData(0, "SelectCountry")]
	[InlineData(1, "Tropik_1")]
	public void AfterKis20NextAsksForTropikUntilItIsBought(int bought, string next)
	{
		var game = Level("Kis", 20, ("Tropik", bought));
		game.Run(Win);
		game.Run("frames 200", "tap end_btn_next", "frames 2");
		Assert.Equal(next, Scene);
		Assert.Equal("Tropik", PlayerPrefs.GetString("ActiveCountry", ""));
	}

	/// <summary>
	/// Starts with 2 saws. Choosing the saw freezes time, darkens the screen with Karart and places
	/// TestereBtn at the branch's x. Back cancels without using one, and using one leaves 1.
	/// </summary>
	[Fact]
	public void ASawCutsABranchThatFalls()
	{
		var game = Level("Ilkbahar", 1, ("Testere", 2));
		game.Run("tap TestereGUI");
		Assert.True(Get<main>("MainScript").dalkesMod && Shown("Karart"));
		Assert.Equal(At("Agac_dal_1").x, At("TestereBtn").x);
		Assert.Equal(0, Time.timeScale);
		game.Run("tap btn_back");
		Assert.False(Get<main>("MainScript").dalkesMod || Shown("TestereBtn"));

		game.Run("tap TestereGUI", "tap TestereBtn");
		Assert.Equal(1, PlayerPrefs.GetInt("Testere", 0));
		Assert.Equal("1", Text("TestereAdet"));
		Assert.True(Shown("kesik") && !Shown("Karart") && !Get<main>("MainScript").dalkesMod);
		// After the saw's Bitti event and 240 frames, both the cut piece and the saw clone are
		// gone.
		game.Run("event testere Bitti", "frames 240");
		Assert.False(Shown("kesik") || Shown("Testere(Clone)"));
	}

	/// <summary>
	/// No count is saved for the item here, so the button offers to buy and pauses the game. Close
	/// unpauses it. OK goes to the Store with that item's list open at x 0.5, and cancel followed
	/// by Back returns to the same level.
	/// </summary>
	[Theory]
	[InlineData("TestereGUI", "TestereSatis", "testere", "TestereList")]
	[InlineData("IksirGUI", "IksirSatis", "iksir", "IksirList")]
	public void WithNoneLeftTheButtonOffersToBuy(string button, string offer, string item, string list)
	{
		var game = Level("Ilkbahar", 1);
		game.Run("tap " + button);
		Assert.True(Shown(offer) && Get<pauseGameMenu>("MainScript").gamePaused);
		game.Run($"tap {item}_btn_close", "frames 1");
		Assert.False(Shown(offer) || Get<pauseGameMenu>("MainScript").gamePaused);

		game.Run("tap " + button, $"tap {item}_btn_ok", "frames 2");
		Assert.Equal("Store", Scene);
		Assert.Equal(0.5f, At(list).x);
		game.Run("tap " + item + "_btn_iptal", "tap BackButton", "frames 2");
		Assert.Equal("Ilkbahar_1", Scene);
	}

	/// <summary>
	/// Starts with 3 potions. The second tap uses none, so only 2 remain. While super, a crow hit
	/// and a hard ground hit neither end the game, and the crow is removed.
	/// </summary>
	[Fact]
	public void APotionMakesTheChickenSuperOnceAndItsWinCountsFour()
	{
		var game = Level("Ilkbahar", 1, ("Iksir", 3));
		game.Run("tap IksirGUI", "tap IksirGUI");
		Assert.Equal(2, PlayerPrefs.GetInt("Iksir", 0));
		Assert.Equal("2", Text("IksirAdet"));
		Assert.True(Get<tavuk>("Tavuk").superTavuk && Get<endGameMenu>("MainScript").superTavuk);
		Assert.True(GameObject.Find("Tavuk").transform.Find("Pelerin").gameObject.activeSelf);

		game.Run("hit Tavuk Karga 0.1", "hit Tavuk Zemin 1", "frames 130");
		Assert.False(Shown("Karga") || Get<endGameMenu>("MainScript").gameEnded);
		Assert.Contains("flurry: Win_Super", game.Run(Win));
		Assert.Equal(4, PlayerPrefs.GetInt("Ilkbahar_1_civcivs", 0));
	}

	/// <summary>
	/// No TutorialPlay is saved, and chicks on levels 1 to 9 open levels up to 10. Level 1 shows
	/// pages 1 to 3, level 2 page 4, level 3 pages 5 and 6 with a gift of 5 saws, level 7 page 7,
	/// and level 10 pages 8 and 9 with a gift of 3 potions, after which TutorialPlay is 1.
	/// </summary>
	[Fact]
	public void TheFirstPlaysShowTheTutorialAndItsGifts()
	{
		var game = new Game(() => Prefs(Enumerable.Range(1, 9).Select(i => ($"Ilkbahar_{i}_civcivs", 1)).ToArray()));
		game.Open("Ilkbahar", 1);
		Assert.True(Shown("Tutorial_1") && Get<pauseGameMenu>("MainScript").gamePaused);
		game.Run("tap ok_1", "tap ok_2", "tap ok_3");
		Assert.False(Get<pauseGameMenu>("MainScript").gamePaused);

		// Leaves through the pause menu to level select. This returns to Ilkbahar because Open
		// saved it as ActiveCountry.
		string[] Play(int level) => new[] { "key escape", "tap pause_btn_menu", "frames 2", "tap " + level, "frames 2" };
		game.Run(Play(2));
		Assert.True(Shown("Tutorial_4"));
		game.Run("tap ok_4");
		game.Run(Play(3));
		game.Run("tap ok_5", "tap ok_6");
		Assert.True(Shown("SuprizTestere"));
		Assert.Equal(5, PlayerPrefs.GetInt("Testere", 0));
		game.Run("frames 1", "event SuprizTestere Supriz testere");
		game.Run(Play(7));
		game.Run("tap ok_7");
		game.Run(Play(10));
		game.Run("tap ok_8", "tap ok_9");
		Assert.True(Shown("SuprizIksir"));
		Assert.Equal(3, PlayerPrefs.GetInt("Iksir", 0));
		Assert.Equal("3", Text("IksirAdet"));
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialPlay", 0));
		game.Run("frames 1", "event SuprizIksir Supriz iksir");
		Assert.False(Get<pauseGameMenu>("MainScript").gamePaused);
	}

	[Fact]
	public void TheFoxStealsAnEggAndFleeingWithNoneLeftLoses()
	{
		var game = Level("Ilkbahar", 1);
		// Takes all three bubbles so there are three eggs for the fox to steal, one per Cal event.
		game.Run("hold 5", "touch Tavuk Baloncuk", "touch Tavuk Baloncuk:2", "touch Tavuk Baloncuk:3", "frames 1");
		for (int i = 0; i < 3; i++) game.Run("event Tilki Cal", "frames 1");
		Assert.Equal("0", Text("YumurtaAdet"));
		Assert.False(Shown("Yumurta"));
		game.Run("event Tilki Kac", "frames 150");
		// Once no egg is left, Kac sends the fox off past x 4 and the level is lost.
		Assert.True(At("Tilki").x > 4);
		Assert.Equal("YOU_LOSE!", Text("end_mesaj"));
		Assert.True(Shown("end_tilkiyum_icon"));
	}

	[Fact]
	public void SnowballsFallInKisAndHitTheChicken()
	{
		var game = Level("Kis", 1);
		// The 400 frames let a snowball appear before its fall is measured over the next 30
		// frames.
		game.Run("frames 400");
		float y = At("Kartopu").y;
		game.Run("frames 30");
		Assert.True(At("Kartopu").y < y);
		game.Run("hit Tavuk Kartopu 0.1", "frames 130");
		Assert.True(Shown("end_kartopu_icon"));
	}

	[Fact]
	public void AnEggFreezesInKisWhenTheThermometerRunsOut()
	{
		var game = Level("Kis", 1);
		// After the first thermometer's Kontrol no end message is shown yet. The loss comes only
		// after the other two, with the frozen egg and two icons.
		game.Run("hold 5", "touch Tavuk Baloncuk", "touch Tavuk Baloncuk:2", "touch Tavuk Baloncuk:3", "frames 150", "event TermometreGUI(Clone):1 Kontrol");
		Assert.Equal("", Text("end_mesaj"));
		game.Run("event TermometreGUI(Clone):2 Kontrol", "event TermometreGUI(Clone):3 Kontrol", "frames 130");
		Assert.True(Shown("YumurtaBuz"));
		Assert.Equal("YOU_LOSE!", Text("end_mesaj"));
		Assert.True(Shown("end_yumbuz_icon") && Shown("end_saman_icon"));
	}

	[Fact]
	public void MonkeysInTropikDropFruitThatHitsTheChicken()
	{
		var game = Level("Tropik", 1);
		game.Run("frames 400", "event maymun Birak");
		// The test follows whichever fruit was dropped, HCeviz or Muz, and expects that fruit's
		// own icon.
		var fruit = Shown("HCeviz") ? "HCeviz" : "Muz";
		float y = At(fruit).y;
		game.Run("frames 10");
		Assert.True(At(fruit).y < y);
		game.Run($"hit Tavuk {fruit} 0.1", "frames 130");
		Assert.True(Shown(fruit == "HCeviz" ? "end_hceviz_icon" : "end_muz_icon"));
	}

	[Fact]
	public void TheCrowButterflySunAndBubbleMove()
	{
		var game = Level("Ilkbahar", 1);
		var before = new[] { At("Karga"), At("Kelebek"), At("Baloncuk") };
		game.Run("frames 20");
		Assert.NotEqual(before[0].x, At("Karga").x);
		Assert.NotEqual(before[1], At("Kelebek"));
		Assert.NotEqual(before[2].y, At("Baloncuk").y);
		// The sun must have turned away from 0 degrees around z within the 20 frames.
		Assert.NotEqual(0, GameObject.Find("Gunes").transform.eulerAngles.z);
	}
}
