using UnityEngine;

/// <summary>
/// The round's own buttons: the pause button.
/// </summary>
public class GameGUI {
	public event System.Action MainMenu_Button_Pause_OnClick;

	public void OnGUI() {
		if(GUI.Button(new Rect(Utils.getX(730),Utils.getY(10),Utils.getX(60),Utils.getY(60)),"Pause")) {
			MainMenu_Button_Pause_OnClick();
		}
	}
}
