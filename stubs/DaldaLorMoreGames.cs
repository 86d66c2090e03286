// Stand-in for the more-games overlay: it never shows itself, so IsMoreGamesShowing stays false.
using UnityEngine;

public class DaldaLorMoreGames : MonoBehaviour {
	public static DaldaLorMoreGames instance;
	public bool IsMoreGamesShowing;

	void Awake() { instance = this; }
}
