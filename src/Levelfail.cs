/*
 * On scene start, unless the PlayerPrefs key isLevelCompleted holds "true", this marks the level
 * failed, moves the on-screen controls away, sizes and animates the fail panel in, and later asks
 * gameConfigs.mee to run the level-fail actions. Afterwards, each left click is tested against the
 * Home, Restart and Moregames textures.
 */
using UnityEngine;

public class Levelfail : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetString("isLevelCompleted")!="true"){
			PlayerPrefs.SetString("isLevelFailed","true");
			// An x of 10 in viewport space puts these GUITextures far off screen to the right.
			GameObject.Find ("Left").transform.position=new Vector3(10f,0f,0f);
			GameObject.Find ("Accel").transform.position=new Vector3(10f,0f,0f);
			GameObject.Find ("Right").transform.position=new Vector3(10f,0f,0f);
			GameObject.Find ("Basetexture").transform.position=new Vector3(10f,0f,0f);
			
			
			foreach (Transform child in transform)
			{
				
				Guitexscale.buttoncalculations(child.GetComponent<GUITexture>().pixelInset.width,child.GetComponent<GUITexture>().pixelInset.height,1280f,720f);
				
				
				// Width and height both divide Screen.width, by values read from Guitexscale just
				// after buttoncalculations gets this child's inset size and a 1280x720 reference.
				child.GetComponent<GUITexture>().pixelInset = new Rect (0,0,(Screen.width/Guitexscale.ydashval),(Screen.width/Guitexscale.zval));
			}
            // The negative half-screen offset spreads the full-screen inset evenly around the
            // object's position.
            GameObject.Find("Bg").GetComponent<GUITexture>().pixelInset = new Rect(-Screen.width / 2, -Screen.height/2, Screen.width,  Screen.height);
            iTween.MoveTo(GameObject.Find("Title").gameObject, iTween.Hash("y", 0.63, "time", .1f, "delay", .10, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("Home").gameObject, iTween.Hash("y", 0.22, "time", .1f, "delay", .15, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("Moregames").gameObject, iTween.Hash("y", 0.22, "time", .1f, "delay", .18, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("Restart").gameObject, iTween.Hash("y", 0.39, "time", .1f, "delay", .17, "easetype", "easeOutExpo"));
            iTween.FadeTo(GameObject.Find("Box").gameObject, iTween.Hash("alpha", 1, "time", .1f, "delay", .2, "easetype", "easeOutExpo"));
			iTween.FadeTo(GameObject.Find("Bg").gameObject, iTween.Hash("alpha", .5, "time", .1f, "delay", .12, "easetype", "easeOutExpo"));
			// 0.64 s waits past the last tween, which starts at 0.2 s and lasts 0.1 s.
			Invoke("Showad",0.64f);
		}
			
	}

    private void Showad()
	{
		// Nothing runs while mee is unset.
		if(gameConfigs.mee){
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page,2);
		}
	}
	
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			clickcontrol(Input.mousePosition);
		}
	}
	
	void clickcontrol(Vector2 pos)
	{
		// The checks are separate, so overlapping rects would all fire on one click.
		if(GameObject.Find("Home").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			Application.LoadLevel("Menu");
		}
		
		
		if(GameObject.Find("Restart").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			Application.LoadLevel(Application.loadedLevelName);
		}
		
		if(GameObject.Find("Moregames").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			Application.OpenURL("market://search?q=pub:Sample Studio");
		}
	}
}
