using UnityEngine;

/// <summary>
/// Once Intro enables it, keeps the camera at the offset it has from the Playerbody then, looking at it.
/// </summary>
public class camfollow : MonoBehaviour {
	Transform target;
	Vector3 offset;

	void Start() {
		target = GameObject.FindWithTag("Playerbody").transform;
		offset = transform.position - target.position;
	}
	void Update() {
		transform.position = target.position + offset;
		transform.LookAt(target);
	}
}
