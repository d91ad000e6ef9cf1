using UnityEngine;

/// <summary>
/// A 3D button: a tap whose ray from the main camera hits this object raises Touch_down_click.
/// </summary>
public class Dailogesbutton : MonoBehaviour {
	public event System.Action Touch_down_click;
	RaycastHit hit;

	void Update () {
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit) && hit.collider.gameObject==gameObject) {
			Touch_down_click();
		}
	}
}
