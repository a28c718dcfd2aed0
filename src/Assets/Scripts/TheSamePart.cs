/*
 * Fills a match score panel from the static GameInning statistics and shows or hides it. Show
 * activates the panel, writes the opponent's name, prints set columns according to the game mode,
 * and formats serve and point figures; Hide deactivates it. GameInning and GameData must already
 * hold the match values when Show runs.
 */
using UnityEngine;
using Tennis;
using UnityEngine.UI;



public class TheSamePart : MonoBehaviour
{
	public Text guiSetsPlayer, guiSetsAI, scoresNameAI, guiName_Player, guiName_AI, guiFirstServe_Player, guiFirstServe_AI, guiAces_Player, guiAces_AI, 
		guiFastestServe_Player, guiFastestServe_AI, guiTotalPointsWon_Player, guiTotalPointsWon_AI, guiBreakPoint_Player, guiBreakPoint_AI;
	
	public GameObject objectPlayerSets, objectAISets;
	
	public GameObject objectPlayerVSAI;
	public Text textPlayerVSAI,textAIName;
	
	
	public void Show()
	{
		// The boy flag picks the man or girl name table, indexed by the current AI number;
		// textAIName repeats this lookup at 800.
		gameObject.SetActiveRecursively(true);
		if( GameData.readIsBoyPlaying() == true)
		{
			scoresNameAI.text = AIPlayerInfo.AI_Man_Name[GameData.readCurrentAINumber()];
		}
		else
		{
			scoresNameAI.text = AIPlayerInfo.AI_Girl_Name[GameData.readCurrentAINumber()];
		}
		guiName_AI.text = scoresNameAI.text;
		
		// curInning is the last set index printed, stepped back by one when both win counts are 0
		// (BO3 branch) or both 4 (BO5 branch).
		int curInning = GameInning.currentSetsNumber;
		//BO3
		if (GameData.readNumberOfGames() == false)
		{
			//比赛结束后，SetNumber会增加
			if (GameInning.AIPlayerWinSmallInningNum == 0 && GameInning.PlayerWinSmallInningNum == 0)
			{
				curInning -= 1;
			}
		}
		else//BO5
		{
			if (GameInning.AIPlayerWinSmallInningNum == 4 && GameInning.PlayerWinSmallInningNum == 4)
			{
				curInning -= 1;
			}
		}
		
		switch(GameRule.currentGameMode)
		{
		case GameRule.GameMode.GRAND_SLIM:
		case GameRule.GameMode.WT_1000:
			objectPlayerSets.SetActiveRecursively(true);
			objectAISets.SetActiveRecursively(true);
			objectPlayerVSAI.SetActiveRecursively(false);
			guiSetsAI.text = string.Empty;//抹掉
			guiSetsPlayer.text = string.Empty;
			// Example: curInning 1 prints sets 0 and 1, then "   -" for each index from 2 up to
			// SETS_LARGEST_NUMBER - 1, so both rows have the same number of columns.
			for (int i = 0; i <= curInning; i++)
			{
				guiSetsAI.text += "   " + GameInning.SetsStatistic_AI[i];
				guiSetsPlayer.text += "   " + GameInning.SetsStatistic_player[i];
			}
			for (int i = curInning + 1; i < GameInning.SETS_LARGEST_NUMBER; i++)
			{
				guiSetsAI.text += "   -";
				guiSetsPlayer.text += "   -";
			}
			break;
		case GameRule.GameMode.QUICK_PLAYER:
			objectPlayerSets.SetActiveRecursively(false);
			objectAISets.SetActiveRecursively(false);
			objectPlayerVSAI.SetActiveRecursively(true);
			// Quick mode shows only set 0, player first.
			textPlayerVSAI.text = GameInning.SetsStatistic_player[0] + "  :  "  +GameInning.SetsStatistic_AI[0];
			if( GameData.readIsBoyPlaying() == true)
			{
				textAIName.text = AIPlayerInfo.AI_Man_Name[GameData.readCurrentAINumber()];
			}
			else
			{
				textAIName.text = AIPlayerInfo.AI_Girl_Name[GameData.readCurrentAINumber()];
			}
			break;
		}
		
		//一发成功率
		if (GameInning.firstServeSum_player == 0)
		{
			// A zero attempt count shows "--", so no division by zero happens.
			guiFirstServe_Player.text = "--";
		}
		else
		{
			guiFirstServe_Player.text = (100 * GameInning.firstServeSuccess_player / GameInning.firstServeSum_player).ToString("F1") + "%";
		}
		if (GameInning.firstServeSum_AI == 0)
		{
			guiFirstServe_AI.text = "--";
		}
		else
		{
			guiFirstServe_AI.text = (100 * GameInning.firstServeSuccess_AI / GameInning.firstServeSum_AI).ToString("F1") + "%";
		}
		
		guiAces_Player.text = GameInning.aces_player.ToString();
		guiAces_AI.text = GameInning.aces_AI.ToString();
		
		guiFastestServe_Player.text = GameInning.serveFastest_player.ToString("F1") + "km/h";
		guiFastestServe_AI.text = GameInning.serveFastest_AI.ToString("F1") + "km/h";
		
		guiTotalPointsWon_Player.text = GameInning.TotalPointWon_player.ToString();
		guiTotalPointsWon_AI.text = GameInning.TotalPointWon_AI.ToString();
		
		guiBreakPoint_Player.text = GameInning.BreakPointsSuccess_player.ToString() + "/" + GameInning.BreakPointsSum_player.ToString();
		guiBreakPoint_AI.text = GameInning.BreakPointsSuccess_AI.ToString() + "/" + GameInning.BreakPointsSum_AI.ToString();
	}
	
	
	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}
}
