/*
 * Holds the tennis scoring rules as static state shared across the game: which side serves and
 * from where, where a serve should land, how points become games, games become sets and sets
 * become a match, and how tournament ranking scores go to the AI players. A point is settled by
 * setting fail_Player to the side that lost it and then calling CountPlayerAndAIplayerScores. That
 * method adds the point to GameInning's counters, then asks JudgeWinOneMatch, JudgeWinBigMatch and
 * JudgeWinTheGame in that order whether a game, set or match has ended. Each judge both answers
 * and changes counters (game counts, set counts, lastWinner, the tie-break flag), so each must run
 * once per point and in that order. isSetDetermineVictory switches the counting and serving
 * methods between normal games and a tie-break. When the user loses a tournament match,
 * CalculateLeftScores finishes the bracket for the AI players, and GetCoinString formats money
 * with thousands separators.
 */
using UnityEngine;
using Tennis;

public class GameRule
{

    

    /// <summary>
    /// Every field and method of the class is static, so an instance made here holds no state of
    /// its own.
    /// </summary>
    public GameRule()
	{
	}



    /// <summary>
    /// Ranking scores for each finishing place in world tour (WT) and Grand Slam (GS) events;
    /// CountPlayerAndAIplayerScores adds a round's value to AI players as the user wins rounds, and
    /// CalculateLeftScores adds each place's value minus the value already credited for the round
    /// in which the user lost.
    /// </summary>
    public const int scoresWTChampionPlace = 1000;

    //世界巡回赛 亚军分数
    public const int scoresWTSecondPlace = 600;

    //世界巡回赛季军分数
    public const int scoresWTFourPlace = 360;

    //世界巡回赛 四强分数
    public const int scoresWTEightPlace = 180;

    //世界巡回赛 八强分数
    public const int scoresWTSixteenPlace = 90;

    //大满贯赛事 冠军分数
    public const int scoresGSChampionPlace = 2000;

    //大满贯赛事 亚军分数
    public const int scoresGSSecondPlace = 1200;

    //大满贯赛事 季军分数
    public const int scoresGSFourPlace = 600;

    //大满贯赛事 四强分数
    public const int scoresGSEightPlace = 300;

    //大满贯赛事 八强分数
    public const int scoresGSSixteenPlace = 150;

    /// <summary>
    /// Grand Slam first-round score: the GS win branch with GSCurrentMatch 0 adds it to 16 AI
    /// entries, and CalculateLeftScores subtracts it from each place's value when the user loses in
    /// that round.
    /// </summary>
    public const int scoresGSThirtyTwoPlace = 75;

    /// <summary>
    /// Used in fail_Player to name the side that lost the current point, and reused in lastWinner
    /// to name the side that won the match.
    /// </summary>
    public enum failPlayer
    {
        PLAYER = 0,
        AI_PLAYER
    };

    //Debug游戏结束面板是否显示 
    public static bool shouldShowGameOver = false;

    //当前发球区域
    public enum servePlace
    {
        /// <summary>
        /// Places 1 and 2 are the AI's serving pair and places 3 and 4 the user's: SetServePlace
        /// only toggles inside the current server's pair, and GetDestinationPoint maps 1 and 2 to
        /// Bottom points and 3 and 4 to Top points of TennisSpace.
        /// </summary>
        SERVE_PLACE_1_RIGHT,
        SERVE_PLACE_2_LEFT,
        SERVE_PLACE_3_LEFT,
        SERVE_PLACE_4_RIGHT
    };

    /// <summary>
    /// Starts on 4 RIGHT, the same place the tie-break rule in SetServePlace gives a user serving
    /// at zero points, matching serve_player starting as PLAYER.
    /// </summary>
    public static servePlace serve_place = servePlace.SERVE_PLACE_4_RIGHT;



    //获取落球区域
    public static Vector3 GetDestinationPoint()
    {
        // Each landing point is the midpoint of two TennisSpace points; for example place 1 gives
        // (middleSecondBottom + rightSecondBottom) / 2. Only serve_place is read, so the result
        // follows whatever SetServePlace, CountPlayerAndAIplayerScores or a direct assignment last
        // left there.
        switch (serve_place)
        {
            case servePlace.SERVE_PLACE_1_RIGHT:
                return (TennisSpace.middleSecondBottom + TennisSpace.rightSecondBottom) / 2;
            case servePlace.SERVE_PLACE_2_LEFT:
                return (TennisSpace.middleSecondBottom + TennisSpace.leftSecondBottom) / 2;
            case servePlace.SERVE_PLACE_3_LEFT:
                return (TennisSpace.rightSecondTop + TennisSpace.middleSecondTop) / 2;
            case servePlace.SERVE_PLACE_4_RIGHT:
                return (TennisSpace.leftSecondTop + TennisSpace.middleSecondTop) / 2;
            default:
                break;

        }

        // Reached only when serve_place holds a value outside the four named members, for example
        // one cast from an integer.
        return Vector3.zero;

    }

    //给AI发球
    public enum servePlayer
    {
        PLAYER = 0,
        AI_PLAYER
    };

    /// <summary>
    /// Side serving now. Every change in this file goes through ChangeServePlayer, which also moves
    /// the serve marker in Playing_UI.
    /// </summary>
    public static servePlayer serve_player = servePlayer.PLAYER;

    public static servePlayer firstServePlayer = servePlayer.PLAYER;

    //决定分数谁失败
    public static failPlayer fail_Player = failPlayer.PLAYER;

    /// <summary>
    /// Winner of the finished match: JudgeWinTheGame writes it for tournaments and JudgeWinBigMatch
    /// writes it in quick play; CountPlayerAndAIplayerScores reads it to choose rewards and the
    /// sound.
    /// </summary>
    public static failPlayer lastWinner = failPlayer.PLAYER;

    /*********  国际线网赛制  *******************************/

    /*
    * 根据当前局面来设置该谁发球 select serve place
    */
    public static int currentServeFailNum = 0;


    //设置发球的位置SetGamePlace and whitch player serve
    public static void SetServePlace()
    {
        // A new serve sequence starts here, so the fault count read by ServeFailRestartServe goes
        // back to zero.
        currentServeFailNum = 0;
        // In a normal game the server never changes here, only the side alternates between points;
        // the server is swapped by CountPlayerAndAIplayerScores when a game ends.
        if (isSetDetermineVictory == false)
        {
            switch (serve_player)
            {
                case servePlayer.AI_PLAYER:
                    {
                        switch (serve_place)
                        {
                            case servePlace.SERVE_PLACE_1_RIGHT:
                                // AI pair toggles 1 and 2; a place outside the pair, such as 3 or
                                // 4, matches no case and is left unchanged.
                                serve_place = servePlace.SERVE_PLACE_2_LEFT;
                                break;
                            case servePlace.SERVE_PLACE_2_LEFT:
                                serve_place = servePlace.SERVE_PLACE_1_RIGHT;
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case servePlayer.PLAYER:
                    {
                        switch (serve_place)
                        {
                            case servePlace.SERVE_PLACE_3_LEFT:
                                // User pair toggles 3 and 4 in the same way; places 1 and 2 are
                                // left as they are.
                                serve_place = servePlace.SERVE_PLACE_4_RIGHT;
                                break;
                            case servePlace.SERVE_PLACE_4_RIGHT:
                                serve_place = servePlace.SERVE_PLACE_3_LEFT;
                                break;
                            default:
                                break;
                        }
                    }
                    break;
            }
        }
        else
        {
            // In a tie-break the point total picks the pattern: at 0 the server starts on the
            // right, after every odd total the server changes and starts on the left, after every
            // even total the same server moves to the other side. Example from 6-6 in games: total
            // 0 user on place 4, total 1 AI takes over on place 2, total 2 AI moves to place 1,
            // total 3 user takes over on place 3.
            switch (GameInning.AI_player_scores + GameInning.player_scores)
            {
                case 0:
                    {
                        switch (serve_player)
                        {
                            case servePlayer.PLAYER:
                                // First tie-break point: whoever serves starts from the right
                                // place of their own pair (4 for the user, 1 for the AI).
                                serve_place = servePlace.SERVE_PLACE_4_RIGHT;
                                break;
                            case servePlayer.AI_PLAYER:
                                serve_place = servePlace.SERVE_PLACE_1_RIGHT;
                                break;
                        }
                    }
                    break;
                // Totals stay at 13 or below, because JudgeWinOneMatch turns 7-7 into 6-6 and ends
                // the tie-break at 8-6 or at 7 against 5 or less; a larger total would match no
                // case and leave server and side unchanged.
                case 1:
                case 3:
                case 5:
                case 7:
                case 9:
                case 11:
                case 13:
                    {
                        switch (serve_player)
                        {
                            case servePlayer.PLAYER:
                                // ChangeServePlayer is used so the UI marker follows the new
                                // server; the new server begins on the left place of their pair.
                                ChangeServePlayer(servePlayer.AI_PLAYER);
                                serve_place = servePlace.SERVE_PLACE_2_LEFT;
                                break;
                            case servePlayer.AI_PLAYER:
                                ChangeServePlayer(servePlayer.PLAYER);
                                serve_place = servePlace.SERVE_PLACE_3_LEFT;
                                break;
                        }
                    }
                    break;
                // Even totals keep the server and only swap their side, for example 2 becomes 1 or
                // 3 becomes 4.
                case 2:
                case 4:
                case 6:
                case 8:
                case 10:
                case 12:
                    {
                        switch (serve_place)
                        {
                            case servePlace.SERVE_PLACE_1_RIGHT:
                                serve_place = servePlace.SERVE_PLACE_2_LEFT;
                                break;
                            case servePlace.SERVE_PLACE_2_LEFT:
                                serve_place = servePlace.SERVE_PLACE_1_RIGHT;
                                break;
                            case servePlace.SERVE_PLACE_3_LEFT:
                                serve_place = servePlace.SERVE_PLACE_4_RIGHT;
                                break;
                            case servePlace.SERVE_PLACE_4_RIGHT:
                                serve_place = servePlace.SERVE_PLACE_3_LEFT;
                                break;
                        }
                    }
                    break;
            }
        }


    }

  

    /**
   * 发球失败，如果发球失败连记两次，则失去 fail scores
   * 如果未失去积分，则重发接球
   * serve one more time
   */
    public static void ServeFailRestartServe()
    {
        // The count is raised outside this method. With 0 or 1 recorded faults the same server
        // serves again; at 2 or more the server loses the point.
        if (currentServeFailNum < 2)
        {
            //serve again
            GameState.SetGameState(GameState.gameState.GAME_BEGIN_SERVE);
        }
        else
        {
            // The server is made the point's loser, so when CountPlayerAndAIplayerScores next runs
            // the point goes to the receiver.
            switch (serve_player)
            {
                case servePlayer.PLAYER:
                    fail_Player = failPlayer.PLAYER;
                    break;
                case servePlayer.AI_PLAYER:
                    fail_Player = failPlayer.AI_PLAYER;
                    break;
            }
            // Ends the rally state rather than serving again; the fault count stays as it is until
            // SetServePlace resets it.
            GameState.SetGameState(GameState.gameState.GAME_OVER);
        }

    }



    /// <summary>
    /// Scores one finished point; fail_Player must already name the loser. In order: break-point
    /// statistics from the score before the point, the point itself, then the game, set and match
    /// checks with their resets and rewards and a server swap after a game, or else the break, set
    /// or match point banner, and last a sound chosen from outcome.
    /// </summary>
    public static void CountPlayerAndAIplayerScores()
    {

        // outcome drives the sound at the end: -3 AI won a point, 0 user won a point or game, -2
        // AI won a game, -1 AI won the match, 1 user won the match or a tournament round, 2 user
        // won the tournament. It is shifted by 2 there, so -3 becomes -1 and plays nothing.
        int outcome = -3;
        // These statistics use the score before the point is added. At 3-1 in points the leader
        // has two chances, so winning the point counts two chances and two successes, while losing
        // it counts one chance and leads to 3-2; at 3-2 either result counts one chance. Example:
        // AI leads 3-1, user wins the point (+1 chance, 3-2), AI wins the next (+1 chance, +1
        // success).
        if (isSetDetermineVictory == false)
        {
            if (GameInning.AI_player_scores == 3)
            {
                if (GameInning.player_scores == 1)
                {
                    if (GameRule.fail_Player == failPlayer.PLAYER)
                    {
                        GameInning.BreakPointsSum_AI += 2;
                        GameInning.BreakPointsSuccess_AI += 2;
                    }
                    else
                    {
                        GameInning.BreakPointsSum_AI += 1;
                        // When the leader loses the point the success count keeps its value and
                        // only the chance count rises.
                        GameInning.BreakPointsSuccess_AI = GameInning.BreakPointsSuccess_AI;
                    }
                }
                else if (GameInning.player_scores == 2)
                {
                    if (GameRule.fail_Player == failPlayer.PLAYER)
                    {
                        GameInning.BreakPointsSum_AI += 1;
                        GameInning.BreakPointsSuccess_AI += 1;
                    }
                    else
                    {
                        GameInning.BreakPointsSum_AI += 1;
                        GameInning.BreakPointsSuccess_AI = GameInning.BreakPointsSuccess_AI;
                    }
                }
            }
            // Same accounting for the user leading 3-1 or 3-2, credited when the AI lost the
            // point.
            if (GameInning.player_scores == 3)
            {
                if (GameInning.AI_player_scores == 1)
                {
                    if (GameRule.fail_Player == failPlayer.AI_PLAYER)
                    {
                        GameInning.BreakPointsSum_player += 2;
                        GameInning.BreakPointsSuccess_player += 2;
                    }
                    else
                    {
                        GameInning.BreakPointsSum_player += 1;
                        GameInning.BreakPointsSuccess_player = GameInning.BreakPointsSuccess_player;
                    }
                }
                else if (GameInning.AI_player_scores == 2)
                {
                    if (GameRule.fail_Player == failPlayer.AI_PLAYER)
                    {
                        GameInning.BreakPointsSum_player += 1;
                        GameInning.BreakPointsSuccess_player += 1;
                    }
                    else
                    {
                        GameInning.BreakPointsSum_player += 1;
                        GameInning.BreakPointsSuccess_player = GameInning.BreakPointsSuccess_player;
                    }
                }
            }

        }
        else
        {
            // In a tie-break the same accounting applies at 6-4 and 6-5, one point short of the
            // 7-4 or 7-5 that JudgeWinOneMatch accepts as a win.
            if (GameInning.AI_player_scores == 6)
            {
                if (GameInning.player_scores == 4)
                {
                    if (GameRule.fail_Player == failPlayer.PLAYER)
                    {
                        GameInning.BreakPointsSum_AI += 2;
                        GameInning.BreakPointsSuccess_AI += 2;
                    }
                    else
                    {
                        GameInning.BreakPointsSum_AI += 1;
                        GameInning.BreakPointsSuccess_AI = GameInning.BreakPointsSuccess_AI;
                    }
                }
                else if (GameInning.player_scores == 5)
                {
                    if (GameRule.fail_Player == failPlayer.PLAYER)
                    {
                        GameInning.BreakPointsSum_AI += 1;
                        GameInning.BreakPointsSuccess_AI += 1;
                    }
                    else
                    {
                        GameInning.BreakPointsSum_AI += 1;
                        GameInning.BreakPointsSuccess_AI = GameInning.BreakPointsSuccess_AI;
                    }
                }
            }
            if (GameInning.player_scores == 6)
            {
                if (GameInning.AI_player_scores == 4)
                {
                    if (GameRule.fail_Player == failPlayer.AI_PLAYER)
                    {
                        GameInning.BreakPointsSum_player += 2;
                        GameInning.BreakPointsSuccess_player += 2;
                    }
                    else
                    {
                        GameInning.BreakPointsSum_player += 1;
                        GameInning.BreakPointsSuccess_player = GameInning.BreakPointsSuccess_player;
                    }
                }
                else if (GameInning.AI_player_scores == 5)
                {
                    if (GameRule.fail_Player == failPlayer.AI_PLAYER)
                    {
                        GameInning.BreakPointsSum_player += 1;
                        GameInning.BreakPointsSuccess_player += 1;
                    }
                    else
                    {
                        GameInning.BreakPointsSum_player += 1;
                        GameInning.BreakPointsSuccess_player = GameInning.BreakPointsSuccess_player;
                    }
                }
            }
        }
        // The point goes to the side that did not lose it; the TotalPointWon counters keep a
        // running total that nothing in this file resets.
        switch (GameRule.fail_Player)
        {
            case GameRule.failPlayer.PLAYER:
                GameInning.AI_player_scores++;
                GameInning.TotalPointWon_AI++;
                break;
            case GameRule.failPlayer.AI_PLAYER:
                // outcome 0 marks a user point and stays 0 if that point also wins a game, so a
                // user game plays the same sound as a user point.
                outcome = 0;
                GameInning.player_scores++;
                GameInning.TotalPointWon_player++;
                break;
        }
        // JudgeWinOneMatch also adds the game to the winner's game count and may rewrite 4-4 as
        // 3-3 or 7-7 as 6-6, so it must run after the point has been added.
        if (JudgeWinOneMatch())
        {

            switch (GameRule.fail_Player)
            {
                case GameRule.failPlayer.AI_PLAYER:
                    break;
                case GameRule.failPlayer.PLAYER:
                    // -2 means the AI won the game; the match result below replaces it when the
                    // match also ends.
                    outcome = -2;
                    break;
            }

            // Point counters restart for the next game before the set check, which reads only game
            // counts.
            GameInning.AI_player_scores = 0;
            GameInning.player_scores = 0;

            // JudgeWinBigMatch adds the set to the winner's set count when it returns true and may
            // turn on the tie-break flag when it returns false, so it runs once per finished game.
            if (JudgeWinBigMatch())
            {
                //第currentInning局赢得   得分具体设置
                GameInning.SetsStatistic_player[GameInning.currentSetsNumber] = GameInning.PlayerWinSmallInningNum;
                GameInning.SetsStatistic_AI[GameInning.currentSetsNumber] = GameInning.AIPlayerWinSmallInningNum;
                // The finished set's final game counts are stored at the current index before the
                // index moves on; for example a 6-3 set is stored at index 0 and the next set uses
                // index 1.
                GameInning.currentSetsNumber++;
                GameOver_UI.currentGameOverMode = GameOver_UI.ShowGameOverMode.SINGLE_GAME_OVER;

                // A tie-break ends with its set, so the next set starts with normal games.
                isSetDetermineVictory = false;
                // Game counts restart by mode; WT_1000 falls through to the GRAND_SLIM code, and
                // TRANNING matches no case, so its counts are left as they are.
                switch (GameRule.currentGameMode)
                {
                    case GameRule.GameMode.WT_1000:

                    case GameRule.GameMode.GRAND_SLIM:
                        // When GameData.readNumberOfGames() is true the next set starts at 4-4 in
                        // games, so two more games at most can reach 6-4; otherwise it starts at
                        // 0-0.
                        if (GameData.readNumberOfGames() == true)
                        {
                            GameInning.AIPlayerWinSmallInningNum = 4;
                            GameInning.PlayerWinSmallInningNum = 4;
                        }
                        else
                        {
                            GameInning.AIPlayerWinSmallInningNum = 0;
                            GameInning.PlayerWinSmallInningNum = 0;
                        }
                        break;
                    case GameRule.GameMode.QUICK_PLAYER:
                        GameInning.AIPlayerWinSmallInningNum = 0;
                        GameInning.PlayerWinSmallInningNum = 0;
                        break;
                }
                // JudgeWinTheGame sets lastWinner for tournaments; in quick play it returns true
                // at once and lastWinner was already set by JudgeWinBigMatch.
                if (JudgeWinTheGame())
                {
                    // Starts false and becomes true only when the user's tournament run ends,
                    // either by winning the final or by any tournament loss; quick play leaves it
                    // false.
                    shouldShowGameOver = false;

                    //显示胜利界面

                    switch (GameRule.currentGameMode)
                    {
                        case GameMode.WT_1000:
                            switch (GameRule.lastWinner)
                            {
                                case failPlayer.PLAYER:
                                    outcome = 1;
                                    // Each handled round index credits that round's score to the
                                    // column-0 AI of the first rows of UI_TourInfo.playerVsAI and
                                    // then advances the index; index 0 or anything above 4 matches
                                    // no case, so nothing is credited and the index stays.
                                    switch (WT1000CurrentMatch)
                                    {
                                        case 1:
                                            for (int i = 0; i < 8; ++i)
                                            {
                                                GameData.AICurrentScores[UI_TourInfo.playerVsAI[i, 0]] += GameRule.scoresWTSixteenPlace;
                                            }
                                            // Example: round 1 credits 90 to the first 8 rows,
                                            // round 2 credits 180 to the first 4.
                                            WT1000CurrentMatch++;

                                            break;

                                        case 2:
                                            for (int i = 0; i < 4; ++i)
                                            {
                                                GameData.AICurrentScores[UI_TourInfo.playerVsAI[i, 0]] += GameRule.scoresWTEightPlace;
                                            }
                                            WT1000CurrentMatch++;
                                            break;
                                        case 3:
                                            for (int i = 0; i < 2; ++i)
                                            {
                                                // Round 3 credits 240 to the first 2 rows, then
                                                // records the tournament as passed and saves
                                                // GameData before the final.
                                                GameData.AICurrentScores[UI_TourInfo.playerVsAI[i, 0]] += 240;
                                            }
                                            WT1000CurrentMatch++;
                                            GameData.saveWorldTourHasPass(GameData.readWorldTourMode());
                                            GameData.Save();
                                            break;
                                        case 4:
                                            // Round 4 is the final: the title is saved and row 0's
                                            // AI gets 400, which equals scoresWTChampionPlace
                                            // minus scoresWTSecondPlace, the same top-up
                                            // CalculateLeftScores gives at round 4.
                                            GameData.saveWorldTourWinChampion(GameData.readWorldTourMode());
                                            GameData.AICurrentScores[UI_TourInfo.playerVsAI[0, 0]] += 400;
                                            WT1000CurrentMatch++;
                                            outcome = 2;
                                            // outcome 2 selects the champion sound, and the run is
                                            // over.
                                            shouldShowGameOver = true;
                                            break;

                                    }
                                    break;
                                case failPlayer.AI_PLAYER:
                                    // A loss ends the run: CalculateLeftScores gives the remaining
                                    // AI players their bracket scores and updates
                                    // playerAfterMatchRanking.
                                    outcome = -1;
                                    CalculateLeftScores();
                                    shouldShowGameOver = true;

                                    break;
                            }
                            break;


                        case GameMode.GRAND_SLIM:

                            switch (lastWinner)
                            {
                                case failPlayer.PLAYER:
                                    outcome = 1;
                                    // Grand Slam rounds start at index 0 and have one more round
                                    // than the world tour; the credited rows halve each round: 16,
                                    // 8, 4, 2, then the final. GSCurrentMatch starts at -1, which
                                    // matches no case here.
                                    switch (GSCurrentMatch)
                                    {
                                        case 0:
                                            for (int i = 0; i < 16; ++i)
                                            {
                                                GameData.AICurrentScores[UI_TourInfo.playerVsAI[i, 0]] += GameRule.scoresGSThirtyTwoPlace;
                                            }
                                            GSCurrentMatch++;
                                            break;

                                        case 1:

                                            for (int i = 0; i < 8; ++i)
                                            {
                                                GameData.AICurrentScores[UI_TourInfo.playerVsAI[i, 0]] += GameRule.scoresGSSixteenPlace;
                                            }
                                            GSCurrentMatch++;
                                            break;

                                        case 2:
                                            for (int i = 0; i < 4; ++i)
                                            {
                                                GameData.AICurrentScores[UI_TourInfo.playerVsAI[i, 0]] += GameRule.scoresGSEightPlace;
                                            }
                                            GSCurrentMatch++;
                                            break;
                                        case 3:
                                            for (int i = 0; i < 2; ++i)
                                            {
                                                GameData.AICurrentScores[UI_TourInfo.playerVsAI[i, 0]] += GameRule.scoresGSFourPlace;
                                            }
                                            GSCurrentMatch++;
                                            // As in the world tour, passing round 3 records the
                                            // tournament as passed and saves before the final.
                                            GameData.saveWorldTourHasPass(GameData.readWorldTourMode());
                                            GameData.Save();
                                            break;
                                        case 4:
                                            GameData.saveWorldTourWinChampion(GameData.readWorldTourMode());
                                            // 800 equals scoresGSChampionPlace minus
                                            // scoresGSSecondPlace, the same top-up
                                            // CalculateLeftScores gives at round 4.
                                            GameData.AICurrentScores[UI_TourInfo.playerVsAI[0, 0]] += 800;

                                            GSCurrentMatch++;
                                            outcome = 2;
                                            shouldShowGameOver = true;

                                            break;

                                    }
                                    break;
                                case failPlayer.AI_PLAYER:
                                    outcome = -1;
                                    CalculateLeftScores();
                                    shouldShowGameOver = true;
                                    break;
                            }

                            break;

                        // Quick play gives no ranking scores; outcome only selects the win or loss
                        // sound.
                        case GameMode.QUICK_PLAYER:
                            switch (lastWinner)
                            {
                                case failPlayer.PLAYER:
                                    outcome = 1;
                                    break;
                                case failPlayer.AI_PLAYER:
                                    outcome = -1;
                                    break;
                            }
                            break;
                    }

                    // AI scores are saved in every mode, then the user's ranking is read from
                    // GameData.scoresRanking at the index of the chosen player.
                    GameData.saveAICurrentScores();
                    int curPlayerIndex = GameData.readChooseWhichPlayer();
                    playerAfterMatchRanking = GameData.scoresRanking[curPlayerIndex];

                    if (shouldShowGameOver == true)
                        GameOver_UI.currentGameOverMode = GameOver_UI.ShowGameOverMode.ALL_GAME_OVER;



                    // Set counts restart for a later match, input is turned off and the game moves
                    // to GAME_BEFORE_FINISH; the over mode written last is GAME_OVER.
                    GameInning.AIPlayerWinBigInningNum = 0;
                    GameInning.PlayerWinBigInningNum = 0;
                    GameLogic.inputEnable = false;

                    GameState.SetGameState(GameState.gameState.GAME_BEFORE_FINISH);
                    GameOver_UI.currentGameOverMode = GameOver_UI.ShowGameOverMode.GAME_OVER;

                }

            }
            else
            {
                // When the set goes on, the current set's running game count is written at
                // currentSetsNumber so it can be shown; a negative index is first raised to 0 so
                // the write doesn't use it.
                if (GameInning.currentSetsNumber <= -1)
                {
                    GameInning.currentSetsNumber = 0;
                }
                GameInning.SetsStatistic_player[GameInning.currentSetsNumber] = GameInning.PlayerWinSmallInningNum;
                GameInning.SetsStatistic_AI[GameInning.currentSetsNumber] = GameInning.AIPlayerWinSmallInningNum;
                GameOver_UI.currentGameOverMode = GameOver_UI.ShowGameOverMode.SINGLE_GAME_OVER;
            }

            // Servers swap after every finished game, including the last game of a set or match.
            // The new server starts on a LEFT place; if SetServePlace runs before the next serve
            // outside a tie-break, it flips that to the server's RIGHT place (2 to 1, 3 to 4).
            switch (serve_player)
            {
                case servePlayer.AI_PLAYER:
                    ChangeServePlayer(servePlayer.PLAYER);
                    serve_place = servePlace.SERVE_PLACE_3_LEFT;
                    break;
                case servePlayer.PLAYER:
                    ChangeServePlayer(servePlayer.AI_PLAYER);
                    serve_place = servePlace.SERVE_PLACE_2_LEFT;
                    break;
            }
        }
        else if (isSetDetermineVictory == false)
        {
            if (GameInning.AI_player_scores == 3)
            {
                if (GameInning.player_scores == 2)
                {
                    // Winning this game would make 6-4, which JudgeWinBigMatch accepts as a set
                    // win, so the banner is a set or match point.
                    if (GameInning.AIPlayerWinSmallInningNum == 5 && GameInning.PlayerWinSmallInningNum == 4)
                    {
                        switch (GameRule.currentGameWinMode)
                        {
                            case GameRule.GameWinMode.THREE_TWO_WIN:

                                // One set already won plus this one makes 2, the THREE_TWO_WIN
                                // target, so the chance is a match point; with no set won it is a
                                // set point.
                                if (GameInning.AIPlayerWinBigInningNum == 1)
                                {
                                    if (Playing_UI.uiPlayingInstance != null)
                                        Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.ONE_MATCH_POINT);
                                }
                                else
                                {
                                    if (Playing_UI.uiPlayingInstance != null)
                                        Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.ONE_SET_POINT);
                                }
                                break;
                            case GameRule.GameWinMode.FIVE_THREE_WIN:

                                // Two sets already won plus this one makes 3, the FIVE_THREE_WIN
                                // target.
                                if (GameInning.AIPlayerWinBigInningNum == 2)
                                {
                                    if (Playing_UI.uiPlayingInstance != null)
                                        Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.ONE_MATCH_POINT);
                                }
                                else
                                {
                                    if (Playing_UI.uiPlayingInstance != null)
                                        Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.ONE_SET_POINT);
                                }

                                break;
                        }
                        

                    }
                    else
                    {
                        // At other game scores the AI's chance is shown only when the user serves,
                        // marking it as a break point.
                        if (GameRule.serve_player == GameRule.servePlayer.PLAYER)
                        {
                            Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.ONE_BREAK_POINT);
                        }
                    }
                }
                else if (GameInning.player_scores == 1)
                {
                    // At 3-1 the same set and match rules apply, using the TWO_ banner variants
                    // for two chances.
                    if (GameInning.AIPlayerWinSmallInningNum == 5 && GameInning.PlayerWinSmallInningNum == 4)
                    {
                        switch (GameRule.currentGameWinMode)
                        {
                            case GameRule.GameWinMode.THREE_TWO_WIN:

                                if (GameInning.AIPlayerWinBigInningNum == 1)
                                {
                                    if (Playing_UI.uiPlayingInstance != null)
                                        Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.TWO_MATCH_POINT);
                                }
                                else
                                {
                                    if (Playing_UI.uiPlayingInstance != null)
                                        Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.TWO_SET_POINT);
                                }

                                break;
                            case GameRule.GameWinMode.FIVE_THREE_WIN:

                                if (GameInning.AIPlayerWinBigInningNum == 2)
                                {
                                    if (Playing_UI.uiPlayingInstance != null)
                                        Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.TWO_MATCH_POINT);
                                }
                                else
                                {
                                    if (Playing_UI.uiPlayingInstance != null)
                                        Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.TWO_SET_POINT);
                                }

                                break;
                        }
                    }
                    else
                    {
                        if (serve_player == servePlayer.PLAYER)
                        {
                            if (Playing_UI.uiPlayingInstance != null)
                                Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.TWO_BREAK_POINT);
                        }
                    }
                }
            }
            else if (GameInning.player_scores == 3)
            {
                // Mirror of the AI branch for the user; break point banners are shown only while
                // the AI serves.
                if (GameInning.AI_player_scores == 2)
                {
                    if (GameInning.PlayerWinSmallInningNum == 5 && GameInning.AIPlayerWinSmallInningNum == 4)
                    {
                        switch (GameRule.currentGameWinMode)
                        {
                            case GameRule.GameWinMode.THREE_TWO_WIN:

                                if (GameInning.PlayerWinBigInningNum == 1)
                                {
                                    if (Playing_UI.uiPlayingInstance != null)
                                        Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.ONE_MATCH_POINT);
                                }
                                else
                                {
                                    if (Playing_UI.uiPlayingInstance != null)
                                        Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.ONE_SET_POINT);
                                }

                                break;
                            case GameRule.GameWinMode.FIVE_THREE_WIN:

                                if (GameInning.PlayerWinBigInningNum == 2)
                                {
                                    if (Playing_UI.uiPlayingInstance != null)
                                        Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.ONE_MATCH_POINT);
                                }
                                else
                                {
                                    if (Playing_UI.uiPlayingInstance != null)
                                        Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.ONE_SET_POINT);
                                }

                                break;
                        }
                    }
                    else
                    {
                        if (serve_player == servePlayer.AI_PLAYER)
                        {
                            if (Playing_UI.uiPlayingInstance != null)
                                Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.ONE_BREAK_POINT);
                        }
                    }
                }
                else if (GameInning.AI_player_scores == 1)
                {
                    if (GameInning.PlayerWinSmallInningNum == 5 && GameInning.AIPlayerWinSmallInningNum == 4)
                    {
                        switch (GameRule.currentGameWinMode)
                        {
                            case GameRule.GameWinMode.THREE_TWO_WIN:

                                if (GameInning.PlayerWinBigInningNum == 1)
                                {
                                    if (Playing_UI.uiPlayingInstance != null)
                                        Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.TWO_MATCH_POINT);
                                }
                                else
                                {
                                    if (Playing_UI.uiPlayingInstance != null)
                                        Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.TWO_SET_POINT);
                                }
                                break;

                            case GameRule.GameWinMode.FIVE_THREE_WIN:

                                if (GameInning.PlayerWinBigInningNum == 2)
                                {
                                    if (Playing_UI.uiPlayingInstance != null)
                                        Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.TWO_MATCH_POINT);
                                }
                                else
                                {
                                    if (Playing_UI.uiPlayingInstance != null)
                                        Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.TWO_SET_POINT);
                                }
                                break;
                        }

                    }
                    else
                    {
                        if (serve_player == servePlayer.AI_PLAYER)
                        {
                            if (Playing_UI.uiPlayingInstance != null)
                                Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.TWO_BREAK_POINT);
                        }

                    }
                }
            }
        }
        else if (GameInning.AI_player_scores == 6)
        {
            if (GameInning.player_scores == 5)
            {
                switch (GameRule.currentGameWinMode)
                {
                    case GameRule.GameWinMode.THREE_TWO_WIN:

                        if (GameInning.AIPlayerWinBigInningNum == 1)
                        {
                            if (Playing_UI.uiPlayingInstance != null)
                                Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.ONE_MATCH_POINT);
                        }
                        else
                        {
                            if (Playing_UI.uiPlayingInstance != null)
                                Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.ONE_SET_POINT);
                        }
                        break;
                    case GameRule.GameWinMode.FIVE_THREE_WIN:

                        if (GameInning.AIPlayerWinBigInningNum == 2)
                        {
                            if (Playing_UI.uiPlayingInstance != null)
                                Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.ONE_MATCH_POINT);
                        }
                        else
                        {
                            if (Playing_UI.uiPlayingInstance != null)
                                Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.ONE_SET_POINT);
                        }
                        break;
                }
            }
            else if (GameInning.player_scores == 4)
            {
                switch (GameRule.currentGameWinMode)
                {
                    case GameRule.GameWinMode.THREE_TWO_WIN:

                        if (GameInning.AIPlayerWinBigInningNum == 1)
                        {
                            if (Playing_UI.uiPlayingInstance != null)
                                Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.TWO_MATCH_POINT);
                        }
                        else
                        {
                            if (Playing_UI.uiPlayingInstance != null)
                                Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.TWO_SET_POINT);
                        }
                        break;
                    case GameRule.GameWinMode.FIVE_THREE_WIN:

                        if (GameInning.AIPlayerWinBigInningNum == 2)
                        {
                            if (Playing_UI.uiPlayingInstance != null)
                                Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.TWO_MATCH_POINT);
                        }
                        else
                        {
                            if (Playing_UI.uiPlayingInstance != null)
                                Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.TWO_SET_POINT);
                        }
                        break;
                }
            }
        }
        else if (GameInning.player_scores == 6)
        {
            if (GameInning.AI_player_scores == 5)
            {
                switch (GameRule.currentGameWinMode)
                {
                    case GameRule.GameWinMode.THREE_TWO_WIN:

                        if (GameInning.PlayerWinBigInningNum == 1)
                        {
                            if (Playing_UI.uiPlayingInstance != null)
                                Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.ONE_MATCH_POINT);
                        }
                        else
                        {
                            if (Playing_UI.uiPlayingInstance != null)
                                Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.ONE_SET_POINT);
                        }
                        break;
                    case GameRule.GameWinMode.FIVE_THREE_WIN:

                        if (GameInning.PlayerWinBigInningNum == 2)
                        {
                            if (Playing_UI.uiPlayingInstance != null)
                                Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.ONE_MATCH_POINT);
                        }
                        else
                        {
                            if (Playing_UI.uiPlayingInstance != null)
                                Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.ONE_SET_POINT);
                        }
                        break;
                }
            }
            else if (GameInning.AI_player_scores == 4)
            {
                switch (GameRule.currentGameWinMode)
                {
                    case GameRule.GameWinMode.THREE_TWO_WIN:

                        if (GameInning.PlayerWinBigInningNum == 1)
                        {
                            if (Playing_UI.uiPlayingInstance != null)
                                Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.TWO_MATCH_POINT);
                        }
                        else
                        {
                            if (Playing_UI.uiPlayingInstance != null)
                                Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.TWO_SET_POINT);
                        }
                        break;
                    case GameRule.GameWinMode.FIVE_THREE_WIN:

                        if (GameInning.PlayerWinBigInningNum == 2)
                        {
                            if (Playing_UI.uiPlayingInstance != null)
                                Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.TWO_MATCH_POINT);
                        }
                        else
                        {
                            if (Playing_UI.uiPlayingInstance != null)
                                Playing_UI.uiPlayingInstance.ShowBreakPoint(Playing_UI.break_point.TWO_SET_POINT);
                        }
                        break;
                }
            }
        }
        // Sound by outcome + 2: 0 and 1 (AI won a game or the match) play the losing sound, 2
        // (user point or game) plays Clamp, 3 (user won a match or round) plays WinOneGame, 4
        // (title) plays WinGland.
        switch (outcome + 2)
        {
            case 0:
            case 1:
                AudioController.instance.PlaySound(AudioName.LoseGame_1);
                break;
            case 2:
                AudioController.instance.PlaySound(AudioName.Clamp);
                break;
            case 3:
                AudioController.instance.PlaySound(AudioName.WinOneGame);
                break;
            case 4:
                AudioController.instance.PlaySound(AudioName.WinGland);
                break;
        }
    }


    //判断回合结束后谁赢了并判断累加分数 judger one match if winner
    public static bool JudgeWinOneMatch()
    {
        // Only the point winner's count is checked, as it alone just changed. In a normal game 4
        // points win against 2 or less, 4-3 is advantage and play goes on, 4-4 goes back to 3-3,
        // and 5 wins. Example: from 3-3 the AI wins twice, 4-3 then 5-3, and the game goes to the
        // AI.
        if (isSetDetermineVictory == false)
        {
            switch (fail_Player)
            {
                case failPlayer.PLAYER:
                    switch (GameInning.AI_player_scores)
                    {

                        case 4:
                            if (GameInning.player_scores < 3)
                            {
                                GameInning.AIPlayerWinSmallInningNum += 1;
                                // Every won game also calls GameData.savePlayingGameNumberGame
                                // after its game count rises.
                                GameData.savePlayingGameNumberGame();
                                return true;
                            }
                            else if (GameInning.player_scores == 3)
                            {
                                return false;
                            }
                            else if (GameInning.player_scores == 4)
                            {
                                // Back to deuce: the next point makes 4-3 rather than 5-4, so case
                                // 5 is reached only at 5-3, two points clear.
                                GameInning.AI_player_scores = 3;
                                GameInning.player_scores = 3;
                                return false;
                            }
                            // Reached only when the loser has more than 4 points, which the 4-4
                            // reset prevents; the method then returns false at the end.
                            break;
                        case 5:
                            GameInning.AIPlayerWinSmallInningNum += 1;
                            GameData.savePlayingGameNumberGame();
                            return true;

                        default:
                            return false;

                    }
                    break; ;
                case failPlayer.AI_PLAYER:
                    switch (GameInning.player_scores)
                    {

                        case 4:
                            if (GameInning.AI_player_scores < 3)
                            {
                                GameInning.PlayerWinSmallInningNum += 1;
                                GameData.savePlayingGameNumberGame();
                                return true;
                            }
                            else if (GameInning.AI_player_scores == 3)
                            {
                                return false;
                            }
                            else if (GameInning.AI_player_scores == 4)
                            {
                                GameInning.AI_player_scores = 3;
                                GameInning.player_scores = 3;
                                return false;
                            }
                            break;
                        case 5:
                            GameInning.PlayerWinSmallInningNum += 1;
                            GameData.savePlayingGameNumberGame();
                            return true;

                        default:
                            return false;

                    }
                    break;
            }
        }
        else
        {
            // Tie-break: 7 points win against 5 or less, 7-6 goes on, 7-7 goes back to 6-6, and 8
            // is reached only as 8-6 and wins. The whole tie-break counts as one game, so a 6-6
            // set becomes 7-6.
            switch (fail_Player)
            {
                case failPlayer.PLAYER:
                    switch (GameInning.AI_player_scores)
                    {

                        case 7:
                            if (GameInning.player_scores <= 5)
                            {
                                GameInning.AIPlayerWinSmallInningNum += 1;
                                GameData.savePlayingGameNumberGame();
                                // Example: 6-5, AI wins the point, 7-5, the tie-break and a game
                                // go to the AI.
                                return true;
                            }
                            else if (GameInning.player_scores == 6)
                            {
                                return false;
                            }
                            else if (GameInning.player_scores == 7)
                            {
                                // Resetting 7-7 to 6-6 keeps the point total within the 0 to 13
                                // range that SetServePlace handles.
                                GameInning.AI_player_scores = 6;
                                GameInning.player_scores = 6;
                                return false;
                            }
                            break;
                        case 8:
                            GameInning.AIPlayerWinSmallInningNum += 1;
                            GameData.savePlayingGameNumberGame();
                            return true;

                        default:
                            return false;

                    }
                    break; ;
                case failPlayer.AI_PLAYER:
                    switch (GameInning.player_scores)
                    {

                        case 7:
                            if (GameInning.AI_player_scores <= 5)
                            {
                                GameInning.PlayerWinSmallInningNum += 1;
                                GameData.savePlayingGameNumberGame();
                                return true;
                            }
                            else if (GameInning.AI_player_scores == 6)
                            {
                                return false;
                            }
                            else if (GameInning.AI_player_scores == 7)
                            {
                                GameInning.player_scores = 6;
                                GameInning.AI_player_scores = 6;
                                return false;
                            }
                            break;
                        case 8:
                            GameInning.PlayerWinSmallInningNum += 1;
                            GameData.savePlayingGameNumberGame();
                            return true;

                        default:
                            return false;

                    }
                    break;
            }
        }


        // Reached only when fail_Player holds a value outside the enum's two members or a loser
        // count is higher than these cases allow.
        return false;
    }


    //判断是否赢得一盘大局
    public static bool JudgeWinBigMatch()
    {
        // Only the game winner's count is checked. In tournaments a set is won at 6 games against
        // 4 or less, at 7 games (7-5, or 7-6 after a tie-break), or at 6-5 when isDetermineEnable
        // is false; when it is true, 6-5 plays on. 6-6 returns false and turns on
        // isSetDetermineVictory, so the next game is a tie-break.
        switch (GameRule.currentGameMode)
        {
            case GameRule.GameMode.WT_1000:
            case GameRule.GameMode.GRAND_SLIM:
                switch (GameRule.fail_Player)
                {
                    case failPlayer.AI_PLAYER:

                        switch (GameInning.PlayerWinSmallInningNum)
                        {
                            case 0:
                                return false;
                            case 1:
                                return false;
                            case 2:
                                return false;
                            case 3:
                                return false;
                            case 4:
                                return false;
                            case 5:
                                return false;
                            case 6:
                                // Example: at 5-5 the user wins a game, 6-5; with
                                // isDetermineEnable true the set goes on, and if the AI levels at
                                // 6-6 the tie-break flag is set.
                                if (GameInning.AIPlayerWinSmallInningNum <= 4)
                                {
                                    GameInning.PlayerWinBigInningNum++;
                                    return true;
                                }
                                else if (GameInning.AIPlayerWinSmallInningNum == 5 && isDetermineEnable == false)
                                {
                                    GameInning.PlayerWinBigInningNum++;
                                    return true;
                                }
                                else if (GameInning.AIPlayerWinSmallInningNum == 5 && isDetermineEnable == true)
                                {
                                    return false;
                                }
                                else
                                {
                                    //决胜局
                                    isSetDetermineVictory = true;
                                    // The remaining case, normally 6-6, starts the tie-break; the
                                    // set stays open until the tie-break game makes it 7-6 and
                                    // case 7 ends it.
                                    return false;
                                }
                            case 7:
                                GameInning.PlayerWinBigInningNum++;
                                return true;
                            default:
                                return false;
                        }
                        break;
                    case failPlayer.PLAYER:

                        switch (GameInning.AIPlayerWinSmallInningNum)
                        {
                            case 0:
                                return false;
                            case 1:
                                return false;
                            case 2:
                                return false;
                            case 3:
                                return false;
                            case 4:
                                return false;
                            case 5:
                                return false;
                            case 6:
                                if (GameInning.PlayerWinSmallInningNum <= 4)
                                {
                                    GameInning.AIPlayerWinBigInningNum++;
                                    return true;
                                }
                                else if (GameInning.PlayerWinSmallInningNum == 5 && isDetermineEnable == false)
                                {
                                    GameInning.AIPlayerWinBigInningNum++;
                                    return true;
                                }
                                else if (GameInning.PlayerWinSmallInningNum == 5 && isDetermineEnable == true)
                                {
                                    return false;
                                }
                                else
                                {
                                    //决胜局
                                    isSetDetermineVictory = true;
                                    return false;
                                }
                            case 7:
                                GameInning.AIPlayerWinBigInningNum++;
                                return true;
                            default:
                                return false;
                        }
                        break;
                }
                break;
            // Quick play counts games only and never adds to set counts: with quickPlayerSetNumber
            // 1 the first game decides, with 3 the first to 2 games, with 5 the first to 3.
            // lastWinner is set here because JudgeWinTheGame returns true for quick play at once;
            // other values make this return false every time.
            case GameRule.GameMode.QUICK_PLAYER:
                switch (quickPlayerSetNumber)
                {
                    case 1:
                        // With one game to play, an AI game count of 1 means the AI won; any other
                        // count gives the win to the user.
                        if (GameInning.AIPlayerWinSmallInningNum == 1)
                        {
                            lastWinner = failPlayer.AI_PLAYER;
                        }
                        else
                        {
                            lastWinner = failPlayer.PLAYER;
                        }
                        return true;
                    case 3:
                        // Best of three: the first side to reach 2 games wins, checking the AI's
                        // count first.
                        if (GameInning.AIPlayerWinSmallInningNum == 2 || GameInning.PlayerWinSmallInningNum == 2)
                        {
                            if (GameInning.AIPlayerWinSmallInningNum == 2)
                            {
                                lastWinner = failPlayer.AI_PLAYER;
                            }
                            else
                            {
                                lastWinner = failPlayer.PLAYER;
                            }
                            return true;
                        }
                        return false;
                    case 5:
                        // Best of five: the first side to reach 3 games wins.
                        if (GameInning.AIPlayerWinSmallInningNum == 3 || GameInning.PlayerWinSmallInningNum == 3)
                        {
                            if (GameInning.AIPlayerWinSmallInningNum == 3)
                            {
                                lastWinner = failPlayer.AI_PLAYER;
                            }
                            else
                            {
                                lastWinner = failPlayer.PLAYER;
                            }
                            return true;
                        }
                        return false;
                }
                break;
        }

        // Reached for TRANNING or an unhandled quickPlayerSetNumber.
        return false;
    }

    //判断是不是赢得整个比赛
    public static bool JudgeWinTheGame()
    {
        // A tournament match is won by sets: 2 in THREE_TWO_WIN and 3 in FIVE_THREE_WIN, checking
        // the AI first and recording the side in lastWinner. TRANNING and an unfinished tournament
        // match return false.
        switch (currentGameMode)
        {
            case GameRule.GameMode.WT_1000:
            case GameRule.GameMode.GRAND_SLIM:

                switch (currentGameWinMode)
                {
                    case GameRule.GameWinMode.THREE_TWO_WIN:
                        if (GameInning.AIPlayerWinBigInningNum == 2)
                        {

                            lastWinner = failPlayer.AI_PLAYER;
                            return true;
                        }
                        else if (GameInning.PlayerWinBigInningNum == 2)
                        {
                            lastWinner = failPlayer.PLAYER;
                            return true;
                        }
                        break;
                    case GameRule.GameWinMode.FIVE_THREE_WIN:
                        if (GameInning.AIPlayerWinBigInningNum == 3)
                        {

                            lastWinner = failPlayer.AI_PLAYER;
                            return true;
                        }
                        else if (GameInning.PlayerWinBigInningNum == 3)
                        {
                            lastWinner = failPlayer.PLAYER;
                            return true;
                        }
                        break;
                }

                break;
            case GameRule.GameMode.QUICK_PLAYER:
                return true;
        }
        return false;
    }


    //何种比赛模式
    /*********  快速比赛  *******************************/
    public enum GameWinMode
    {
        /// <summary>
        /// Sets needed to win are 2 for THREE_TWO_WIN and 3 for FIVE_THREE_WIN, per
        /// JudgeWinTheGame; the banner code uses 1 and 2 won sets to tell a match point from a set
        /// point.
        /// </summary>
        THREE_TWO_WIN = 0,
        FIVE_THREE_WIN
    };
    //获胜方式
    public static GameWinMode currentGameWinMode = GameWinMode.THREE_TWO_WIN;


    /*********  快速比赛  *******************************/




    public enum GameMode
    {
        /// <summary>
        /// WT_1000 and GRAND_SLIM share the tournament rules; QUICK_PLAYER uses
        /// quickPlayerSetNumber; TRANNING matches no case in JudgeWinBigMatch or JudgeWinTheGame,
        /// so both return false for it.
        /// </summary>
        WT_1000 = 0,
        GRAND_SLIM = 1,
        QUICK_PLAYER,
        TRANNING
    };

    //先存储当前模式
    public static GameMode lastGameMode = GameMode.QUICK_PLAYER;

    /// <summary>
    /// Read by JudgeWinBigMatch, JudgeWinTheGame, CountPlayerAndAIplayerScores and
    /// CalculateLeftScores; SaveGameMode changes it while keeping the previous value.
    /// </summary>
    public static GameMode currentGameMode = GameMode.QUICK_PLAYER;

    //上一次卖球游戏前排名
    public static int playerBeforeMatchRanking = -1;
    //上场比赛结束后排名
    public static int playerAfterMatchRanking = -1;


    //转换选择发球的玩家
    public static void ChangeServePlayer(servePlayer changeServer)
    {
        // The UI step is skipped when Playing_UI has no instance, so the server can be changed
        // without a playing screen.
        serve_player = changeServer;
        if (Playing_UI.uiPlayingInstance != null)
            Playing_UI.uiPlayingInstance.ChangeServeGUIPlace();
    }

    /// <summary>
    /// Number of games in a quick match; JudgeWinBigMatch handles 1, 3 and 5.
    /// </summary>
    public static int quickPlayerSetNumber = 1;

    public static void SaveGameMode(GameMode current)
    {
        // The mode being replaced is kept in lastGameMode before the new one takes effect.
        lastGameMode = currentGameMode;
        currentGameMode = current;
    }




    //是否处于决胜局
    public static bool isSetDetermineVictory = false;
    /// <summary>
    /// When true, a 6-5 game score doesn't end the set, so 7-5 or a tie-break decides it; when
    /// false, 6-5 ends the set.
    /// </summary>
    public static bool isDetermineEnable = true;

    public static int WT_SumCoin = 200000;

    #region 存储世界巡回赛的信息
    /// <summary>
    /// Money values per world tour place, declared here alongside the ranking scores; this file
    /// doesn't read them.
    /// </summary>
    public static int coinWTChampionPlace = 550;
    public static int coinWTSecondPlace = 450;
    public static int coinWTFourPlace = 350;
    public static int coinWTEightPlace = 250;
    public static int coinWTSixteenPlace = 150;
    /// <summary>
    /// Three quick-play money amounts, indexed 0 to 2.
    /// </summary>
    public static int[] quickPlayAddMoney = new int[] { 2000, 6000, 10000 };
    public static int saveCostCoin = 3000;
    #endregion

    public static int GS_SumCoin = 100000;

    #region 存储大满贯赛事的信息
    /// <summary>
    /// Money values per Grand Slam place, declared here; this file doesn't read them.
    /// </summary>
    public static int coinGSChampionPlace = 600;
    public static int coinGSSecondPlace = 500;
    public static int coinGSFourPlace = 400;
    public static int coinGSEightPlace = 300;
    public static int coinGSSixteenPlace = 200;
    public static int coinGSThirtyTwoPlace = 100;
    #endregion

    /* 世界巡游赛
     * 
     *  0 > indian wells - US|1.3M 
     *  1 > miami - US|1.3M
     *  2 > australia|grand slim
     *  3 > monte carlo|masters 1000
    - 4 > madrid | masters 1000 
    - 5 > rome | masters 1000
    - 6 > france | grand slim
    - 7 > uk | grand slim
    - 8 > canada | masters 1000
    - 9 > cincinnati | masters 1000
    - 10 > us | grand slim
    - 11 > shanghai | masters 1000
    - 12 > paris | masters 1000
    - 13 > london | masters 1000
    */
    public static int[] WorldTourGroud = { 0, 3, 0, 2, 2, 2, 2, 1, 0, 3, 3, 0, 0, 1 };

    /// <summary>
    /// One entry per tournament, indexed the same as the other 14-entry tournament tables such as
    /// WorldTourNameFirstPart.
    /// </summary>
    public static int[] WorldTourGroundColor = { 4, 1, 0, -1, -1, -1, -1, -1, 0, 1, 4, 0, 2, -1 };

    /* 世界巡游赛  比赛类型
    */
    public static bool[] WorldTourMode = { true, true, false, true, true, true, false, false, true, true, false, true, true, true };

    /* 世界巡游赛  比赛名字第一部分
     *
     *  0 > indian wells - US|1.3M 
     *  1 > miami - US|1.3M
     *  2 > australia|grand slim
     *  3 > monte carlo|masters 1000
     *- 4 > madrid | masters 1000 
     *- 5 > rome | masters 1000
     *- 6 > france | grand slim
     *- 7 > uk | grand slim
     *- 8 > canada | masters 1000
     *- 9 > cincinnati | masters 1000
     *- 10 > us | grand slim
     *- 11 > shanghai | masters 1000
     *- 12 > paris | masters 1000
     *- 13 > london | masters 1000
        */
    public static string[] WorldTourNameFirstPart =
        { "Indian Wells","Miami","Australia","Monte Carlo",
            "Madrid", "Rome", "France", "UK", "Canada",
            "Cincinnati", "US", "Shanghai", "Paris", "London" };

    /* 世界巡游赛  比赛名字第二部分
     *
     *  0 > indian wells - US|1.3M 
     *  1 > miami - US|1.3M
     *  2 > australia|grand slim
     *  3 > monte carlo|masters 1000
     *- 4 > madrid | masters 1000 
     *- 5 > rome | masters 1000
     *- 6 > france | grand slim
     *- 7 > uk | grand slim
     *- 8 > canada | masters 1000
     *- 9 > cincinnati | masters 1000
     *- 10 > us | grand slim
     *- 11 > shanghai | masters 1000
     *- 12 > paris | masters 1000
     *- 13 > london | masters 1000
     * **/
    public static string[] WorldTourNameSecondPart =
        { "1000","1000","Grand Slam","1000",
            "1000", "1000", "Grand Slam", "Grand Slam", "1000",
            "1000", "Grand Slam", "1000", "1000", "1000" };

    /* 世界巡游赛  比赛入场费
     *
     *  0 > indian wells - US|1.3M 
     *  1 > miami - US|1.3M
     *  2 > australia|grand slim
     *  3 > monte carlo|masters 1000
     *- 4 > madrid | masters 1000 
     *- 5 > rome | masters 1000
     *- 6 > france | grand slim
     *- 7 > uk | grand slim
     *- 8 > canada | masters 1000
     *- 9 > cincinnati | masters 1000
     *- 10 > us | grand slim
     *- 11 > shanghai | masters 1000
     *- 12 > paris | masters 1000
     *- 13 > london | masters 1000
     * **/
    public static int[] WorldTourBuyIn =
        { 250000,165000,607000, 160000,
            200000, 160000, 525000, 662000, 130000,
            135000, 1000000, 167000, 160000, 437000};

    /* 世界巡游赛  比赛总奖金
     *
     *  0 > indian wells - US|1.3M 
     *  1 > miami - US|1.3M
     *  2 > australia|grand slim
     *  3 > monte carlo|masters 1000
     *- 4 > madrid | masters 1000 
     *- 5 > rome | masters 1000
     *- 6 > france | grand slim
     *- 7 > uk | grand slim
     *- 8 > canada | masters 1000
     *- 9 > cincinnati | masters 1000
     *- 10 > us | grand slim
     *- 11 > shanghai | masters 1000
     *- 12 > paris | masters 1000
     *- 13 > london | masters 1000
     * **/
    public static int[] WorldTourSumCoin =
        { 3000000,1980000,9720000,1920000,
            2400000, 1920000, 8400000, 10600000, 1560000,
            1620000, 16000000, 2010000, 1920000, 5250000};

    //方便调试 在工具中保存玩游戏的世界巡回赛种类
    public static int WT1000CurrentMatch = 0;
    /// <summary>
    /// Grand Slam round index; at -1 a match result credits nothing in the win branch and
    /// CalculateLeftScores distributes nothing, and the index stays unchanged.
    /// </summary>
    public static int GSCurrentMatch = -1;


    //计算AI选手们剩余的分数
    public static void CalculateLeftScores()
    {
        // Builds the bracket slots for the round the user lost in, tops up each remaining AI's
        // score to the value of a finishing place, then saves the scores, reranks and reads the
        // user's new ranking.
        int[] AIplayersRanking = new int[16];
        int playerNumberOfRound = 0;
        int curPlayerIndex = GameData.readChooseWhichPlayer();
        int ScoreGettedCurRound = 0;
        bool isGrandSlam = false;

        //存储对应16个位置上的AI玩家序号
        for (int i = 0; i < 16; ++i)
        {
            AIplayersRanking[i] = UI_TourInfo.playerVsAI[i, 0];
            // Each slot takes column 0 of a playerVsAI row, but where column 0 is the user's
            // chosen player, column 1 of that row is used instead, so the user's own index never
            // gets scores here.
            if (curPlayerIndex == AIplayersRanking[i])
            {
                AIplayersRanking[i] = UI_TourInfo.playerVsAI[i, 1];
            }
        }

        // The round index gives how many slots are still in play and the score already credited
        // for the round: WT rounds 1 to 4 have 8, 4, 2, 1 slots, GS rounds 0 to 4 have 16, 8, 4,
        // 2, 1. Any other index or mode leaves the count at 0, so no score changes below.
        switch (GameRule.currentGameMode)
        {
            case GameMode.WT_1000:

                isGrandSlam = false;

                switch (WT1000CurrentMatch)
                {
                    case 1:
                        playerNumberOfRound = 8;
                        ScoreGettedCurRound = GameRule.scoresWTSixteenPlace;
                        break;
                    case 2:
                        playerNumberOfRound = 4;
                        ScoreGettedCurRound = GameRule.scoresWTEightPlace;
                        break;
                    case 3:
                        playerNumberOfRound = 2;
                        ScoreGettedCurRound = GameRule.scoresWTFourPlace;
                        break;
                    case 4:
                        playerNumberOfRound = 1;
                        ScoreGettedCurRound = GameRule.scoresWTSecondPlace;
                        break;

                }

                break;

                
            case GameRule.GameMode.GRAND_SLIM:

                isGrandSlam = true;

                switch (GSCurrentMatch)
                {
                    case 0:
                        playerNumberOfRound = 16;
                        ScoreGettedCurRound = GameRule.scoresGSThirtyTwoPlace;
                        break;
                    case 1:
                        playerNumberOfRound = 8;
                        ScoreGettedCurRound =  GameRule.scoresGSSixteenPlace;
                        break;
                    case 2:
                        playerNumberOfRound = 4;
                        ScoreGettedCurRound = GameRule.scoresGSEightPlace;
                        break;
                    case 3:
                        playerNumberOfRound = 2;
                        ScoreGettedCurRound =  GameRule.scoresGSFourPlace;
                        break;
                    case 4:
                        playerNumberOfRound = 1;
                        ScoreGettedCurRound = GameRule.scoresGSSecondPlace;
                        break;
                }
                break;
        }


        // Only the first playerNumberOfRound slots are sorted by AI index, so the lowest index is
        // treated as champion, the next as runner-up, and so on.
        AIplayersRanking = sortArray(AIplayersRanking, playerNumberOfRound);
        if (isGrandSlam == true)
        {
            // Each remaining AI gets its place's score minus the score already credited for this
            // round. Example: GS round 2 has 4 slots and 300 credited, so slot 0 gets 2000-300 =
            // 1700, slot 1 gets 1200-300 = 900, slots 2 and 3 get 600-300 = 300.
            for (int i = 0; i < playerNumberOfRound; ++i)
            {
                if (i < 1)
                {
                    GameData.AICurrentScores[AIplayersRanking[i]] += (GameRule.scoresGSChampionPlace - ScoreGettedCurRound);
                }
                else if (i < 2)
                {
                    GameData.AICurrentScores[AIplayersRanking[i]] += (GameRule.scoresGSSecondPlace - ScoreGettedCurRound);
                }
                else if (i < 4)
                {
                    GameData.AICurrentScores[AIplayersRanking[i]] += (GameRule.scoresGSFourPlace - ScoreGettedCurRound);
                }
                else if (i < 8)
                {
                    GameData.AICurrentScores[AIplayersRanking[i]] += (GameRule.scoresGSEightPlace - ScoreGettedCurRound);
                }
                else if (i < 16)
                {
                    // Slots 8 to 15 occur only in GS round 0, where each gets 150-75 = 75.
                    GameData.AICurrentScores[AIplayersRanking[i]] += (GameRule.scoresGSSixteenPlace - ScoreGettedCurRound);
                }
            }
        }
        else
        {
            // World tour rounds have at most 8 slots, so no branch beyond the eighth place is
            // needed. Example: round 3 has 2 slots and 360 credited, so slot 0 gets 1000-360 = 640
            // and slot 1 gets 600-360 = 240.
            for (int i = 0; i < playerNumberOfRound; ++i)
            {
                if (i < 1)
                {
                    GameData.AICurrentScores[AIplayersRanking[i]] += (GameRule.scoresWTChampionPlace - ScoreGettedCurRound);
                }
                else if (i < 2)
                {
                    GameData.AICurrentScores[AIplayersRanking[i]] += (GameRule.scoresWTSecondPlace - ScoreGettedCurRound);
                }
                else if (i < 4)
                {
                    GameData.AICurrentScores[AIplayersRanking[i]] += (GameRule.scoresWTFourPlace - ScoreGettedCurRound);
                }
                else if (i < 8)
                {
                    GameData.AICurrentScores[AIplayersRanking[i]] += (GameRule.scoresWTEightPlace - ScoreGettedCurRound);
                }
            }
        }

        GameData.saveAICurrentScores();
        // Ranking is recomputed after saving, so playerAfterMatchRanking reflects the scores just
        // added.
        GameData.ScoresSystemRanking();
        playerAfterMatchRanking = GameData.scoresRanking[GameData.readChooseWhichPlayer()];
    }

    public static int[] sortArray(int[] a, int count)
    {

        // Bubble sort in place, ascending, over the first count entries only; later entries are
        // untouched and the same array is returned. count must not exceed a.Length; 0 or 1 swaps
        // nothing. Example: {5, 2, 9} with count 2 gives {2, 5, 9}.
        for (int i = 0; i < count; ++i)
        {
            for (int j = 0; j < count - 1 - i; ++j)
            {
                if (a[j] > a[j + 1])
                {
                    int temp = a[j];
                    a[j] = a[j + 1];
                    a[j + 1] = temp;
                }
            }
        }
        return a ;
    }

    public static string GetCoinString(long coins)
    {
        // Negative amounts give an empty string, and amounts under 1000 come back as plain digits
        // with no separator.
        if (coins < 0)
            return string.Empty;
        if (coins < 1000)
            return coins.ToString();

        string str = string.Empty;
        // The lowest three digits are always zero-padded, because a higher group always exists at
        // this point. Example: 1005 gives right 5, the string "005", and coins 1.
        int right = (int)coins % 1000;
        coins /= 1000;
        if (right < 10)
        {
            str = "00" + right.ToString();
        }
        else if (right < 100)
        {
            str = "0" + right.ToString();
        }
        else
        {
            str = right.ToString();
        }
        // Each pass takes the next three-digit group and puts it in front with a comma; the
        // highest group, the one that leaves coins at 0, isn't padded. Example: 1234567 gives
        // "567", then "234,567", then "1,234,567".
        while (coins > 0)
        {

            right = (int)coins % 1000;
            coins /= 1000;
            if (coins == 0)
            {
                str = right.ToString() + "," + str;
            }
            else if (right < 10)
            {
                str = "00" + right.ToString() + "," + str;
            }
            else if (right < 100)
            {
                str = "0" + right.ToString() + "," + str;
            }
            else
            {
                str = right.ToString() + "," + str;
            }

        }
        return str;
    }

}
