using UnityEngine;

public class Lightcontrol : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.light.intensity=0;
	}
	
	// Update is called once per frame
	void Update () {
		// Brightens by 0.001 per frame, so the time to reach 0.9 depends on the frame rate; about
		// 900 frames.
		if (transform.light.intensity<0.9f) {
			transform.light.intensity+=0.001f;
		}
	}
}
