/*
 * Runs the main menu scene and its sub-pages (settings, store, level select, upgrade) by sliding
 * groups of GUI textures on and off screen. Start seeds missing saved-progress keys and scales
 * every button group to the screen. It then either plays the menu intro or, after a finished
 * level, opens the upgrade page at once. Every mouse press goes to clickcontrol, which hit-tests
 * each named button and swaps pages, picks levels and trains, or buys trains from the saved money
 * balance. Static fields carry the chosen level and train between scene loads, and Lastfunction
 * records which page opened the store so its home button can return there.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
    public static int levelshowed;
    public static int upgradeshowed;
    public Transform Menugroup,Settingsgroup,Levelgroup,Levelsparent,Upgradegroup,Storegroup;
    /// <summary>
    /// Counts returns to the menu while the no-ads flag is not "true"; Menuup shows a popup on
    /// every third return and resets the count.
    /// </summary>
    public static int menushowed=0;
    /// <summary>
    /// When islevelcomplete is true as this scene starts, Start skips the intro and opens the
    /// upgrade page; Start and Menuup both set it back to false.
    /// </summary>
    public static bool islevelcomplete,inupgrade,inlevel;
    /// <summary>
    /// Trainnumber is the selected train, kept between 1 and 5 by the Next and Previous buttons.
    /// Levelnumber is the level whose scene name Select builds.
    /// </summary>
    public  static int Trainnumber,Levelnumber;
    /// <summary>
    /// True only while the main menu buttons are on screen; the Money button uses it to decide
    /// whether the store replaces the menu.
    /// </summary>
    bool ismenu;
    /// <summary>
    /// Read by the Money button to decide whether the store replaces the upgrade page; Start sets
    /// it to false on the intro path.
    /// </summary>
    public static bool isupgrade;
    /// <summary>
    /// Holds "Menudown", "Upgradedown" or empty, naming the page hidden when the store opened, so
    /// that Storehome can bring the same page back.
    /// </summary>
    string Lastfunction;
    GameObject Cash;
    /// <summary>
    /// Static, so it counts every Start of this scene for the whole run of the app.
    /// </summary>
    public static int showedtimes;

    /// <summary>
    /// Awake runs before Start on each load of the scene, so train selection always restarts at the
    /// first engine.
    /// </summary>
    void Awake(){
        Trainnumber = 1;
    }
    void Start () {
        showedtimes++;
        this.GetComponent<AudioSource>().Play();
        // Invoke delays and iTween timings follow scaled time, so the scale is reset to 1 whatever
        // value the previous scene left.
        Time.timeScale = 1;
		// Defaults must exist before the cash label reads Money below and before any level-unlock
		// check in clickcontrol.
		Initiateplayerpref();
		// Button sizes are fixed here, before any tween moves the buttons.
		Scaleguitextures();
		Cash = GameObject.Find("Cash");	
        // Font size follows screen width; for example, a 1280-pixel-wide screen gives 1280 / 35 =
        // 36.
        Cash.GetComponent<GUIText>().fontSize = Screen.width / 35;
		
		Lastfunction = string.Empty;
		// Redraws the engine for Trainnumber, which Awake has just reset to 1.
		GameObject.Find("Trainengines").GetComponent<Trainenginechange>().changeengine();
		inupgrade = false;
		inlevel = false;
         GameObject.Find("Menubg").GetComponent<GUITexture>().pixelInset = new Rect(0,0,Screen.width,Screen.height);
        // Intro path: each button slides to its on-screen y (or x for No_ads), with delays from 1
        // to 3 seconds so they arrive one after another.
        if (!islevelcomplete)
        {
            iTween.MoveTo(GameObject.Find("Play").gameObject, iTween.Hash("y", 0.065, "time", 0.5, "delay", 2.25, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("Settings").gameObject, iTween.Hash("y", 0.065, "time", 0.5, "delay", 2.75, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("Money").gameObject, iTween.Hash("y", 0.92, "time", 0.5, "delay", 3, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("Achievements").gameObject, iTween.Hash("y", 0.065, "time", 0.5, "delay", 2.5, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("Leaderboard").gameObject, iTween.Hash("y", 0.065, "time", 0.5, "delay", 2.75, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("Moregames").gameObject, iTween.Hash("y", 0.065, "time", 0.5, "delay", 2.5, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("Footerup").gameObject, iTween.Hash("y", 0.88, "time", 0.5, "delay", 2.75, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("Footerdown").gameObject, iTween.Hash("y", 0.005, "time", 0.5, "delay", 1.75, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("No_ads").gameObject, iTween.Hash("x", 0.05, "time", 0.75, "delay", 1, "easetype", "easeOutExpo"));
            iTween.MoveTo(Cash, iTween.Hash("y", 0.99, "time", 0.5, "delay", 2.85, "easetype", "easeOutExpo"));
            ismenu = true;
            isupgrade = false;
        }
        else {
            // After a level, the upgrade page opens straight away and Levelnumber moves to the
            // next level; for example, currentlevel 3 gives 4. Clearing the flag makes the next
            // load play the intro again.
            Invoke("LevelComAd", 0.64f);
            Upgradepage.mee.Upgradeup();
            Levelnumber = Leveltarget.currentlevel + 1;
            islevelcomplete = false;
        }
        // Hides the level-select and upgrade widgets, whichever branch ran.
        Fadeout();
        Cash.GetComponent<GUIText>().text = "" + PlayerPrefs.GetInt(gameEnum.Money);
        print("Levels" + Levelnumber);

        // The menu ad action runs 0.4 seconds after Start so that the scene has settled first.
        Invoke("MenuAds", 0.4f);
    }


    /// <summary>
    /// Runs only when the gameConfigs instance exists, which keeps the menu working in a scene that
    /// lacks it.
    /// </summary>
    void MenuAds() {
        if (gameConfigs.mee) {
            gameConfigs.mee.runActions(gameConfigs.MENU_page, 1);
            print("runActions in menu");
        }

    }
    /// <summary>
    /// Set in the inspector; its screen rect is checked on every click in Update.
    /// </summary>
    public GUITexture promo;
    void Update () {
        // Clicks are ignored while the more-games overlay is showing. Otherwise each press goes to
        // clickcontrol and is also checked against the promo button.
        if (Input.GetMouseButtonDown(0) && !DaldaLorMoreGames.instance.IsMoreGamesShowing)
        {
            clickcontrol(Input.mousePosition);

            if (promo.GetScreenRect().Contains(Input.mousePosition))
            {
                gameConfigs.mee.usePromoCode("Unlock all Levels - $3.99", "PROMO2015");
            }
        }
	}
    /// <summary>
    /// Scheduled from Start after a finished level and 1.5 seconds after the Play button is
    /// pressed.
    /// </summary>
    void LevelComAd() {
        print(" add in Menu For Level complete");

        if (gameConfigs.mee) {
            gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page, 2);
        }

      
    }

    /// <summary>
    /// The tests are separate ifs, not else-ifs, so one press runs every handler whose rect holds
    /// the point. GameObject.Find runs again for each test on every click, so each named object
    /// must exist and be active, or the GetComponent call throws.
    /// </summary>
    void clickcontrol(Vector2 pos)
    {

        // The Achievements and Leaderboard buttons only write a log line here.
        if (GameObject.Find("Achievements").GetComponent<GUITexture>().HitTest(pos) )
        {
            Debug.Log("Achievement");
        }

        if (GameObject.Find("Leaderboard").GetComponent<GUITexture>().HitTest(pos))
        {
            Debug.Log("Leaderboard");
        }

        if (GameObject.Find("Facebook").GetComponent<GUITexture>().HitTest(pos))
        {
            FBMainMenu.Instance.ShareNew();
        }

		// The store opens from whichever page is showing. Both branches can run on one press if
		// ismenu and isupgrade are both true, and the later one then sets Lastfunction.
		if (GameObject.Find("Money").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			print("moneyu"+ismenu);
            if (ismenu) {
                Menudown();
                Storepage.mee.Storeup();
                ismenu = false;
                Lastfunction = "Menudown";
            }
            if (isupgrade) {
                Upgradepage.mee.Upgradedown();
                Storepage.mee.Storeup();
                Lastfunction = "Upgradedown";
                print("moneyu");
            }
			
		}
        // The first match empties Lastfunction, so the second check cannot also fire on the same
        // press.
        if (GameObject.Find("Storehome").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
            print("moneyu" + ismenu);
            if (Lastfunction == "Upgradedown")
            {
                Upgradepage.mee.Upgradeup();
                Storepage.mee.Storedown();
                Lastfunction = string.Empty;
            }
            if (Lastfunction == "Menudown")
            {
                Menuup();
                Storepage.mee.Storedown();
                Lastfunction = string.Empty;
            }
        }

		// Settings opens without changing Lastfunction; Sethome always returns to the menu.
		if (GameObject.Find("Settings").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			Menudown();
			Settings.mee.Settingsup();	
		}
		if (GameObject.Find("Sethome").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			Menuup();
			Settings.mee.Settingsdown();
		}
		
		
		// Play hides the menu, shows level select and runs the level-complete ad action 1.5
		// seconds later.
		if (GameObject.Find("Play").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
            Menudown();
            Levels.mee.Levelsup();

            Invoke("LevelComAd", 1.5f);
		}

        // Each purchase button uses a fixed index into allSkus, so that array needs at least three
        // entries.
        if (GameObject.Find("No_ads").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
            GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[0]);
        }
        if (GameObject.Find("unlock_trains").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
            GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[1]);
        }
        if (GameObject.Find("unlock_lvls").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
            GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[2]);
        }

        if (GameObject.Find("Levelhome").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
            Menuup();
			Levels.mee.Levelsdown();
		}
		// Levelplay opens the upgrade page for the current Levelnumber, which comes from Start
		// after a finished level or from an earlier level pick.
		if (GameObject.Find("Levelplay").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			inupgrade = true;
			Levels.mee.Levelsdown();
			Upgradepage.mee.Upgradeup();
			GameObject.Find("Trainengines").GetComponent<Trainenginechange>().changeengine();		
		}
		// A level button responds only if its number is within the saved LevelsUnlocked; with 3
		// unlocked, Level1 to Level3 open the upgrade page and Level4 does nothing.
		for(int i=1;i<=10;i++)
		{
			if( GameObject.Find("Level"+i).GetComponent<GUITexture>().GetScreenRect().Contains(pos) && i<=PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
			{	
				Levelnumber = i;
				inupgrade = true;
				Levels.mee.Levelsdown();	
				Upgradepage.mee.Upgradeup();
                 Debug.Log("Call Ad Here");

	
				GameObject.Find("Trainengines").GetComponent<Trainenginechange>().changeengine();
			}
		}
		// At train 5, Next does nothing, and at train 1 Previous does nothing. Each step redraws
		// both the engine and the bogies for the new Trainnumber.
		if(GameObject.Find("Next").GetComponent<GUITexture>().GetScreenRect().Contains(pos) && Trainnumber<5)
		{
			Trainnumber++;
			GameObject.Find("Trainengines").GetComponent<Trainenginechange>().changeengine();
			Bogiechange.mee.Changebogies();			
		}
		if(GameObject.Find("Previous").GetComponent<GUITexture>().GetScreenRect().Contains(pos) && Trainnumber>1)
		{
			Trainnumber--;
			GameObject.Find("Trainengines").GetComponent<Trainenginechange>().changeengine();
			Bogiechange.mee.Changebogies();
		}		
		// Upgradehome leaves the upgrade page and goes back to level select.
		if(GameObject.Find("Upgradehome").GetComponent<GUITexture>().HitTest(pos))
		{	
			Upgradepage.mee.Upgradedown();
			Levels.mee.Levelsup();
		}
		// Loading starts only while Select shows the texture named "Unlock"; level 4, for example,
		// sets levelname to "LEVEL4" before the Loading scene loads.
		if (GameObject.Find("Select").GetComponent<GUITexture>().GetScreenRect().Contains(pos) && GameObject.Find("Select").GetComponent<GUITexture>().texture.name=="Unlock"	)
		{
			loading.levelname ="LEVEL" + Levelnumber;
            Application.LoadLevel("Loading");
        }
        // LevelsDrag slides to x -1 to show the second page of levels, and the arrows swap their
        // dimming (previous 0.5, next 0.2). Levelprevious undoes this with x 0.
        if (GameObject.Find("Levelnext").GetComponent<GUITexture> ().GetScreenRect().Contains (pos)) {
						iTween.MoveTo (GameObject.Find ("LevelsDrag").gameObject, iTween.Hash ("x", -1, "time", 0.5f, "delay", 0.3, "easetype", "easeOutElastic"));
						iTween.FadeTo (GameObject.Find ("Levelprevious"), iTween.Hash ("alpha", 0.5, "time", 0.2, "delay", 0.2, "easetype", "easeOutExpo"));
						iTween.FadeTo (GameObject.Find ("Levelnext"), iTween.Hash ("alpha", 0.2, "time", 0.2, "delay", 0.2, "easetype", "easeOutExpo"));
				}
				if (GameObject.Find ("Levelprevious").GetComponent<GUITexture> ().GetScreenRect ().Contains (pos)) {
						iTween.MoveTo (GameObject.Find ("LevelsDrag").gameObject, iTween.Hash ("x", 0, "time", 0.5f, "delay", 0.3, "easetype", "easeOutElastic"));
						iTween.FadeTo (GameObject.Find ("Levelprevious"), iTween.Hash ("alpha", 0.2, "time", 0.2, "delay", 0.2, "easetype", "easeOutExpo"));
						iTween.FadeTo (GameObject.Find ("Levelnext"), iTween.Hash ("alpha", 0.5, "time", 0.2, "delay", 0.2, "easetype", "easeOutExpo"));
				}
		// A purchase is only considered while the buy button has a texture assigned;
		// Trainenginechange clears it once the chosen train is owned.
		if (GameObject.Find("Upgradebuy").GetComponent<GUITexture>().GetScreenRect().Contains(pos) && GameObject.Find("Upgradebuy").GetComponent<GUITexture>().texture!=null)
		{
            print("In buy"+ PlayerPrefs.GetInt(gameEnum.Money)  + " train 2" + PlayerPrefs.GetString(gameEnum.Train2unlocked));
			// Prices are 25000, 50000, 75000 and 100000 for trains 2 to 5, and the balance must be
			// strictly above the price. For example, 30000 buys train 2 and leaves 5000, while
			// exactly 25000 buys nothing. Train 1 has no branch because Initiateplayerpref stores
			// it as unlocked.
			if(Trainnumber==2 && PlayerPrefs.GetInt(gameEnum.Money) > 25000)
			{
                print("In if");
                PlayerPrefs.SetInt(gameEnum.Money, PlayerPrefs.GetInt(gameEnum.Money) - 25000);
				PlayerPrefs.SetString(gameEnum.Train2unlocked,"true");
				// Redrawing the engine after the unlock flag is saved updates the buy button for
				// the owned train.
				GameObject.Find("Trainengines").GetComponent<Trainenginechange>().changeengine();
                Cash.GetComponent<GUIText>().text = "" + PlayerPrefs.GetInt(gameEnum.Money);
			}
			if(Trainnumber==3 && PlayerPrefs.GetInt(gameEnum.Money) > 50000)
			{
                PlayerPrefs.SetInt(gameEnum.Money, PlayerPrefs.GetInt(gameEnum.Money) - 50000);
                PlayerPrefs.SetString(gameEnum.Train3unlocked, "true");
				GameObject.Find("Trainengines").GetComponent<Trainenginechange>().changeengine();
                Cash.GetComponent<GUIText>().text = "" + PlayerPrefs.GetInt(gameEnum.Money);
            }
			if(Trainnumber==4 && PlayerPrefs.GetInt(gameEnum.Money) > 75000)
			{
                PlayerPrefs.SetInt(gameEnum.Money, PlayerPrefs.GetInt(gameEnum.Money) - 75000);
                PlayerPrefs.SetString(gameEnum.Train4unlocked, "true");
				GameObject.Find("Trainengines").GetComponent<Trainenginechange>().changeengine();
                Cash.GetComponent<GUIText>().text = "" + PlayerPrefs.GetInt(gameEnum.Money);
            }
			if(Trainnumber==5 && PlayerPrefs.GetInt(gameEnum.Money) > 100000)
			{
                PlayerPrefs.SetInt(gameEnum.Money, PlayerPrefs.GetInt(gameEnum.Money) - 100000);
				PlayerPrefs.SetString(gameEnum.Train5unlocked,"true");
				GameObject.Find("Trainengines").GetComponent<Trainenginechange>().changeengine();
                Cash.GetComponent<GUIText>().text = "" + PlayerPrefs.GetInt(gameEnum.Money);
            }
		
		}
	}
    /// <summary>
    /// Invoked from Menuup on every third counted return to the menu.
    /// </summary>
    void ShowPopup() {
        if (gameConfigs.mee) {
            gameConfigs.mee.runActions(gameConfigs.MENU_page, 2);
        }
    }
    void Menuup()
    {
        ismenu = true;
        // Without the no-ads flag, returns 1 and 2 only raise the count; the third resets it to 0
        // and shows the popup 0.1 seconds later. With the flag set to "true", the count stays at
        // 0.
        if (PlayerPrefs.GetString(gameConfigs.NoAdsDone) != "true")
        {
            menushowed += 1;
            if (menushowed >=3)
            {
                menushowed = 0;
                Invoke("ShowPopup", 0.1f);
            }
            print("menushowed" + menushowed);
        }
        else { menushowed = 0;}


        // The buttons go back to the same targets as in Start, with shorter delays (1 to 1.75
        // seconds) since the intro has already played; Cash keeps its 2.85-second delay.
        iTween.MoveTo(GameObject.Find ("Play").gameObject, iTween.Hash ("y", 0.065, "time", 0.75, "delay", 1.5, "easetype", "easeOutExpo"));
	    	iTween.MoveTo(GameObject.Find ("Settings").gameObject, iTween.Hash ("y", 0.065, "time", 0.75, "delay", 1.75, "easetype", "easeOutExpo"));
			iTween.MoveTo(GameObject.Find ("Money").gameObject, iTween.Hash ("y", 0.92, "time", 0.75, "delay", 1.75, "easetype", "easeOutExpo"));
			iTween.MoveTo(GameObject.Find ("Achievements").gameObject, iTween.Hash ("y", 0.065, "time", 0.75, "delay", 1.75, "easetype", "easeOutExpo"));
			iTween.MoveTo(GameObject.Find ("Leaderboard").gameObject, iTween.Hash ("y", 0.065, "time", 0.75, "delay", 1.75, "easetype", "easeOutExpo"));
			iTween.MoveTo(GameObject.Find ("Moregames").gameObject, iTween.Hash ("y", 0.065, "time", 0.75, "delay", 1.75, "easetype", "easeOutExpo"));
			iTween.MoveTo(GameObject.Find ("Footerup").gameObject, iTween.Hash ("y", 0.88, "time", 0.75, "delay", 1.75, "easetype", "easeOutExpo"));
			iTween.MoveTo(GameObject.Find ("Footerdown").gameObject, iTween.Hash ("y", 0.005, "time", 0.75, "delay", 1, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("No_ads").gameObject, iTween.Hash("x", 0.05, "time", 0.75, "delay", 1, "easetype", "easeOutExpo"));
            iTween.MoveTo(Cash, iTween.Hash("y", 0.99, "time", 0.5, "delay", 2.85, "easetype", "easeOutExpo"));
			islevelcomplete = false;

      

	}
    /// <summary>
    /// Sends each menu button and the cash label to ±1.5, outside the 0 to 1 range where the
    /// visible targets lie, and No_ads to x -1.5. The short delays make the buttons leave before
    /// the next page arrives.
    /// </summary>
    void Menudown()
    {
        ismenu = false;
        iTween.MoveTo(GameObject.Find("Play").gameObject, iTween.Hash("y", -1.5, "time", 0.25, "delay", 0.5, "easetype", "easeInExpo"));
		iTween.MoveTo(GameObject.Find("Settings").gameObject, iTween.Hash("y", -1.5, "time", 0.25, "delay", 0.8, "easetype", "easeInExpo"));
		iTween.MoveTo(GameObject.Find("Money").gameObject, iTween.Hash("y", 1.5, "time", 0.25, "delay", 0.9, "easetype", "easeInExpo"));
		iTween.MoveTo(GameObject.Find("Achievements").gameObject,iTween.Hash("y", -1.5, "time", 0.25, "delay", 0.6, "easetype", "easeInExpo"));
		iTween.MoveTo(GameObject.Find("Leaderboard").gameObject, iTween.Hash("y", -1.5, "time", 0.25, "delay", 0.8, "easetype", "easeInExpo"));
		iTween.MoveTo(GameObject.Find("Moregames").gameObject, iTween.Hash("y", -1.5, "time", 0.25, "delay", 0.6, "easetype", "easeInExpo"));
		iTween.MoveTo(GameObject.Find("Footerup").gameObject, iTween.Hash("y", 1.5, "time", 0.25, "delay", 1, "easetype", "easeInExpo"));
		iTween.MoveTo(GameObject.Find("Footerdown").gameObject, iTween.Hash("y", -1.5, "time", 0.25, "delay", 1, "easetype", "easeInExpo"));
        iTween.MoveTo(GameObject.Find("No_ads").gameObject, iTween.Hash("x", -1.5, "time", 0.75, "delay", 1, "easetype", "easeOutExpo")); 
        iTween.MoveTo(Cash, iTween.Hash("y", 1.5, "time", 0.25, "delay", 1, "easetype", "easeInExpo"));



	}
	/// <summary>
	/// Facebook fades to half alpha, and every level-select and upgrade widget fades to 0 within a
	/// fraction of a second, so those pages start out invisible.
	/// </summary>
	void Fadeout()
	{
		iTween.FadeTo(GameObject.Find("Facebook"), iTween.Hash("alpha", 0.5f, "time", 1, "dealy", 0.01, "easetype", "easeOutExpo"));
		iTween.FadeTo(GameObject.Find("Levelplay"), iTween.Hash("alpha",0, "time",0.1f , "delay", 0.25f, "easetype", "easeOutExpo"));
		iTween.FadeTo(GameObject.Find("Level1" ), iTween.Hash("alpha", 0, "time", 0.1f, "delay", 0.1f, "easetype", "easeOutExpo"));
		iTween.FadeTo(GameObject.Find("Level2" ), iTween.Hash("alpha", 0, "time", 0.1f, "delay", 0.1f, "easetype", "easeOutExpo"));
		iTween.FadeTo(GameObject.Find("Level3" ), iTween.Hash("alpha", 0, "time", 0.1f, "delay", 0.1f, "easetype", "easeOutExpo"));
		iTween.FadeTo(GameObject.Find("Level4" ), iTween.Hash("alpha", 0, "time", 0.1f, "delay", 0.1f, "easetype", "easeOutExpo"));
		iTween.FadeTo(GameObject.Find("Level5" ), iTween.Hash("alpha", 0, "time", 0.1f, "delay", 0.1f, "easetype", "easeOutExpo"));
		iTween.FadeTo(GameObject.Find("Level6" ), iTween.Hash("alpha", 0, "time", 0.1f, "delay", 0.1f, "easetype", "easeOutExpo"));
		iTween.FadeTo(GameObject.Find("Level7" ), iTween.Hash("alpha", 0, "time", 0.1f, "delay", 0.1f, "easetype", "easeOutExpo"));
		iTween.FadeTo(GameObject.Find("Level8" ), iTween.Hash("alpha", 0, "time", 0.1f, "delay", 0.1f, "easetype", "easeOutExpo"));
		iTween.FadeTo(GameObject.Find("Level9" ), iTween.Hash("alpha", 0, "time", 0.1f, "delay", 0.1f, "easetype", "easeOutExpo"));
		iTween.FadeTo(GameObject.Find("Level10"), iTween.Hash("alpha", 0, "time", 0.1f, "delay", 0.1f, "easetype", "easeOutExpo"));
		iTween.FadeTo(GameObject.Find("Levelbg"), iTween.Hash("alpha", 0, "time", 0.1f, "delay", 0.1f, "easetype", "easeOutExpo"));
		iTween.FadeTo(GameObject.Find("Select"),  iTween.Hash("alpha", 0, "time", 0.1f, "delay",0.1f, "easetype", "easeOutExpo"));
		iTween.FadeTo(GameObject.Find("Status"),  iTween.Hash("alpha", 0, "time", 0.1f, "delay",0.1f, "easetype", "easeOutExpo"));
		iTween.FadeTo(GameObject.Find("Next"),  iTween.Hash("alpha", 0, "time", 0.1f, "delay",0.1f, "easetype", "easeOutExpo"));
		iTween.FadeTo(GameObject.Find("Previous"),  iTween.Hash("alpha", 0, "time", 0.1f, "delay",0.1f, "easetype", "easeOutExpo"));
        iTween.FadeTo(GameObject.Find("Trainname"), iTween.Hash("alpha", 0, "time", 0.1, "delay", 0.1, "easetype", "easeOutExpo"));

        
	}
	/// <summary>
	/// Only missing keys are written, so saved progress survives each visit to the menu. Train
	/// flags are stored as the strings "true" and "false" and are compared as text elsewhere.
	/// </summary>
	void Initiateplayerpref()
	{
		if(!PlayerPrefs.HasKey(gameEnum.LevelsUnlocked))
		{
            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 1);
		}
        if (!PlayerPrefs.HasKey(gameEnum.Train1unlocked))
        {
            PlayerPrefs.SetString(gameEnum.Train1unlocked, "true");
        }
        if (!PlayerPrefs.HasKey(gameEnum.Train2unlocked))
        {
            PlayerPrefs.SetString(gameEnum.Train2unlocked, "false");
        }
        if (!PlayerPrefs.HasKey(gameEnum.Train3unlocked))
        {
            PlayerPrefs.SetString(gameEnum.Train3unlocked, "false");
        }
        if (!PlayerPrefs.HasKey(gameEnum.Train4unlocked))
        {
            PlayerPrefs.SetString(gameEnum.Train4unlocked, "false");
        }
        if (!PlayerPrefs.HasKey(gameEnum.Train5unlocked))
        {
            PlayerPrefs.SetString(gameEnum.Train5unlocked, "false");
        }
        if(!PlayerPrefs.HasKey(gameEnum.Money))
		{
            PlayerPrefs.SetInt(gameEnum.Money, 0);
		}

	}
	/// <summary>
	/// For every child of the six groups, buttoncalculations works from the child's current inset
	/// size against a 1280x720 reference. The inset is then reset to origin 0,0, with width and
	/// height both taken from Screen.width divided by the values that call leaves in Guitexscale.
	/// The two calls must stay in this order, and every child needs a GUITexture.
	/// </summary>
	void Scaleguitextures()
	{
        foreach (Transform child in Menugroup)
        {
            Guitexscale.buttoncalculations(child.GetComponent<GUITexture>().pixelInset.width, child.GetComponent<GUITexture>().pixelInset.height, 1280, 720);
            child.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width / Guitexscale.ydashval, Screen.width / Guitexscale.zval);
        }
	    foreach (Transform child in Settingsgroup)
	    {
			Guitexscale.buttoncalculations(child.GetComponent<GUITexture>().pixelInset.width, child.GetComponent<GUITexture>().pixelInset.height, 1280, 720);
			child.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width / Guitexscale.ydashval, Screen.width / Guitexscale.zval);
		}
        foreach (Transform child in Levelgroup)
        {
			Guitexscale.buttoncalculations(child.GetComponent<GUITexture>().pixelInset.width, child.GetComponent<GUITexture>().pixelInset.height, 1280, 720);
			child.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width / Guitexscale.ydashval, Screen.width / Guitexscale.zval);
		}
        foreach (Transform child in Upgradegroup)
        {
			Guitexscale.buttoncalculations(child.GetComponent<GUITexture>().pixelInset.width, child.GetComponent<GUITexture>().pixelInset.height, 1280, 720);
			child.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width / Guitexscale.ydashval, Screen.width / Guitexscale.zval);
		}
        foreach (Transform child in Levelsparent)
        {
			Guitexscale.buttoncalculations(child.GetComponent<GUITexture>().pixelInset.width, child.GetComponent<GUITexture>().pixelInset.height, 1280, 720);
			child.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width / Guitexscale.ydashval, Screen.width / Guitexscale.zval);
		}
        foreach (Transform child in Storegroup)
        {
			Guitexscale.buttoncalculations(child.GetComponent<GUITexture>().pixelInset.width, child.GetComponent<GUITexture>().pixelInset.height, 1280, 720);
			child.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width / Guitexscale.ydashval, Screen.width / Guitexscale.zval);
		}

	}
	/// <summary>
	/// Ten matches the Level1 to Level10 buttons checked in clickcontrol.
	/// </summary>
	void UnLockAllLevels()
	{
        PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 10);
	}

}
