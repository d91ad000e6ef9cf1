// Stand-in for the Unity engine (which can't run here): the immediate-mode GUI. It draws nothing but
// keeps what each frame drew as text; a button is pressed when this frame's tap falls inside it.
using System.Collections.Generic;

namespace UnityEngine {
	public static class GUI {
		public static List<string> drawn = new List<string>();
		public static int depth;
		public static GUISkin skin;
		public static bool enabled = true;

		public static void Label(Rect position, string text) {
			drawn.Add("label " + position + " " + text);
		}

		public static bool Button(Rect position, string text) {
			drawn.Add("button " + position + " " + text);
			return enabled && Input.GetMouseButtonDown(0) && position.Contains(Input.mousePosition);
		}

		public static void DrawTexture(Rect position, Texture2D image) {
			drawn.Add("texture " + position + " " + image.name);
		}
	}

	public class GUISkin : Object {
		public GUIStyle label = new GUIStyle();
	}

	public class GUIStyle {
		public int fontSize;
	}
}
