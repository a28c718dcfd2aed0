/*
 * Each test drives the menu through the host's input lines ("click Object Method", "wait seconds",
 * "key Name"), then checks saved GameData values, which panels are active and what the screen
 * shows. Some tests seed saved data before Host.Start so the menu reads it on launch. Every test
 * ends by asserting that the engine logged no errors. Row copies one row of a two-dimensional
 * outfit table so it can be compared with a saved outfit array.
 */
using Tennis;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The menu's jobs as a user does them, through the host's input lines: choose your player, quick play,
// settings, reset of the world tour, quit.
public class MenuJobsTests : GameTest
{
	[Fact]
	public void ChoosingYourPlayerSavesTheCharacterWhoWearsItsOutfitInTheStore ()
	{
		Host.Start ();
		// Back from the character choice returns to the main menu before Next is ever tapped, so
		// no choice may be saved yet.
		Run ("click MainMenu OnClick_QuickPlay", "wait 1", "click ChoosePlayer(Clone) OnClick_Back", "wait 1");
		Assert.NotNull (Host.FindActive ("MainMenu"));
		Assert.False (GameData.readHasChoosePlayer ());

		// Card 5 under the Female tab; its Name text is read before Next so it can be matched
		// against the girl name table at the saved character id.
		Run ("click MainMenu OnClick_WorldTour", "wait 1", "click ChoosePlayer(Clone) OnClick_Female", "click PlayerCard(Clone)#5 OnClick_btn");
		string name = Host.FindActive ("PlayerCard(Clone)#5").transform.Find ("Name").GetComponent<Text> ().text;
		Run ("click ChoosePlayer(Clone) OnClick_Next", "wait 1");
		Assert.NotNull (Host.FindActive ("ChooseSet"));
		int id = GameData.readChooseWhichPlayer ();
		Assert.Equal (name, AIPlayerInfo.AI_Girl_Name [id]);
		Assert.False (GameData.readIsBoyPlaying ());
		Assert.True (GameData.readHasChoosePlayer ());
		// The chosen character's outfit is its row in the Store's girl limb table; slot 1 is the
		// clothes, checked on the Store's model below.
		int[] outfit = Row (Store.AI_girl_limb, id);
		Assert.Equal (outfit, GameData.playerGirlCurrentDress);

		Run ("click ChooseSet OnClick_back", "wait 1", "click MainMenu OnClick_Store", "wait 1");
		// A girl was chosen, so the Store must show only the Girl model.
		Assert.Null (Host.FindActive ("Man"));
		Assert.Equal (Store.girlClothes [outfit [1]], Host.FindActive ("Girl").transform.Find ("Clothes").renderer.material.mainTexture.name);
		Assert.Empty (EngineHost.Errors);
	}

	// The player has done the training before (the first match ever is the tutorial, J15), so Play starts the quick match itself.
	[Fact]
	public void QuickPlayStartsTheMatchAgainstTheChosenOpponentOnTheChosenCourtAndLength ()
	{
		GameData.saveHasTrainning (true);
		Host.Start ();
		Run ("click MainMenu OnClick_QuickPlay", "wait 1", "click ChoosePlayer(Clone) OnClick_Next", "wait 1",
			"click SelectPlayer OnClick_Right", "click SelectPlayer OnClick_Left", "click SelectPlayer onClick_Next", "wait 1",
			"click QuickPlay OnClick_Store", "wait 1");
		Assert.Null (Host.FindActive ("QuickPlay"));
		Run ("click UI_Store OnClick_Back", "wait 1");
		Assert.NotNull (Host.FindActive ("QuickPlay"));
		Run ("click QuickPlay OnClick_Back", "wait 1");
		Assert.Null (Host.FindActive ("QuickPlay"));
		Assert.NotNull (Host.FindActive ("SelectPlayer"));
		// Left moves the opponent choice; the name on card #2 is what the match's AIName label
		// must show later.
		Run ("click SelectPlayer OnClick_Left", "wait 1");
		string opponent = Host.FindActive ("OpponentCard(Clone)#2").transform.Find ("Name").GetComponent<Text> ().text;
		Run ("click SelectPlayer onClick_Next", "wait 1",
			"click QuickPlay OnClick_Ground3", "click QuickPlay OnClick_Game3", "click QuickPlay OnClick_Play", "wait 3");

		Assert.Equal ("hardcourt", EngineHost.CurrentScene);
		Assert.Equal (GameRule.GameMode.QUICK_PLAYER, GameRule.currentGameMode);
		// Game3 is the third length option, which the match reads as five sets.
		Assert.Equal (5, GameRule.quickPlayerSetNumber);
		Assert.Equal (7, GameData.readWorldTourMode ());	// the third court: tournament 7, a grass court
		Assert.NotNull (Host.FindActive ("Meadow_Prefab(Clone)"));
		Assert.Equal (opponent, Host.FindActive ("AIName").GetComponent<Text> ().text);
		// No Female tab was tapped here, so the outfit comes from the man limb table at the saved
		// character id, and its clothes slot must be on the match model.
		int[] outfit = Row (Store.AI_Body_limb, GameData.readChooseWhichPlayer ());
		Assert.Equal (outfit, GameData.PlayerCurrentAddress);
		Assert.Equal (Store.clothes [outfit [1]], Host.FindActive ("Man_Clothes").renderer.sharedMaterial.mainTexture.name);
		Assert.Empty (EngineHost.Errors);
	}

	// Settings are changed from their first-run values (music and sound on, tie-break on, sets from 4-4, best of 3),
	// then a world-tour match (the one mode that starts sets at 4-4) reads them.
	[Fact]
	public void SettingsAreSavedShownAgainAndReadByTheMatch ()
	{
		GameData.saveHasTrainning (true);
		Host.Start ();
		// The interstitial count is read first so leaving settings can be checked to show exactly
		// one more.
		int ads = CytarenSdk.InterstitialsShown;
		Run ("click MainMenu OnClick_Setting", "wait 1", "click Options OnClickMusic", "click Options OnClickSound",
			"click Options OnClickBreak", "click Options OnClick_0V0", "click Options OnClick_Sets5", "click Setting OnClick_Back", "wait 1");
		Assert.Equal (ads + 1, CytarenSdk.InterstitialsShown);
		// Each of the five controls was tapped once from its first-run value, so every saved flag
		// now reads false.
		Assert.False (GameData.readMusic () || GameData.readSound () || GameData.readIsTieBreak () || GameData.readNumberOfGames () || GameData.readNumberOfSets ());

		Run ("click MainMenu OnClick_Setting", "wait 1");
		string screen = Host.PrintScreen ();
		// The printed screen lists each control's label, with "[on]" marking the selected option
		// of a choice.
		foreach (string shown in new[] { "MusicOff", "SoundOff", "TieBreakOff", "Start0-0 [on]", "BestOf5 [on]" }) {
			Assert.Contains (shown, screen);
		}
		Assert.DoesNotContain ("(playing)", screen);

		Run ("click Setting OnClick_Back", "wait 1", "click MainMenu OnClick_WorldTour", "wait 1", "click ChoosePlayer(Clone) OnClick_Next", "wait 1",
			"click ChooseSet OnClick_Next", "wait 1", "click TourInfo OnClickPlay", "wait 1", "click ServeReady OnClick_Reay", "wait 5");
		Assert.Equal ("hardcourt", EngineHost.CurrentScene);
		// Best of five gives the five-three win mode, tie-break off leaves isDetermineEnable
		// false, and starting at 0-0 leaves both small-inning counts at zero.
		Assert.Equal (GameRule.GameWinMode.FIVE_THREE_WIN, GameRule.currentGameWinMode);
		Assert.False (GameRule.isDetermineEnable);
		Assert.Equal (0, GameInning.PlayerWinSmallInningNum);
		Assert.Equal (0, GameInning.AIPlayerWinSmallInningNum);
		Assert.Empty (EngineHost.Errors);
	}

	[Fact]
	public void ResetWorldTourDataYesResetsItAndNoKeepsIt ()
	{
		// Seeds a tour in progress at tournament 3: its save state 1, passed and champion, so the
		// reset has something to undo.
		GameData.saveWorldTourMode (3);
		GameData.saveWorldTourSaveState (3, 1);
		GameData.saveWorldTourHasPass (3);
		GameData.saveWorldTourWinChampion (3);
		Host.Start ();
		Run ("click MainMenu OnClick_Setting", "wait 1", "click Setting OnClick_Reset");
		Assert.NotNull (Host.FindActive ("ResetData"));
		Run ("click ResetData OnClick_No");
		Assert.Null (Host.FindActive ("ResetData"));
		Assert.Equal (3, GameData.readWorldTourMode ());
		Assert.Equal (1, GameData.readWorldTourSaveState (3));
		// After saveWorldTourHasPass (3), entry 4 of the lock array reads -1; a reset returns it
		// to 1.
		Assert.Equal (-1, GameData.readWorldTourLock () [4]);
		Assert.Equal (1, GameData.readWorldTourWinChampion () [3]);

		Run ("click Setting OnClick_Reset", "click ResetData OnClick_Yes");
		Assert.Null (Host.FindActive ("ResetData"));
		Assert.NotNull (Host.FindActive ("Setting"));
		Assert.Equal (0, GameData.readWorldTourMode ());
		Assert.Equal (-1, GameData.readWorldTourSaveState (3));
		Assert.Equal (1, GameData.readWorldTourLock () [4]);
		Assert.Equal (-1, GameData.readWorldTourWinChampion () [3]);
		Assert.Empty (EngineHost.Errors);
	}

	[Fact]
	public void QuitAsksFirstNoOrEscapeKeepsPlayingYesEndsTheRun ()
	{
		Host.Start ();
		Run ("click Quit OnClick");
		Assert.NotNull (Host.FindActive ("QuitGame"));
		Run ("click QuitNo OnMouseUpAsButton");
		Assert.Null (Host.FindActive ("QuitGame"));
		// Escape closes the quit dialog just as No does, and neither requests a quit.
		Run ("click Quit OnClick", "key Escape");
		Assert.Null (Host.FindActive ("QuitGame"));
		Assert.NotNull (Host.FindActive ("MainMenu"));
		Assert.False (EngineHost.QuitRequested);
		Run ("click Quit OnClick", "click QuitYes OnMouseUpAsButton");
		Assert.True (EngineHost.QuitRequested);
		Assert.Empty (EngineHost.Errors);
	}

	/// <summary>
	/// Copies row `row` of the table into a new array as long as the table has columns, so an
	/// 11-column table gives 11 entries, which Assert.Equal compares element by element.
	/// </summary>
	static int[] Row (int[,] table, int row)
	{
		int[] r = new int[table.GetLength (1)];
		for (int i = 0; i < r.Length; i++) {
			r [i] = table [row, i];
		}
		return r;
	}
}
