using UnityEngine;

/// <summary>
/// The train page. While it shows, Menu.isupgrade is set and Money and Cash are on the screen, so a tap on
/// Money opens the store from here.
/// </summary>
public class Upgradepage : MonoBehaviour {
	public static Upgradepage mee;

	void Awake() {
		mee = this;
	}
	public void Upgradeup() {
		Menu.isupgrade = true;
		Levels.Slide(transform, 0, 1);
		iTween.MoveTo(GameObject.Find("Money"), iTween.Hash("y", 0.92, "time", 0.5, "delay", 1, "easetype", "easeOutExpo"));
		iTween.MoveTo(GameObject.Find("Cash"), iTween.Hash("y", 0.99, "time", 0.5, "delay", 1, "easetype", "easeOutExpo"));
	}
	public void Upgradedown() {
		Menu.isupgrade = false;
		Levels.Slide(transform, -1.5f, 0);
		iTween.MoveTo(GameObject.Find("Money"), iTween.Hash("y", 1.5, "time", 0.25, "delay", 0.25, "easetype", "easeInExpo"));
		iTween.MoveTo(GameObject.Find("Cash"), iTween.Hash("y", 1.5, "time", 0.25, "delay", 0.25, "easetype", "easeInExpo"));
	}
}
