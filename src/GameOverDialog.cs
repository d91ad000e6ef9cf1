using UnityEngine;

/// <summary>
/// The end of a round: restart it, go to the main menu or go on to the next.
/// </summary>
public class GameOverDialog {
	public bool isShown;
	public event System.Action Button_Restart_OnClick;
	public event System.Action Button_MainMenu_OnClick;
	public event System.Action Button_Next_OnClick;

	public void Hide() {
		isShown=false;
	}

	public void OnGUI() {
		if(GUI.Button(new Rect(Utils.getX(160),Utils.getY(380),Utils.getX(140),Utils.getY(50)),"Restart")) {
			Button_Restart_OnClick();
		}
		if(GUI.Button(new Rect(Utils.getX(330),Utils.getY(380),Utils.getX(140),Utils.getY(50)),"Main menu")) {
			Button_MainMenu_OnClick();
		}
		if(GUI.Button(new Rect(Utils.getX(500),Utils.getY(380),Utils.getX(140),Utils.getY(50)),"Next")) {
			Button_Next_OnClick();
		}
	}
}
