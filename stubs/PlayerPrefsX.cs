// Replacement for the community PlayerPrefsX script: SetStringArray only, which keeps the array in one
// PlayerPrefs string, its items joined by line breaks.
using UnityEngine;

public static class PlayerPrefsX {
	public static void SetStringArray(string key, string[] stringArray) {
		PlayerPrefs.SetString(key, string.Join("\n", stringArray));
	}
}
