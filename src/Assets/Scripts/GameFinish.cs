/*
 * Runs the end-of-match panel. Show marks the winner, then either offers a next-round button or,
 * when the tournament is over, shows results and credits a coin reward rounded to thousands. Show
 * then calls clear to zero the static match statistics in GameInning. OnClick_Next_Match restores
 * the time scale and either reloads the main menu with a first-screen flag or opens the
 * all-games-over panel, then hides the panel. SaveWorldTour writes scores, match number, bracket
 * and server into GameData under the current world tour option.
 */
using UnityEngine;
using Tennis;
using static UI_Loading;


public class GameFinish : MonoBehaviour {

  public GameOver_UI   uiGameOver;
  public AllGameOver   uiAllGameOver;
  public GameObject[]  guiWhoWin;
  public GameObject    objectNextRound;
  public GameObject    objectMatchResults;

	/// <summary>
	/// Resets Time.timeScale first, since play may have been slowed or paused before this panel
	/// appeared.
	/// </summary>
	public void OnClick_Next_Match()
	{
		Time.timeScale=GlobalDefine.timeScaleSpeed;

        switch (GameRule.currentGameMode)
        {	// world tour
            case GameRule.GameMode.WT_1000:
			case GameRule.GameMode.GRAND_SLIM:
			// While the tour has matches left, the menu reloads straight into the next-match
			// screen; otherwise the final all-games-over panel takes over.
			if (!GameRule.shouldShowGameOver)
            {	// not the last match
				UI_Control.loadMainFirstUI=UI_Control.loadFirstUI.FIRST_UI_WORLD_TOUR_CONTINUE_NEXT_MATCH;
				GameControl.UnloadResources();
				GameControl.LoadCurrentApplication(LoadScene.mainMenu);
            }
            else
            {
				this.uiAllGameOver.Show();
			}
            break;
            
            case GameRule.GameMode.QUICK_PLAYER:
			// Quick play always goes back to its own menu screen, whatever shouldShowGameOver
			// says.
			UI_Control.loadMainFirstUI=UI_Control.loadFirstUI.FIRST_UI_QUICK_PLAY;
			GameControl.UnloadResources();
			GameControl.LoadCurrentApplication(LoadScene.mainMenu);
            break;
		}
		
		// Hide runs after the scene load is requested, so it applies to this panel whichever
		// branch was taken.
		Hide ();
	}

	public void Show()
	{
        // guiWhoWin must hold at least two items: index 0 is the player's win image and index 1 is
        // the AI's. Any other lastWinner value leaves both images as they were.
        switch (GameRule.lastWinner)
        {
            case GameRule.failPlayer.PLAYER:   this.guiWhoWin[0].GetComponent<UnityEngine.UI.Image>().enabled = true;  this.guiWhoWin[1].GetComponent<UnityEngine.UI.Image>().enabled = false; break;
            case GameRule.failPlayer.AI_PLAYER:this.guiWhoWin[0].GetComponent<UnityEngine.UI.Image>().enabled = false; this.guiWhoWin[1].GetComponent<UnityEngine.UI.Image>().enabled = true;  break;
        }

        switch (GameRule.currentGameMode)
        {
            // world tour
            case GameRule.GameMode.WT_1000:
			case GameRule.GameMode.GRAND_SLIM:
            // A save state of -1 is written here, while SaveWorldTour writes 1.
            GameData.saveWorldTourSaveState(GameData.readWorldTourMode(), -1);
            break;
            
            case GameRule.GameMode.QUICK_PLAYER:
            break;
        }
		
		// The whole panel is switched on first, so the two toggles below decide the final
		// visibility of the next-round and results objects.
		gameObject.SetActiveRecursively(true);

        if (!GameRule.shouldShowGameOver)
        {
            objectMatchResults.active=false;
            objectNextRound.active=true;
        }
        else
        {
            objectMatchResults.active=true;
            objectNextRound.active=false;
       
			int coins = 0;
			switch(GameRule.currentGameMode){
				case GameRule.GameMode.WT_1000:
					// World Tour 1000 pays for match numbers 1–5; any other number leaves coins at
					// 0.
					switch(GameRule.WT1000CurrentMatch)
		            { 
		                case 1: coins=GameRule.coinWTSixteenPlace; break;
		                case 2: coins=GameRule.coinWTEightPlace; break;
		                case 3: coins=GameRule.coinWTFourPlace; break;
		                case 4: coins=GameRule.coinWTSecondPlace; break;
		                case 5: coins=GameRule.coinWTChampionPlace; break;
		                           
		            }
					break;
				case GameRule.GameMode.GRAND_SLIM:
					// Grand slam pays for match numbers 0–5, one more round than World Tour 1000.
					// Quick play matches no case and keeps 0.
					switch(GameRule.GSCurrentMatch)
		            { 
		                case 0: coins=GameRule.coinGSThirtyTwoPlace; break;
		                case 1: coins=GameRule.coinGSSixteenPlace; break;
		                case 2: coins=GameRule.coinGSEightPlace; break;
		                case 3: coins=GameRule.coinGSFourPlace; break;
		                case 4: coins=GameRule.coinGSSecondPlace; break;
		                case 5: coins=GameRule.coinGSChampionPlace; break;
		                           
		            }
                    break;
			}
            // Rounds to the nearest thousand, with ties going down: 2450 has remainder 450 > 400,
            // so (3450/1000)*1000 = 3000; 2400 has remainder 400, so it drops to 2000.
            if(coins%1000>400)
            {
                coins=((coins+1000)/1000)*1000;
            }
            else
            {
                coins=(coins/1000)*1000;
            }
            GameData.savePlayerSumCoin(GameData.readPlayerSumCoin()+(coins/1000*1000));

			var option = GameData.readWorldTourMode();
            // The -1 state is saved again for every mode once the tournament is over, quick play
            // included.
            GameData.saveWorldTourSaveState(option, -1);
		}

		// The statistics are cleared only after the reward is computed.
		clear ();
	}

	public void clear()
    {
        GameInning.currentSetsNumber = 0;

        for (int i = 0; i < GameInning.SETS_LARGEST_NUMBER; i++)
        {
            GameInning.SetsStatistic_player[i] = 0;
            GameInning.SetsStatistic_AI[i] = 0;
        }

        GameInning.firstServeSum_player = 0;
        GameInning.firstServeSuccess_player = 0;
        GameInning.firstServeSum_AI = 0;
        GameInning.firstServeSuccess_AI = 0;
        GameInning.serveFastest_player=0;
        GameInning.serveFastest_AI=0;
        GameInning.aces_player=0;
        GameInning.aces_AI=0;
        GameInning.winners_player=0;
        GameInning.winners_AI=0;
        GameInning.BreakPointsSum_player=0;
        GameInning.BreakPointsSuccess_player=0;
        GameInning.BreakPointsSum_AI=0;
        GameInning.BreakPointsSuccess_AI=0;
        GameInning.TotalPointWon_player=0;
        GameInning.TotalPointWon_AI=0;
    }

	/// <summary>
	/// Each GameData call below is keyed by the same option, so all saved parts belong to one world
	/// tour slot.
	/// </summary>
	public void SaveWorldTour()
    { 
        int option = GameData.readWorldTourMode();
        

        GameData.saveWorldTourSaveGameOption(option);


        GameData.saveWorldTourSaveState(option, 1);
        

        GameData.saveWorldTourSaveScoresAI(option, GameInning.AI_player_scores);
        

        GameData.saveWorldTourSaveScoresPlayer(option, GameInning.player_scores);
    

        GameData.saveWorldTourSaveBigInningAI(option, GameInning.AIPlayerWinBigInningNum);
        

        GameData.saveWorldTourSaveBigInningPlayer(option, GameInning.PlayerWinBigInningNum);
        

        GameData.saveWorldTourSaveSmallInningAI(option, GameInning.AIPlayerWinSmallInningNum);


        GameData.saveWorldTourSaveSmallInningPlayer(option, GameInning.PlayerWinSmallInningNum);


        // WorldTourMode[option] picks which match counter is stored: true stores the World Tour
        // 1000 counter, false the grand slam counter.
        if (GameRule.WorldTourMode[option])
        {
            GameData.saveWorldTourSaveCurrentMatchNumber(option, GameRule.WT1000CurrentMatch);
        }
        else
        {
            GameData.saveWorldTourSaveCurrentMatchNumber(option, GameRule.GSCurrentMatch);
        }


        GameData.saveWorldTourSaveAINumber(option, UI_TourInfo.playerVsAI[0, 1]);


        // Flattens a 16-row, two-column bracket into 32 slots: column 0 fills slots 0–15 and
        // column 1 fills slots 16–31.
        for (int i = 0; i < 16; i++)
        {
            GameData.worldTourSaveAIPLayers[option, i] = UI_TourInfo.playerVsAI[i, 0];
            GameData.worldTourSaveAIPLayers[option, i+16] = UI_TourInfo.playerVsAI[i, 1];
        }

        GameData.saveWorldTourSaveAIPlayers(option);
   

        // The server is stored as 1 for the player and -1 for the AI.
        switch (GameRule.serve_player)
        {
            case GameRule.servePlayer.PLAYER: GameData.saveWorldTourSaveAIPlayerServer(option, 1);    break;
            case GameRule.servePlayer.AI_PLAYER: GameData.saveWorldTourSaveAIPlayerServer(option, -1);  break;
        }
        

        GameData.saveWorldTourSaveStatists(option);


        GameData.saveWorldTourStatistInfo(option);       



        GameData.saveWorldTourSaveIsSetDetermineVictory(option);    

    }

	public void Hide()
	{
        // Switches off the game-over panel's shared part and blurred background along with this
        // object.
        uiGameOver.theSamePart.SetActiveRecursively(false);
        uiGameOver.backGroundFuzzy.active = false;
		gameObject.SetActiveRecursively(false);
	}

}
