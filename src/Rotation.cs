using UnityEngine;

/// <summary>
/// Steers the car from the "Horizontal" axis while stopsteer is set and the round isn't paused.
/// </summary>
public class Rotation : MonoBehaviour {
	public bool stopsteer=true;
	public float turnSpeed=60f;
	bool isPaused;

	public void Pause(bool pause) {
		isPaused=pause;
	}

	void Update () {
		if(stopsteer && !isPaused) {
			transform.Rotate(0,Input.GetAxis("Horizontal")*turnSpeed*Time.deltaTime,0);
		}
	}
}
