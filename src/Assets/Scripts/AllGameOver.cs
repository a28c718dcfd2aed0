/*
 * Shows the end-of-tour results panel and then leaves the tour. Show freezes time and hides the
 * playing UI. It fills in the round reached, the ranking points and the prize money from the last
 * match number of the current tour mode. It then saves the tour state as -1 and switches the mode
 * to QUICK_PLAYER. OnClick_BackToWorldTour restores time and loads the main menu, set to open on
 * the world-tour screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class AllGameOver : MonoBehaviour {

	public Text textPointsEarned;
	public Text textPrizeMoney;
	public Text textWorldRanking;
	public Text textYouAre;

	/// <summary>
	/// Element 0 is shown only when the tour was won (match 5) and element 1 otherwise, so both
	/// must be assigned in the scene.
	/// </summary>
	public GameObject[] winArr;

	/// <summary>
	/// Time is restored before anything else because Show froze it. The main UI is told to open on
	/// the world-tour screen before the menu scene is loaded.
	/// </summary>
	public void OnClick_BackToWorldTour() {
		Time.timeScale = GlobalDefine.timeScaleSpeed;
		
		UI_Control.loadMainFirstUI = UI_Control.loadFirstUI.FIRST_UI_WORLD_TOUR;
		GameControl.UnloadResources();
		GameControl.LoadCurrentApplication(UI_Loading.LoadScene.mainMenu);
		Hide();
	}

	public void Show() {
		// Time stays frozen while the panel is up, until OnClick_BackToWorldTour restores
		// timeScale.
		Time.timeScale = 0;

		UI_Playing_Controller.instance.uiPlaying.Hide();
		gameObject.SetActiveRecursively(true);

		int coins = 0;

		// WT_1000 counts matches from 1 and GRAND_SLIM from 0. A match number with no case leaves
		// coins at 0 and the texts unchanged, so the prize shown is 0.
		switch (GameRule.currentGameMode) {
			case GameRule.GameMode.WT_1000:
				winArr[0].SetActive(GameRule.WT1000CurrentMatch == 5);
				winArr[1].SetActive(!(GameRule.WT1000CurrentMatch == 5));
				switch (GameRule.WT1000CurrentMatch) {
				case 1:
					coins = GameRule.coinWTSixteenPlace;
					textYouAre.text = "You are in first round!";
					textPointsEarned.text = "+" + 90.ToString();
					break;
				case 2:
					coins = GameRule.coinWTEightPlace;
					textYouAre.text = "You are the quarter final!";
					textPointsEarned.text = "+" + 180.ToString();
					break;
				case 3:
					coins = GameRule.coinWTFourPlace;
					textYouAre.text = "You are the semi-final!";
					textPointsEarned.text = "+" + 360.ToString();
					break;
				case 4:
					coins = GameRule.coinWTSecondPlace;
					textYouAre.text = "You are the runner-up!";
					textPointsEarned.text = "+" + 600.ToString();
					break;
				case 5:
					coins = GameRule.coinWTChampionPlace;
					textYouAre.text = "You are the champion!";
					textPointsEarned.text = "+" + 1000.ToString();
					break;
				}
				break;
					
			case GameRule.GameMode.GRAND_SLIM:
				winArr[0].SetActive(GameRule.GSCurrentMatch == 5);
				winArr[1].SetActive(!(GameRule.GSCurrentMatch == 5));
				switch (GameRule.GSCurrentMatch) {
				case 0:
					coins = GameRule.coinGSThirtyTwoPlace;
					textYouAre.text = "You are in first round!";
					textPointsEarned.text = "+" + 75.ToString();
					break;
				case 1:
					coins = GameRule.coinGSSixteenPlace;
					textYouAre.text = "You are in second round!";
					textPointsEarned.text = "+" + 150.ToString();
					break;
				case 2:
					coins = GameRule.coinGSEightPlace;
					textYouAre.text = "You are the quarter final!";
					textPointsEarned.text = "+" + 300.ToString();
					break;
				case 3:
					coins = GameRule.coinGSFourPlace;
					textYouAre.text = "You are the semi-final!";
					textPointsEarned.text = "+" + 600.ToString();
					textPrizeMoney.text = "+" + GameRule.coinGSFourPlace.ToString();
					break;
				case 4:
					coins = GameRule.coinGSSecondPlace;
					textYouAre.text = "You are the runner-up!";
					textPointsEarned.text = "+" + 1200.ToString();
					break;
				case 5:
					coins = GameRule.coinGSChampionPlace;
					textYouAre.text = "You are the champion!";
					textPointsEarned.text = "+" + 2000.ToString();
					break;
				}
				break;
		}

		// Rounds the prize to whole thousands, rounding up only when the remainder is above 400:
		// 12450 becomes 13000, while 12400 becomes 12000.
		if (coins % 1000 > 400) {
			coins = (coins + 1000) / 1000 * 1000;
		} else {
			coins = coins / 1000 * 1000; 
		}


		// This replaces any prize text written inside the switch.
		textPrizeMoney.text = "+" + GameRule.GetCoinString(coins);
		textWorldRanking.text = "rank " +
			GameRule.playerBeforeMatchRanking.ToString() + "+" + GameRule.playerAfterMatchRanking.ToString();

		// Runs after the texts are filled, so the panel still shows this run's result; -1 is
		// stored for the tour that GameData reports as selected.
		int worldTourIndex = GameData.readWorldTourMode();
		GameData.saveWorldTourSaveState(worldTourIndex, -1);

		// Any later read of currentGameMode sees QUICK_PLAYER, so the tour cases above no longer
		// match.
		GameRule.currentGameMode = GameRule.GameMode.QUICK_PLAYER;
	}

	public void Hide() {
		gameObject.SetActiveRecursively(false);
	}
}
