/*
 * Runs the level-complete screen. On start it sizes the GUI textures and texts and animates them
 * into place, records the level as completed, unlocks the next level when the highest unlocked one
 * was just finished, computes a bonus score and adds it to the saved money. About 0.64 seconds
 * later it asks gameConfigs to run the level-complete actions. On each click or touch it tests the
 * promotional, Next and Restart buttons and opens a store page or loads a scene. Level data comes
 * from the static Leveltarget.mee and Leveltarget.currentlevel, which must be set before this
 * scene starts.
 */
using UnityEngine;

public class Levelcomplete : MonoBehaviour {

	public Transform Levelgroup;
	private GameObject Levelscore;
	private GameObject Totalscore;
	private GameObject Cash;
	
	public GUITexture runrun3d2Gui;
	
	/// <summary>
	/// Reference page size; GuiTextureSizer scales a given size by the screen's ratio to it, e.g. a
	/// 640-wide texture on a 1920-wide screen gets 1920*(640/1280)=960 pixels.
	/// </summary>
	private float buildTexPageWidth  = 1280.0f;
	private float buildTexPageHeight =  800.0f;
	
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight){
		guitextureName.pixelInset = new Rect(
			0,
			0,
			Screen.width * (textureWidth / buildTexPageWidth),
			Screen.height * (textureHeight / buildTexPageHeight));
		
	}	
	// Use this for initialization
	void Start () {
		
		Levelscore = GameObject.Find ("Levelscore");
		Totalscore = GameObject.Find ("Totalscore") ;
		Cash = GameObject.Find ("Cash");
		
		
		// Each child first passes its current inset size and a 1280 by 720 reference to
		// Guitexscale.buttoncalculations; both new inset dimensions are then Screen.width divided
		// by Guitexscale.ydashval and zval.
		foreach(Transform child in Levelgroup){
			Guitexscale.buttoncalculations(child.GetComponent<GUITexture>().pixelInset.width,child.GetComponent<GUITexture>().pixelInset.height,1280.0f,720.0f);
			child.GetComponent<GUITexture>().pixelInset = new Rect (0,0,Screen.width/Guitexscale.ydashval,Screen.width/Guitexscale.zval);
		}
		
		// Tween targets are viewport fractions from 0 to 1 of each GUI object's position; every
		// tween starts after a 0.1 or 0.15 second delay and lasts 0.1 seconds.
		iTween.FadeTo(GameObject.Find ("Bg").gameObject,iTween.Hash("alpha",0.5,"time",0.1f,"delay",0.1,"easetype", "easeInExpo"));
		iTween.MoveTo(GameObject.Find ("Footerup").gameObject,iTween.Hash("y",0.88,"time",0.1,"delay",0.1,"easetype", "easeOutExpo"));
		iTween.MoveTo(GameObject.Find ("Footerdown").gameObject,iTween.Hash("y",0.02,"time",0.1,"delay",0.1,"easetype", "easeOutExpo"));

		iTween.MoveTo(GameObject.Find ("Next").gameObject,iTween.Hash("y",0.08,"time",0.1,"delay",0.15,"easetype", "easeOutExpo"));
		iTween.MoveTo(GameObject.Find ("Moregames").gameObject,iTween.Hash("y",0.08,"time",0.1,"delay",0.15,"easetype", "easeOutExpo"));
		iTween.MoveTo(GameObject.Find ("Restart").gameObject,iTween.Hash("y",0.08,"time",0.1,"delay",0.15,"easetype", "easeOutExpo"));

		iTween.MoveTo(GameObject.Find ("Scorepopup").gameObject,iTween.Hash("y",0.36,"time",0.1,"delay",0.15,"easetype", "easeOutExpo"));
		iTween.MoveTo(GameObject.Find ("Gametext").gameObject,iTween.Hash("y",0.55,"time",0.1,"delay",0.15,"easetype", "easeOutExpo"));
		iTween.MoveTo(GameObject.Find ("Facebook").gameObject,iTween.Hash("y",0.345,"time",0.1,"delay",0.15,"easetype", "easeOutExpo"));
		iTween.MoveTo(runrun3d2Gui.gameObject,iTween.Hash("y",0.41,"time",0.1,"delay",0.15,"easetype", "easeOutExpo"));
		
		// Stretches the background to cover the whole screen in pixels.
		GameObject.Find ("Bg").GetComponent<GUITexture>().pixelInset =new Rect(0,0,Screen.width,Screen.height);
		
		iTween.MoveTo(Levelscore,iTween.Hash("x",0.83,"time",0.1,"delay",0.1,"easetype", "easeOutExpo"));
		iTween.MoveTo(Totalscore,iTween.Hash("x",0.83,"time",0.1,"delay",0.1,"easetype", "easeOutExpo"));
		iTween.MoveTo(Cash,iTween.Hash("x",0.82,"time",0.1,"delay",0.1,"easetype", "easeOutExpo"));

		// Font size follows screen width, e.g. a screen 1280 pixels wide gives a size of 25.
		Levelscore.GetComponent<GUIText>().fontSize = Screen.width/50;
		Totalscore.GetComponent<GUIText>().fontSize =Screen.width/50;
		Cash.GetComponent<GUIText>().fontSize =Screen.width/50;
		
		
		Levelscore.GetComponent<GUIText>().text =  ""+Leveltarget.mee.Levelscore;
		// Marks the win, so a late fail of this level does not cover it.
		PlayerPrefs.SetString("isLevelCompleted","true");
		
		// The count grows by one only when the finished level equals the highest unlocked one, so
		// replaying an earlier level unlocks nothing new.
		if(Leveltarget.currentlevel==PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)){
			

			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)+1);
		}

		
		float tempScore=0;
		// The multiplier is 2.5 when Finishedtime exceeds half of Timeseconds and 2 otherwise,
		// e.g. Levelscore 100, Timeseconds 120 and Finishedtime 70 give 70 > 60 and a total of
		// 250.
		if(Leveltarget.mee.Finishedtime>(Leveltarget.mee.Timeseconds/2)){
			tempScore = Leveltarget.mee.Levelscore*2.5f;	
		}else{
			tempScore= Leveltarget.mee.Levelscore*2f;
		}
		

		Totalscore.GetComponent<GUIText>().text =  ""+tempScore;
		
		// The cast drops the fraction, e.g. a Levelscore of 101 gives 252.5, of which 252 is added
		// to the money.
		PlayerPrefs.SetInt(gameEnum.Money, PlayerPrefs.GetInt(gameEnum.Money) + (int)tempScore);
		
		Cash.GetComponent<GUIText>().text =  ""+PlayerPrefs.GetInt(gameEnum.Money); 
		
		
		
		
		Invoke("Showad",0.64f);

	}
	
	void Showad(){
		print(" add in Level complete");
		// The actions are skipped when gameConfigs.mee is not set.
		if(gameConfigs.mee)
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page, 2);
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetMouseButtonDown(0)) {
			clickcontrol(Input.mousePosition);				
		}
	}
	
	
	
	void clickcontrol(Vector2 pos){
		
		// Each button is tested in its own if, so a point inside overlapping rectangles triggers
		// every matching action; the mouse position and GetScreenRect are both in screen pixels.
		if(runrun3d2Gui.GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			Application.OpenURL ("market://details?id=com.daldalor.trainsimulator");	
		}
		if(GameObject.Find("Next").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			
			// After level 10 the Menu flag is cleared, and for any other level it is set before
			// the Menu scene loads.
			if(Leveltarget.currentlevel !=10){
				Menu.islevelcomplete=true;
			}else{
				Menu.islevelcomplete=false;
			}
			
			Application.LoadLevel("Menu");
		}
		if(GameObject.Find("Restart").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			
			// Reloads the current level by scene name, e.g. level 3 loads LEVEL3.
			Application.LoadLevel("LEVEL"+Leveltarget.currentlevel);
		}
		
		
		
	}
	
	
}
