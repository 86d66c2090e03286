using UnityEngine;

/// <summary>
/// Shows the carriages of the chosen train.
/// </summary>
public class Bogiechange : MonoBehaviour {
	public static Bogiechange mee;

	void Awake() {
		mee = this;
	}
	public void Changebogies() {
		foreach (Transform bogie in transform) {
			bogie.gameObject.SetActive(bogie.name == "Bogie" + Menu.Trainnumber);
		}
	}
}
