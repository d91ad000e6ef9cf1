/*
 * Drives the example's scenes through the same text commands Program reads, and asserts on the
 * scene, prefs, drawn GUI and object state. Fresh resets the static state that Scenes.Load leaves
 * alone, Tap aims a tap at the centre of a named collider, and Counter reads the round counter
 * from the last frame's drawing. Time in each test comes from whole 0.1 s frames, so times such as
 * 2.5 s and 90 s are exact.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, through the example's scenes. The engine stand-in keeps static state, so the tests
/// stay in this one class, which xunit runs one test at a time, and each starts afresh.
/// </summary>
public class JobTests {
	/// <summary>
	/// Load clears the scene, the GUI, the Start set and the clock, but not prefs, axes, timeScale
	/// or the timer's HideCounter, which an earlier test may have changed.
	/// </summary>
	static void Fresh(object level, params string[] prefs) {
		PlayerPrefs.values.Clear();
		Input.axes.Clear();
		Time.timeScale = 1;
		GameTimer.HideCounter = false;
		Scenes.Begin(level, prefs);
	}

	static void Tap(string name) {
		Rect rect = Scenes.Find(name).GetComponent<Collider>().rect;
		// FivePassenger at (100, 150, 180, 180) is tapped at 190 240; the screen is 800x480, so
		// layout and screen pixels match.
		Scenes.Do("tap " + (rect.x + rect.width / 2) + " " + (rect.y + rect.height / 2));
	}

	// The round's counter as drawn in the last frame, such as "12/500"; null when not drawn.
	static string Counter() {
		string label = GUI.drawn.LastOrDefault(d => d.StartsWith("label") && d.Contains("/"));
		// The text after the last space, so "label (…) 2/500" gives "2/500".
		return label == null ? null : label.Substring(label.LastIndexOf(' ') + 1);
	}

	[Fact]
	public void FivePassengerStartsARoundOf500Seconds() {
		// "help=1" keeps the help overlay hidden, as the help test checks.
		Fresh(2, "help=1");
		Tap("FivePassenger");
		Assert.Equal(3, Scenes.current);
		Assert.Equal(0, PlayerPrefs.GetInt("Mode", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("MaxEarning", -1));
		// The tap's frame ran in scene 2, so the 25 frames here make 2.5 s in the round, drawn as
		// 2.
		Scenes.Do("wait 2.5");
		Assert.Equal("2/500", Counter());
	}

	[Fact]
	public void BackButtonOpensSceneZero() {
		Fresh(2);
		Tap("backButton");
		Assert.Equal(0, Scenes.current);
	}

	[Fact]
	public void LockedModesShowTheirMessagesAndOkClosesThem() {
		Fresh(2, "levels=0");
		Tap("tenpassenger");
		Assert.Equal(2, Scenes.current);
		Assert.Contains("label (200, 150, 400, 60) This mode is locked.", GUI.drawn);
		AudioSource audio = Scenes.Find("LevelSelection").GetComponent<AudioSource>();
		Assert.False(audio.isPlaying);
		// 400 325 lies in the OK button at (340, 300, 120, 50); the dialog is still drawn in that
		// frame, so one more frame is needed to see nothing drawn.
		Scenes.Do("tap 400 325");
		Scenes.Do("wait 0.1");
		Assert.Empty(GUI.drawn);
		Assert.True(audio.isPlaying);

		Fresh(2, "levels=1");
		Tap("MaxEarnig");
		Assert.Equal(2, Scenes.current);
		Assert.True(Scenes.Find("LevelLockedMessage").activeSelf);
		// OkButton is a child of the message, so its tap hits only while the message is shown.
		Tap("OkButton");
		Assert.False(Scenes.Find("LevelLockedMessage").activeSelf);
	}

	[Fact]
	public void OpenModesStartRoundsOf800And90Seconds() {
		Fresh(2, "levels=2", "help=1");
		Tap("tenpassenger");
		Assert.Equal(4, Scenes.current);
		Assert.Equal(2, PlayerPrefs.GetInt("MaxEarning"));
		Scenes.Do("wait 0.5");
		Assert.Equal("0/800", Counter());

		Fresh(2, "levels=2", "help=1");
		Tap("MaxEarnig");
		Assert.Equal(5, Scenes.current);
		Assert.Equal(1, PlayerPrefs.GetInt("MaxEarning"));
		Assert.Equal(1, PlayerPrefs.GetInt("Mode"));
		Scenes.Do("wait 0.5");
		Assert.Equal("0/90", Counter());
	}

	[Fact]
	public void RunningOutOfTimeEndsTheRoundAtTheLimit() {
		// Scene 5 with MaxEarning=1 has a 90 s limit: 899 frames reach 89.9 s, and the next frame
		// makes exactly 90000 ms.
		Fresh(5, "MaxEarning=1", "help=1");
		Scenes.Do("wait 89.9");
		Assert.Equal(5, Scenes.current);
		Assert.Equal(0, PlayerPrefs.GetInt("LevelcompleteMode"));
		Scenes.Do("wait 0.1");
		Assert.Equal("GameOver", Scenes.current);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelcompleteMode"));
		Assert.Equal(5, PlayerPrefs.GetInt("NextLevel"));
		// mm 1 and ss 30 are the 90 s limit split into minutes and seconds.
		Assert.Equal(1, PlayerPrefs.GetInt("mm"));
		Assert.Equal(30, PlayerPrefs.GetInt("ss"));
	}

	[Fact]
	public void CompletingTheRoundRecordsItAndEndsIt() {
		Fresh(3, "help=1");
		Scenes.Do("wait 2");
		Scenes.Do("send GamePlay SetGameOverWithCrash 1");
		Assert.Equal("GameOver", Scenes.current);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelcompleteMode"));
		Assert.Equal(3, PlayerPrefs.GetInt("NextLevel"));
	}

	[Fact]
	public void HelpOverlayShowsOnTheFirstRoundUntilTapped() {
		Fresh(3);
		Assert.True(Scenes.Find("Help_screen").activeSelf);
		Assert.False(Scenes.Find("MapCamera").activeSelf);
		// Horizontal 1 steers, but the heading stays 0 while the overlay is up.
		Scenes.Do("drive 0 1");
		Scenes.Do("wait 1");
		Assert.Null(Counter());
		Assert.Equal(0, Scenes.Find("Car").transform.localEulerAngles.y);
		// Help_screen spans (0, 0, 800, 480), so the tap lands at 400 240.
		Tap("Help_screen");
		Scenes.Do("wait 0.2");
		Assert.False(Scenes.Find("Help_screen").activeSelf);
		Assert.True(Scenes.Find("MapCamera").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("help"));
		Assert.Equal("1/500", Counter());
		Assert.True(Scenes.Find("Car").transform.localEulerAngles.y > 0);

		Fresh(3, "help=1");
		Assert.False(Scenes.Find("Help_screen").activeSelf);
	}

	[Fact]
	public void PauseStopsTimerAndCarAndResumeLeavesThePauseOut() {
		Fresh(3, "help=1");
		Scenes.Do("wait 2.5");
		// 760 40 lies in the pause button drawn at (730, 10, 60, 60).
		Scenes.Do("tap 760 40");
		Assert.True(Scenes.Find("pausedalog").activeSelf);
		Transform car = Scenes.Find("Car").transform;
		Scenes.Do("drive 1 1");
		Scenes.Do("wait 5");
		Assert.Equal("2/500", Counter());
		Assert.Equal(0, car.localPosition.z);
		Assert.Equal(0, car.localEulerAngles.y);
		Tap("resume");
		Assert.False(Scenes.Find("pausedalog").activeSelf);
		Scenes.Do("wait 1");
		Assert.Equal("3/500", Counter());

		// The back key while the pause menu is open keeps the pause's start.
		Scenes.Do("escape");
		Scenes.Do("wait 5");
		Scenes.Do("escape");
		Tap("resume");
		Scenes.Do("wait 1");
		Assert.Equal("4/500", Counter());
	}

	[Fact]
	public void ExitAsksFirstThenOpensTheMainMenu() {
		Fresh(3, "help=1", "rateus=4");
		Scenes.Do("tap 760 40");
		Tap("mainmenu");
		Assert.False(Scenes.Find("pausedalog").activeSelf);
		Assert.Contains("label (250, 180, 300, 60) Exit to the main menu?", GUI.drawn);
		// 490 405 hits No at (430, 380, 120, 50); the later 310 405 hits Yes at (250, 380, 120,
		// 50).
		Scenes.Do("tap 490 405");
		Assert.True(Scenes.Find("pausedalog").activeSelf);
		Tap("mainmenu");
		Scenes.Do("tap 310 405");
		Assert.Equal(0, Scenes.current);
		Assert.Equal(5, PlayerPrefs.GetInt("rateus"));
		Assert.Equal(2, PlayerPrefs.GetInt("ad_flag"));
	}

	[Fact]
	public void RestartLoadsTheSameSceneAgain() {
		Fresh(3, "help=1");
		Scenes.Do("wait 3");
		Scenes.Do("tap 760 40");
		Tap("restart");
		Assert.Equal(3, Scenes.current);
		Assert.False(Scenes.Find("pausedalog").activeSelf);
		Scenes.Do("wait 0.5");
		Assert.Equal("0/500", Counter());
	}

	[Fact]
	public void RestartPassengerTimeStartsTheTimerAgain() {
		Fresh(3, "help=1");
		// 105 frames make 10.5 s, drawn as 10; after RestartPassengerTime, 5 frames draw 0.
		Scenes.Do("wait 10.5");
		Assert.Equal("10/500", Counter());
		Scenes.Do("send GamePlay RestartPassengerTime");
		Scenes.Do("wait 0.5");
		Assert.Equal("0/500", Counter());
	}

	[Fact]
	public void AxesDriveAndSteerTheCar() {
		Fresh(3, "help=1");
		Scenes.Do("drive 1 1");
		Scenes.Do("wait 1");
		Transform car = Scenes.Find("Car").transform;
		Assert.True(car.localPosition.z > 0);
		Assert.True(car.localPosition.x > 0);
		Assert.True(car.localEulerAngles.y > 0);
	}

	[Fact]
	public void LightFadesInUpTo09() {
		Fresh(3, "help=1");
		Light light = Scenes.Find("Light").GetComponent<Light>();
		Assert.Equal(0, light.intensity);
		Scenes.Do("wait 0.1");
		// One frame raises the intensity from 0 to 0.001.
		Assert.Equal(0.001f, light.intensity);
		Scenes.Do("wait 100");
		// 100 more seconds end between 0.9 and 0.901, and a further second leaves it unchanged.
		Assert.InRange(light.intensity, 0.9f, 0.901f);
		float held = light.intensity;
		Scenes.Do("wait 1");
		Assert.Equal(held, light.intensity);
	}

	[Fact]
	public void InHousePanelSwapsItsObjectsAndRestoresTimeScale() {
		Fresh(2);
		Scenes.Do("show MoreApps");
		Assert.True(Scenes.Find("IH").activeSelf);
		Assert.False(Scenes.Find("MC").activeSelf);
		// Set directly, with no frame in between; hiding the panel sets it back to 1.
		Time.timeScale = 0;
		Scenes.Do("hide MoreApps");
		Assert.False(Scenes.Find("IH").activeSelf);
		Assert.True(Scenes.Find("MC").activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void EscapeOpensThePauseMenuDuringARound() {
		Fresh(3, "help=1");
		Scenes.Do("wait 2.5");
		Scenes.Do("escape");
		Assert.True(Scenes.Find("pausedalog").activeSelf);
		// Escape pauses as the pause button does: 5 s later the counter still reads 2.
		Scenes.Do("wait 5");
		Assert.Equal("2/500", Counter());
	}
}
