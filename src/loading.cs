using UnityEngine;

/// <summary>
/// The Loading scene between the menu and a level: it loads the level that the menu chose.
/// </summary>
public class loading : MonoBehaviour {
	public static string levelname;

	void Start() {
		Application.LoadLevel(levelname);
	}
}
