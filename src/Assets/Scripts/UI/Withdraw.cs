/*
 * A yes/no confirmation panel for leaving a match. Show records which screen opened it in the
 * static withdraw_call and picks which message texts stay visible for the game mode. Yes, in the
 * two tournament modes, first credits the coin prize for the round reached and then ends the
 * match. No hides the panel and restores whichever screen or game state opened it. Show must run
 * before either button so that withdraw_call names the right caller.
 */
using UnityEngine;

public class Withdraw : MonoBehaviour {
	
	public SingleGameOver uiSingleGameOver;
	public GamePause uiGamePause;
	
	public GameOver_UI uiGameOver;
	public AllGameOver uiAllGameOver;
	public QuickPlayGameOver uiQuickPlayOver;
	
	public GameObject objectText1;
	public GameObject objectText2;
	public GameObject objectText3;
		
	public enum WithdrawCall
	{
		SINGLE_GAME_OVER,
		GAME_PAUSE,
		GAME_ESCAPE,
	}
	
	/// <summary>
	/// Static, so it is shared by every instance and outlives the panel; it defaults to GAME_PAUSE
	/// until Show sets it.
	/// </summary>
	public static WithdrawCall withdraw_call = WithdrawCall.GAME_PAUSE;
	
	public void OnClick_Yes()
	{
		if(GameRule.currentGameMode==GameRule.GameMode.GRAND_SLIM
			||GameRule.currentGameMode==GameRule.GameMode.WT_1000)
    	{
    		GameRule.CalculateLeftScores();
			int thisLossCoin=0;    		
    		switch(GameRule.currentGameMode)
    		{
	    		case GameRule.GameMode.WT_1000:
	    			// WT_1000 rounds are numbered from 1 and Grand Slam rounds from 0; any
	    			// unlisted round number leaves thisLossCoin at 0.
	    			switch(GameRule.WT1000CurrentMatch)
	    			{
	    				case 1:
	    					thisLossCoin=GameRule.coinWTSixteenPlace;
	    					break;
	    				case 2:
	    					thisLossCoin=GameRule.coinWTEightPlace;
	    					break;
	    				case 3:
	    					thisLossCoin=GameRule.coinWTFourPlace;
	    					break;
	    				case 4:
	    					thisLossCoin=GameRule.coinWTSecondPlace;
	    					break;
	    				case 5:
	    					thisLossCoin=GameRule.coinWTChampionPlace;
	    					break;
	    			}
	    			break;
    			case GameRule.GameMode.GRAND_SLIM:
    				switch(GameRule.GSCurrentMatch)
	    			{
	    				case 0:
	    					thisLossCoin=GameRule.coinGSThirtyTwoPlace;
	    					break;
	    				case 1:
	    					thisLossCoin=GameRule.coinGSSixteenPlace;
	    					break;
	    				case 2:
	    					thisLossCoin=GameRule.coinGSEightPlace;
	    					break;
	    				case 3:
	    					thisLossCoin=GameRule.coinGSFourPlace;
	    					break;
	    				case 4:
	    					thisLossCoin=GameRule.coinGSSecondPlace;
	    					break;
	    				case 5:
	    					thisLossCoin=GameRule.coinGSChampionPlace;
	    					break;
	    			}
    				break;
    		}
    		
    		// Rounds to whole thousands by integer division, rounding up only when the remainder
    		// exceeds 400: 2500 becomes 3000, while 2400 becomes 2000.
    		if(thisLossCoin%1000>400)
    		{
    			thisLossCoin=(thisLossCoin+1000)/1000*1000;
    		}
    		else
    		{
    			thisLossCoin=thisLossCoin/1000*1000;
    		}
    		
    		// The value is already a multiple of 1000 here, so the second /1000*1000 leaves it
    		// unchanged.
    		GameData.savePlayerSumCoin(GameData.readPlayerSumCoin()+thisLossCoin/1000*1000);
    	}
		// All three callers lead to the same exit routine.
		switch(withdraw_call)
		{
			case WithdrawCall.SINGLE_GAME_OVER:
			case WithdrawCall.GAME_PAUSE:
			case WithdrawCall.GAME_ESCAPE:
				CallGamePauseWithdraw();
				break;
		}
	}
	
	public void OnClick_No()
	{
		Hide ();
		Back();
	}
	
	private void CallGamePauseWithdraw()
	{
		// In any other game mode nothing is hidden or shown, and the panel stays open.
		switch(GameRule.currentGameMode)
		{
			case GameRule.GameMode.WT_1000:
			case GameRule.GameMode.GRAND_SLIM:
				Hide();
				uiGamePause.Hide();
				uiSingleGameOver.Hide();
				uiAllGameOver.Show();
				break;
			case GameRule.GameMode.QUICK_PLAYER:
				UI_Control.loadMainFirstUI=UI_Control.loadFirstUI.FIRST_UI_QUICK_PLAY;;				
				Hide();
				uiGamePause.Hide();
				uiSingleGameOver.Hide();
				
				if(UI_Playing_Controller.instance!=null)
				{
					UI_Playing_Controller.instance.uiPlaying.Hide();
				}
				
				// Freezes the game; only the GAME_ESCAPE path in Back sets timeScale back to
				// GlobalDefine.timeScaleSpeed.
				Time.timeScale=0;
				GameRule.lastWinner=GameRule.failPlayer.AI_PLAYER;
				uiQuickPlayOver.Show();
				break;
		}		
	}
	
	private void Back()
	{
		switch(withdraw_call)
		{
			case WithdrawCall.SINGLE_GAME_OVER:
				uiSingleGameOver.Show();
				break;
			case WithdrawCall.GAME_PAUSE:
				uiGamePause.Show();
				break;
			case WithdrawCall.GAME_ESCAPE:
				// Escape paused play, so cancelling restores the speed and the game state saved
				// before the pause.
				uiGameOver.Hide();
				Time.timeScale=GlobalDefine.timeScaleSpeed;
				GameState.SetGameState(GameState.lastGameState);
				break;
		}	
	}
	
	public void Show(WithdrawCall currentWithdrawCall)
	{
		withdraw_call=currentWithdrawCall;
		gameObject.SetActiveRecursively(true);
		
		// Tournament modes hide the third text and quick play hides the first two; other modes
		// leave all three texts active.
		switch(GameRule.currentGameMode)
		{
			case GameRule.GameMode.WT_1000:
			case GameRule.GameMode.GRAND_SLIM:
				objectText3.active=false;
				break;
			case GameRule.GameMode.QUICK_PLAYER:
				objectText1.active=false;
				objectText2.active=false;
				break;
		}
	}
	
	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}
}
