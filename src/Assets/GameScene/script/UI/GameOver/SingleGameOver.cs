/*
 * Runs the panel shown over a single-player match, with options to toggle the saved sound setting,
 * resume play, open the withdraw dialog, or pay coins to save a tour match and return to the main
 * menu. Show must run before OnClick_Voice so that currentVoice matches the stored sound setting
 * before it is flipped. The save path writes the match state through GameData, then hides both
 * panels and loads the main menu scene.
 */
using UnityEngine;
using Tennis;

public class SingleGameOver : MonoBehaviour
{
	
	public GameOver_UI uiGameOver;
	public Withdraw uiWithdraw;
	public GameObject objectVoiceOn;
	public GameObject objectVoiceOff;
	public GameObject objectContinue;
	public GameObject objectSaveAndQuit;
	public GameObject objectWithdraw;
	public enum voiceStates
	{
		on, off
	}
	public voiceStates currentVoice;
	/// <summary>
	/// Score panel that is hidden together with this panel when play resumes.
	/// </summary>
	public TheSamePart score;

	public void OnClick_WithDraw()
	{
		uiWithdraw.Show (Withdraw.WithdrawCall.SINGLE_GAME_OVER);
	}

	public void OnClick_Continue()
	{
		// Restores the game clock before returning to the serve state, so the match runs at normal
		// speed again.
		Time.timeScale = GlobalDefine.timeScaleSpeed;
		GameState.SetGameState (GameState.gameState.GAME_BEGIN_SERVE);
		score.Hide ();
		Hide();
		uiGameOver.Hide ();
	}
	
	public void OnClick_SaveAndQuit()
	{
		// Coins are deducted only when the balance covers GameRule.saveCostCoin. For example, with
		// 500 coins and a cost of 200, the saved balance becomes 300 and the tour is then saved.
		// With too few coins nothing is saved, and the coin purchase panel opens if an instance
		// exists.
		int playerCoins = GameData.readPlayerSumCoin ();
		if (playerCoins >= GameRule.saveCostCoin)
		{
			GameData.savePlayerSumCoin (playerCoins - GameRule.saveCostCoin);
			SaveAndQuitWorldTour();
		}
		else
		{
			if (UI_SetBuyCoin_Creator.instance != null)
			{
				UI_SetBuyCoin_Creator.instance.Show();
			}
		}
	}

	public void OnClick_Voice()
	{
		switch (currentVoice)
		{
			case voiceStates.on:
			{
				currentVoice = voiceStates.off;
				// The saved value is -1 when sound is off and 1 when it is on. Show reads it back
				// through GameData.readSound.
				GameData.saveSound(-1);
				AudioController.instance.TurnOffEffect();
				objectVoiceOn.active = false;
				objectVoiceOff.active = true;
			}
			break;
			
			case voiceStates.off:
			{
				currentVoice = voiceStates.on;
				GameData.saveSound(1);
				AudioController.instance.TurnOnEffect();
				objectVoiceOn.active = true;
				objectVoiceOff.active = false;
			}
			break;
		}
	}

	public void Show()
	{
		gameObject.SetActiveRecursively(true);
		
		if (GameData.readSound())
		{
			currentVoice = voiceStates.on;
			objectVoiceOn.active = true;
			objectVoiceOff.active = false;
		}
		else
		{
			currentVoice = voiceStates.off;
			objectVoiceOn.active = false;
			objectVoiceOff.active = true;
		}
		
		// Save-and-quit is shown only in the two tour modes and hidden in quick play. Any other
		// mode leaves it in the state that SetActiveRecursively(true) gave it.
		switch (GameRule.currentGameMode)
		{
			case GameRule.GameMode.WT_1000:
			case GameRule.GameMode.GRAND_SLIM:
			{
				objectSaveAndQuit.active = true;
			}
			break;
			
			case GameRule.GameMode.QUICK_PLAYER:
			{
				objectSaveAndQuit.active = false;
			}
			break;
		}

		// Frees unused assets and forces a garbage collection every time the panel opens.
		Resources.UnloadUnusedAssets();
		System.GC.Collect ();
	}

	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}

	public void SaveAndQuitWorldTour()
	{
		// Every save call below is keyed by this one tour mode, so all values go into the same
		// save slot.
		int worldTourMode = GameData.readWorldTourMode();
		GameData.saveWorldTourSaveGameOption (worldTourMode);
		GameData.saveWorldTourSaveState (worldTourMode, 1);
		
		GameData.saveWorldTourSaveScoresAI (worldTourMode, GameInning.AI_player_scores);
		GameData.saveWorldTourSaveScoresPlayer (worldTourMode, GameInning.player_scores);
		GameData.saveWorldTourSaveBigInningAI (worldTourMode, GameInning.AIPlayerWinBigInningNum);
		GameData.saveWorldTourSaveBigInningPlayer (worldTourMode, GameInning.PlayerWinBigInningNum);
		GameData.saveWorldTourSaveSmallInningAI (worldTourMode, GameInning.AIPlayerWinSmallInningNum);
		GameData.saveWorldTourSaveSmallInningPlayer (worldTourMode, GameInning.PlayerWinSmallInningNum);
		
		
		// WorldTourMode is indexed by the same mode. When its entry is true, the WT1000 match
		// counter is stored; otherwise the Grand Slam counter is stored.
		if (GameRule.WorldTourMode [worldTourMode])
		{
			GameData.saveWorldTourSaveCurrentMatchNumber (worldTourMode, GameRule.WT1000CurrentMatch);
		}
		else
		{
			GameData.saveWorldTourSaveCurrentMatchNumber (worldTourMode, GameRule.GSCurrentMatch);
		}
		
		GameData.saveWorldTourSaveAINumber (worldTourMode, UI_TourInfo.playerVsAI[0, 1]);
		
		// playerVsAI supplies 16 pairs. Column 0 of pair i goes to slot i and column 1 goes to
		// slot i+16, so pair 3 fills slots 3 and 19. All 32 slots are then written in a single
		// call.
		for (int i = 0; i < 16; i++)
		{
			GameData.worldTourSaveAIPLayers [worldTourMode, i] = UI_TourInfo.playerVsAI[i, 0];
			GameData.worldTourSaveAIPLayers [worldTourMode, i + 16] = UI_TourInfo.playerVsAI[i, 1];
		}
		
		GameData.saveWorldTourSaveAIPlayers (worldTourMode);
		
		// The server is stored as 1 for the player and -1 for the AI. Any other serve value writes
		// nothing.
		switch (GameRule.serve_player)
		{
			case GameRule.servePlayer.PLAYER:
			{
				GameData.saveWorldTourSaveAIPlayerServer (worldTourMode, 1);
			}
			break;
			
			case GameRule.servePlayer.AI_PLAYER:
			{
				GameData.saveWorldTourSaveAIPlayerServer (worldTourMode, -1);
			}
			break;
		}
		
		GameData.saveWorldTourSaveStatists (worldTourMode);
		
		GameData.saveWorldTourStatistInfo (worldTourMode);
		GameData.saveWorldTourSaveIsSetDetermineVictory (worldTourMode);

		Time.timeScale = GlobalDefine.timeScaleSpeed;

		Hide();
		uiGameOver.Hide();

		// Tells the main menu which screen to open first, so it has to be set before the scene
		// load below.
		UI_Control.loadMainFirstUI = UI_Control.loadFirstUI.FIRST_UI_WORLD_TOUR_CONTINUE_NEXT_MATCH;
		
		GameControl.UnloadResources();
		GameControl.LoadCurrentApplication (UI_Loading.LoadScene.mainMenu);
	}
}
