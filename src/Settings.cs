/*
 * Slides the settings page onto the screen, fading it in, or back down below.
 */
using UnityEngine;

public class Settings : MonoBehaviour {
	public static Settings mee;

	void Awake() {
		mee = this;
	}
	public void Settingsup() {
		Levels.Slide(transform, 0, 1);
	}
	public void Settingsdown() {
		Levels.Slide(transform, -1.5f, 0);
	}
}
