/*
 * Draws a restart prompt whose Yes and No buttons raise their events on the frame they are tapped,
 * laid out for 800x480 and scaled by Utils; OnGUI ignores isShown, which only Hide changes here.
 */
using UnityEngine;

/// <summary>
/// Asks whether to start the round again.
/// </summary>
public class ConfirmationRestartDialog {
	public bool isShown;
	public event System.Action Restart_Button_Yes_OnClick;
	public event System.Action Restart_Button_No_OnClick;

	public void Hide() {
		isShown=false;
	}

	public void OnGUI() {
		GUI.Label(new Rect(Utils.getX(250),Utils.getY(180),Utils.getX(300),Utils.getY(60)),"Restart the round?");
		if(GUI.Button(new Rect(Utils.getX(250),Utils.getY(380),Utils.getX(120),Utils.getY(50)),"Yes")) {
			Restart_Button_Yes_OnClick();
		}
		if(GUI.Button(new Rect(Utils.getX(430),Utils.getY(380),Utils.getX(120),Utils.getY(50)),"No")) {
			Restart_Button_No_OnClick();
		}
	}
}
