// The start: plays the Unity player's part for the game's scripts. It builds each scene's objects by the
// names the scripts look up, runs frames and turns typed commands into taps, one command a line:
//   load NAME | wait SECONDS | tap NAME | complete SCORE FINISHEDTIME | fail | show NAME | prefs
// complete and fail stand in for the end of a level, whose gameplay is not part of this project.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Stands in for the Unity player. It reads commands from standard input, drives frames through
/// FrameDriver and builds each scene's objects when asked. The static constructor hands Build to
/// FrameDriver.builder, so loading a scene creates the objects that the game's scripts look up by
/// name. Commands queue taps on GUITexture buttons and advance time in fixed frames. They can also
/// fake a level's end and print the objects and the saved PlayerPrefs. The shared firstMenu flag
/// makes sure the Services object is created only once.
/// </summary>
public static class Program {
	/// <summary>
	/// Seconds per simulated frame, so one second of "wait" is 20 frames.
	/// </summary>
	const float FrameTime = 0.05f;
	// The game's persistent objects (the store and the ads) are made on the first menu load and kept.
	public static bool firstMenu = true;

	static Program() {
		FrameDriver.builder = Build;
	}

	public static void Main() {
		string line;
		// Reads until the input ends; a failing line, such as one missing its argument, only
		// prints an error and the loop goes on.
		while ((line = Console.ReadLine()) != null) {
			try {
				Run(line);
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	public static void Run(string line) {
		// Runs of spaces count as one separator, and a blank line does nothing.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		switch (words[0]) {
		case "load":
			Application.LoadLevel(words[1]);
			// One frame after the load lets the new scene's scripts run before the next command.
			FrameDriver.Frame(FrameTime);
			break;
		case "wait":
			// The time is rounded to whole frames: "wait 1" runs 20 frames, while "wait 0.01"
			// rounds to 0 and runs none.
			for (int i = (int)Math.Round(Number(words[1]) / FrameTime); i > 0; i--) FrameDriver.Frame(FrameTime);
			break;
		case "tap":
			Tap(words[1]);
			break;
		case "complete":
			// Needs a loaded level, because Leveltarget.mee is set by the Leveltarget built in
			// BuildLevel.
			Leveltarget.mee.Levelscore = int.Parse(words[1], CultureInfo.InvariantCulture);
			Leveltarget.mee.Finishedtime = Number(words[2]);
			BuildComplete();
			FrameDriver.Frame(FrameTime);
			break;
		case "fail":
			var fail = Group("Levelfail", 0, "Bg 0.5 0.5 Box 0.3 0.2 Title 0.4 -1 Home 0.3 -1 Moregames 0.55 -1 Restart 0.42 -1");
			// Bg and Box are the first two children made, so Take(2) hides exactly those two.
			foreach (Transform hidden in fail.Cast<Transform>().Take(2)) hidden.GetComponent<GUITexture>().color.a = 0;
			fail.gameObject.AddComponent<Levelfail>();
			FrameDriver.Frame(FrameTime);
			break;
		case "show":
			Show(words[1]);
			break;
		case "prefs":
			// Escaping line breaks keeps arrays saved by PlayerPrefsX on one output line.
			foreach (var pref in PlayerPrefs.saved) Console.WriteLine(pref.Key + " = " + pref.Value.ToString().Replace("\n", "\\n"));
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}

	static float Number(string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// One tap at the centre of the button's screen rect, delivered in the next frame.
	static void Tap(string name) {
		// A missing object and an object without a GUITexture both give the same message.
		var button = GameObject.Find(name)?.GetComponent<GUITexture>();
		if (!button) {
			Console.WriteLine("tap " + name + ": no such button");
			return;
		}
		var rect = button.GetScreenRect();
		var at = new Vector3(rect.x + rect.width / 2, rect.y + rect.height / 2, 0);
		// A button whose centre is off the screen is refused, such as one on a page still parked
		// below it.
		if (at.x < 0 || at.y < 0 || at.x >= Screen.width || at.y >= Screen.height) {
			Console.WriteLine("tap " + name + ": refused, " + at + " is off the screen");
			return;
		}
		// The tap is queued here and handled in the frame that follows.
		FrameDriver.Tap(at);
		FrameDriver.Frame(FrameTime);
	}

	static void Show(string name) {
		// Several objects share names, such as Moregames, Cash or Facebook, so each match is
		// printed, inactive ones included.
		foreach (var o in FrameDriver.objects.Where(o => o.name == name)) {
			var texture = o.GetComponent<GUITexture>();
			var text = o.GetComponent<GUIText>();
			var audio = o.GetComponent<AudioSource>();
			Console.WriteLine(name + (o.activeInHierarchy ? "" : " (inactive)") + " at " + o.transform.position + " facing " + o.transform.forward
				+ (texture ? " rect " + texture.GetScreenRect() + " alpha " + texture.color.a + " texture " + (texture.texture ? texture.texture.name : "none") : "")
				+ (text ? " text \"" + text.text + "\"" : "")
				+ (audio && audio.isPlaying ? " playing" : "")
				+ "; enabled: " + string.Join(", ", o.components.OfType<Behaviour>().Where(b => b.enabled).Select(b => b.GetType().Name)));
		}
	}

	/// <summary>
	/// Accepts LEVEL1 to LEVEL10. Each of them gets the same layout, and the parsed number is used
	/// only for the range check.
	/// </summary>
	static void Build(string scene) {
		if (scene == "Menu") BuildMenu();
		else if (scene == "Loading") new GameObject("Loading").AddComponent<loading>();
		else if (scene.StartsWith("LEVEL") && int.TryParse(scene.Substring(5), out int n) && n >= 1 && n <= 10) BuildLevel();
		else Console.WriteLine("no scene named " + scene);
	}

	static GameObject Make(string name, Transform parent, float x, float y) {
		var o = new GameObject(name);
		// The parent is set before localPosition, so x and y are relative to the group.
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, 0);
		return o;
	}

	// A GUITexture with its design size; the scripts scale it to the screen.
	static GUITexture Button(string name, Transform parent, float x, float y, float width = 160, float height = 80) {
		var button = Make(name, parent, x, y).AddComponent<GUITexture>();
		button.pixelInset = new Rect(0, 0, width, height);
		return button;
	}

	static void Text(string name, float x, float y) {
		Make(name, null, x, y).AddComponent<GUIText>();
	}

	// A parent at height y with buttons given as "name x y" triples, at x and y on the screen when the parent
	// is at 0.
	static Transform Group(string name, float y, string buttons) {
		// A name, x, y triple is read only while all three words exist, so trailing words are
		// ignored. An empty list, as for LevelsDrag, yields no buttons.
		var group = Make(name, null, 0, y).transform;
		var w = buttons.Split(' ');
		for (int i = 0; i + 2 < w.Length; i += 3) Button(w[i], group, Number(w[i + 1]), Number(w[i + 2]));
		return group;
	}

	static Texture Named(string name) {
		// A texture carries only a name, so Show can tell which one a button holds.
		return new Texture { name = name };
	}

	static void BuildMenu() {
		if (firstMenu) {
			firstMenu = false;
			var services = new GameObject("Services");
			services.AddComponent<gameConfigs>();
			services.AddComponent<InAppPurchaseManager>();
			FrameDriver.kept.Add(services);
		}
		var root = new GameObject("Menu");
		root.AddComponent<AudioSource>();
		root.AddComponent<DaldaLorMoreGames>();
		root.AddComponent<FBMainMenu>();
		var menu = root.AddComponent<Menu>();
		Button("Menubg", null, 0, 0, 1280, 720);
		menu.promo = Button("promo", null, 0.82f, 0.22f);
		// Cash starts above the screen at y 1.5, and Upgradepage moves it down to 0.99.
		Text("Cash", 0.55f, 1.5f);
		// No_ads sits at x -1.5, to the left of the screen.
		menu.Menugroup = Group("Menugroup", 0, "Play 0.34 -1.5 Settings 0.5 -1.5 Achievements 0.18 -1.5 Leaderboard 0.66 -1.5 Moregames 0.02 -1.5 "
			+ "Money 0.34 1.5 Footerup 0.5 1.5 Footerdown 0.5 -1.5 No_ads -1.5 0.78 Facebook 0.82 0.065");
		// The pages wait below the screen; their scripts slide them up to 0.
		menu.Settingsgroup = Group("Settingsgroup", -1.5f, "Sethome 0.02 0.64");
		menu.Settingsgroup.gameObject.AddComponent<Settings>();
		menu.Storegroup = Group("Storegroup", -1.5f, "Storehome 0.18 0.64 unlock_trains 0.34 0.64 unlock_lvls 0.5 0.64");
		menu.Storegroup.gameObject.AddComponent<Storepage>();
		menu.Levelgroup = Group("Levelgroup", -1.5f, "Levelhome 0.66 0.64 Levelprevious 0.82 0.64 Levelnext 0.82 0.78 Levelplay 0.82 0.5 Levelbg 0.02 0.22");
		menu.Levelgroup.gameObject.AddComponent<Levels>();
		menu.Levelsparent = Group("LevelsDrag", -1.5f, "");
		// Integer division i / 5 sends Level6 to Level10 one screen to the right. For example,
		// Level7 (i = 6) gets x = 1 + 0.02 + 0.16 = 1.18.
		for (int i = 0; i < 10; i++) Button("Level" + (i + 1), menu.Levelsparent, i / 5 + 0.02f + 0.16f * (i % 5), 0.36f);
		menu.Upgradegroup = Group("Upgradegroup", -1.5f, "Upgradehome 0.18 0.78 Previous 0.34 0.78 Next 0.5 0.78 Select 0.66 0.78 "
			+ "Upgradebuy 0.82 0.36 Status 0.18 0.5 Trainname 0.34 0.5");
		menu.Upgradegroup.gameObject.AddComponent<Upgradepage>();
		var engines = new GameObject("Trainengines");
		var change = engines.AddComponent<Trainenginechange>();
		// Trainenginechange puts these textures on Select and Upgradebuy, depending on whether the
		// chosen train is owned.
		change.Unlock = Named("Unlock");
		change.Locked = Named("Lock");
		change.Buy = Named("Buy");
		var bogies = new GameObject("Bogies");
		bogies.AddComponent<Bogiechange>();
		for (int i = 1; i <= 5; i++) {
			// Only Engine1 and Bogie1 start active, and the change scripts switch to the chosen
			// train.
			Make("Engine" + i, engines.transform, 0, 0).SetActive(i == 1);
			Make("Bogie" + i, bogies.transform, 0, 0).SetActive(i == 1);
		}
	}

	static void BuildLevel() {
		var camera = Make("Camera", null, 0, 0);
		camera.AddComponent<Intro>();
		// camfollow starts disabled; its Start looks up the Playerbody tag, which the Train made
		// below carries.
		camera.AddComponent<camfollow>().enabled = false;
		Make("Campoint1", null, -10, 4);
		Make("Campoint2", null, 10, 4);
		Make("Campoint3", null, 0, 8);
		Make("Train", null, 0, 0).tag = "Playerbody";
		// Leveltarget's Awake reads the level number from the loaded scene's name.
		Make("Leveltarget", null, 0, 0).AddComponent<Leveltarget>().Timeseconds = 120;
		Button("Left", null, 0.02f, 0.05f);
		Button("Right", null, 0.18f, 0.05f);
		Button("Accel", null, 0.82f, 0.05f);
		Button("Basetexture", null, 0, 0, 1280, 160);
	}

	static void BuildComplete() {
		var complete = Make("Levelcomplete", null, 0, 0).AddComponent<Levelcomplete>();
		Button("Bg", null, 0, 0, 1280, 720).color.a = 0;
		complete.Levelgroup = Group("Levelgroup", 0, "Footerup 0.5 1.5 Footerdown 0.5 -1.5 Next 0.7 -1 Moregames 0.45 -1 Restart 0.2 -1 "
			+ "Scorepopup 0.3 -1 Gametext 0.4 -1 Facebook 0.05 -1 Promo 0.8 -1");
		// Picks the capitalised Promo from the group just built.
		complete.runrun3d2Gui = GameObject.Find("Promo").GetComponent<GUITexture>();
		// The score texts start off to the right, at x 1.5.
		Text("Levelscore", 1.5f, 0.3f);
		Text("Totalscore", 1.5f, 0.25f);
		Text("Cash", 1.5f, 0.2f);
	}
}
