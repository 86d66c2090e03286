using UnityEngine;

/// <summary>
/// Shows the engine of the chosen train, and on Select the "Unlock" texture when that train is owned, else
/// the lock; Upgradebuy shows the buy texture while the train is for sale and none once it is owned.
/// </summary>
public class Trainenginechange : MonoBehaviour {
	public Texture Unlock, Locked, Buy;

	public void changeengine() {
		foreach (Transform engine in transform) {
			engine.gameObject.SetActive(engine.name == "Engine" + Menu.Trainnumber);
		}
		bool owned = PlayerPrefs.GetString("Train" + Menu.Trainnumber + "unlocked") == "true";
		GameObject.Find("Select").GetComponent<GUITexture>().texture = owned ? Unlock : Locked;
		GameObject.Find("Upgradebuy").GetComponent<GUITexture>().texture = owned ? null : Buy;
	}
}
