/*
 * Slides the store page onto the screen, fading it in, or back down below.
 */
using UnityEngine;

public class Storepage : MonoBehaviour {
	public static Storepage mee;

	void Awake() {
		mee = this;
	}
	public void Storeup() {
		Levels.Slide(transform, 0, 1);
	}
	public void Storedown() {
		Levels.Slide(transform, -1.5f, 0);
	}
}
