using UnityEngine;
using Xunit;

// The menu scene as a user drives it: the start screen, and each main-menu button's panel and its way back.
public class HostMenuTests : GameTest
{
	[Fact]
	public void TheGameStartsOnTheMainMenuWithMusicWhenTheSettingsAskForIt ()
	{
		Host.Start ();
		Assert.Contains ("\n  MainMenu\n", Host.PrintScreen ());
		Assert.Contains ("MenuMusic (playing)", Host.PrintScreen ());

		Host.Do ("click MainMenu OnClick_Setting");
		// Turns the music off. The menu scene is loaded again afterwards, so the check shows that
		// the saved setting is read when the scene starts.
		Host.Do ("click Options OnClickMusic");
		Host.Do ("click Setting OnClick_Back");
		EngineHost.LoadScene ("main_start_UI");	// back on the menu, as after a match
		Host.Frame ();
		Assert.NotNull (Host.FindActive ("MainMenu"));
		Assert.DoesNotContain ("(playing)", Host.PrintScreen ());
		Assert.Empty (EngineHost.Errors);
	}

	[Fact]
	public void EachMainMenuButtonOpensItsPanelAndBackReturnsToTheMainMenu ()
	{
		Host.Start ();
		// On a first visit Quick Play opens ChoosePlayer, whose Next leads to SelectPlayer;
		// SelectPlayer's Back returns to the main menu.
		Open ("OnClick_QuickPlay", "ChoosePlayer(Clone)");	// first visit: choose your own player first
		Click ("ChoosePlayer(Clone) OnClick_Next");
		Host.Wait (1);
		Back ("SelectPlayer", "SelectPlayerCreator OnClick_Back");
		Open ("OnClick_WorldTour", "ChooseSet");
		Back ("ChooseSet", "ChooseSet OnClick_back");
		Open ("OnClick_Setting", "Setting");
		Back ("Setting", "Setting OnClick_Back");
		Open ("OnClick_Store", "UI_Store");
		Back ("UI_Store", "UI_Store OnClick_Back");
		Assert.Empty (EngineHost.Errors);
	}

	static void Open (string handler, string panel)
	{
		Click ("MainMenu " + handler);
		Host.Wait (1);
		// The main menu must hide while a panel is open.
		Assert.Null (Host.FindActive ("MainMenu"));
		Assert.NotNull (Host.FindActive (panel));
	}

	static void Back (string panel, string click)
	{
		Assert.NotNull (Host.FindActive (panel));
		Click (click);
		Host.Wait (1);
		Assert.Null (Host.FindActive (panel));
		Assert.NotNull (Host.FindActive ("MainMenu"));
	}
}
