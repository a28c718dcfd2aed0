/*
 * Shows the result of a quick match and pays the prize. Show marks the winner, opens the panel
 * over the blurred background and shows the shared score part. For a player win it adds coins
 * according to the match length and saves them. Next Match restores the time scale, makes the main
 * menu open on quick play, unloads resources and loads the menu.
 */
using UnityEngine;
using UnityEngine.UI;

// The result panel of a quick match (inside GameOver_UI, beside GameFinish).
public class QuickPlayGameOver : MonoBehaviour {

	public GameOver_UI uiGameOver;
	public GameObject[] guiWhoWin;
	public Text textPrize;

	public void OnClick_Next_Match()
	{
		Time.timeScale = GlobalDefine.timeScaleSpeed;

		UI_Control.loadMainFirstUI = UI_Control.loadFirstUI.FIRST_UI_QUICK_PLAY;
		GameControl.UnloadResources();
		GameControl.LoadCurrentApplication(UI_Loading.LoadScene.mainMenu);

		Hide();
	}

	public void Show()
	{
		switch (GameRule.lastWinner)
		{
			case GameRule.failPlayer.PLAYER:    this.guiWhoWin[0].GetComponent<Image>().enabled = true;  this.guiWhoWin[1].GetComponent<Image>().enabled = false; break;
			case GameRule.failPlayer.AI_PLAYER: this.guiWhoWin[0].GetComponent<Image>().enabled = false; this.guiWhoWin[1].GetComponent<Image>().enabled = true;  break;
		}

		gameObject.SetActiveRecursively(true);
		uiGameOver.backGroundFuzzy.active = true;

		//the score (TheSamePart's quick-play layout)
		uiGameOver.uiSamePart.Show();

		//prize of a won match: 1, 3 or 5 games
		int coins = 0;
		// A lost match, or a set count other than 1, 3 or 5, pays and saves nothing, but "+" and
		// the string for zero coins are still shown.
		if (GameRule.lastWinner == GameRule.failPlayer.PLAYER)
		{
			switch (GameRule.quickPlayerSetNumber)
			{
				case 1: coins = GameRule.quickPlayAddMoney[0]; break;
				case 3: coins = GameRule.quickPlayAddMoney[1]; break;
				case 5: coins = GameRule.quickPlayAddMoney[2]; break;
			}
		}
		if (coins > 0)
		{
			GameData.savePlayerSumCoin(GameData.readPlayerSumCoin() + coins);
			GameData.Save();
		}
		textPrize.text = "+" + GameRule.GetCoinString(coins);
	}

	public void Hide()
	{
		uiGameOver.theSamePart.SetActiveRecursively(false);
		uiGameOver.backGroundFuzzy.active = false;
		gameObject.SetActiveRecursively(false);
	}

}
