/*
 * Runs the mode-selection screen. Each click or new touch is raycast from the main camera and
 * matched against the scene's button objects. Buttons store "Mode" and "MaxEarning" in PlayerPrefs
 * for GamePlayScript to read, show the loading object and load a scene by index. Two buttons
 * depend on the "levels" pref, one using the LevelLockedDialog and the other the
 * LevelLockedMessage object; while the dialog is shown, input is ignored.
 */
using UnityEngine;

public class LevelSelectionSceneScript : MonoBehaviour {
	
	private LevelLockedDialog dialog;	
	public AudioClip  sound_touch;
	RaycastHit hit;
	public GameObject FivePassenger,tenpassenger,backButton,loading;
	public GameObject MaxEarnig;
	public GameObject LevelLockedMessage;
	public GameObject OkButton;
	int unlocklevel;
	int requiredLevels;
	// Use this for initialization
	void Start () {
		requiredLevels=0;
		// Writing 0 when the value reads as 0 creates the key without changing what GetInt
		// returns.
		if(PlayerPrefs.GetInt("levels")==0)
		{
			PlayerPrefs.SetInt("levels",0);
		}
		unlocklevel=PlayerPrefs.GetInt("levels");
		if(Application.platform == RuntimePlatform.Android)
		{
		}
		dialog = new LevelLockedDialog();
		dialog.sound_click +=sound_click;
		Screen.orientation=ScreenOrientation.LandscapeLeft;
	}
	
	
	// Update is called once per frame
	void Update () {
		// Forces normal time speed every frame while this screen is active.
		Time.timeScale=1;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (!dialog.isShown) {
			if (Input.GetMouseButtonDown(0) || isTouchDown ()) {
				if (Physics.Raycast (ray, out hit)) {
					if (hit.collider.gameObject == backButton) {
						Play_ButtonClickSound ();
						Application.LoadLevel (0);
					}
					if (Physics.Raycast (ray, out hit) && hit.collider.gameObject == FivePassenger) {
						Play_ButtonClickSound ();
						PlayerPrefs.SetInt ("Mode", 0);
						PlayerPrefs.SetInt ("MaxEarning", 0);
						loading.SetActive(true);
						Application.LoadLevel (3);
					}
					// Needs "levels" above 0; it loads scene 4 with MaxEarning 2, which gives the
					// 800-second limit.
					if (Physics.Raycast (ray, out hit) && hit.collider.gameObject == tenpassenger) {
						// This mode opens when "levels" exceeds requiredLevels.
						requiredLevels = 0;
						
						if (requiredLevels < unlocklevel) {
							Play_ButtonClickSound ();
							PlayerPrefs.SetInt ("Mode", 0);
							PlayerPrefs.SetInt ("MaxEarning", 2);
							loading.SetActive(true);
							Application.LoadLevel (4);
						} else {
							dialog.Show ();
						}

					}
					// Needs "levels" above 1: with levels 1 the locked message appears, and with
					// levels 2 scene 5 loads with the 90-second limit.
					if (hit.collider.gameObject == MaxEarnig) {
						requiredLevels = 1;
						
						if (requiredLevels < unlocklevel) {
							Play_ButtonClickSound ();
							PlayerPrefs.SetInt ("MaxEarning", 1);
							loading.SetActive(true);
							Application.LoadLevel (5);
						} else {
							Play_ButtonClickSound ();
							LevelLockedMessage.SetActive (true);
						}
					}
					if (hit.collider.gameObject == OkButton) {
						Play_ButtonClickSound ();
						LevelLockedMessage.SetActive (false);
					}
				}
					
				}
		}
	}
	
	public void sound_click() {
		audio.PlayOneShot(sound_touch);
	}
	
	/// <summary>
	/// While the locked dialog is shown, it is the only thing drawn here.
	/// </summary>
	void OnGUI ()
	{
		if(dialog.isShown)
		{
		GUI.enabled = false;
		}
		if(dialog.isShown) {
			GUI.enabled = true;
			dialog.OnGUI();
		}
	}
	
	/// <summary>
	/// Maps an x in an 800-wide layout to the screen: 400 always becomes half the screen width.
	/// </summary>
	private float getX(float valX) {
		float val=(valX/800)*100;
		return (val/100)*Screen.width;
	}

	private float getY(float valY) {
		float val=(valY/480)*100;
		return (val/100)*Screen.height;
	}
	
	/// <summary>
	/// Only the first touch is checked, and only in the frame its Began phase is reported.
	/// </summary>
	private bool isTouchDown() {
		if(Input.touchCount>0) {
			if(Input.GetTouch(0).phase == TouchPhase.Began) {
				return true;
			}
		}
		return false;
	}
	
	private bool isTouchMoved() {
		if(Input.touchCount>0) {
			if(Input.GetTouch(0).phase == TouchPhase.Moved) {
				return true;
			}
		}
		return false;
	}
	
	private bool isTouchEnded() {
		if(Input.touchCount>0) {
			if(Input.GetTouch(0).phase == TouchPhase.Ended) {
				return true;
			}
		}
		return false;
	}
	private void Play_ButtonClickSound()
	{
		audio.PlayOneShot(sound_touch);
	}
}
