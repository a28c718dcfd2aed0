

/*
 * Holds the live match state as static fields shared by every caller. These cover point scores,
 * games and sets won, per-set scores for up to five sets, and serve, ace, winner and break-point
 * tallies. GameFinish.clear zeroes the tallies, and GameFinish.SaveWorldTour persists them.
 */
namespace Tennis
{
    public class GameInning
    {
        /// <summary>
        /// Sets the length of both per-set arrays and the reset loop in GameFinish.clear.
        /// </summary>
        public const int SETS_LARGEST_NUMBER = 5;

        /// <summary>
        /// Maps a point index from 0 to 4 to its label, with 4 shown as "AD".
        /// </summary>
        public static string[] scroresString = new string[5] { "0", "15", "30", "40", "AD" };
        public static int player_scores = 0;
        public static int AI_player_scores = 0;
        public static int PlayerWinSmallInningNum = 0;
        public static int AIPlayerWinSmallInningNum = 0;
        public static int PlayerWinBigInningNum = 0;
        public static int AIPlayerWinBigInningNum = 0;
      
        /// <summary>
        /// NULL means no winner has been decided yet, and game_winer starts there.
        /// </summary>
        public enum GameWiner{NULL, PLAYER, AIPLAYER};
        public static GameWiner game_winer=GameWiner.NULL;

        public static int currentSetsNumber = 0; 

        public static int[] SetsStatistic_player=new int[SETS_LARGEST_NUMBER];
        public static int[] SetsStatistic_AI = new int[SETS_LARGEST_NUMBER];

        public static int firstServeSum_player = 0;
        public static int firstServeSuccess_player = 0;
        public static int firstServeSum_AI = 0;
        public static int firstServeSuccess_AI = 0;

        public static float serveFastest_player=0.0f;
        public static float serveFastest_AI=0.0f;

        public static int aces_player=0;
        public static int aces_AI=0;

        public static int winners_player=0;
        public static int winners_AI=0;

        public static int BreakPointsSum_player=0;
        public static int BreakPointsSuccess_player=0;
        public static int BreakPointsSum_AI=0;
        public static int BreakPointsSuccess_AI=0;

        public static int TotalPointWon_player=0;
        public static int TotalPointWon_AI=0;
    }
}
