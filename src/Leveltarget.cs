using UnityEngine;

/// <summary>
/// The level being played: currentlevel is n of the loaded LEVELn; Timeseconds is the level's time, set in
/// its scene; the level's end sets Levelscore and Finishedtime.
/// </summary>
public class Leveltarget : MonoBehaviour {
	public static Leveltarget mee;
	public static int currentlevel;
	public int Levelscore;
	public float Finishedtime, Timeseconds;

	void Awake() {
		mee = this;
		currentlevel = int.Parse(Application.loadedLevelName.Substring("LEVEL".Length));
		// A new try has not been completed yet, so a fail may show its screen.
		PlayerPrefs.SetString("isLevelCompleted", "false");
	}
}
