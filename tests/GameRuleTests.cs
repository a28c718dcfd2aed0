/*
 * Checks the deuce and advantage rule of GameRule.JudgeWinOneMatch by adding points from 3–3
 * through Point, which names the loser in fail_Player and credits the other side. The first point
 * gives advantage but not the game. Losing the advantage puts both scores back to 3. Two points in
 * a row return true and add one to the winner's game count.
 */
using Tennis;
using Xunit;

public class GameRuleTests : GameTest
{
	// the loser's opponent gets the point, then GameRule judges the game
	static bool Point (GameRule.failPlayer loser)
	{
		GameRule.fail_Player = loser;
		if (loser == GameRule.failPlayer.PLAYER) {
			GameInning.AI_player_scores++;
		} else {
			GameInning.player_scores++;
		}
		return GameRule.JudgeWinOneMatch ();
	}

	[Fact]
	public void AGameGoesThroughDeuceAndAdvantageToItsWinner ()
	{
		GameRule.isSetDetermineVictory = false;
		GameInning.player_scores = 3;
		GameInning.AI_player_scores = 3;
		GameInning.PlayerWinSmallInningNum = 0;
		GameInning.AIPlayerWinSmallInningNum = 0;

		Assert.False (Point (GameRule.failPlayer.PLAYER));
		Assert.Equal (4, GameInning.AI_player_scores);
		Assert.False (Point (GameRule.failPlayer.AI_PLAYER));
		Assert.Equal (3, GameInning.player_scores);
		Assert.Equal (3, GameInning.AI_player_scores);
		Assert.False (Point (GameRule.failPlayer.AI_PLAYER));
		Assert.True (Point (GameRule.failPlayer.AI_PLAYER));
		Assert.Equal (1, GameInning.PlayerWinSmallInningNum);
		Assert.Equal (0, GameInning.AIPlayerWinSmallInningNum);
	}
}
