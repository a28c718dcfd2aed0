/*
 * Plays matches through the menus with the host and checks the HUD's score texts, the overlays
 * between games and after a match, the prizes and the saved World Tour state. Points are not
 * played out. Point waits for a running point, sets the loser and GAME_OVER, then runs frames
 * until play resumes or the time scale drops to 0, which is how an overlay halting the game shows.
 * Game stacks four such points and presses Continue, and AssertHud reads the HUD's three texts.
 * ToQuickPlay and ToWorldTour are the two ways in.
 */
using System;
using UnityEngine;
using Xunit;
using Tennis;

// The match's score on the HUD and its overlays, reached from the menu as a user reaches them. Points are ended the way
// GroundCollisionPlane001 ends them (the loser, then GAME_OVER); GameState counts them through GameRule.
public class MatchHudTests : GameTest
{
	/// <summary>
	/// The names say who loses the point, so YouLose gives the point to the AI.
	/// </summary>
	const GameRule.failPlayer YouLose = GameRule.failPlayer.PLAYER, AILoses = GameRule.failPlayer.AI_PLAYER;

	/// <summary>
	/// Both properties read their static again on each use, so after a scene load they give
	/// whatever instance is set then.
	/// </summary>
	static Playing_UI Hud {
		get { return Playing_UI.uiPlayingInstance; }
	}

	static GameOver_UI Over {
		get { return MonoInstance<GameOver_UI>.instance; }
	}

	// Quick Play with the training done: player, opponent, the length (OnClick_Game1/2/3 = 1, 3, 5 games), Play; a tap ends the camera intro.
	static void ToQuickPlay (string length)
	{
		// The training is marked done before the start, so Quick Play leads straight to the player
		// choice.
		GameData.saveHasTrainning (true);
		Host.Start ();
		foreach (string click in new[] { "MainMenu OnClick_QuickPlay", "ChoosePlayer(Clone) OnClick_Next", "SelectPlayer onClick_Next" }) {
			Click (click);
			Host.Wait (1);
		}
		Click ("QuickPlay " + length);
		Click ("QuickPlay OnClick_Play");
		// Two seconds of frames carry the game through the Loading scene before the tap.
		Host.Wait (2);
		Host.Do ("tap 640 360");
	}

	// World Tour's first tournament: player, tournament, Play (entry fee), coin toss; a tap ends the camera intro.
	static void ToWorldTour ()
	{
		GameData.saveHasTrainning (true);
		Host.Start ();
		foreach (string click in new[] { "MainMenu OnClick_WorldTour", "ChoosePlayer(Clone) OnClick_Next", "ChooseSet OnClick_Next", "TourInfo OnClickPlay" }) {
			Click (click);
			Host.Wait (1);
		}
		Click ("ServeReady OnClick_Reay");
		// After the coin toss, four seconds of frames are enough for hardcourt to load, as the
		// next assert requires.
		Host.Wait (4);
		Assert.Equal ("hardcourt", EngineHost.CurrentScene);
		Host.Do ("tap 640 360");
	}

	// Ends the point being played, then runs frames until the next point is being played or an overlay stopped the game.
	static void Point (GameRule.failPlayer loser)
	{
		// Point needs a point in play; if none starts within 3 seconds, WaitFor's assert fails the
		// fact here.
		WaitFor (() => GameState.currentGameState == GameState.gameState.GAME_RUNNING, 3);
		GameRule.fail_Player = loser;
		GameState.SetGameState (GameState.gameState.GAME_OVER);
		Host.Frame ();
		// An overlay sets the time scale to 0 and GAME_RUNNING never comes back, so the wait also
		// ends there.
		WaitFor (() => GameState.currentGameState == GameState.gameState.GAME_RUNNING || Time.timeScale == 0, 3);
	}

	static void Points (GameRule.failPlayer loser, int count)
	{
		for (int i = 0; i < count; i++) {
			Point (loser);
		}
	}

	// A game to love, then the between-games panel's Continue.
	static void Game (GameRule.failPlayer loser)
	{
		// Four points in a row win a game to love, with no deuce possible, and the between-games
		// panel must then be up.
		Points (loser, 4);
		Assert.NotNull (Host.FindActive ("SingleGameOver"));
		Click ("SingleGameOver OnClick_Continue");
	}

	static void AssertHud (string player, string ai, string middle)
	{
		// The score texts hold games and points in Quick Play, for example "0   30", and sets,
		// games and points in World Tour, for example "0   4   0", separated by three spaces.
		Assert.Equal (player, Hud.playerScores.text);
		Assert.Equal (ai, Hud.AIScores.text);
		Assert.Equal (middle, Hud.middleText.text);
		Assert.True (Hud.middleText.gameObject.activeInHierarchy);
	}

	[Fact]
	public void AGameThroughBreakPointDeuceAndAdvantageIsShownOnTheHudAndTheAIsGameEndsAOneGameQuickMatchWithoutPrize ()
	{
		ToQuickPlay ("OnClick_Game1");
		int coins = GameData.readPlayerSumCoin ();
		// Two points for the player make 30–0 on the player's serve, which the serve marks show.
		Points (AILoses, 2);
		AssertHud ("0   30", "0   0", "30 - 0");
		Assert.True (Hud.serveMarkPlayer.activeInHierarchy);
		Assert.False (Hud.serveMarkAI.activeInHierarchy);
		Points (YouLose, 3);
		AssertHud ("0   30", "0   40", "30 - 40");
		// The AI at 40 while receiving has a break point.
		Assert.Equal ("BREAK POINT", Hud.breakPointText.text);	// on the player's serve
		Point (AILoses);
		// From 30–40, the point to the player makes 40–40, shown as DEUCE rather than as a score.
		AssertHud ("0   40", "0   40", "DEUCE");
		Point (YouLose);
		AssertHud ("0   40", "0   AD", "ADVANTAGE");
		Point (AILoses);
		AssertHud ("0   40", "0   40", "DEUCE");
		Point (AILoses);
		AssertHud ("0   AD", "0   40", "ADVANTAGE");
		Point (YouLose);
		// Winning back the advantage brings deuce again; the AI's next two points give it
		// advantage, then the game.
		Assert.Equal ("DEUCE", Hud.middleText.text);
		Points (YouLose, 2);

		// one game: the AI's game is the match
		Assert.Equal (0, Time.timeScale);
		// The HUD is hidden while the match-over panel is shown.
		Assert.Null (Host.FindActive ("Playing_UI"));
		Assert.NotNull (Host.FindActive ("QuickPlayGameOver"));
		// guiWhoWin[1] is the AI's winner mark and [0] the player's, as the won match further down
		// shows.
		Assert.True (Over.uiQuickPlayOver.guiWhoWin [1].GetComponent<UnityEngine.UI.Image> ().enabled);
		Assert.False (Over.uiQuickPlayOver.guiWhoWin [0].GetComponent<UnityEngine.UI.Image> ().enabled);
		Assert.Equal ("0  :  1", Over.uiSamePart.textPlayerVSAI.text);
		// A lost Quick Play match pays nothing, shown as "+0", and the coin total stays as it was.
		Assert.Equal ("+0", Over.uiQuickPlayOver.textPrize.text);
		Assert.Equal (coins, GameData.readPlayerSumCoin ());
		Assert.Empty (EngineHost.Errors);
	}

	[Fact]
	public void AThreeGameQuickMatchShowsTheStatisticsBetweenGamesAndTheWinPaysTheQuickPlayPrizeThenGoesBackToQuickPlay ()
	{
		ToQuickPlay ("OnClick_Game2");
		int coins = GameData.readPlayerSumCoin ();
		// Four points for the player end the first of three games, and the game stops for the
		// statistics panel.
		Points (AILoses, 4);
		Assert.Equal (0, Time.timeScale);
		Assert.Null (Host.FindActive ("Playing_UI"));
		Assert.NotNull (Host.FindActive ("SingleGameOver"));
		Assert.Null (Host.FindActive ("objectSaveAndQuit"));	// quick play: nothing to save
		Assert.Equal ("1  :  0", Over.uiSamePart.textPlayerVSAI.text);
		Assert.Equal ("4", Over.uiSamePart.guiTotalPointsWon_Player.text);
		Assert.Equal ("0", Over.uiSamePart.guiTotalPointsWon_AI.text);
		Click ("SingleGameOver OnClick_Continue");
		// Continue sets the time scale back to GlobalDefine.timeScaleSpeed.
		Assert.Equal (GlobalDefine.timeScaleSpeed, Time.timeScale);
		Assert.Null (Host.FindActive ("SingleGameOver"));
		Point (YouLose);
		// The player has 1 game and 0 points; the AI leads the new game 15–0.
		AssertHud ("1   0", "0   15", "0 - 15");
		Assert.True (Hud.serveMarkAI.activeInHierarchy);	// the server changes every game
		Points (YouLose, 3);
		Assert.Equal ("1  :  1", Over.uiSamePart.textPlayerVSAI.text);
		Click ("SingleGameOver OnClick_Continue");
		// The player takes the third game and the match 2–1.
		Points (AILoses, 4);

		Assert.NotNull (Host.FindActive ("QuickPlayGameOver"));
		Assert.True (Over.uiQuickPlayOver.guiWhoWin [0].GetComponent<UnityEngine.UI.Image> ().enabled);
		Assert.Equal ("2  :  1", Over.uiSamePart.textPlayerVSAI.text);
		// The prize text carries a thousands separator, and the credit equals quickPlayAddMoney[1]
		// for the three-game length, 6000 as the later check confirms.
		Assert.Equal ("+6,000", Over.uiQuickPlayOver.textPrize.text);
		Assert.Equal (coins + GameRule.quickPlayAddMoney [1], GameData.readPlayerSumCoin ());
		Click ("QuickPlayGameOver OnClick_Next_Match");
		Host.Wait (2);
		Assert.Equal ("main_start_UI", EngineHost.CurrentScene);
		// Next Match leads back to the menu scene, on the opponent choice.
		Assert.NotNull (Host.FindActive ("SelectPlayer"));	// Quick Play's opponent choice
		Assert.Equal (coins + 6000, GameData.readPlayerSumCoin ());
		Assert.Empty (EngineHost.Errors);
	}

	[Fact]
	public void AtSixAllATieBreakIsPlayedInPointsAndWinsTheSetSevenSixThenTheNextSetWinsTheMatchAndGameFinishLeadsToTheNextRound ()
	{
		ToWorldTour ();	// the settings' defaults: tie-break on, sets from 4-4, best of 3
		WaitFor (() => GameState.currentGameState == GameState.gameState.GAME_RUNNING, 2);
		// Each set starts at 4–4. The four alternating games below make 5–4, 5–5, 6–5 and 6–6, and
		// the tie-break follows.
		AssertHud ("0   4   0", "0   4   0", "SET 1");
		Game (AILoses);
		Game (YouLose);
		Game (AILoses);
		Game (YouLose);
		WaitFor (() => GameState.currentGameState == GameState.gameState.GAME_RUNNING, 2);
		AssertHud ("0   6   0", "0   6   0", "TIE BREAK");
		Points (AILoses, 3);
		Points (YouLose, 3);
		// Tie-break points show as plain counts.
		AssertHud ("0   6   3", "0   6   3", "3 - 3");	// no deuce in a tie-break
		Points (AILoses, 3);
		Points (YouLose, 4);
		// After 6–3 the AI takes four in a row, so the AI leads 7–6 and the player's text shows 6.
		AssertHud ("0   6   6", "0   6   7", "6 - 7");
		Point (AILoses);	// 7-7 counts as 6-6
		AssertHud ("0   6   6", "0   6   6", "6 - 6");
		// From the 6–6 shown, the player's next two points take the tie-break and the set 7–6.
		Points (AILoses, 2);

		Assert.NotNull (Host.FindActive ("SingleGameOver"));
		// Five set slots, one per possible set, with "-" for a set not played.
		Assert.Equal ("   7   -   -   -   -", Over.uiSamePart.guiSetsPlayer.text);
		Assert.Equal ("   6   -   -   -   -", Over.uiSamePart.guiSetsAI.text);
		Click ("SingleGameOver OnClick_Continue");
		WaitFor (() => GameState.currentGameState == GameState.gameState.GAME_RUNNING, 2);
		// The player's set count is now 1, and set 2 starts again from 4–4.
		AssertHud ("1   4   0", "0   4   0", "SET 2");
		Game (AILoses);
		// A game and four more points make 6–4, the player's second set, which wins a best of
		// three.
		Points (AILoses, 4);

		Assert.NotNull (Host.FindActive ("GameFinish"));
		Assert.True (Over.uiGameFinish.guiWhoWin [0].GetComponent<UnityEngine.UI.Image> ().enabled);
		// A won round offers the next round rather than the match results.
		Assert.NotNull (Host.FindActive ("objectNextRound"));
		Assert.Null (Host.FindActive ("objectMatchResults"));
		Assert.Equal ("   7   6   -   -   -", Over.uiSamePart.guiSetsPlayer.text);
		Assert.Equal ("   6   4   -   -   -", Over.uiSamePart.guiSetsAI.text);
		Click ("GameFinish OnClick_Next_Match");
		Host.Wait (2);
		Assert.Equal ("main_start_UI", EngineHost.CurrentScene);
		Assert.NotNull (Host.FindActive ("TourInfo"));
		// Winning the first round moves the tournament on to match 2.
		Assert.Equal (2, GameRule.WT1000CurrentMatch);
		Assert.Empty (EngineHost.Errors);
	}

	[Fact]
	public void ABestOfFiveMatchLostInThreeSetsShowsSetAndMatchPointsThenGameFinishsResultsAndTheTourResultsWithThePrize ()
	{
		// -1 makes the match a best of five, as the three sets the AI needs below show.
		GameData.saveNumberOfSets (-1);	// best of 5
		GameData.saveIsTieBreak (-1);
		ToWorldTour ();
		int coins = GameData.readPlayerSumCoin ();
		for (int set = 1; set <= 3; set++) {
			// Each set: the AI leads 5–4, the player takes a point, and three points to the AI
			// give it 40–15, two chances to take the set.
			Game (YouLose);
			Point (AILoses);
			Points (YouLose, 3);
			Assert.Equal (set < 3 ? "2 SET POINTS" : "2 MATCH POINTS", Hud.breakPointText.text);
			Assert.True (Hud.breakPointText.gameObject.activeInHierarchy);
			// Before its last point the AI has won set - 1 sets.
			AssertHud ("0   4   15", (set - 1) + "   5   40", "15 - 40");
			Point (YouLose);
			// In the first two sets the set's last point stops the game on the between-games
			// panel; the third one ends the match.
			if (set < 3) {
				Assert.Equal (set == 1 ? "   6   -   -   -   -" : "   6   6   -   -   -", Over.uiSamePart.guiSetsAI.text);
				Click ("SingleGameOver OnClick_Continue");
			}
		}

		Assert.NotNull (Host.FindActive ("GameFinish"));
		// guiWhoWin[1] marks the AI as the winner.
		Assert.True (Over.uiGameFinish.guiWhoWin [1].GetComponent<UnityEngine.UI.Image> ().enabled);
		Assert.Equal ("   4   4   4   -   -", Over.uiSamePart.guiSetsPlayer.text);
		Assert.Equal ("   6   6   6   -   -", Over.uiSamePart.guiSetsAI.text);
		Assert.NotNull (Host.FindActive ("objectMatchResults"));
		Assert.Null (Host.FindActive ("objectNextRound"));
		Assert.Equal (coins + 63000, GameData.readPlayerSumCoin ());	// first round: 3,000,000 / 48, to the thousand
		// Once the tour is over its saved state reads -1.
		Assert.Equal (-1, GameData.readWorldTourSaveState (GameData.readWorldTourMode ()));
		Click ("GameFinish OnClick_Next_Match");
		Assert.NotNull (Host.FindActive ("AllGameOver"));
		Assert.Equal ("You are in first round!", Over.uiAllGameOver.textYouAre.text);
		Assert.NotNull (Host.FindActive ("KnockedOut"));
		Assert.Null (Host.FindActive ("Champion"));
		// The tour's end panel shows the points earned and the same prize already credited above.
		Assert.Equal ("+90", Over.uiAllGameOver.textPointsEarned.text);
		Assert.Equal ("+63,000", Over.uiAllGameOver.textPrizeMoney.text);
		Assert.StartsWith ("rank ", Over.uiAllGameOver.textWorldRanking.text);
		Assert.Empty (EngineHost.Errors);
	}

	[Fact]
	public void ThePauseButtonFreezesTheServedBallUnderGamePauseWithItsSoundSwitchAndContinueGoesOnWithThePoint ()
	{
		ToQuickPlay ("OnClick_Game1");
		WaitFor (() => TennisState.currentState == TennisState.state.TENNIS_STATE_PLAYER_HAS_NOT_SERVE, 3);
		Host.Do ("tap 640 360");
		Host.Wait (1);
		Host.Do ("tap 640 360");
		Host.Wait (0.7f);
		Host.Do ("swipe 640 100 640 500 0.15");
		// Once the served ball moves toward the AI faster than 1 unit per second, the HUD shows
		// its speed.
		WaitFor (() => GameControl.Tennis.velocity.z < -1, 1);	// served
		Assert.EndsWith (" km/h", Hud.speedText.text);
		Assert.True (Hud.speedText.gameObject.activeInHierarchy);

		Click ("Playing_UI OnClick_Pause");
		Vector3 ball = GameControl.Tennis.position;
		Host.Wait (1);
		// The time scale is 0 while paused, so a second of frames leaves the ball where it was.
		Assert.Equal (ball, GameControl.Tennis.position);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (GameState.gameState.GAME_PAUSE, GameState.currentGameState);
		Assert.Null (Host.FindActive ("Playing_UI"));
		Assert.NotNull (Host.FindActive ("GamePause"));
		Assert.NotNull (Host.FindActive ("backGroundFuzzy"));
		Assert.Null (Host.FindActive ("objectSaveAndQuit"));
		Assert.Equal ("0  :  0", Over.uiSamePart.textPlayerVSAI.text);
		// OnClick_Voice flips the saved sound setting and swaps the on and off objects; pressing
		// it twice restores both.
		Click ("GamePause OnClick_Voice");
		Assert.False (GameData.readSound ());
		Assert.NotNull (Host.FindActive ("objectVoiceOff"));
		Click ("GamePause OnClick_Voice");
		Assert.True (GameData.readSound ());
		Assert.NotNull (Host.FindActive ("objectVoiceOn"));

		Click ("GamePause OnClick_Continue");
		Assert.Equal (GameState.gameState.GAME_RUNNING, GameState.currentGameState);
		Assert.Equal (GlobalDefine.timeScaleSpeed, Time.timeScale);
		Assert.Null (Host.FindActive ("GamePause"));
		Assert.NotNull (Host.FindActive ("Playing_UI"));
		Host.Wait (0.1f);
		// After Continue the ball goes on toward lower z, where the AI is.
		Assert.True (GameControl.Tennis.position.z < ball.z);	// on its way to the AI again
		Assert.Empty (EngineHost.Errors);
	}

	[Fact]
	public void SaveAndQuitBetweenGamesOpensTheCoinPacksWhenCoinsAreShortThenCostsThreeThousandAndTheMatchResumesWithItsScore ()
	{
		ToWorldTour ();
		int tour = GameData.readWorldTourMode ();
		Points (AILoses, 4);
		// 1000 coins is below the 3000 that saving costs, so SaveAndQuit opens the coin packs and
		// charges nothing.
		GameData.savePlayerSumCoin (1000);
		Click ("SingleGameOver OnClick_SaveAndQuit");
		Assert.NotNull (Host.FindActive ("UI_BuyCoin(Clone)"));
		Assert.NotNull (Host.FindActive ("Pack1"));
		Assert.Equal (1000, GameData.readPlayerSumCoin ());
		// Leaving the packs takes one frame to close them, and the between-games panel is still
		// there.
		Click ("BuyCoinBack OnMouseUpAsButton");
		Host.Frame ();
		Assert.Null (Host.FindActive ("UI_BuyCoin(Clone)"));
		Assert.NotNull (Host.FindActive ("SingleGameOver"));

		GameData.savePlayerSumCoin (10000);
		// The server is read before leaving, so the reloaded match can be checked against it.
		bool aiServes = GameRule.serve_player == GameRule.servePlayer.AI_PLAYER;	// the next game's server (the coin toss chose the first)
		Click ("SingleGameOver OnClick_SaveAndQuit");
		Host.Wait (2);
		Assert.Equal ("main_start_UI", EngineHost.CurrentScene);
		Assert.NotNull (Host.FindActive ("TourInfo"));
		// Saving cost 10000 - 3000 = 7000 left.
		Assert.Equal (7000, GameData.readPlayerSumCoin ());
		Assert.Equal (1, GameData.readWorldTourSaveState (tour));
		// The player's game from 4–4 makes the saved count 5–4.
		Assert.Equal (5, GameData.readWorldTourSaveSmallInningPlayer (tour));
		Assert.Equal (4, GameData.readWorldTourSaveSmallInningAI (tour));

		Click ("TourInfo OnClickPlay");	// a saved match starts at once, without the coin toss
		Host.Wait (2);
		Assert.Equal ("hardcourt", EngineHost.CurrentScene);
		Assert.Equal ("0   5   0", Hud.playerScores.text);
		Assert.Equal ("0   4   0", Hud.AIScores.text);
		Assert.Equal (aiServes, Hud.serveMarkAI.activeInHierarchy);
		Assert.Equal (!aiServes, Hud.serveMarkPlayer.activeInHierarchy);
		Host.Do ("tap 640 360");
		Point (YouLose);
		// Play resumes from the saved 5–4 with the AI's 15 as the first point.
		AssertHud ("0   5   0", "0   4   15", "0 - 15");
		Assert.Empty (EngineHost.Errors);
	}

	[Fact]
	public void WithdrawFromThePauseAsksFirstNoGoesBackAndYesEndsTheTourWithItsPrizeRankAndTheWayBackToWorldTour ()
	{
		ToWorldTour ();
		int tour = GameData.readWorldTourMode ();
		int coins = GameData.readPlayerSumCoin ();
		Points (YouLose, 2);
		Click ("Playing_UI OnClick_Pause");
		Assert.NotNull (Host.FindActive ("objectSaveAndQuit"));
		// Pausing a World Tour match offers Save and Quit.
		Assert.Equal (1, GameData.readWorldTourSaveState (tour));	// the pause keeps the match
		Click ("GamePause OnClick_WithDraw");
		Assert.NotNull (Host.FindActive ("Withdraw"));
		Click ("Withdraw OnClick_No");
		Assert.Null (Host.FindActive ("Withdraw"));
		Assert.NotNull (Host.FindActive ("GamePause"));

		Click ("GamePause OnClick_WithDraw");
		Click ("Withdraw OnClick_Yes");
		Assert.Null (Host.FindActive ("GamePause"));
		Assert.NotNull (Host.FindActive ("AllGameOver"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("You are in first round!", Over.uiAllGameOver.textYouAre.text);
		Assert.Equal ("+90", Over.uiAllGameOver.textPointsEarned.text);
		Assert.Equal ("+63,000", Over.uiAllGameOver.textPrizeMoney.text);
		// Withdrawing in the first round pays the same 63000 as losing it there, and the saved
		// match is cleared.
		Assert.Equal (coins + 63000, GameData.readPlayerSumCoin ());
		Assert.Equal (-1, GameData.readWorldTourSaveState (tour));
		Click ("AllGameOver OnClick_BackToWorldTour");
		Host.Wait (2);
		Assert.Equal ("main_start_UI", EngineHost.CurrentScene);
		// Back to World Tour lands on the tournament choice.
		Assert.NotNull (Host.FindActive ("ChooseSet"));
		Assert.Empty (EngineHost.Errors);
	}
}
