using System;

/// <summary>
/// Starts the game in the mode-selection scene, each KEY=N argument first saved as a preference, and
/// plays the commands read from standard input, one a line, printing the scene after each.
/// </summary>
public static class Program {
	public static void Main(string[] args) {
		Scenes.Begin(2, args);
		Scenes.Print();
		string line;
		while (Scenes.playing && (line = Console.ReadLine()) != null) {
			Scenes.Do(line);
			Scenes.Print();
		}
	}
}
