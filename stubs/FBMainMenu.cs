// Stand-in for the Facebook sharing service: it logs the share and reaches no network.
using UnityEngine;

public class FBMainMenu : MonoBehaviour {
	public static FBMainMenu Instance;

	void Awake() { Instance = this; }
	public void ShareNew() { Debug.Log("FBMainMenu.ShareNew: share requested"); }
}
