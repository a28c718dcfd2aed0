/*
 * Runs the pause panel: it toggles sound effects, continues play, opens the withdraw dialog, and
 * saves or pays to save-and-quit a tour match. Show is reached from GameOver_UI while time is
 * frozen. It refreshes the scores, syncs the sound buttons with the stored setting, shows
 * save-and-quit only in tour modes and, in those modes, autosaves the tour state. Continue goes
 * through Hide, which hides the scores and this panel and then asks GameOver_UI to restore time
 * and the in-play UI, and only then restores the previous game state. SaveAndQuit charges
 * GameRule.saveCostCoin, saves the tour and loads the main menu.
 */
using UnityEngine;
using Tennis;

public class GamePause : MonoBehaviour
{

    public Withdraw uiWithdraw;

    public GameObject objectVoiceOn;

    public GameObject objectVoiceOff;

    public GameObject objectSaveAndQuit;

    public GameObject objectContinue;

    public GameObject objectWithdraw;

    public enum voiceStates
    {
        on,
        off,
    }

    /// <summary>
    /// Tracks what the buttons show; Show sets it from GameData.readSound so it starts in step with
    /// the saved setting.
    /// </summary>
    public voiceStates currentVoice;

    public TheSamePart showScores;

    public GameOver_UI over;

    /**
     *单机声音按钮，
     * */
    public void OnClick_Voice()
    {
        // Each click flips the state and persists it as -1 for off or 1 for on. It then switches
        // audio effects and swaps the two button objects so that only one is visible.
        switch (currentVoice)
        {
            case voiceStates.on:
              currentVoice =voiceStates.off;
              GameData.saveSound(-1);
              AudioController.instance.TurnOffEffect();
              objectVoiceOn.active = false;
              objectVoiceOff.active = true;
              break;
            case voiceStates.off:
              currentVoice = voiceStates.on;
              GameData.saveSound(1);
              AudioController.instance.TurnOnEffect();
              objectVoiceOn.active = true;
              objectVoiceOff.active = false;
              break;
            default:
              break;
        }
    }

    public void SaveAndQuit()
    {
        int currentCoins = GameData.readPlayerSumCoin();
        int costCoin = GameRule.saveCostCoin;
        // A balance equal to the cost is enough: with 50 coins and a cost of 50, the balance
        // becomes 0 and the save goes ahead. Coins are deducted before anything is saved.
        if (currentCoins >= costCoin)
        {
            GameData.savePlayerSumCoin(currentCoins - costCoin);
            SaveAndQuitWorldTour();
            return;

        }
        else
        {
            // When coins are short, the buy-coin dialog opens if its instance exists; otherwise
            // nothing happens and the pause panel stays open.
            if (UI_SetBuyCoin_Creator.instance != null)
            {
                UI_SetBuyCoin_Creator.instance.Show();
            }
        }
    }
    /**
     * 继续比赛
     * */
    public void OnClick_Continue()
    {
        // Hide runs first, so time and the in-play UI come back before the state is set to
        // GameState.lastGameState.
        Hide();
        GameState.SetGameState(GameState.lastGameState);
    }

    /**
     * 回退
     * */
    public void OnClick_WithDraw()
    {
        // GAME_PAUSE tells the withdraw dialog which screen opened it.
        uiWithdraw.Show(Withdraw.WithdrawCall.GAME_PAUSE);
    }
    /**
     *显示GamePause
     * */
    public void Show()
    { 
        this.gameObject.SetActiveRecursively(true);
        showScores.Show();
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

        //显示存档的对话框
        switch (GameRule.currentGameMode)
        {
            case GameRule.GameMode.WT_1000:
            case GameRule.GameMode.GRAND_SLIM:
                objectSaveAndQuit.active = true;
                break;
            case GameRule.GameMode.QUICK_PLAYER:
                objectSaveAndQuit.active = false;
                break;
            default:
                break;
        }
        // Opening the pause panel in a tour mode writes the full tour state every time, at no coin
        // cost, unlike SaveAndQuit.
        if ((GameRule.currentGameMode == GameRule.GameMode.WT_1000)|| (GameRule.currentGameMode == GameRule.GameMode.GRAND_SLIM) )
        {
            //保存状态
            SaveWorldTour();
        }

    }
    /**
     * 保存排位赛
     * */
    //比如保存大比分，AI的Player，谁的发球权等 保存单打的 比如胜负情况 最后本盘胜负情况
    public void SaveWorldTour()
    {
        //AI的分数
        int index = GameData.readWorldTourMode();
        GameData.saveWorldTourSaveGameOption(index);
        GameData.saveWorldTourSaveState(index, 1);
        GameData.saveWorldTourSaveScoresAI(index, GameInning.AI_player_scores);
        GameData.saveWorldTourSaveScoresPlayer(index, GameInning.player_scores);
        GameData.saveWorldTourSaveBigInningAI(index, GameInning.AIPlayerWinBigInningNum);
        GameData.saveWorldTourSaveBigInningPlayer(index, GameInning.PlayerWinBigInningNum);
        GameData.saveWorldTourSaveSmallInningAI(index, GameInning.AIPlayerWinSmallInningNum);
        GameData.saveWorldTourSaveSmallInningPlayer(index, GameInning.PlayerWinSmallInningNum);
        if (GameRule.WorldTourMode[index])
        {
            GameData.saveWorldTourSaveCurrentMatchNumber(index, GameRule.WT1000CurrentMatch);
        }
        else
        {
             GameData.saveWorldTourSaveCurrentMatchNumber(index, GameRule.GSCurrentMatch);
        }
        GameData.saveWorldTourSaveAINumber(index, UI_TourInfo.playerVsAI[0, 1]);
        // Column 0 of the 16-row playerVsAI table fills entries 0–15 and column 1 fills 16–31; for
        // example, row 5 column 1 goes to 21.
        for (int i = 0; i < 16; i++)
        {
            GameData.worldTourSaveAIPLayers[index, i] = UI_TourInfo.playerVsAI[i, 0];
            GameData.worldTourSaveAIPLayers[index, i + 16] = UI_TourInfo.playerVsAI[i, 1];

        }
        GameData.saveWorldTourSaveAIPlayers(index);
        // 1 marks the player serving and -1 the AI; other values write nothing.
        switch (GameRule.serve_player)
        {
            case GameRule.servePlayer.PLAYER:
                GameData.saveWorldTourSaveAIPlayerServer(index, 1);
                break;
            case GameRule.servePlayer.AI_PLAYER:
                GameData.saveWorldTourSaveAIPlayerServer(index, -1);
                break;
            default:
                break;
        }

        GameData.saveWorldTourSaveStatists(index);
        //统计信息
        GameData.saveWorldTourStatistInfo(index);
        GameData.saveWorldTourSaveIsSetDetermineVictory(index);
    }

    public void Hide()
    { 
        //隐藏分数
        showScores.Hide();
        // Deactivates this panel before GameOver_UI.Hide restores time and the in-play UI. The
        // game state is left for callers to set.
        this.gameObject.SetActiveRecursively(false);
        over.Hide();
    }

    /// <summary>
    /// Writes the same tour state as SaveWorldTour, then leaves the match for the main menu.
    /// </summary>
    public void SaveAndQuitWorldTour()
    {
        //AI的分数
        int index = GameData.readWorldTourMode();
        GameData.saveWorldTourSaveGameOption(index);
        GameData.saveWorldTourSaveState(index, 1);
        GameData.saveWorldTourSaveScoresAI(index, GameInning.AI_player_scores);
        GameData.saveWorldTourSaveScoresPlayer(index, GameInning.player_scores);
        GameData.saveWorldTourSaveBigInningAI(index, GameInning.AIPlayerWinBigInningNum);
        GameData.saveWorldTourSaveBigInningPlayer(index, GameInning.PlayerWinBigInningNum);
        GameData.saveWorldTourSaveSmallInningAI(index, GameInning.AIPlayerWinSmallInningNum);
        GameData.saveWorldTourSaveSmallInningPlayer(index, GameInning.PlayerWinSmallInningNum);
        if (GameRule.WorldTourMode[index])
        {
            GameData.saveWorldTourSaveCurrentMatchNumber(index, GameRule.WT1000CurrentMatch);
        }
        else
        {
            GameData.saveWorldTourSaveCurrentMatchNumber(index, GameRule.GSCurrentMatch);
        }
        GameData.saveWorldTourSaveAINumber(index, UI_TourInfo.playerVsAI[0, 1]);
        for (int i = 0; i < 16; i++)
        {
            GameData.worldTourSaveAIPLayers[index, i] = UI_TourInfo.playerVsAI[i, 0];
            GameData.worldTourSaveAIPLayers[index, i + 16] = UI_TourInfo.playerVsAI[i, 1];

        }
        GameData.saveWorldTourSaveAIPlayers(index);
        switch (GameRule.serve_player)
        {
            case GameRule.servePlayer.PLAYER:
                GameData.saveWorldTourSaveAIPlayerServer(index, 1);
                break;
            case GameRule.servePlayer.AI_PLAYER:
                GameData.saveWorldTourSaveAIPlayerServer(index, -1);
                break;
            default:
                break;
        }

        GameData.saveWorldTourSaveStatists(index);
        //统计信息
        GameData.saveWorldTourStatistInfo(index);
        GameData.saveWorldTourSaveIsSetDetermineVictory(index);
        // Restores the time scale frozen by GameOver_UI.Show before the scene changes.
        Time.timeScale = GlobalDefine.timeScaleSpeed;
        Hide();
        // Sets the static UI_Control.loadMainFirstUI before unloading and loading, so the value is
        // already in place when mainMenu loads.
        UI_Control.loadMainFirstUI = UI_Control.loadFirstUI.FIRST_UI_WORLD_TOUR_CONTINUE_NEXT_MATCH;
        GameControl.UnloadResources();
        GameControl.LoadCurrentApplication(UI_Loading.LoadScene.mainMenu);
    }

}
