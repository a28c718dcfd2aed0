/*
 * Pauses play and shows one end-of-game or pause panel, chosen by the static currentGameOverMode,
 * which other code must set before calling Show with the playing controller. Show stores that
 * controller, deactivates every child, re-enables only this root, freezes time and hands off to
 * one private helper. Each helper hides the in-play UI, turns on the blurred background and shows
 * its panel. Hide restores time from GlobalDefine.timeScaleSpeed and reshows the in-play UI
 * through the stored controller, so Show must have run first. SaveWorldTour writes the current
 * tour match state into GameData under the slot index that GameData reports.
 */
using UnityEngine;
using Tennis;

public class GameOver_UI : MonoInstance<GameOver_UI>
{

    [HideInInspector]
    public UI_Playing_Controller uiPlayingCtrl;

    public SingleGameOver uiSingleGameOver;

    public TheSamePart uiSamePart;

    public GameFinish uiGameFinish;

    public GamePause uiGamePause;

    public Withdraw uiWithdraw;

    public AllGameOver uiAllGameOver;

    public QuickPlayGameOver uiQuickPlayOver;

    public enum ShowGameOverMode
    {
        SINGLE_GAME_OVER,
        GAME_OVER,
        GAME_PAUSE,
        ALL_GAME_OVER,
        NULL
    }

    /// <summary>
    /// Static, so the mode is shared and is read on every Show. NULL falls to the default branch,
    /// which leaves only the root active, with time frozen and no panel shown.
    /// </summary>
    public static ShowGameOverMode currentGameOverMode = ShowGameOverMode.NULL;

    public GameObject backGroundFuzzy;

	public GameObject theSamePart;

    //显示GameOverUIspr
    public void Show(UI_Playing_Controller ctrl)
    {
        uiPlayingCtrl = ctrl;
        // Deactivating everything and then reactivating only the root clears any panel left
        // visible by an earlier Show, so only the panel chosen below appears.
        this.gameObject.SetActiveRecursively(false);
        this.gameObject.active = true;
        // Time stays frozen until Hide restores it.
        Time.timeScale = 0.0f;

        switch (currentGameOverMode)
        {
            case ShowGameOverMode.SINGLE_GAME_OVER:
                CytarenSdk.Instance.ShowInterstitial();
                ShowSingleGameOver();
                break;
            case ShowGameOverMode.GAME_OVER:
                CytarenSdk.Instance.ShowInterstitial();
                 // A finished match gets the quick-play panel in quick-play mode and the full
                 // finish panel in any other mode.
                 if(GameRule.currentGameMode == GameRule.GameMode.QUICK_PLAYER)
                {
                   ShowQuickPlayOver(); 
                }
                else 
                {
                   ShowGameFinsh();
                }

                break;
            // Pause is the only mode here that shows no interstitial.
            case ShowGameOverMode.GAME_PAUSE:
                ShowGamePause();
                break;
            case ShowGameOverMode.ALL_GAME_OVER:
                CytarenSdk.Instance.ShowInterstitial();
                ShowAllGameOver();
                break;
            default:
                break;
        }
        System.GC.Collect();
    }

    /**
     * 保存排位赛
     * */
    //比如保存大比分，AI的Player，谁的发球权等 保存单打的 比如胜负情况 最后本盘胜负情况
    public void SaveWorldTour()
    {
        //AI的分数
        int index = GameData.readWorldTourMode();
        // The slot index selects the row that every GameData write below goes to.
        GameData.saveWorldTourSaveGameOption(index);
        GameData.saveWorldTourSaveState(index, 1);
        GameData.saveWorldTourSaveScoresAI(index, GameInning.AI_player_scores);
        GameData.saveWorldTourSaveScoresPlayer(index, GameInning.player_scores);
        GameData.saveWorldTourSaveBigInningAI(index, GameInning.AIPlayerWinBigInningNum);
        GameData.saveWorldTourSaveBigInningPlayer(index, GameInning.PlayerWinBigInningNum);
        GameData.saveWorldTourSaveSmallInningAI(index, GameInning.AIPlayerWinSmallInningNum);
        GameData.saveWorldTourSaveSmallInningPlayer(index, GameInning.PlayerWinSmallInningNum);
        // WorldTourMode for the slot picks which counter is saved: WT1000CurrentMatch when true,
        // GSCurrentMatch when false.
        if (GameRule.WorldTourMode[index])
        {
            GameData.saveWorldTourSaveCurrentMatchNumber(index, GameRule.WT1000CurrentMatch);
        }
        else
        {
            GameData.saveWorldTourSaveCurrentMatchNumber(index, GameRule.GSCurrentMatch);
        }
        GameData.saveWorldTourSaveAINumber(index, UI_TourInfo.playerVsAI[0, 1]);
        // Flattens the 16x2 playerVsAI table into 32 entries for the slot, with column 0 at
        // indices 0–15 and column 1 at 16–31. For example, playerVsAI[3,1] lands at 19. The whole
        // array is then persisted in one call.
        for (int i = 0; i < 16; i++)
        {
            GameData.worldTourSaveAIPLayers[index, i] = UI_TourInfo.playerVsAI[i, 0];
            GameData.worldTourSaveAIPLayers[index, i + 16] = UI_TourInfo.playerVsAI[i, 1];

        }
        GameData.saveWorldTourSaveAIPlayers(index);
        // The server is stored as 1 for the player and -1 for the AI; any other value writes
        // nothing.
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


    //显示游戏完成的对话框
    void ShowGameFinsh()
    {
        uiPlayingCtrl.uiPlaying.Hide();
        backGroundFuzzy.active = true;
        this.gameObject.active = true;
        //显示具体比分
        uiSamePart.Show(); 
        //显示比赛的信息
        uiGameFinish.Show();
    }


    //显示快速比赛结束的对话框
    void ShowQuickPlayOver()
    {
        // Unlike the finish and single-game panels, the quick-play panel is shown without the
        // score part.
        uiPlayingCtrl.uiPlaying.Hide();
        backGroundFuzzy.active = true;
        this.gameObject.active = true;
        //显示比赛的信息
        uiQuickPlayOver.Show();
    }
    //显示单局完成对话框
    void ShowSingleGameOver()
    {
        uiPlayingCtrl.uiPlaying.Hide();
        backGroundFuzzy.active = true;
        this.gameObject.active = true;
        //显示具体比分
        uiSamePart.Show();
        //显示比赛的信息
        uiSingleGameOver.Show();
    }

    //显示游戏暂停的对话框
    void ShowGamePause()
    { 
        // Pause and all-game-over do not show the score part here; GamePause shows its own scores.
        uiPlayingCtrl.uiPlaying.Hide();
        backGroundFuzzy.active = true;
        //显示比赛的信息
        uiGamePause.Show();
    }



    //显示所有游戏结束
    void ShowAllGameOver()
    {
        uiPlayingCtrl.uiPlaying.Hide();
        backGroundFuzzy.active = true;
        //显示比赛的信息
        uiAllGameOver.Show();
    }


    /// <summary>
    /// Needs uiPlayingCtrl from an earlier Show; it neither freezes time nor changes the mode.
    /// </summary>
    public void JustShowWithDraw(Withdraw.WithdrawCall withDrawCall)
    {
        backGroundFuzzy.active = true;
        uiWithdraw.Show(withDrawCall);
        uiPlayingCtrl.uiPlaying.Hide();
    }

    /**
     * 隐藏GaveOver
     * */
    public void Hide()
    {
        // The panels themselves are not deactivated here; GamePause.Hide, for example, deactivates
        // itself before calling this.
        Time.timeScale = GlobalDefine.timeScaleSpeed;
        backGroundFuzzy.SetActive(false);
        uiPlayingCtrl.uiPlaying.Show(uiPlayingCtrl);
    }

}
