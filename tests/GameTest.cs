using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the engine afresh, with empty PlayerPrefs, on the main menu's first panel.
public abstract class GameTest
{
	/// <summary>
	/// All tests share one prefs file and the game's statics, which is why the assembly turns
	/// parallel runs off.
	/// </summary>
	protected GameTest ()
	{
		EngineHost.Reset ();
		EngineHost.PrefsPath = Path.Combine (Path.GetTempPath (), "Program-PlayerPrefs-test.txt");
		// The file is deleted before the reload, so PlayerPrefs start empty.
		File.Delete (EngineHost.PrefsPath);
		EngineHost.ReloadPrefs ();
		UI_Control.loadMainFirstUI = UI_Control.loadFirstUI.FIRST_UI_MAIN_MENU;
		// the game's statics as a launch starts them, whatever an earlier test left
		// (Trainning_UI ends the training at once while gameOver is set)
		GroundCollisionPlane001.tranningNum = 0;
		GameControl.gameOver = false;
	}

	// input lines as the player gives them; each one must find what it clicks
	protected static void Run (params string[] lines)
	{
		foreach (string line in lines) {
			// Host.Do gives an empty string when the line found its target; any other text is the
			// failure the assert shows.
			Assert.Equal ("", Host.Do (line));
		}
	}

	protected static void Click (string line)
	{
		Run ("click " + line);
	}

	// lets the game run until done, for at most that many seconds of frames
	protected static void WaitFor (Func<bool> done, float seconds)
	{
		// Time advances by the frame time, so seconds counts game frames, not wall time; done is
		// checked again after the loop, so a timeout fails.
		for (float t = 0; t < seconds && !done (); t += Host.FrameTime) {
			Host.Frame ();
		}
		Assert.True (done ());
	}
}
