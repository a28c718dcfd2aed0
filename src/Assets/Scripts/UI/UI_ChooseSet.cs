/*
 * Runs the tournament selection screen. Show receives the sibling screens it navigates to,
 * displays the coin total and fills the card list. The coin text refreshes in Update when the
 * static coinChange flag is raised. Next saves the chosen tournament and resets the match
 * counters. It picks the mode from GameRule.WorldTourMode and splits that tournament's prize pool
 * into per-place payouts. It then saves the court, ranks the scores, records the player's ranking,
 * opens the tour info screen and hides.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ChooseSet : MonoInstance<UI_ChooseSet>
{
	[HideInInspector]
	public UI_WorldTour uiWorldTour;

    [HideInInspector]
    public UI_Ranking uiRanking;

    public UI_ChooseSetList chooseSetList;
    public UI_Store_Creator uiStoreCreator;
	[HideInInspector]
	public UI_BuyCoin_Creator uiBuyCoin;
    public Text coin;

    /// <summary>
    /// Any code can raise this static flag. Update applies it once and clears it.
    /// </summary>
    public static bool coinChange = false;
	
    void Update()
    {
        if (coinChange)
        {
           
            coin.text = GameRule.GetCoinString(GameData.readPlayerSumCoin());
            coinChange = false;
        }
    }
	void addCoins(){
		coin.text = GameRule.GetCoinString(GameData.readPlayerSumCoin());
	}

    public void OnClick_Btn_Rigth()
    {
        
    }
    public void OnClick_Btn_Left()
    {
        // The left button asks the list for a MOVE_RIGHT run.
        chooseSetList.ClickedNextTexture(UI_ChooseSetList.runObject.MOVE_RIGHT);
    }

	public void Show(UI_WorldTour uiWorldTour1,UI_Ranking uiRanking1,UI_Store_Creator uiStoreCreator1,UI_BuyCoin_Creator uiBuyCoin1)
	{
		this.uiWorldTour  = uiWorldTour1;
        this.uiRanking = uiRanking1;
		this.uiStoreCreator = uiStoreCreator1;
		this.uiBuyCoin = uiBuyCoin1;

        coin.text = GameRule.GetCoinString(GameData.readPlayerSumCoin());
        gameObject.SetActiveRecursively(true);

        chooseSetList.Show();

	}
	public void Hide()
    {
		chooseSetList.Hide();
        // After deactivating, Hide calls hide on the parent's UI_Set_Creator component, so this
        // screen must sit directly under that creator.
        gameObject.SetActiveRecursively(false);

        (gameObject.transform.parent.gameObject.GetComponent("UI_Set_Creator") as UI_Set_Creator).hide();          
	}

    public void OnClick_back()
    {
        Hide();

        // If a player has already been chosen, Back returns to the main menu. Otherwise it returns
        // to the world tour screen.
        if (GameData.readHasChoosePlayer())
        {
            uiWorldTour.uiCtrl.uiMainMenu.show();
        }
        else
        {
            uiWorldTour.Show();
        }
    }

    public void OnClick_store()
    {
        Hide();
        uiStoreCreator.Show(UI_Store_Creator.WhichCall.WORLDTOUR);
    }

    public void OnClick_BuyCoin()
    { }

    public void OnClick_Cup()
    {
        Hide();
        uiRanking.Show();
    }

    public void OnClick_Next()
    {

        GameData.saveWorldTourMode(chooseSetList.chooseWorldTourNumber);
        // The Grand Slam counter starts at 0 and the WT 1000 counter at 1.
        GameRule.GSCurrentMatch = 0;
        GameRule.WT1000CurrentMatch = 1;

        // A true flag selects WT 1000. The payouts halve each round, using integer division. For
        // example, a pool of 4800 pays 1600, 800, 400, 200 and 100.
        if (GameRule.WorldTourMode[GameData.readWorldTourMode()])
        {
            if (GameRule.WorldTourMode[GameData.readWorldTourMode()])
            {
                GameRule.SaveGameMode(GameRule.GameMode.WT_1000);
                int tourSumCoin = GameRule.WorldTourSumCoin[GameData.readWorldTourMode()];
                GameRule.coinWTChampionPlace = tourSumCoin / 3;
                GameRule.coinWTSecondPlace = tourSumCoin / 6;
                GameRule.coinWTFourPlace = tourSumCoin / 12;
                GameRule.coinWTEightPlace = tourSumCoin / 24;
                GameRule.coinWTSixteenPlace = tourSumCoin / 48;
            }
        }
        else
        {
            GameRule.SaveGameMode(GameRule.GameMode.GRAND_SLIM);
            int tourSumCoin = GameRule.WorldTourSumCoin[GameData.readWorldTourMode()];

            // For the Grand Slam, a pool of 4800 pays 1200, 600, 300 and 150. The last two places
            // pay 14400/128 = 112 and 14400/256 = 56, with the fractions dropped.
            GameRule.coinGSChampionPlace = tourSumCoin / 4;
            GameRule.coinGSSecondPlace = tourSumCoin / 8;
            GameRule.coinGSFourPlace = tourSumCoin / 16;
            GameRule.coinGSEightPlace = (tourSumCoin) / 32;
            GameRule.coinGSSixteenPlace = (tourSumCoin * 3) / 128;
            GameRule.coinGSThirtyTwoPlace = (tourSumCoin * 3) / 256;
        }
        GameData.saveNumberOfCourt(GameRule.WorldTourGroud[GameData.readWorldTourMode()]);


        GameData.ScoresSystemRanking();

        // ScoresSystemRanking must run first so scoresRanking is current. The index is the saved
        // AI choice. Setting before and after to the same value means the ranking starts
        // unchanged.
        GameRule.playerBeforeMatchRanking = GameData.scoresRanking[GameData.readChooseWhichPlayer()];
        GameRule.playerAfterMatchRanking = GameRule.playerBeforeMatchRanking;

        uiWorldTour.uiTourInfo.Show();
        Hide();

    }
}
