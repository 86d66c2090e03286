using UnityEngine;

/// <summary>
/// The levels page: its buttons and the level buttons Level1 to Level10 under LevelsDrag.
/// </summary>
public class Levels : MonoBehaviour {
	public static Levels mee;

	void Awake() {
		mee = this;
	}
	public void Levelsup() {
		Slide(transform, 0, 1);
		Slide(GameObject.Find("LevelsDrag").transform, 0, 1);
	}
	public void Levelsdown() {
		Slide(transform, -1.5f, 0);
		Slide(GameObject.Find("LevelsDrag").transform, -1.5f, 0);
	}
	/// <summary>
	/// Slides a page to height y, onto the screen at 0 and off it below, and fades its elements to alpha.
	/// A page comes in after the one it replaces has left.
	/// </summary>
	public static void Slide(Transform page, float y, float alpha) {
		float delay = alpha > 0 ? 1f : 0.25f;
		iTween.MoveTo(page.gameObject, iTween.Hash("y", y, "time", 0.5, "delay", delay, "easetype", "easeOutExpo"));
		foreach (Transform child in page) {
			iTween.FadeTo(child.gameObject, iTween.Hash("alpha", alpha, "time", 0.25, "delay", delay, "easetype", "easeOutExpo"));
		}
	}
}
