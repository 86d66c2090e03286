// Stand-in for the ad and promo-code service: it logs each call and shows or redeems nothing.
using UnityEngine;

public class gameConfigs : MonoBehaviour {
	public static gameConfigs mee;
	public const string NoAdsDone = "NoAdsDone";
	public const string MENU_page = "Menu", LEVELCOMPLETE_page = "Levelcomplete", LEVELFAIL_page = "Levelfail";

	void Awake() { mee = this; }
	public void runActions(string page, int n) { Debug.Log("gameConfigs.runActions " + page + " " + n); }
	public void usePromoCode(string title, string code) { Debug.Log("gameConfigs.usePromoCode " + title + " " + code); }
}
