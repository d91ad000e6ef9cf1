using UnityEngine;

/// <summary>
/// Drives the car forward from the "Vertical" axis once the round has started, unless paused.
/// </summary>
public class CarController : MonoBehaviour {
	public float speed=20f;
	bool gameStarted;
	bool isPaused;

	public void isGameStarted(bool started) {
		gameStarted=started;
	}

	public void Pause(bool pause) {
		isPaused=pause;
	}

	public void stopAllSounds() {
		audio.Stop();
	}

	void Update () {
		if(gameStarted && !isPaused) {
			transform.Translate(0,0,Input.GetAxis("Vertical")*speed*Time.deltaTime);
		}
	}
}
