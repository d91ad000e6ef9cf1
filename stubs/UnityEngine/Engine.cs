// Stand-in for the Unity engine (which can't run here): input, time, screen, application, saved
// preferences (in memory), log and device. The example sets what the engine would.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseButtonDown;
		public static KeyCode keyDown;
		public static Touch[] touches = new Touch[0];
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static int touchCount { get { return touches.Length; } }

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && mouseButtonDown;
		}

		public static bool GetKeyDown(KeyCode key) {
			return key == keyDown;
		}

		public static Touch GetTouch(int index) {
			return touches[index];
		}

		/// <summary>
		/// An axis never set gives 0 here; Unity throws an ArgumentException for an axis not set up
		/// in its input settings.
		/// </summary>
		public static float GetAxis(string axisName) {
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}
	}

	public struct Touch {
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Moved, Ended }

	public enum KeyCode { None, Escape }

	public static class Time {
		public static float timeSinceLevelLoad;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class Screen {
		public static int width = 800;
		public static int height = 480;
		public static ScreenOrientation orientation;
	}

	public enum RuntimePlatform { Android }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static bool isEditor;
		public static int loadedLevel;
		// The scene asked for, an index or a name; the example switches to it after the frame.
		public static object levelToLoad;

		public static void LoadLevel(int index) {
			levelToLoad = index;
		}

		public static void LoadLevel(string name) {
			levelToLoad = name;
		}
	}

	public static class PlayerPrefs {
		public static SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) {
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static string GetString(string key) {
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetString(string key, string value) {
			values[key] = value;
		}

		public static void SetFloat(string key, float value) {
			values[key] = value;
		}

		/// <summary>
		/// Does nothing here, as the values live only in memory; Unity writes the preferences to
		/// storage.
		/// </summary>
		public static void Save() { }
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine("log: " + message);
		}
	}

	public static class Handheld {
		/// <summary>
		/// Only logs here; Unity vibrates the device.
		/// </summary>
		public static void Vibrate() {
			Debug.Log("vibrate");
		}
	}
}
