using System;
using UnityEngine;

// Starts the game and feeds it the player's input, one action a line, from standard input.
public static class Program
{
	public static void Main ()
	{
		EngineHost.Log = Console.Error;
		Host.Start ();
		string line;
		while (!EngineHost.QuitRequested && (line = Console.ReadLine ()) != null) {
			Console.Write (Host.Do (line));
		}
		// the input has ended: the player leaves the game as on a phone: the app is paused (the game saves the tour
		// it is in), then closed (Unity writes PlayerPrefs when the application quits)
		EngineHost.ApplicationPause (true);
		PlayerPrefs.Save ();
	}
}
