// Replacement for the iTween tweening library: MoveTo ("x", "y") and FadeTo ("alpha") only. There is no
// easing: the value is reached once "delay" + "time" have passed on the engine's clock; other keys are ignored.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Hashtable args;
	bool fade;
	float due;

	public static Hashtable Hash(params object[] args) {
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}
	public static void MoveTo(GameObject target, Hashtable args) { Add(target, args, false); }
	public static void FadeTo(GameObject target, Hashtable args) { Add(target, args, true); }

	static void Add(GameObject target, Hashtable args, bool fade) {
		var tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.fade = fade;
		tween.due = Time.time + Value("delay") + Value("time");
		float Value(string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0; }
	}

	void Update() {
		if (Time.time < due) return;
		gameObject.components.Remove(this);
		var guiTexture = GetComponent<GUITexture>();
		if (fade && guiTexture) guiTexture.color.a = Convert.ToSingle(args["alpha"]);
		if (fade) return;
		var p = transform.position;
		if (args.ContainsKey("x")) p.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) p.y = Convert.ToSingle(args["y"]);
		transform.position = p;
	}
}
