using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the engine afresh, with empty PlayerPrefs, on the main menu's first panel.
public abstract class GameTest
{
	protected GameTest ()
	{
		EngineHost.Reset ();
		EngineHost.PrefsPath = Path.Combine (Path.GetTempPath (), "Program-PlayerPrefs-test.txt");
		File.Delete (EngineHost.PrefsPath);
		EngineHost.ReloadPrefs ();
		UI_Control.loadMainFirstUI = UI_Control.loadFirstUI.FIRST_UI_MAIN_MENU;
	}
}
