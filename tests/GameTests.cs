/*
 * Drives the game headlessly through Program.Run commands such as load, wait, tap, complete and
 * fail. It then checks button positions, saved PlayerPrefs, texture names and the lines the stubs
 * write to the console. The constructor captures console output and resets every static these
 * tests touch, so each test starts as a fresh install. The helpers look objects up through
 * GameObject.Find, which skips inactive objects, so a missing or hidden object gives null there.
 */
using System;
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test drives the example's commands, as a player types them, from a fresh install.
public class GameTests {
	/// <summary>
	/// Collects everything Debug.Log prints, since the stub's Log writes to Console; Count searches
	/// it.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	public GameTests() {
		// Set per test instance, so Count sees only this test's lines.
		Console.SetOut(log);
		PlayerPrefs.DeleteAll();
		GoogleIAB.paid = false;
		GoogleIAB.owned.Clear();
		// Nulls every billing event handler, so handlers added during an earlier test cannot fire
		// in this one.
		foreach (var handler in typeof(GoogleIABManager).GetFields()) handler.SetValue(null, null);
		InAppPurchaseManager.storeProducts = null;
		// Without this, objects kept in an earlier test would survive this test's scene loads.
		FrameDriver.kept.Clear();
		Program.firstMenu = true;
		// Tests that set 640 rely on this reset; 1280 matches the stub's default.
		Screen.width = 1280;
		Menu.menushowed = 0;
		Menu.islevelcomplete = false;
	}

	static void Run(params string[] commands) {
		foreach (var command in commands) Program.Run(command);
	}

	/// <summary>
	/// Throws NullReferenceException when the object is missing or inactive, because Find returns
	/// null for both.
	/// </summary>
	static Vector3 At(string name) {
		return GameObject.Find(name).transform.position;
	}

	/// <summary>
	/// The centre of the button's screen rect must lie inside the screen; at 1280 by 720, a page
	/// slid to y -1.5 has its centre near -1080 and counts as off.
	/// </summary>
	static bool OnScreen(string name) {
		var rect = GameObject.Find(name).GetComponent<GUITexture>().GetScreenRect();
		return new Rect(0, 0, Screen.width, Screen.height).Contains(new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2));
	}

	static string Text(string name) {
		return GameObject.Find(name).GetComponent<GUIText>().text;
	}

	static string TextureOf(string name) {
		var texture = GameObject.Find(name).GetComponent<GUITexture>().texture;
		// Null when no texture is set, so a test can check that Upgradebuy shows none.
		return texture ? texture.name : null;
	}

	int Count(string line) {
		// Matches substrings, so a short text such as Leaderboard also counts longer lines that
		// contain it.
		return log.ToString().Split('\n').Count(l => l.Contains(line));
	}

	static void ToTrainPage() {
		// A page slide takes delay 1 plus time 0.5, so waits of 2 let each page finish arriving
		// before the next tap.
		Run("load Menu", "wait 4", "tap Play", "wait 2", "tap Level1", "wait 2");
	}

	[Fact]
	public void MenuStartSavesDefaultsSlidesTheMenuInAndKeepsProgress() {
		// A fresh install must get one unlocked level, train 1 only, and 0 money.
		Run("load Menu", "wait 4");
		Assert.Equal(1, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Train1unlocked));
		Assert.Equal("false", PlayerPrefs.GetString(gameEnum.Train5unlocked));
		// Read through saved, so the check also fails if Money was stored as the string "0".
		Assert.Equal<object>(0, PlayerPrefs.saved[gameEnum.Money]);
		foreach (var name in new[] { "Play", "Settings", "Money", "Achievements", "Leaderboard", "Moregames", "Footerup", "Footerdown", "No_ads" })
			Assert.True(OnScreen(name), name);
		Assert.Equal(0.99f, At("Cash").y, 3);
		Assert.Equal("0", Text("Cash"));
		Assert.True(GameObject.Find("Menu").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1, Count("gameConfigs.runActions Menu 1"));

		// The second load must keep the saved value instead of writing the default of 1 again.
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 3);
		Run("load Menu", "wait 1");
		Assert.Equal(3, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
	}

	[Fact]
	public void MenuScalesEveryGroupButtonToTheScreenWidth() {
		// Set before the load so that the menu scales for 640 pixels; every child of the six
		// groups must then be 80 by 40.
		Screen.width = 640;
		Run("load Menu", "wait 0.1");
		var groups = new[] { "Menugroup", "Settingsgroup", "Levelgroup", "LevelsDrag", "Upgradegroup", "Storegroup" };
		foreach (var child in groups.SelectMany(g => GameObject.Find(g).transform.Cast<Transform>())) {
			var inset = child.GetComponent<GUITexture>().pixelInset;
			Assert.Equal((80f, 40f), (inset.width, inset.height));
		}
	}

	[Fact]
	public void SettingsOpensAndSethomeBringsTheMenuBack() {
		Run("load Menu", "wait 4", "tap Settings", "wait 2");
		Assert.True(OnScreen("Sethome"));
		Assert.False(OnScreen("Play"));
		// The settings page leaves after 0.25 plus 0.25 seconds and the menu arrives after 1 plus
		// 0.5, so a wait of 3 covers both.
		Run("tap Sethome", "wait 3");
		Assert.True(OnScreen("Play"));
		Assert.False(OnScreen("Sethome"));
	}

	[Fact]
	public void MoneyOpensTheStoreAndStorehomeReturnsWhereItCameFrom() {
		Run("load Menu", "wait 4", "tap Money", "wait 2");
		Assert.True(OnScreen("Storehome"));
		Run("tap Storehome", "wait 3");
		Assert.True(OnScreen("Play"));
		Assert.False(OnScreen("Storehome"));

		// Opened from the train page, the store must lead back there on Storehome, not to the
		// menu.
		Run("tap Play", "wait 2", "tap Level1", "wait 2", "tap Money", "wait 2");
		Assert.True(OnScreen("Storehome"));
		Assert.False(OnScreen("Upgradehome"));
		Run("tap Storehome", "wait 2");
		Assert.True(OnScreen("Upgradehome"));
		Assert.False(OnScreen("Storehome"));
		Assert.False(OnScreen("Play"));
	}

	[Fact]
	public void PlayOpensTheLevelsPageWhoseArrowsPageTheLevels() {
		Run("load Menu", "wait 4", "tap Play", "wait 2");
		Assert.True(OnScreen("Level1"));
		Assert.False(OnScreen("Level6"));
		// Opening the levels page must run the Levelcomplete action with 2 exactly once.
		Assert.Equal(1, Count("gameConfigs.runActions Levelcomplete 2"));
		Run("tap Levelnext", "wait 1");
		Assert.True(OnScreen("Level6"));
		Assert.False(OnScreen("Level1"));
		Run("tap Levelprevious", "wait 1");
		Assert.True(OnScreen("Level1"));
		Run("tap Levelhome", "wait 3");
		Assert.True(OnScreen("Play"));
		Assert.False(OnScreen("Level1"));
	}

	[Fact]
	public void OnlyAnOpenLevelOrLevelplayOpensTheTrainPage() {
		// Level2 is still locked on a fresh install, so tapping it must leave the levels page up.
		Run("load Menu", "wait 4", "tap Play", "wait 2", "tap Level2", "wait 2");
		Assert.False(OnScreen("Upgradehome"));
		Assert.True(OnScreen("Level1"));
		Run("tap Level1", "wait 2");
		Assert.True(OnScreen("Upgradehome"));
		Assert.Equal(1, Menu.Levelnumber);
		Run("tap Upgradehome", "wait 2");
		Assert.True(OnScreen("Level1"));
		Assert.False(OnScreen("Upgradehome"));
		Run("tap Levelplay", "wait 2");
		Assert.True(OnScreen("Upgradehome"));
	}

	[Fact]
	public void NextAndPreviousChangeTheTrainWithinOneToFive() {
		ToTrainPage();
		Run("tap Previous");
		Assert.Equal(1, Menu.Trainnumber);
		// Five Next taps from train 1 stop at 5, and Previous at 1 stays at 1, so the number is
		// clamped to that range.
		Run("tap Next", "tap Next", "tap Next", "tap Next", "tap Next");
		Assert.Equal(5, Menu.Trainnumber);
		// Engine1 is null because changeengine deactivated every engine but the chosen one.
		Assert.Null(GameObject.Find("Engine1"));
		Assert.NotNull(GameObject.Find("Engine5"));
		Assert.NotNull(GameObject.Find("Bogie5"));
		Assert.Equal("Lock", TextureOf("Select"));
		Assert.Equal("Buy", TextureOf("Upgradebuy"));
		Run("tap Previous", "tap Previous", "tap Previous", "tap Previous");
		Assert.Equal(1, Menu.Trainnumber);
		Assert.NotNull(GameObject.Find("Bogie1"));
		Assert.Equal("Unlock", TextureOf("Select"));
		Assert.Null(TextureOf("Upgradebuy"));
	}

	[Fact]
	public void UpgradebuyBuysATrainOnlyWithMoreCashThanItsPrice() {
		PlayerPrefs.SetInt(gameEnum.Money, 25000);
		ToTrainPage();
		// Train 2 must cost 25000: 30000 later leaves 5000, while exactly 25000 is refused, so
		// cash must exceed the price.
		Run("tap Next", "tap Upgradebuy");
		Assert.Equal("false", PlayerPrefs.GetString(gameEnum.Train2unlocked));
		Assert.Equal(25000, PlayerPrefs.GetInt(gameEnum.Money));

		PlayerPrefs.SetInt(gameEnum.Money, 30000);
		Run("tap Upgradebuy");
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Train2unlocked));
		Assert.Equal(5000, PlayerPrefs.GetInt(gameEnum.Money));
		Assert.Equal("5000", Text("Cash"));
		Assert.Equal("Unlock", TextureOf("Select"));
	}

	[Fact]
	public void SelectStartsTheChosenLevelOnlyWithAnOwnedTrain() {
		ToTrainPage();
		Run("tap Next", "tap Select", "wait 0.5");
		Assert.Equal("Menu", Application.loadedLevelName);
		Run("tap Previous", "tap Select", "wait 0.2");
		Assert.Equal("LEVEL1", Application.loadedLevelName);
		Assert.Equal(1, Leveltarget.currentlevel);
	}

	[Fact]
	public void UnpaidPurchasesGrantNothingAndQueryTheInventoryAgain() {
		Run("load Menu", "wait 6");
		Assert.NotNull(InAppPurchaseManager.storeProducts);
		Run("tap No_ads", "tap Money", "wait 2", "tap unlock_trains", "tap unlock_lvls");
		Assert.Equal(3, Count("purchaseFailedEvent"));
		// Four queries are expected: one that fills storeProducts, plus one after each of the
		// three failed purchases.
		Assert.Equal(4, Count("GoogleIAB.queryInventory"));
		Assert.Contains("GoogleIAB.purchaseProduct " + InAppPurchaseManager.allSkus[2], log.ToString());
		Assert.Equal("", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
		Assert.Equal("false", PlayerPrefs.GetString(gameEnum.Train2unlocked));
		Assert.Equal(1, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
	}

	[Fact]
	public void PaidPurchasesGrantTheirProductAndAreConsumedLater() {
		GoogleIAB.paid = true;
		Run("load Menu", "wait 4", "tap No_ads");
		Assert.Equal("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
		Run("tap Money", "wait 2", "tap unlock_trains");
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Train5unlocked));
		Run("tap unlock_lvls");
		// All three rewards are granted as each purchase succeeds, with no later query needed.
		Assert.Equal(11, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));

		// The next inventory query, after a failed purchase, finds the owned products and consumes each.
		PlayerPrefs.SetString(gameEnum.Train5unlocked, "false");
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 1);
		GoogleIAB.paid = false;
		Run("tap unlock_trains");
		Assert.Empty(GoogleIAB.owned);
		// Both rewards were reset above, so finding them granted again shows that the query
		// re-applied each owned product.
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Train5unlocked));
		Assert.Equal(11, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
	}

	[Fact]
	public void TheIntroVisitsTheCampointsThenCamfollowFollowsThePlayer() {
		Run("load LEVEL1", "wait 0.5");
		var camera = GameObject.Find("Camera").transform;
		foreach (var point in new[] { "Campoint1", "Campoint2", "Campoint3" }) {
			// Expected at Campoint1 half a second after the load, then one point per second,
			// always facing the train.
			Assert.Equal(At(point), camera.position);
			Assert.Equal((At("Train") - camera.position).normalized, camera.forward);
			Run("wait 1");
		}
		Run("wait 0.5");
		Assert.True(camera.GetComponent<camfollow>().enabled);
		Assert.False(camera.GetComponent<Intro>().enabled);
		GameObject.Find("Train").transform.position = new Vector3(5, 0, 0);
		Run("wait 0.1");
		// camfollow keeps the offset it took at Campoint3, so moving the train 5 along x moves the
		// camera by the same amount.
		Assert.Equal(At("Campoint3") + new Vector3(5, 0, 0), camera.position);
		// Straight down, so Campoint3 must sit directly above the train's starting place, which
		// the line above puts at the origin.
		Assert.Equal(new Vector3(0, -1, 0), camera.forward);
	}

	[Fact]
	public void LevelCompleteScoresPaysUnlocksAndLeads() {
		Run("load Menu", "load LEVEL1", "wait 0.1", "complete 1000 70", "wait 1");
		Assert.Equal("1000", Text("Levelscore"));
		Assert.Equal("2500", Text("Totalscore"));
		Assert.Equal("2500", Text("Cash"));
		Assert.Equal(2, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal(1, Count("gameConfigs.runActions Levelcomplete 2"));

		// Half the level's time or less earns twice the score; a replayed level opens none.
		Run("tap Restart", "wait 0.1", "complete 1000 60", "wait 1");
		Assert.Equal("2000", Text("Totalscore"));
		// Money adds each Totalscore: 2500 from the first run plus 2000 from this one gives 4500.
		Assert.Equal(4500, PlayerPrefs.GetInt(gameEnum.Money));
		Assert.Equal(2, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));

		Run("tap Promo");
		Assert.Contains("OpenURL market://details?id=", log.ToString());
		Run("tap Next", "wait 4");
		Assert.True(OnScreen("Upgradehome"));
		Assert.False(OnScreen("Play"));
		Assert.Equal(2, Menu.Levelnumber);

		// After the last level, Next must bring back the main menu instead of the train page.
		Run("load LEVEL10", "wait 0.1", "complete 10 1", "wait 1", "tap Next", "wait 4");
		Assert.True(OnScreen("Play"));
		Assert.False(OnScreen("Upgradehome"));
	}

	[Fact]
	public void LevelFailHidesTheControlsAndLeadsHomeOrBack() {
		// The level is completed before it fails, so the fail screen must stay hidden and
		// isLevelFailed must stay unset.
		Run("load Menu", "load LEVEL2", "wait 0.1", "complete 100 10", "fail", "wait 1");
		Assert.False(OnScreen("Home"));
		Assert.Equal("", PlayerPrefs.GetString("isLevelFailed"));

		Screen.width = 640;
		// Restart reloads LEVEL2, whose Leveltarget.Awake resets isLevelCompleted, so this fail
		// shows its screen.
		Run("tap Restart", "wait 0.1", "fail", "wait 1");
		var home = GameObject.Find("Home").GetComponent<GUITexture>().pixelInset;
		Assert.Equal((80f, 40f), (home.width, home.height));
		// The controls are expected to move to x 10, far past the 0 to 1 range that maps onto the
		// screen.
		Assert.Equal(10f, At("Accel").x);
		Assert.Equal(10f, At("Basetexture").x);
		Assert.Equal("true", PlayerPrefs.GetString("isLevelFailed"));
		Assert.True(OnScreen("Home"));
		Assert.Equal(1, Count("gameConfigs.runActions Levelfail 2"));
		Run("tap Moregames");
		Assert.Contains("OpenURL market://search?q=pub:", log.ToString());
		Run("tap Restart", "wait 0.1");
		Assert.Equal("LEVEL2", Application.loadedLevelName);
		// Home is gone because the reload destroyed every object that was not kept.
		Assert.Null(GameObject.Find("Home"));
		Run("fail", "wait 1", "tap Home");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void TheMenuLevelMenuLoopStartsTheNextLevel() {
		ToTrainPage();
		Run("tap Select", "wait 4", "complete 500 100", "wait 1", "tap Next", "wait 4");
		// 1250 is 2.5 times the score of 500, the same ratio as 1000 giving 2500 in the level
		// test.
		Assert.Equal("1250", Text("Cash"));
		Run("tap Select", "wait 0.2");
		Assert.Equal("LEVEL2", Application.loadedLevelName);
	}

	[Fact]
	public void EveryThirdReturnToTheMenuRunsThePopupAdUnlessAdsAreRemoved() {
		Run("load Menu", "wait 4");
		for (int i = 0; i < 3; i++) {
			Assert.Equal(0, Count("gameConfigs.runActions Menu 2"));
			Run("tap Settings", "wait 2", "tap Sethome", "wait 3");
		}
		// Three returns to the menu must run the Menu 2 action once and reset the counter to 0.
		Assert.Equal(1, Count("gameConfigs.runActions Menu 2"));
		Assert.Equal(0, Menu.menushowed);

		PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
		for (int i = 0; i < 3; i++) Run("tap Settings", "wait 2", "tap Sethome", "wait 3");
		// With NoAdsDone set, three more returns must add no run, though the counter still wraps
		// to 0.
		Assert.Equal(1, Count("gameConfigs.runActions Menu 2"));
		Assert.Equal(0, Menu.menushowed);
	}

	[Fact]
	public void TapsAreIgnoredWhileTheMoreGamesOverlayShows() {
		Run("load Menu", "wait 4");
		DaldaLorMoreGames.instance.IsMoreGamesShowing = true;
		// While the overlay flag is set, the Settings tap must not move the page, and the promo
		// and Facebook taps must log nothing.
		Run("tap Settings", "tap promo", "tap Facebook", "wait 2");
		Assert.True(OnScreen("Play"));
		Assert.False(OnScreen("Sethome"));

		DaldaLorMoreGames.instance.IsMoreGamesShowing = false;
		Run("tap promo", "tap Facebook", "tap Achievements", "tap Leaderboard");
		// Each count is 1, so only the taps made after the overlay closed had any effect.
		Assert.Equal(1, Count("gameConfigs.usePromoCode"));
		Assert.Equal(1, Count("FBMainMenu.ShareNew"));
		Assert.Equal(1, Count("Achievement"));
		Assert.Equal(1, Count("Leaderboard"));
		Assert.Equal(1, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
	}
}
