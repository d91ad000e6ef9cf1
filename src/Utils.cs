using UnityEngine;

/// <summary>
/// Scales a position or size laid out for an 800x480 screen to the current screen.
/// </summary>
public class Utils {
	public static float getX(float valX) {
		return valX/800f*Screen.width;
	}

	public static float getY(float valY) {
		return valY/480f*Screen.height;
	}
}
