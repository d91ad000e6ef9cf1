/*
 * Draws an exit prompt and raises the Yes or No event on the frame a tap lands in that button,
 * laid out for 800x480 and scaled by Utils; OnGUI ignores isShown, which only Show and Hide set.
 */
using UnityEngine;

/// <summary>
/// Asks whether to leave the round for the main menu.
/// </summary>
public class ConfirmationExitDialog {
	public bool isShown;
	public event System.Action Exit_Button_Yes_OnClick;
	public event System.Action Exit_Button_No_OnClick;

	public void Show() {
		isShown=true;
	}

	public void Hide() {
		isShown=false;
	}

	public void OnGUI() {
		GUI.Label(new Rect(Utils.getX(250),Utils.getY(180),Utils.getX(300),Utils.getY(60)),"Exit to the main menu?");
		if(GUI.Button(new Rect(Utils.getX(250),Utils.getY(380),Utils.getX(120),Utils.getY(50)),"Yes")) {
			Exit_Button_Yes_OnClick();
		}
		if(GUI.Button(new Rect(Utils.getX(430),Utils.getY(380),Utils.getX(120),Utils.getY(50)),"No")) {
			Exit_Button_No_OnClick();
		}
	}
}
