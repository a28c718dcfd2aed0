/*
 * Drives the match HUD from the static game state. Show stores the controller, turns the panel on,
 * hides all five captions and draws the server marker and the score board. Each Show method puts
 * words on one caption through Flash and sets its timer, and Update counts every timer down in
 * scaled game time, hiding a caption when its time runs out. Score texts are rebuilt from
 * GameInning's counters through PointString whenever a middle or break-point caption appears. The
 * pause button calls the controller that Show stored, so Show has to run first.
 */
using UnityEngine;
using UnityEngine.UI;
using Tennis;

// The match HUD: score board, server marker, the middle caption and the short hints of a rally.
// It sits (active) under UI_Playing_Creator; the captions are shown for a moment of game time.
public class Playing_UI : MonoInstance<Playing_UI>
{
	/// <summary>
	/// Set on each enable, so it names whichever HUD was enabled last; it is separate from the base
	/// class's instance, which is set in Awake.
	/// </summary>
	public static Playing_UI uiPlayingInstance;

	[HideInInspector]
	public UI_Playing_Controller uiPlayingCtrl;

	public Text playerName, AIName;
	//sets, games and points of each side
	public Text playerScores, AIScores;
	public Text middleText, breakPointText, hitOccasionText, speedText, spinText;
	public GameObject serveMarkPlayer, serveMarkAI;

	public enum middleGUITextState
	{
		SCORES,
		DEUCE,
		ADVANTAGE,
		SET,
		TIEBREAK,
		ACE,
		OUT,
		FAULT,
		DOUBLE
	}

	public enum break_point
	{
		ONE_BREAK_POINT,
		TWO_BREAK_POINT,
		ONE_SET_POINT,
		TWO_SET_POINT,
		ONE_MATCH_POINT,
		TWO_MATCH_POINT
	}

	public enum HitOccasion
	{
		EARLY,
		GOOD,
		LATE
	}

	/// <summary>
	/// Shared by all instances; ShowHitOccasion prints its enum name, such as "LATE".
	/// </summary>
	public static HitOccasion hit_occasion = HitOccasion.GOOD;

	//seconds of game time each caption stays
	const float middleShowTime = 1.5f;
	const float breakPointShowTime = 3.0f;
	const float hintShowTime = 1.0f;
	const float speedShowTime = 2.0f;

	/// <summary>
	/// Seconds left for each caption; zero or less means the caption is not counting down.
	/// </summary>
	float middleTime, breakPointTime, hitOccasionTime, speedTime, spinTime;

	void OnEnable()
	{
		uiPlayingInstance = this;
	}

	void Update()
	{
		Tick(middleText, ref middleTime);
		Tick(breakPointText, ref breakPointTime);
		Tick(hitOccasionText, ref hitOccasionTime);
		Tick(speedText, ref speedTime);
		Tick(spinText, ref spinTime);
	}

	public void Show(UI_Playing_Controller ctrl)
	{
		uiPlayingCtrl = ctrl;
		gameObject.SetActive(true);

		// Zero seconds hides every caption and clears its timer, so nothing from an earlier
		// showing stays up.
		Flash(middleText, string.Empty, ref middleTime, 0);
		Flash(breakPointText, string.Empty, ref breakPointTime, 0);
		Flash(hitOccasionText, string.Empty, ref hitOccasionTime, 0);
		Flash(speedText, string.Empty, ref speedTime, 0);
		Flash(spinText, string.Empty, ref spinTime, 0);

		ChangeServeGUIPlace();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	//the pause button
	public void OnClick_Pause()
	{
		// Ignores a press while the game is already paused or time is already stopped.
		if (Time.timeScale == 0 || GameState.currentGameState == GameState.gameState.GAME_PAUSE)
			return;

		// The mode and the state are set first, so they are already in place when the controller
		// opens the game-over panel.
		GameOver_UI.currentGameOverMode = GameOver_UI.ShowGameOverMode.GAME_PAUSE;
		GameState.SetGameState(GameState.gameState.GAME_PAUSE);
		uiPlayingCtrl.ShowGameOver();
	}

	//score board
	public void ShowVSscores()
	{
		playerName.text = "You";
		if (GameData.readIsBoyPlaying())
		{
			AIName.text = AIPlayerInfo.AI_Man_Name[GameData.readCurrentAINumber()];
		}
		else
		{
			AIName.text = AIPlayerInfo.AI_Girl_Name[GameData.readCurrentAINumber()];
		}

		// Quick play shows games, then points, so outside a tie-break 3 games and 2 points read "3
		// 30"; other modes put the won sets first, as "1   3   30".
		if (GameRule.currentGameMode == GameRule.GameMode.QUICK_PLAYER)
		{
			//a quick match is one set: games and points
			playerScores.text = GameInning.PlayerWinSmallInningNum + "   " + PointString(GameInning.player_scores);
			AIScores.text = GameInning.AIPlayerWinSmallInningNum + "   " + PointString(GameInning.AI_player_scores);
		}
		else
		{
			playerScores.text = GameInning.PlayerWinBigInningNum + "   " + GameInning.PlayerWinSmallInningNum + "   " + PointString(GameInning.player_scores);
			AIScores.text = GameInning.AIPlayerWinBigInningNum + "   " + GameInning.AIPlayerWinSmallInningNum + "   " + PointString(GameInning.AI_player_scores);
		}
	}

	//server marker; the server changes after every game, so the board is refreshed too
	public void ChangeServeGUIPlace()
	{
		bool playerServes = GameRule.serve_player == GameRule.servePlayer.PLAYER;
		serveMarkPlayer.SetActive(playerServes);
		serveMarkAI.SetActive(!playerServes);
		ShowVSscores();
	}

	public void ShowMiddle(middleGUITextState state)
	{
		string words = string.Empty;
		switch (state)
		{
			case middleGUITextState.SCORES:
				// Both sides' points, the player's first: outside a tie-break, 1 and 3 points give
				// "15 - 40".
				words = PointString(GameInning.player_scores) + " - " + PointString(GameInning.AI_player_scores);
				break;
			case middleGUITextState.DEUCE:
				words = "DEUCE";
				break;
			case middleGUITextState.ADVANTAGE:
				words = "ADVANTAGE";
				break;
			case middleGUITextState.SET:
				// Shows the set count plus one, so with currentSetsNumber at 1 it reads "SET 2".
				words = "SET " + (GameInning.currentSetsNumber + 1);
				break;
			case middleGUITextState.TIEBREAK:
				words = "TIE BREAK";
				break;
			case middleGUITextState.ACE:
				words = "ACE";
				break;
			case middleGUITextState.OUT:
				words = "OUT";
				break;
			case middleGUITextState.FAULT:
				words = "FAULT";
				break;
			case middleGUITextState.DOUBLE:
				words = "DOUBLE FAULT";
				break;
		}
		Flash(middleText, words, ref middleTime, middleShowTime);
		ShowVSscores();
	}

	public void ShowBreakPoint(break_point point)
	{
		string words = string.Empty;
		switch (point)
		{
			case break_point.ONE_BREAK_POINT:
				words = "BREAK POINT";
				break;
			case break_point.TWO_BREAK_POINT:
				words = "2 BREAK POINTS";
				break;
			case break_point.ONE_SET_POINT:
				words = "SET POINT";
				break;
			case break_point.TWO_SET_POINT:
				words = "2 SET POINTS";
				break;
			case break_point.ONE_MATCH_POINT:
				words = "MATCH POINT";
				break;
			case break_point.TWO_MATCH_POINT:
				words = "2 MATCH POINTS";
				break;
		}
		Flash(breakPointText, words, ref breakPointTime, breakPointShowTime);
		ShowVSscores();
	}

	public void ShowHitOccasion()
	{
		Flash(hitOccasionText, hit_occasion.ToString(), ref hitOccasionTime, hintShowTime);
	}

	public void ShowTennisSpeed()
	{
		// "F0" rounds to a whole number, so a speed of 123.6 shows "124 km/h".
		Flash(speedText, TennisScript.currentTennisSpeed.ToString("F0") + " km/h", ref speedTime, speedShowTime);
	}

	public void ShowBackspinOrTopspin(bool isTopspin)
	{
		Flash(spinText, isTopspin ? "TOPSPIN" : "BACKSPIN", ref spinTime, hintShowTime);
	}

	//"0" "15" "30" "40" "AD"; plain numbers in a tie-break
	string PointString(int points)
	{
		// In a tie-break the raw count is shown, so 7 points read "7".
		if (GameRule.isSetDetermineVictory)
			return points.ToString();
		// Clamped, so a negative count shows the first entry and a count past the end shows the
		// last one.
		return GameInning.scroresString[Mathf.Clamp(points, 0, GameInning.scroresString.Length - 1)];
	}

	//shows words on a caption for some seconds; 0 seconds hides it
	void Flash(Text caption, string words, ref float timer, float seconds)
	{
		caption.text = words;
		// The text is set even when hiding, and any positive time shows the caption.
		caption.gameObject.SetActive(seconds > 0);
		timer = seconds;
	}

	void Tick(Text caption, ref float timer)
	{
		// Captions that are hidden or already stopped are skipped. Time.deltaTime is scaled, so a
		// caption stays up while timeScale is 0.
		if (timer <= 0)
			return;
		timer -= Time.deltaTime;
		// Hides the caption once, when the timer crosses zero; the timer then stays at or below
		// zero, so later frames skip it.
		if (timer <= 0)
			caption.gameObject.SetActive(false);
	}
}
