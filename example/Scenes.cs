/*
 * Load empties the shared scene state, builds scene 2 or a round (3 to 5) and gives each active
 * component Start, while Do turns one text command into input state and frames. Frame advances a
 * fixed clock by 0.1 s times Time.timeScale, calls Update then OnGUI on active components, and
 * clears the one-frame tap and key. Only after that does it act on Application.levelToLoad, so a
 * scene change a script asks for waits for the end of its frame. The stubs' static fields are the
 * state all of this shares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The engine's part: builds each scene's objects as its scene file would, starts them, runs frames
/// of 0.1 s (Update, then OnGUI, on each active object), hands on taps, keys and axes, and switches
/// scene after the frame in which a script asked for one.
/// </summary>
public static class Scenes {
	/// <summary>
	/// The level last passed to Load, an index or a name such as "GameOver".
	/// </summary>
	public static object current;
	/// <summary>
	/// True only while the loaded level is an index from 2 to 5; it ends Program's input loop and
	/// cuts a wait short once a frame has left those scenes.
	/// </summary>
	public static bool playing;
	/// <summary>
	/// Kept in whole milliseconds so the clock doesn't drift: 25 frames at timeScale 1 add 2500 and
	/// give exactly 2.5 s.
	/// </summary>
	static long milliseconds;
	static HashSet<Component> started = new HashSet<Component>();

	// Sets each KEY=N as a saved preference, then loads the level.
	public static void Begin(object level, params string[] prefs) {
		foreach (string pref in prefs) {
			string[] keyValue = pref.Split('=');
			PlayerPrefs.SetInt(keyValue[0], int.Parse(keyValue[1]));
		}
		Load(level);
	}

	// Scene 2 is the mode selection, 3 to 5 the rounds; any other has no script here.
	public static void Load(object level) {
		// Cleared first, or the request that led here would reload the scene again at the next
		// Switch.
		Application.levelToLoad = null;
		GameObject.scene.Clear();
		GUI.drawn.Clear();
		started.Clear();
		milliseconds = 0;
		Time.timeSinceLevelLoad = 0;
		current = level;
		// A name gives -1: loadedLevel keeps its value, playing turns false and nothing is built,
		// as for "GameOver".
		int index = level is int ? (int)level : -1;
		if (index >= 0) Application.loadedLevel = index;
		playing = index >= 2 && index <= 5;
		if (index == 2) ModeSelection();
		if (index >= 3 && index <= 5) Round();
		Call(null);
	}

	public static void Frame() {
		// A timeScale of 0 freezes the clock and gives deltaTime 0; a timeScale of 0.5 gives 0.05
		// s and 50 ms a frame.
		Time.deltaTime = 0.1f * Time.timeScale;
		milliseconds += (long)(100 * Time.timeScale);
		Time.timeSinceLevelLoad = milliseconds / 1000f;
		GUI.drawn.Clear();
		Call("Update");
		Call("OnGUI");
		// A tap or key lasts one frame and is gone before Switch, so a newly loaded scene doesn't
		// see it.
		Input.mouseButtonDown = false;
		Input.keyDown = KeyCode.None;
		Switch();
	}

	static void Switch() {
		if (Application.levelToLoad != null) Load(Application.levelToLoad);
	}

	// Starts each active component that hasn't started, then calls the method on it.
	static void Call(string method) {
		foreach (GameObject g in GameObject.scene.ToArray()) {
			foreach (Component component in g.components.ToArray()) {
				// Checked before each component, so one that hides its own object stops the rest
				// of it; a hidden object's components start on the first Call after it is shown.
				if (!g.activeInHierarchy) break;
				if (started.Add(component)) Invoke(component, "Start");
				if (method != null) Invoke(component, method);
			}
		}
	}

	static void Invoke(Component component, string method) {
		// Only a parameterless method, public or not, is found; a class without it is skipped
		// silently.
		MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
		if (info != null) info.Invoke(component, null);
	}

	public static GameObject Find(string name) {
		return GameObject.scene.Find(g => g.name == name);
	}

	public static void Do(string command) {
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length == 0 ? "" : words[0]) {
		case "tap":
			Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
			Input.mouseButtonDown = true;
			Frame();
			break;
		case "escape":
			Input.keyDown = KeyCode.Escape;
			Frame();
			break;
		case "drive":
			Input.axes["Vertical"] = float.Parse(words[1]);
			Input.axes["Horizontal"] = float.Parse(words[2]);
			break;
		case "wait":
			// "wait 2.5" runs 25 frames; Math.Round rounds halves to even, so "wait 0.25" runs 2.
			for (int frames = (int)Math.Round(float.Parse(words[1]) * 10); frames > 0 && playing; frames--) Frame();
			break;
		case "show":
		case "hide":
			Find(words[1]).SetActive(words[0] == "show");
			break;
		case "send":
			// An optional fourth word goes as an int argument; the Switch applies a scene change
			// the message asked for without running a frame.
			Find(words[1]).SendMessage(words[2], words.Length > 3 ? (object)int.Parse(words[3]) : null);
			Switch();
			break;
		default:
			Console.WriteLine("commands: tap X Y, escape, drive V H, wait S, show NAME, hide NAME, send NAME METHOD [N]");
			break;
		}
	}

	public static void Print() {
		Console.WriteLine("scene " + current + ", " + Time.timeSinceLevelLoad.ToString("0.0") + " s");
		foreach (string drawing in GUI.drawn) Console.WriteLine("  " + drawing);
		foreach (GameObject g in GameObject.scene.Where(g => g.activeInHierarchy)) {
			Collider collider = g.GetComponent<Collider>();
			Light light = g.GetComponent<Light>();
			Console.WriteLine("  object " + g.name + (collider ? " " + collider.rect : "") + (light ? " intensity " + light.intensity.ToString("0.000") : ""));
		}
		GameObject car = GameObject.FindGameObjectWithTag("Cars");
		if (car) Console.WriteLine("  car at " + car.transform.localPosition + " heading " + car.transform.localEulerAngles.y.ToString("0.0"));
		Console.WriteLine("  prefs " + string.Join(" ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
	}

	static GameObject Make(string name, bool shown = true, GameObject parent = null) {
		GameObject g = new GameObject(name);
		g.SetActive(shown);
		if (parent) g.transform.parent = parent.transform;
		return g;
	}

	static GameObject Button(string name, float x, float y, float width, float height, GameObject parent = null) {
		GameObject g = Make(name, true, parent);
		((Collider)g.AddComponent(typeof(Collider))).rect = new Rect(x, y, width, height);
		return g;
	}

	static void Camera(string name, string tag) {
		GameObject camera = Make(name);
		camera.tag = tag;
		camera.AddComponent(typeof(Camera));
	}

	/// <summary>
	/// Each AddComponent runs Awake at once, so the script's fields set below are still unset in
	/// Awake but are set before Start, which Load's Call(null) gives.
	/// </summary>
	static void ModeSelection() {
		Camera("Main Camera", "MainCamera");
		GameObject menu = Make("LevelSelection");
		menu.AddComponent(typeof(AudioSource));
		LevelSelectionSceneScript script = (LevelSelectionSceneScript)menu.AddComponent(typeof(LevelSelectionSceneScript));
		script.sound_touch = (AudioClip)Resources.Load("Sounds/click");
		script.FivePassenger = Button("FivePassenger", 100, 150, 180, 180);
		script.tenpassenger = Button("tenpassenger", 310, 150, 180, 180);
		script.MaxEarnig = Button("MaxEarnig", 520, 150, 180, 180);
		script.backButton = Button("backButton", 20, 400, 100, 60);
		script.LevelLockedMessage = Make("LevelLockedMessage", false);
		// A child of the hidden message, so its rectangle can't be hit until the message is shown.
		script.OkButton = Button("OkButton", 350, 360, 100, 40, script.LevelLockedMessage);
		script.loading = Make("loading", false);
		inhouse panel = (inhouse)Make("MoreApps", false).AddComponent(typeof(inhouse));
		panel.IH = Make("IH", false);
		panel.MC = Make("MC");
		Make("MoreAppsHandler").AddComponent(typeof(MoreAppsHandler));
	}

	static void Round() {
		Camera("Main Camera", "MainCamera");
		Camera("hcamera", "Untagged");
		GameObject car = Make("Car");
		car.tag = "Cars";
		car.AddComponent(typeof(Rotation));
		car.AddComponent(typeof(CarController));
		car.AddComponent(typeof(AudioSource));
		GamePlayScript script = (GamePlayScript)Make("GamePlay").AddComponent(typeof(GamePlayScript));
		script.pausedalog = Make("pausedalog", false);
		script.resume = Button("resume", 300, 150, 200, 50, script.pausedalog);
		script.mainmenu = Button("mainmenu", 300, 220, 200, 50, script.pausedalog);
		script.restart = Button("restart", 300, 290, 200, 50, script.pausedalog);
		foreach (GameObject button in new[] { script.resume, script.mainmenu, script.restart }) button.AddComponent(typeof(Dailogesbutton));
		script.Help_screen = Button("Help_screen", 0, 0, 800, 480);
		script.Help_screen.SetActive(false);
		script.loading = Make("loading", false);
		script.Licence = Make("Licence", false);
		script.Ok = Button("Ok", 350, 360, 100, 40, script.Licence);
		script.MapCamera = Make("MapCamera");
		GameObject light = Make("Light");
		light.AddComponent(typeof(Light));
		light.AddComponent(typeof(Lightcontrol));
	}
}
