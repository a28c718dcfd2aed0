/*
 * Chooses which in-game screen to show for the current game mode and saves World Tour progress
 * when the app is paused. Start hides the training UI and shows the playing UI for WT_1000,
 * GRAND_SLIM and QUICK_PLAYER, or does the reverse for TRANNING, and passes itself to whichever UI
 * it shows. ShowGameOver passes itself to the game-over UI in the same way. OnApplicationPause
 * writes a save-state code for the current tour mode. It also calls SaveWorldTour while a tour
 * match is running, or during training entered from one. SaveWorldTour copies the static match
 * state held in GameInning, GameRule and UI_TourInfo into GameData.
 */
using UnityEngine;
using Tennis;

public class UI_Playing_Controller : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so it refers to the last instance to wake.
	/// </summary>
	public static UI_Playing_Controller instance;

	public UI_GameOver_UI_Creator uiGameOver;

	public UI_Playing_Creator uiPlaying;
	
	public UI_Tranning_Creator uiTrainningCtrl;
	
	void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start () {
		
		gameObject.SetActive(true);
		
		// A mode not listed here leaves both child UIs as they were.
		switch(GameRule.currentGameMode)
		{
		case GameRule.GameMode.WT_1000:
		case GameRule.GameMode.GRAND_SLIM:
		case GameRule.GameMode.QUICK_PLAYER:
			{
				uiTrainningCtrl.Hide();
				
				uiPlaying.Show(this);
			}
			break;
		case GameRule.GameMode.TRANNING:
			{
				uiPlaying.Hide();
				
				uiTrainningCtrl.Show(this);
			}
			break;
		}
	}
	
	public void ShowGameOver()
	{
		
		gameObject.SetActive(true);
		
		uiGameOver.Show(this);
	}

    /// <summary>
    /// Unity calls this on pause (true) and on resume (false), and pauseStatus is not read, so the
    /// same saving runs both times. The save-state code is -1 when the game-over screen is pending,
    /// 1 during a GRAND_SLIM or WT_1000 match, and 0 during training entered from one of those
    /// modes. Every other case writes no code.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        GameData.Save();
        if (GameRule.shouldShowGameOver)
        {
            if (GameRule.currentGameMode == GameRule.GameMode.GRAND_SLIM || GameRule.currentGameMode == GameRule.GameMode.WT_1000)
            {
                int mode = GameData.readWorldTourMode();
                GameData.saveWorldTourSaveState(mode, -1);
            } 
        }
        else
        {
            if (GameRule.currentGameMode == GameRule.GameMode.GRAND_SLIM || GameRule.currentGameMode == GameRule.GameMode.WT_1000)
            {
                int mode = GameData.readWorldTourMode();
                GameData.saveWorldTourSaveState(mode, 1);
                SaveWorldTour();
            }
            if (GameRule.currentGameMode == GameRule.GameMode.TRANNING)
            {
                if (GameRule.lastGameMode == GameRule.GameMode.GRAND_SLIM || GameRule.lastGameMode == GameRule.GameMode.WT_1000)
                {
                    int mode = GameData.readWorldTourMode();
                    GameData.saveWorldTourSaveState(mode, 0);
                    SaveWorldTour();
                } 
            }
        }
    }

    /// <summary>
    /// Writes a full snapshot of the current tour match into GameData, under the mode index from
    /// readWorldTourMode. If no big innings or points have been played yet, it may first swap row
    /// 0's opponent (column 1 of playerVsAI) with a random row. When readNumberOfGames is true this
    /// happens only at 4-4 in small innings; otherwise only at 0-0.
    /// </summary>
    public void SaveWorldTour()
    {
        int mode = GameData.readWorldTourMode();
        GameData.saveWorldTourSaveGameOption(mode);
        if (GameInning.AIPlayerWinBigInningNum == 0 && GameInning.PlayerWinBigInningNum == 0 && GameInning.player_scores == 0 && GameInning.AI_player_scores == 0)
        {
            if (GameData.readNumberOfGames())
            {
                if (GameInning.AIPlayerWinSmallInningNum == 4 && GameInning.PlayerWinSmallInningNum == 4)
                {
                    // Random.Range with int bounds returns 0 to 15, one of the 16 rows; drawing 0
                    // leaves the pairing unchanged.
                    int swapRow = Random.Range(0, 16);
                    int tem = UI_TourInfo.playerVsAI[0, 1];
                    UI_TourInfo.playerVsAI[0, 1] = UI_TourInfo.playerVsAI[swapRow, 1];
                    UI_TourInfo.playerVsAI[swapRow, 1] = tem;
                    // The opponent swapped into row 0 is also saved as the current AI dress
                    // number.
                    GameData.saveCurrentAIDressNumber(UI_TourInfo.playerVsAI[0, 1]);
                }
            }
            else
            {
                if (GameInning.AIPlayerWinSmallInningNum == 0 && GameInning.PlayerWinSmallInningNum == 0)
                {
                    int swapRow = Random.Range(0, 16);
                    int tem = UI_TourInfo.playerVsAI[0, 1];
                    UI_TourInfo.playerVsAI[0, 1] = UI_TourInfo.playerVsAI[swapRow, 1];
                    UI_TourInfo.playerVsAI[swapRow, 1] = tem;
                    GameData.saveCurrentAIDressNumber(UI_TourInfo.playerVsAI[0, 1]);
                }
            }
        }
        GameData.saveWorldTourSaveScoresAI(mode, GameInning.AI_player_scores);
        GameData.saveWorldTourSaveScoresPlayer(mode, GameInning.player_scores);
        GameData.saveWorldTourSaveBigInningAI(mode, GameInning.AIPlayerWinBigInningNum);
        GameData.saveWorldTourSaveBigInningPlayer(mode, GameInning.PlayerWinBigInningNum);
        GameData.saveWorldTourSaveSmallInningAI(mode, GameInning.AIPlayerWinSmallInningNum);
        GameData.saveWorldTourSaveSmallInningPlayer(mode, GameInning.PlayerWinSmallInningNum);

        // WorldTourMode[mode] being true selects the WT_1000 match counter; false selects the
        // Grand Slam one.
        if (GameRule.WorldTourMode[mode])
        {
            GameData.saveWorldTourSaveCurrentMatchNumber(mode, GameRule.WT1000CurrentMatch);
        }
        else
        {
            GameData.saveWorldTourSaveCurrentMatchNumber(mode, GameRule.GSCurrentMatch);
        }

        GameData.saveWorldTourSaveAINumber(mode, UI_TourInfo.playerVsAI[0, 1]);


        // Flattens the 16x2 pairing table into 32 slots: column 0 goes to slots 0-15 and column 1
        // to slots 16-31, so row 3 lands in slots 3 and 19. The array is filled first, then
        // saveWorldTourSaveAIPlayers stores it.
        for (int i = 0; i < 16; ++i )
        {
            GameData.worldTourSaveAIPLayers[mode, i] = UI_TourInfo.playerVsAI[i, 0];
            GameData.worldTourSaveAIPLayers[mode, i + 16] = UI_TourInfo.playerVsAI[i, 1];
        }
        GameData.saveWorldTourSaveAIPlayers(mode);

        // The server is stored as -1 for the AI and 1 for the player; any other value saves
        // nothing here.
        switch ( GameRule.serve_player )
        {
            case GameRule.servePlayer.AI_PLAYER:
                GameData.saveWorldTourSaveAIPlayerServer(mode, -1);
                break;
            case GameRule.servePlayer.PLAYER:
                GameData.saveWorldTourSaveAIPlayerServer(mode, 1);
                break;
        }
        GameData.saveWorldTourSaveStatists(mode);
        GameData.saveWorldTourStatistInfo(mode);
        GameData.saveWorldTourSaveIsSetDetermineVictory(mode);
    }
}
