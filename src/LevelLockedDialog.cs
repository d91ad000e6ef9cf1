using UnityEngine;

/// <summary>
/// Tells that the mode tapped is still locked; OK closes it with the click sound.
/// </summary>
public class LevelLockedDialog {
	public bool isShown;
	public event System.Action sound_click;

	public void Show() {
		isShown=true;
	}

	public void OnGUI() {
		GUI.Label(new Rect(Utils.getX(200),Utils.getY(150),Utils.getX(400),Utils.getY(60)),"This mode is locked.");
		if(GUI.Button(new Rect(Utils.getX(340),Utils.getY(300),Utils.getX(120),Utils.getY(50)),"OK")) {
			isShown=false;
			sound_click();
		}
	}
}
