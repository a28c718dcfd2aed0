/*
 * Checks GameData's saved values, its world ranking and its World Tour reset. The round-trip facts
 * call EngineHost.ReloadPrefs and Init again, so what they assert is what a new start reads back
 * rather than what is still held in the arrays.
 */
using UnityEngine;
using Xunit;

public class GameDataTests : GameTest
{
	public GameDataTests ()
	{
		// The base constructor runs first and deletes the prefs file, so Init here starts from
		// GameData's first-run values.
		GameData.Init ();
	}

	[Fact]
	public void SavedValuesSurviveANewStart ()
	{
		GameData.savePlayerSumCoin (1234);
		// readMusic gives false after saveMusic(-1), so -1 is the off setting.
		GameData.saveMusic (-1);
		GameData.saveManRacketEquip (3, 2);
		GameData.AICurrentScores [9] = 5000;
		GameData.saveAICurrentScores ();
		GameData.worldTourSaveAIPLayers [5, 17] = 21;
		GameData.saveWorldTourSaveAIPlayers (5);
		GameData.Save ();

		EngineHost.ReloadPrefs ();
		GameData.Init ();
		Assert.Equal (1234, GameData.readPlayerSumCoin ());
		Assert.False (GameData.readMusic ());
		Assert.Equal (2, GameData.man_store_racket [3]);
		Assert.Equal (5000, GameData.AICurrentScores [9]);
		Assert.Equal (21, GameData.worldTourSaveAIPLayers [5, 17]);
	}

	[Fact]
	public void TheRankingOrdersThePlayersByTheirPointsFromTheFirst ()
	{
		GameData.AICurrentScores [20] = 100000;
		// worldRanking lists player indices from the most points down, and scoresRanking gives
		// each index its 1-based place. With 100000 points player 20 comes first, so
		// worldRanking[0] is 20 and scoresRanking[20] is 1; the loop checks the other 31 places
		// the same way.
		GameData.ScoresSystemRanking ();
		Assert.Equal (20, GameData.worldRanking [0]);
		Assert.Equal (1, GameData.scoresRanking [20]);
		for (int i = 1; i < 32; i++) {
			Assert.True (GameData.AICurrentScores [GameData.worldRanking [i - 1]] >= GameData.AICurrentScores [GameData.worldRanking [i]]);
			Assert.Equal (i + 1, GameData.scoresRanking [GameData.worldRanking [i]]);
		}
	}

	[Fact]
	public void ResetPutsTheTourPointsRankingsAndDrawsBackToTheFirstRun ()
	{
		// Copies of the first-run arrays, taken before anything is changed, are what the reset
		// must bring back.
		int[] firstScores = (int[])GameData.AICurrentScores.Clone ();
		int[] firstRanking = (int[])GameData.worldRanking.Clone ();
		GameData.AICurrentScores [31] = 100000;
		GameData.saveAICurrentScores ();
		GameData.saveScoresRankingBefore ();
		GameData.worldTourSaveAIPLayers [2, 0] = 9;
		GameData.saveWorldTourSaveAIPlayers (2);
		GameData.savePlayerSumCoin (777);

		GameData.ResetWorldTourGameData ();
		EngineHost.ReloadPrefs ();
		GameData.Init ();
		Assert.Equal (firstScores, GameData.readAICurrentScores ());
		Assert.Equal (firstRanking, GameData.readWorldRanking ());
		Assert.Equal (GameData.readRankingScores (), GameData.readScoresRankingBefore ());
		Assert.Equal (0, GameData.worldTourSaveAIPLayers [2, 0]);
		// The coin total is left out of the reset.
		Assert.Equal (777, GameData.readPlayerSumCoin ());
	}
}
