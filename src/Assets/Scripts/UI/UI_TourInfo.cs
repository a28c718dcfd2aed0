/*
 * Shows the tournament info screen before each world-tour match and builds the draw behind it.
 * Show calls GetAIToMatch, which generates or advances the bracket in the static playerVsAI table
 * for the current mode and round, then replaces that table from GameData when the saved state is 0
 * or 1. Show then reads the player's opponent from row 0 and fills the name, rank, stat sliders,
 * prize and round label. OnClickPlay charges the entry fee on a fresh first round, credits
 * first-round points through AddScoresAndCoins and opens the serve-ready screen, or reloads the
 * match scene when the saved state is 1. SaveCurrentMatchInfo writes the bracket and round number
 * that GetAIToMatch later reads back.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UI_TourInfo : MonoBehaviour
{
    /// <summary>
    /// Show sets this from cupNoWin, with index 0 for the grand slam and index 1 for the 1000
    /// event, then resizes the image to the sprite.
    /// </summary>
    public Image guiCup;
    public Sprite[] cupNoWin = new Sprite[2];
    public Sprite[] cupWin = new Sprite[2];
    public UI_Control uiCtrl;
    public UI_WorldTour uiWorldTour;//导航栏
    public UI_ProcessShow uiProcessShow;
    public UI_BuyCoin_Creator uibuyCoin;
    public Text AIname;
    public Text rank;
    public Text coin;
    public Text difficulty;
    public Text prize;
    public Text costCoinName;
    public Text costCoin;
    /// <summary>
    /// Made visible only for the entry-fee line, that is on a first round while the saved state is
    /// -1; Show hides it in every other case.
    /// </summary>
    public GameObject coinObj;
    public Slider forehand;
    public Slider backhand;
    public Slider service;
    public Slider speed;
    public Image objectAI;
    /// <summary>
    /// The shared draw, one pairing per row, with the human player in column 0 of row 0 and the
    /// current opponent in column 1. From the second round on, column 0 of each row is taken as the
    /// entrant who advanced. Sixteen rows hold the 32-entrant grand slam, the 1000 event uses rows
    /// 0 to 7, and rows beyond the current round keep earlier data.
    /// </summary>
    public static int[,] playerVsAI = new int[16, 2];
    public static bool hasSaveCapicity = false;
    private float LastUpdateTime;
    private float TimeUpdate = 1.0f;
    /// <summary>
    /// Static flag that other code can raise to ask this panel to refresh its coin text; Update
    /// clears it after one refresh.
    /// </summary>
    public static bool coinChange = false;

    /// <summary>
    /// Takes one of three paths from the saved tour state: 1 reloads the match scene at once; -1 on
    /// a first round charges the buy-in; 0 on a first round goes to the serve-ready screen without
    /// any charge. Every later round goes to the serve-ready screen and runs AddScoresAndCoins.
    /// </summary>
    public void OnClickPlay()
    {
        Store.SetPlayerDifficulty();
		
        int tourMode = GameData.readWorldTourMode();
        int lastGameState = GameData.readWorldTourSaveState(tourMode);
        if (lastGameState == 1) //上一次退出游戏时，有未进行完的比赛
        {
            Hide();
            uiCtrl.uiGameLoading.Show();
            // Unused assets are released and a collection is forced before the scene load starts.
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
            GameControl.LoadCurrentApplication(UI_Loading.LoadScene.hardcourt);
        }
        else
        {
            // Both counters must be at their start values, grand slam round 0 and 1000-event round
            // 1, for this to count as a first round.
            if ((GameRule.GSCurrentMatch == 0) && (GameRule.WT1000CurrentMatch == 1))//比赛第一轮
            {
                if (lastGameState == -1)
                {
                    // Rankings are stored before AddScoresAndCoins below adds this tour's
                    // first-round points.
                    GameData.saveScoresRankingBefore();
                    // cost is the balance left after the buy-in: with 5000 coins and a 3000 buy-in
                    // it is 2000 and gets saved; with 2000 coins it is -1000, so nothing is
                    // charged and the buy-coin screen opens.
                    int cost = GameData.readPlayerSumCoin() - GameRule.WorldTourBuyIn[GameData.readWorldTourMode()];
                    if (cost >= 0)
                    {
                        GameData.savePlayerSumCoin(cost);
                        uiWorldTour.uiCtrl.uiServeReady.Show();
                        Hide();
                        // Points are credited only after the fee has been taken.
                        AddScoresAndCoins();
                    }
                    else
                    {
                        uibuyCoin.Show();
                    }
                }
                else if (lastGameState == 0)
                {
                    SetButtonEnable(false);
                    Hide();
                    uiWorldTour.uiCtrl.uiServeReady.Show();
                }
            }
            else
            {
                // Later rounds need no fee, but AddScoresAndCoins still runs; it adds points only
                // on first rounds.
                uiWorldTour.uiCtrl.uiServeReady.Show();
                Hide();
                AddScoresAndCoins();
            }
        }
    }

    public void OnClick_BuyCoin()
    {
    }

    /// <summary>
    /// Always returns to set choice. The bracket is saved first only on a later round whose state
    /// is not 1, and SaveCurrentMatchInfo itself writes only while the state is -1.
    /// </summary>
    public void OnClick_Back()//向上一级跳转
    {
        SetButtonEnable(false);
        if ((GameRule.GSCurrentMatch == 0) && (GameRule.WT1000CurrentMatch == 1))//比赛第一轮
        {
            Hide();
            uiWorldTour.uiChooseSet.Show();
        }
        else if (GameData.readWorldTourSaveState(GameData.readWorldTourMode()) == 1)
        {
            Hide();
            uiWorldTour.uiChooseSet.Show();            
        }
        else
        {
            SaveCurrentMatchInfo();
            Hide();
            uiWorldTour.uiChooseSet.Show();
        }
    }

    /// <summary>
    /// Polls the static coinChange flag every frame so a balance change made elsewhere shows up
    /// here.
    /// </summary>
    void Update()
    {
        if (coinChange)
        {
            coin.text = GameRule.GetCoinString(GameData.readPlayerSumCoin());
            coinChange = false;
        }
    }
    void addCoins()
    {
        coin.text = GameRule.GetCoinString(GameData.readPlayerSumCoin());
    }
    /// <summary>
    /// Activates the parent and this object, then calls GetAIToMatch before anything else, because
    /// every line below reads playerVsAI and the round counters that it may restore from the save.
    /// </summary>
    public void Show()
    {
        transform.parent.gameObject.SetActive(true);
        gameObject.SetActiveRecursively(true);
        SetButtonEnable(true);
        GetAIToMatch();
        if (!hasSaveCapicity)
        {
            hasSaveCapicity = true;
        }
        coin.text = GameRule.GetCoinString(GameData.readPlayerSumCoin());
        // The tour mode indexes this mode's entries in WorldTourSumCoin and WorldTourBuyIn.
        int index = GameData.readWorldTourMode();//play mode
        switch (GameRule.currentGameMode)
        {
            case GameRule.GameMode.WT_1000:
                difficulty.text = "4 Games";            
                prize.text = GameRule.GetCoinString(GameRule.WorldTourSumCoin[index]);
                guiCup.sprite=cupNoWin[1];
                guiCup.SetNativeSize();
                coinObj.SetActive(false);
                costCoinName.text = "Entry fee：";
                // The fee line appears only on round 1 while the saved state is -1; once a state
                // has been stored it becomes a State label with the round name. For a round number
                // outside 1 to 4 the Entry fee caption stays and costCoin keeps its old text.
                switch (GameRule.WT1000CurrentMatch)
                {
                    case 1:// 第一轮
                        if (GameData.readWorldTourSaveState(GameData.readWorldTourMode()) == -1)
                        {
                            costCoin.text = GameRule.GetCoinString(GameRule.WorldTourBuyIn[index]);
                            coinObj.SetActive(true);
                        }
                        else
                        {
                            costCoinName.text = "State：";
                            costCoin.text = "First-Round";
                        }
                        break;
                    case 2:// 8进4
                        costCoinName.text = "State：";
                        costCoin.text = "Quarter-Final";
                        break;
                    case 3: //4进2
                        costCoinName.text = "State：";
                        costCoin.text = "Semi-Final";
                        break;
                    case 4://决赛
                        costCoinName.text = "State：";
                        costCoin.text = "Final";
                        break;
                }
                break;
            case GameRule.GameMode.GRAND_SLIM:
                difficulty.text = "5 Games";              
                prize.text = GameRule.GetCoinString(GameRule.WorldTourSumCoin[index]);
                guiCup.sprite = cupNoWin[0];
                guiCup.SetNativeSize();
                coinObj.SetActive(false);
                costCoinName.text = "Entry fee：";
                // Grand slam rounds run from 0 to 4, one more round than the 1000 event.
                switch (GameRule.GSCurrentMatch)
                {
                    case 0:// 第一轮：32进16
                        if (GameData.readWorldTourSaveState(GameData.readWorldTourMode()) == (-1))
                        {
                            costCoin.text = GameRule.GetCoinString(GameRule.WorldTourBuyIn[index]);
                            coinObj.SetActive(true);
                        }
                        else
                        {
                            costCoinName.text = "State：";
                            costCoin.text = "First-Round";
                        }
                        break;
                    case 1:
                        costCoinName.text = "State：";
                        costCoin.text = "Eighth-Final";//八强
                        break;
                    case 2:// 四分之一决赛
                        costCoinName.text = "State：";
                        costCoin.text = "Quarter-Final";
                        break;
                    case 3: //半决赛
                        costCoinName.text = "State：";
                        costCoin.text = "Semi-Final";
                        break;
                    case 4://决赛
                        costCoinName.text = "State：";
                        costCoin.text = "Final";
                        break;
                }
                break;
        }
        // The opponent's id is column 1 of row 0; the same id indexes scoresRanking and the AI
        // stat tables below.
        int aiIndex = playerVsAI[0, 1];//对手信息,去AI库中寻找对应参数
        GameData.saveCurrentAIDressNumber(aiIndex);
        rank.text = "Rank:" + GameData.scoresRanking[aiIndex];//当前World Ranking
        bool isBoy = GameData.readIsBoyPlaying();
        if (isBoy)
        {//params
            AIname.text = AIPlayerInfo.AI_Man_Name[aiIndex];
            // Stats are whole numbers divided by 100 for the slider, so a stat of 85 shows as
            // 0.85.
            backhand.value = (float)AIPlayerInfo.AI_Man_Backhand[aiIndex] / 100f;
            forehand.value = (float)AIPlayerInfo.AI_Man_Forehand[aiIndex] / 100f;
            speed.value = (float)AIPlayerInfo.AI_Man_Speed[aiIndex] / 100f;
            service.value = (float)AIPlayerInfo.AI_Man_Serveice[aiIndex] / 100f;
        }
        else
        {
            AIname.text = AIPlayerInfo.AI_Girl_Name[aiIndex];
            backhand.value = (float)AIPlayerInfo.AI_Girl_Backhand[aiIndex] / 100f;
            forehand.value = (float)AIPlayerInfo.AI_Girl_Forehand[aiIndex] / 100f;
            speed.value = (float)AIPlayerInfo.AI_Girl_Speed[aiIndex] / 100f;
            service.value = (float)AIPlayerInfo.AI_Girl_Serveice[aiIndex] / 100f;
        }
        // The face is loaded only when no player character has been chosen; the file name ends in
        // aiIndex + 1, so opponent 0 loads file 1.
        if (!GameData.readHasChoosePlayer())
        {
            if (isBoy)
            {
                objectAI.guiTexture.texture = (Texture)Resources.Load(Store.manFaceDir + (aiIndex + 1));
            }
            else
            {
                objectAI.guiTexture.texture = (Texture)Resources.Load(Store.girlFaceDir + (aiIndex + 1));
            }
        }
    }
    //从队列中选取出场对手
    public void GetAIToMatch()
    {
        //玩家player
        int playerId = GameData.readChooseWhichPlayer();
        // Builds the draw for the current mode and round in playerVsAI, then, for a saved state of
        // 0 or 1, overwrites it with the saved draw and round number. The player's current ranking
        // is first recorded as the after-match ranking.
        GameRule.playerAfterMatchRanking = GameData.scoresRanking[playerId];//人物上次比赛名次，默认为以前名字
        // The long tick count is cast to int, which keeps its low 32 bits, and the generator is
        // reseeded on every call.
        UnityEngine.Random.seed = (int)System.DateTime.Now.Ticks;//根据当前时间产生随机数
        switch (GameRule.currentGameMode)//模式
        {
            case GameRule.GameMode.WT_1000://在world tour 里选择1000分比赛
                switch (GameRule.WT1000CurrentMatch)//第几轮比赛
                {
                    case 1://第一轮生成对手
                        {
                            int[] groundArray = new int[32] {
                            0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14,
                            15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27,
                            28, 29, 30, 31
                          };
                            //默认为玩家在world ranking中的名次为玩家与第一个对手的名次
                            playerVsAI[0, 0] = playerId;
                            // The integer Range excludes its maximum, so position is 22 to 30. The
                            // loop draws again while that ranking slot holds the player, so the
                            // first opponent is never the player.
                            int position = UnityEngine.Random.Range(22, 31);
                            //第一个对手需要在world ranking 22到31名中寻找
                            while (GameData.worldRanking[position] == playerVsAI[0, 0])
                            {
                                position = UnityEngine.Random.Range(22, 31);
                            }
                            playerVsAI[0, 1] = GameData.worldRanking[position];
                            //设置当前玩家与第一个对手进入比赛后将从数组中移除
                            groundArray[playerVsAI[0, 0]] = groundArray[31];
                            // Together with the line above, this overwrites the player's and the
                            // opponent's entries with the last two entries, leaving the other 30
                            // ids in slots 0 to 29. The player's entry is found by id directly
                            // because groundArray starts as the identity.
                            groundArray[Array.IndexOf(groundArray, playerVsAI[0, 1])] = groundArray[30];
                            UnityEngine.Random.seed = (int)System.DateTime.Now.Ticks;
                            //生成其余对手
                            for (int i = 0; i < 7; i++)
                            {
                                // Each pick copies the entry at the current upper bound into the
                                // used slot, so the pool shrinks from the end. For i = 0 the first
                                // draw is from 0 to 28 and is refilled from slot 29, and the
                                // second draw is from 0 to 27 and is refilled from slot 28.
                                int randomValue = UnityEngine.Random.Range(0, 29 - 2 * i);
                                playerVsAI[i + 1, 0] = groundArray[randomValue];
                                groundArray[randomValue] = groundArray[29 - 2 * i];
                                randomValue = UnityEngine.Random.Range(0, 28 - 2 * i);
                                playerVsAI[i + 1, 1] = groundArray[randomValue];
                                groundArray[randomValue] = groundArray[28 - 2 * i];
                                //如果生成的两个人能力值差距大于等于2，并且前一个能力值比后一个能力值大，则交换
                                if ((Mathf.Abs(AIPlayerInfo.capacityRank[playerVsAI[i + 1, 0]] - AIPlayerInfo.capacityRank[playerVsAI[i + 1, 1]]) >= 2) && (AIPlayerInfo.capacityRank[playerVsAI[i + 1, 0]] > AIPlayerInfo.capacityRank[playerVsAI[i + 1, 1]]))
                                {
                                    // Reached when column 0's capacityRank exceeds column 1's by 2
                                    // or more, for example 7 against 4. After the swap column 0
                                    // holds the lower value, which is the entrant that later
                                    // rounds advance.
                                    int temp = playerVsAI[i + 1, 0];
                                    playerVsAI[i + 1, 0] = playerVsAI[i + 1, 1];
                                    playerVsAI[i + 1, 1] = temp;
                                }
                            }
                        }
                        break;

                    case 2://8进4的轮次生成对手
                        {
                            // Finds the first row from 1 whose column-0 entrant has capacityRank 5
                            // or more and swaps it into row 1, so the merge below makes it the
                            // player's next opponent. If no row qualifies, weakRow ends at 8 and
                            // nothing moves.
                            int weakRow = 1;
                            for (; weakRow < 8; weakRow++)
                            {
                                if ((AIPlayerInfo.capacityRank[playerVsAI[weakRow, 0]] >= 5))
                                {
                                    break;
                                }
                            }
                            if (weakRow < 8)
                            {
                                int temp = playerVsAI[1, 0];
                                playerVsAI[1, 0] = playerVsAI[weakRow, 0];
                                playerVsAI[weakRow, 0] = temp;
                            }
                            // Row x takes the column-0 entrants of rows 2x and 2x+1; for example,
                            // row 1 gets those of rows 2 and 3. The reads are never below the row
                            // being written, so no row is overwritten before it is read. Row 0,
                            // the player's pairing, is never reordered.
                            for (int x = 0; x < 4; x++)
                            {
                                playerVsAI[x, 0] = playerVsAI[2 * x, 0];
                                playerVsAI[x, 1] = playerVsAI[2 * x + 1, 0];
                                if ((x != 0) && (Mathf.Abs(AIPlayerInfo.capacityRank[playerVsAI[x, 0]] - AIPlayerInfo.capacityRank[playerVsAI[x, 1]]) >= 2) && (AIPlayerInfo.capacityRank[playerVsAI[x, 0]] > AIPlayerInfo.capacityRank[playerVsAI[x, 1]]))
                                {
                                    int temp = playerVsAI[x, 0];
                                    playerVsAI[x, 0] = playerVsAI[x, 1];
                                    playerVsAI[x, 1] = temp;
                                }
                            }
                        }
                        break;

                    case 3://4进2 半决赛轮次
                        //半决赛，玩家默认胜利，生成随机数来生成对手
                        {
                            // Range(2, 5) returns 2, 3 or 4 and picks which of the three other
                            // column-0 entrants meets the player; the remaining two form row 1.
                            int index = UnityEngine.Random.Range(2, 5);
                            int semiFinalist1 = playerVsAI[1, 0];
                            int semiFinalist2 = playerVsAI[2, 0];
                            int semiFinalist3 = playerVsAI[3, 0];
                            if (index == 2)
                            {
                                playerVsAI[0, 1] = semiFinalist1;
                                playerVsAI[1, 0] = semiFinalist2;
                                playerVsAI[1, 1] = semiFinalist3;
                            }
                            else if (index == 3)
                            {
                                playerVsAI[0, 1] = semiFinalist2;
                                playerVsAI[1, 0] = semiFinalist1;
                                playerVsAI[1, 1] = semiFinalist3;
                            }
                            else
                            {
                                playerVsAI[0, 1] = semiFinalist3;
                                playerVsAI[1, 0] = semiFinalist1;
                                playerVsAI[1, 1] = semiFinalist2;
                            }
                            // The semi-final pair is ordered on any capacityRank difference, not
                            // only on gaps of 2 or more, so column 0 holds the lower value.
                            if (AIPlayerInfo.capacityRank[playerVsAI[1, 0]] > AIPlayerInfo.capacityRank[playerVsAI[1, 1]])
                            {
                                int temp = playerVsAI[1, 0];
                                playerVsAI[1, 0] = playerVsAI[1, 1];
                                playerVsAI[1, 1] = temp;
                            }
                        }
                        break;

                    case 4://决赛
                        // Column 0 of row 1 is the entrant ordered lower in the semi-final step.
                        playerVsAI[0, 1] = playerVsAI[1, 0];//对手=另一场半决赛的选手
                        break;
                }
                break;
            case GameRule.GameMode.GRAND_SLIM://Grand Slim 环境下的配对
                switch (GameRule.GSCurrentMatch)
                {
                    case 0://第一轮 32进16        代码同1000比赛模式配对
                        {
                            int[] groundArray = new int[32] {
                             0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14,
                                15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27,
                                28, 29, 30, 31
                            };
                            playerVsAI[0, 0] = playerId;
                            // Same first-round draw as the 1000 event, but 15 more rows are filled
                            // for 32 entrants, and the generator is not reseeded before the loop.
                            int position = UnityEngine.Random.Range(22, 31);
                            while (GameData.worldRanking[position] == playerVsAI[0, 0])//与World Ranking相符
                            {
                                position = UnityEngine.Random.Range(22, 31);
                            }
                            playerVsAI[0, 1] = GameData.worldRanking[position];
                            groundArray[playerVsAI[0, 0]] = groundArray[31];
                            groundArray[Array.IndexOf(groundArray, playerVsAI[0, 1])] = groundArray[30];
                            // For i = 14 the bounds shrink to Range(0, 1) and Range(0, 0), and
                            // both return 0, which takes the last two entries in the pool.
                            for (int i = 0; i < 15; i++)
                            {
                                int randomValue = UnityEngine.Random.Range(0, 29 - 2 * i);
                                playerVsAI[i + 1, 0] = groundArray[randomValue];
                                groundArray[randomValue] = groundArray[29 - 2 * i];
                                randomValue = UnityEngine.Random.Range(0, 28 - 2 * i);
                                playerVsAI[i + 1, 1] = groundArray[randomValue];
                                groundArray[randomValue] = groundArray[28 - 2 * i];
                                if ((Mathf.Abs(AIPlayerInfo.capacityRank[playerVsAI[i + 1, 0]] - AIPlayerInfo.capacityRank[playerVsAI[i + 1, 1]]) >= 2) && (AIPlayerInfo.capacityRank[playerVsAI[i + 1, 0]] > AIPlayerInfo.capacityRank[playerVsAI[i + 1, 1]]))
                                {
                                    int temp = playerVsAI[i + 1, 0];
                                    playerVsAI[i + 1, 0] = playerVsAI[i + 1, 1];
                                    playerVsAI[i + 1, 1] = temp;
                                }
                            }
                        }
                        break;

                    case 1://16进8
                        {
                            // Same weak-opponent search as the quarter-final, but with a threshold
                            // of 10, over rows 1 to 15.
                            int weakRow = 1;
                            for (; weakRow < 16; weakRow++)
                            {
                                if ((AIPlayerInfo.capacityRank[playerVsAI[weakRow, 0]] >= 10))
                                {
                                    break;
                                }
                            }
                            if (weakRow < 16)
                            {
                                int temp = playerVsAI[1, 0];
                                playerVsAI[1, 0] = playerVsAI[weakRow, 0];
                                playerVsAI[weakRow, 0] = temp;
                            }
                            // x runs from 0 to 7 and merges 16 rows into 8.
                            for (int x = 0; x <= 7; x++)
                            {
                                playerVsAI[x, 0] = playerVsAI[2 * x, 0];
                                playerVsAI[x, 1] = playerVsAI[2 * x + 1, 0];
                                if ((x != 0) && (Mathf.Abs(AIPlayerInfo.capacityRank[playerVsAI[x, 0]] - AIPlayerInfo.capacityRank[playerVsAI[x, 1]]) >= 2) && (AIPlayerInfo.capacityRank[playerVsAI[x, 0]] > AIPlayerInfo.capacityRank[playerVsAI[x, 1]]))
                                {
                                    int temp = playerVsAI[x, 0];
                                    playerVsAI[x, 0] = playerVsAI[x, 1];
                                    playerVsAI[x, 1] = temp;
                                }
                            }
                        }
                        break;

                    case 2://8进4
                        {
                            // Same quarter-final step as the 1000 event's round 2.
                            int weakRow = 1;
                            for (; weakRow < 8; weakRow++)
                            {
                                if ((AIPlayerInfo.capacityRank[playerVsAI[weakRow, 0]] >= 5))
                                {
                                    break;
                                }
                            }
                            if (weakRow < 8)
                            {
                                int temp = playerVsAI[1, 0];
                                playerVsAI[1, 0] = playerVsAI[weakRow, 0];
                                playerVsAI[weakRow, 0] = temp;
                            }
                            for (int x = 0; x < 4; x++)
                            {
                                playerVsAI[x, 0] = playerVsAI[2 * x, 0];
                                playerVsAI[x, 1] = playerVsAI[2 * x + 1, 0];
                                if ((x != 0) && (Mathf.Abs(AIPlayerInfo.capacityRank[playerVsAI[x, 0]] - AIPlayerInfo.capacityRank[playerVsAI[x, 1]]) >= 2) && (AIPlayerInfo.capacityRank[playerVsAI[x, 0]] > AIPlayerInfo.capacityRank[playerVsAI[x, 1]]))
                                {
                                    int temp = playerVsAI[x, 0];
                                    playerVsAI[x, 0] = playerVsAI[x, 1];
                                    playerVsAI[x, 1] = temp;
                                }
                            }
                        }
                        break;

                    case 3://半决赛与1000比赛环境下代码一样
                        {
                            int index = UnityEngine.Random.Range(2, 5);
                            int semiFinalist1 = playerVsAI[1, 0];
                            int semiFinalist2 = playerVsAI[2, 0];
                            int semiFinalist3 = playerVsAI[3, 0];
                            if (index == 2)
                            {
                                playerVsAI[0, 1] = semiFinalist1;
                                playerVsAI[1, 0] = semiFinalist2;
                                playerVsAI[1, 1] = semiFinalist3;
                            }
                            else if (index == 3)
                            {
                                playerVsAI[0, 1] = semiFinalist2;
                                playerVsAI[1, 0] = semiFinalist1;
                                playerVsAI[1, 1] = semiFinalist3;
                            }
                            else
                            {
                                playerVsAI[0, 1] = semiFinalist3;
                                playerVsAI[1, 0] = semiFinalist1;
                                playerVsAI[1, 1] = semiFinalist2;
                            }
                            if (AIPlayerInfo.capacityRank[playerVsAI[1, 0]] > AIPlayerInfo.capacityRank[playerVsAI[1, 1]])
                            {
                                int temp = playerVsAI[1, 0];
                                playerVsAI[1, 0] = playerVsAI[1, 1];
                                playerVsAI[1, 1] = temp;
                            }
                        }
                        break;

                    case 4://决赛
                        playerVsAI[0, 1] = playerVsAI[1, 0];
                        break;
                }
                break;
        }
        int tourMode = GameData.readWorldTourMode();//当前巡回赛模式
        // The state is read after the draw is generated, so a saved draw replaces the generated
        // one.
        int currentState = GameData.readWorldTourSaveState(tourMode);


		
        // A state of -1 matches no case and keeps the generated draw; 0 maps to case 1 and 1 maps
        // to case 2.
        switch (currentState + 1)//状态为-1时会在灰色状态
        {
            case 1://中途退出时状态的保存
                // Fills worldTourSaveAIPLayers for this mode. Slots 0 to 15 go to column 0 and
                // slots 16 to 31 go to column 1, the same layout that SaveCurrentMatchInfo writes.
                GameData.readWorldTourSaveAIPlayers(tourMode);
                //读取保存的对手数组，存到二维数组里
                for (int i = 0; i < 16; i++)
                {
                    playerVsAI[i, 0] = GameData.worldTourSaveAIPLayers[tourMode, i];
                    playerVsAI[i, 1] = GameData.worldTourSaveAIPLayers[tourMode, i + 16];
                }
                // Finds the player's id anywhere in the table and swaps it into row 0, column 0.
                // If the id is not there, row and column stay 0 and the last write puts the old
                // value back.
                if (playerVsAI[0, 0] != playerId)
                {
                    int row = 0, column = 0;
                    for (int i = 0; i < 16; i++)
                    {
                        if (playerVsAI[i, 0] == playerId)
                        {
                            row = i;
                            column = 0;
                        }
                        if (playerVsAI[i, 1] == playerId)
                        {
                            row = i;
                            column = 1;
                        }
                    }
                    int temp = playerVsAI[0, 0];
                    playerVsAI[0, 0] = playerId;
                    playerVsAI[row, column] = temp;
                }
                // A true WorldTourMode entry restores the 1000-event round counter; false restores
                // the grand slam counter.
                if (GameRule.WorldTourMode[tourMode])
                {
                    GameRule.WT1000CurrentMatch = GameData.readWorldTourSaveCurrentMatchNumber(tourMode);//查看1000比赛是第几轮
                }
                else
                {
                    GameRule.GSCurrentMatch = GameData.readWorldTourSaveCurrentMatchNumber(tourMode);//查看Grand slim环境下是第几轮
                }
                break;

            case 2://lastGameState == 1  上次的比赛已经结束但还没有退出时
                GameData.readWorldTourSaveAIPlayers(tourMode);
                for (int i = 0; i < 16; i++)
                {
                    playerVsAI[i, 0] = GameData.worldTourSaveAIPLayers[tourMode, i];
                    playerVsAI[i, 1] = GameData.worldTourSaveAIPLayers[tourMode, i + 16];
                }
                if (playerVsAI[0, 0] != playerId)
                {
                    int row = 0, column = 0;
                    for (int i = 0; i < 16; i++)
                    {
                        if (playerVsAI[i, 0] == playerId)
                        {
                            row = i;
                            column = 0;
                        }
                        if (playerVsAI[i, 1] == playerId)
                        {
                            row = i;
                            column = 1;
                        }
                    }
                    int temp = playerVsAI[0, 0];
                    playerVsAI[0, 0] = playerId;
                    playerVsAI[row, column] = temp;
                }
                if (GameRule.WorldTourMode[tourMode])
                {
                    GameRule.WT1000CurrentMatch = GameData.readWorldTourSaveCurrentMatchNumber(tourMode);//1000比赛
                }
                else
                {
                    GameRule.GSCurrentMatch = GameData.readWorldTourSaveCurrentMatchNumber(tourMode);//grand slim 比赛模式
                }
                // Unlike state 0, state 1 also calls resetWorldTourSaveGameOption once the draw
                // and round are restored.
                GameData.resetWorldTourSaveGameOption(tourMode);
                break;
        }
    }

    //双方输赢对应加分
    private void AddScoresAndCoins()
    {
        // Awards points only on first rounds: each of the 16 entrants in rows 0 to 7 gets 90 in
        // the 1000 event, and each of the 32 in rows 0 to 15 gets 75 in the grand slam. Other
        // rounds add nothing. Scores are then saved, rankings are recomputed and the player's new
        // ranking is stored; coins are not changed.
        switch (GameRule.currentGameMode)
        {
            case GameRule.GameMode.WT_1000:
                switch (GameRule.WT1000CurrentMatch)
                {
                    case 1:
                        for (int i = 0; i < 8; i++)
                        {
                            GameData.AICurrentScores[playerVsAI[i, 0]] = GameData.AICurrentScores[playerVsAI[i, 0]] + 90;
                            GameData.AICurrentScores[playerVsAI[i, 1]] = GameData.AICurrentScores[playerVsAI[i, 1]] + 90;
                        }
                        break;
                }
                break;
            case GameRule.GameMode.GRAND_SLIM:
                switch (GameRule.GSCurrentMatch)
                {
                    case 0:
                        for (int i = 0; i < 16; i++)
                        {
                            GameData.AICurrentScores[playerVsAI[i, 0]] = GameData.AICurrentScores[playerVsAI[i, 0]] + 75;
                            GameData.AICurrentScores[playerVsAI[i, 1]] = GameData.AICurrentScores[playerVsAI[i, 1]] + 75;
                        }
                        break;
                }
                break;
        }
        GameData.saveAICurrentScores();
        GameData.ScoresSystemRanking();
        GameRule.playerAfterMatchRanking = GameData.scoresRanking[GameData.readChooseWhichPlayer()];//玩家世界排名
    }

    //app切换到后台时保存
    void OnApplicationPause(bool pauseStatus)
    {
        // pauseStatus is not read, so this runs both on pause and on resume. GameData is always
        // saved, and on a later round with state -1 the current match is stored as well.
        GameData.Save();
        // This is the first-round test negated.
        if ((GameRule.GSCurrentMatch != 0) || (GameRule.WT1000CurrentMatch != 1))
        {
            if (GameData.readWorldTourSaveState(GameData.readWorldTourMode()) == -1)
            {
                SaveCurrentMatchInfo();
            }
        }
    }

    //比赛进度保存
    public void SaveCurrentMatchInfo()
    {
        // Writes only while the state is -1. It sets the state to 0 first, so a second call
        // returns early.
        int index = GameData.readWorldTourMode();
        if (GameData.readWorldTourSaveState(index) != -1)//已报名
        {
            return;
        }
        GameData.saveWorldTourSaveState(index, 0);
        if (GameRule.WorldTourMode[index])
        {
            GameData.saveWorldTourSaveCurrentMatchNumber(index, GameRule.WT1000CurrentMatch);//lunci
        }
        else
        {
            GameData.saveWorldTourSaveCurrentMatchNumber(index, GameRule.GSCurrentMatch);//lunci
        }
        // The current opponent is stored on its own as well as inside the table.
        GameData.saveWorldTourSaveAINumber(index, playerVsAI[0, 1]);

        // Flattens the table: row i column 0 goes to slot i and column 1 goes to slot i + 16, so
        // row 3 column 1 lands in slot 19.
        for (int i = 0; i < 16; i++)
        {
            GameData.worldTourSaveAIPLayers[index, i] = playerVsAI[i, 0];
            GameData.worldTourSaveAIPLayers[index, i + 16] = playerVsAI[i, 1];
        }
        GameData.saveWorldTourSaveAIPlayers(index);
    }

    public void Hide()
    {
        SetButtonEnable(false);
        gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Enabling only refreshes the coin text; disabling does nothing.
    /// </summary>
    public void SetButtonEnable(bool enable)
    {
        if (enable)
        {
            coin.text = GameRule.GetCoinString(GameData.readPlayerSumCoin());
        }
    }



    private void UpdateMovieState()
    {
       
    }
}
