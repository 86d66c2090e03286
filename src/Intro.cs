using UnityEngine;

/// <summary>
/// Moves the camera through Campoint2 and Campoint3 after Campoint1, one per second, then passes
/// control to camfollow.
/// </summary>
public class Intro : MonoBehaviour {
	private int campoint = 1;
	// Use this for initialization
	void Start () {
		transform.position = GameObject.Find("Campoint1").transform.position;
		transform.LookAt(GameObject.FindWithTag("Playerbody").transform );
		InvokeRepeating("Changecam",1f,1f);
	}
	void Changecam () {
		campoint = campoint + 1;
		if(campoint<4){
			transform.position = GameObject.Find("Campoint"+campoint).transform.position;
			transform.LookAt(GameObject.FindWithTag("Playerbody").transform );
		}
		// At 4 camfollow takes over and this script disables itself; the repeating Changecam
		// calls go on, but past 4 they change nothing.
		if(campoint==4){
			GetComponent<camfollow>().enabled = true;
			GetComponent<Intro>().enabled = false;
		}
	}

	
}
