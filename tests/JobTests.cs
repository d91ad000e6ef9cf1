using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, through the example's scenes. The engine stand-in keeps static state, so the tests
/// stay in this one class, which xunit runs one test at a time, and each starts afresh.
/// </summary>
public class JobTests {
	static void Fresh(object level, params string[] prefs) {
		PlayerPrefs.values.Clear();
		Input.axes.Clear();
		Time.timeScale = 1;
		GameTimer.FlagForTime = false;
		Scenes.Begin(level, prefs);
	}

	static void Tap(string name) {
		Rect rect = Scenes.Find(name).GetComponent<Collider>().rect;
		Scenes.Do("tap " + (rect.x + rect.width / 2) + " " + (rect.y + rect.height / 2));
	}

	// The round's counter as drawn in the last frame, such as "12/500"; null when not drawn.
	static string Counter() {
		string label = GUI.drawn.LastOrDefault(d => d.StartsWith("label") && d.Contains("/"));
		return label == null ? null : label.Substring(label.LastIndexOf(' ') + 1);
	}

	[Fact]
	public void FivePassengerStartsARoundOf500Seconds() {
		Fresh(2, "help=1");
		Tap("FivePassenger");
		Assert.Equal(3, Scenes.current);
		Assert.Equal(0, PlayerPrefs.GetInt("Mode", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("MaxEarning", -1));
		Scenes.Do("wait 2.5");
		Assert.Equal("2/500", Counter());
	}
}
