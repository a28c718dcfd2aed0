using UnityEngine;

// The opponent's strength (from AIPlayerInfo) and its decisions: serve, shot, landing target, net clearance.
public static class AIPlayerDifficulty
{
	/// <summary>
	/// InitAICapacity runs only once while this is true, so a new match has to clear it first;
	/// otherwise the previous opponent's strengths and speeds stay in place.
	/// </summary>
	public static bool hasInit = false;

	// per match, from the opponent's strengths (InitAICapacity); the player's run speeds are 4.8 / 4.0 / 3.5
	public static float runSpeed = 4.8f;
	public static float runBackSpeed = 4.0f;
	public static float runLeftOrRightSpeed = 3.5f;
	public static float actionTime = 0.05f;			// delay from arriving to being able to hit (after land, block)
	public static float serveSpeedAddForAI = 0f;	// added to the serve's starting vertical speed: less is faster

	// neutral tuning: degrees added to both players' racket angles, inches added to the player's full swipe lengths
	public static float racketSubNotServeDegreeAdd = 0f;
	public static float racketSubServeDegreeAdd = 0f;
	public static float netAttackDegree = 0f;
	public static float zhengPaiFingerLengthAdd = 0f;
	public static float TopspinFingerLengthAdd = 0f;
	public static float BackspinFingerLengthAdd = 0f;
	public static float zhengPaiServeFingerLengthAdd = 0f;
	public static float backspinServeFingerLengthAdd = 0f;

	// the player's equipment bonuses, written by Store.SetPlayerDifficulty before the match
	public static float playerAddSpeed = 0f;
	public static float playerAddForce = 0f;

	public static int notOutContinueCount_sum = 0;
	public static int outContinueCount_sum = 0;

	// the opponent's strengths: 0 = weakest of the 32 players, 1 = strongest
	static float forehand, backhand, serve, netAttack, precision;

	// per serve / per point choices
	static TennisScript.TennisFlyPattern serveMethod = TennisScript.TennisFlyPattern.HIT_FAQIU1;
	static int serveAim = 1;			// 0 wide, 1 at the body, 2 down the T
	static float serveMargin = 0.5f;	// metres kept from the lines
	static float topspinRate = 0.3f, backspinRate = 0.2f;
	static float openCourtRate = 0.3f;	// how often a shot goes to the side away from the player
	static int passNetHigh = 8;

	public static void InitAICapacity()
	{
		if (hasInit) {
			return;
		}
		int i = GameData.readCurrentAINumber();
		bool boy = GameData.readIsBoyPlaying();
		forehand = Rank(boy ? AIPlayerInfo.AI_Man_Forehand : AIPlayerInfo.AI_Girl_Forehand, i);
		backhand = Rank(boy ? AIPlayerInfo.AI_Man_Backhand : AIPlayerInfo.AI_Girl_Backhand, i);
		serve = Rank(boy ? AIPlayerInfo.AI_Man_Serveice : AIPlayerInfo.AI_Girl_Serveice, i);
		netAttack = Rank(boy ? AIPlayerInfo.AI_Man_NetAttack : AIPlayerInfo.AI_Girl_NetAttack, i);
		precision = Rank(boy ? AIPlayerInfo.AI_Man_Precision : AIPlayerInfo.AI_Girl_Precision, i);
		SetRunSpeed(Rank(boy ? AIPlayerInfo.AI_Man_Speed : AIPlayerInfo.AI_Girl_Speed, i));
		// Serve 0 gives +0.3 and serve 1 gives -0.3.
		serveSpeedAddForAI = 0.3f - 0.6f * serve;
		hasInit = true;
	}

	static void SetRunSpeed(float speed)
	{
		// Speed 0 gives 4.32 / 3.6 / 3.15 m/s and a 0.1 s action time; speed 1 gives 5.04 / 4.2 /
		// 3.675 and 0.02 s. The back and side speeds keep the player's 4.8 : 4.0 : 3.5 ratio.
		runSpeed = 4.8f * (0.9f + 0.15f * speed);
		runBackSpeed = runSpeed * 4.0f / 4.8f;
		runLeftOrRightSpeed = runSpeed * 3.5f / 4.8f;
		actionTime = 0.1f - 0.08f * speed;
	}

	// where the value stands among all 32 players' values of that strength
	static float Rank(int[] values, int i)
	{
		// An index outside the table falls back to the last player. The table must not be empty,
		// since values[0] is always read.
		if (i < 0 || i >= values.Length) {
			i = values.Length - 1;
		}
		int min = values[0], max = values[0];
		foreach (int v in values) {
			if (v < min) min = v;
			if (v > max) max = v;
		}
		// If all values are equal the result is the middle, 0.5, instead of a division by zero.
		return max > min ? (float)(values[i] - min) / (max - min) : 0.5f;
	}

	// Every device plays the same game (InitGameParameter already sets the time scale by screen width).
	public static void ChangeTheDifficultyDepandOnPhone()
	{
	}

	public static void ResetServeParameter()
	{
		bool secondServe = GameRule.currentServeFailNum > 0;
		float r = Random.Range(0f, 1f);
		// HIT_FAQIU0 is picked with chance 0.06 at serve 0, falling to 0.02 at serve 1, and 0.01
		// on a second serve.
		if (r < (secondServe ? 0.01f : 0.06f - 0.04f * serve)) {
			serveMethod = TennisScript.TennisFlyPattern.HIT_FAQIU0;
		} else if (secondServe) {
			serveMethod = Random.Range(0f, 1f) < 0.4f + 0.4f * serve ? TennisScript.TennisFlyPattern.HIT_FAQIU1 : TennisScript.TennisFlyPattern.HIT_SERVE_BACKSPIN;
		} else {
			// Skill shifts r up by as much as 0.6. At serve 0, HIT_FAQIU4 is never chosen (r < 1);
			// at serve 1, HIT_FAQIU1 never is (r ≥ 0.6).
			r = Random.Range(0f, 1f) + 0.6f * serve;
			if (r < 0.35f) serveMethod = TennisScript.TennisFlyPattern.HIT_FAQIU1;
			else if (r < 0.7f) serveMethod = TennisScript.TennisFlyPattern.HIT_FAQIU2;
			else if (r < 1.05f) serveMethod = TennisScript.TennisFlyPattern.HIT_FAQIU3;
			else serveMethod = TennisScript.TennisFlyPattern.HIT_FAQIU4;
		}
		serveAim = Random.Range(0, 3);
		// A first serve keeps 0.15 to 0.95 m from the lines; a second serve keeps 0.35 m more.
		serveMargin = (secondServe ? 0.5f : 0.15f) + 0.5f * (1f - serve) + Random.Range(0f, 0.3f);
	}

	public static void SetHitMethodParameter()
	{
		topspinRate = Random.Range(0.25f, 0.6f);
		backspinRate = Random.Range(0.1f, 0.3f);
	}

	public static void SetHitSideParameter()
	{
		openCourtRate = Random.Range(0.1f, 0.4f) + 0.4f * precision;
	}

	public static void SetAIplayerPassNetHighDifficulity()
	{
		// The int overload excludes 11, so precision 0 gives 7..10 and precision 1 gives 3..10.
		passNetHigh = Random.Range(7 - (int)(4f * precision), 11);
	}

	// 1..10: how far between the lowest safe and the planned height the AI's shot crosses the net
	public static int GetAIplayerPassNetHighDifficulity()
	{
		return passNetHigh;
	}

	public static TennisScript.TennisFlyPattern GetAIServeHitMethod()
	{
		return serveMethod;
	}

	// a point in the service box diagonal to the AI (GameRule.serve_place 1: x below the centre line, 2: above)
	public static Vector3 GetAIPlayerServePlace()
	{
		float centre = TennisSpace.middleMiddle.x;
		float side = GameRule.serve_place == GameRule.servePlace.SERVE_PLACE_2_LEFT ? TennisSpace.leftSecondBottom.x : TennisSpace.rightSecondBottom.x;
		float dir = side > centre ? 1f : -1f;
		float x;
		// Aim 0 keeps serveMargin inside the sideline, aim 2 keeps it inside the centre line, and
		// aim 1 lands near the middle of the box.
		if (serveAim == 0) {
			x = side - dir * serveMargin;
		} else if (serveAim == 2) {
			x = centre + dir * serveMargin;
		} else {
			x = (centre + side) / 2 + Random.Range(-0.6f, 0.6f);
		}
		// the serve's starting vertical speed, as in TennisHitForce.getTheSpeed: a faster serve must land deeper to clear the net
		float g = PhysicsCalculate.GravityMagnitude;
		float vy = serveSpeedAddForAI;
		switch (serveMethod) {
		case TennisScript.TennisFlyPattern.HIT_FAQIU1: vy -= 1f; break;
		case TennisScript.TennisFlyPattern.HIT_FAQIU2:
		case TennisScript.TennisFlyPattern.HIT_FAQIU3: vy -= 3f; break;
		case TennisScript.TennisFlyPattern.HIT_FAQIU4: vy -= 4f; break;
		}
		Vector3 ball = GameControl.Tennis.position;
		// This is the time to fall from ball.y to the ground with a starting upward speed of vy.
		float flightTime = vy / g + Mathf.Sqrt(vy * vy / (g * g) + 2 * ball.y / g);
		float d = vy * vy + 2 * g * (ball.y - TennisSpace.netHighest - 0.05f);
		float zMax = TennisSpace.middleSecondBottom.z - serveMargin / 2;
		float zMin = zMax;
		// If the ball never rises 5 cm above the net (d ≤ 0), or only did so before now, zMin
		// stays at zMax, the deepest point.
		if (d > 0 && vy + Mathf.Sqrt(d) > 0) {
			// the net is crossed no later than the ball sinks to 5 cm above the net's highest point
			float lastTimeOverNet = (vy + Mathf.Sqrt(d)) / g;
			// The ball's forward speed is taken as even, so it reaches the net at lastTimeOverNet.
			// Scaling the distance to the net by flightTime / lastTimeOverNet gives the nearest
			// landing depth at which the net is still crossed in time.
			zMin = ball.z + (TennisSpace.middleMiddle.z - ball.z) * flightTime / lastTimeOverNet;
		}
		// The net limit can lie past the service box, in which case the serve lands at zMax.
		if (zMin > zMax) {
			zMin = zMax;
		}
		return new Vector3(x, 0, Random.Range(zMin, zMax));
	}

	// incomingVelocity is zero for the return of a serve
	public static TennisScript.TennisFlyPattern GetAIPlayerHitMethod(Vector3 incomingVelocity)
	{
		AIPlayerMove.AIPlayerRunMode mode = AIPlayerMove.AIplayerCurrentRunMode;
		bool isBackhand = mode == AIPlayerMove.AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_AFTER_LAND || mode == AIPlayerMove.AIPlayerRunMode.AIPLAYER_MODE_DOUBLE_LEFT_HAND_AFTER_LAND
			|| mode == AIPlayerMove.AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_VOLLEY || mode == AIPlayerMove.AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_BLOCK
			|| mode == AIPlayerMove.AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_BACKSPIN;
		float stroke = isBackhand ? backhand : forehand;
		float topspin, backspin;
		if (incomingVelocity.magnitude < 0.01f) {
			// On the return of a serve, topspin runs 0..0.15 and backspin 0.3..0.5, set by stroke
			// skill.
			topspin = 0.15f * stroke;
			backspin = 0.3f + 0.2f * (1f - stroke);
		} else {
			topspin = topspinRate * (0.6f + 0.6f * stroke);
			// A weaker stroke slices more. For example, stroke 1 with topspinRate 0.4 and
			// backspinRate 0.2 gives topspin 0.48 and backspin 0.12.
			backspin = backspinRate * (1.4f - 0.8f * stroke);
			if (incomingVelocity.magnitude > 30f) {
				backspin += 0.2f;
			}
		}
		float r = Random.Range(0f, 1f);
		// Backspin and topspin are adjacent bands of one draw; anything past both is a flat shot.
		if (r < backspin) {
			return TennisScript.TennisFlyPattern.HIT_BACKSPIN;
		}
		if (r < backspin + topspin) {
			return TennisScript.TennisFlyPattern.HIT_TOPSPIN;
		}
		return TennisScript.TennisFlyPattern.HIT_ZHENGPAI;
	}

	// a target in the player's singles court: deep for topspin, short for backspin, nearer the lines for a stronger AI
	public static Vector3 GetAIPlayerLandPositionDepandHitMethod(TennisScript.TennisFlyPattern hitMethod, Vector3 incomingVelocity)
	{
		bool atNet = TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_VOLLEY
			|| TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_BLOCK;
		float skill = atNet ? netAttack : precision;
		// Skill 1 keeps 0.3..0.7 m from the lines and skill 0 keeps 0.9..1.3 m; a fast incoming
		// ball adds 0.3.
		float margin = 0.3f + 0.6f * (1f - skill) + Random.Range(0f, 0.4f);
		if (incomingVelocity.magnitude > 30f) {
			margin += 0.3f;
		}
		float baseline = TennisSpace.middleBottom.z;
		float serviceLine = TennisSpace.middleSecondBottom.z;
		float zNear, zFar;
		switch (hitMethod) {
		case TennisScript.TennisFlyPattern.HIT_TOPSPIN:
			zFar = baseline - margin;
			zNear = zFar - 3.5f;
			break;
		case TennisScript.TennisFlyPattern.HIT_BACKSPIN:
			zFar = serviceLine + 2.5f - margin;
			// The short end of the slice band is not moved by the margin.
			zNear = serviceLine - 2.5f;
			break;
		default:
			zFar = baseline - margin - 0.5f;
			zNear = zFar - 4f;
			break;
		}
		float left = TennisSpace.secondLeftBottom.x - margin;
		float right = TennisSpace.secondRightBottom.x + margin;
		float x;
		if (Random.Range(0f, 1f) < openCourtRate) {
			x = GameLogic.player.position.x > TennisSpace.middleBottom.x ? right + Random.Range(0f, 1.5f) : left - Random.Range(0f, 1.5f);
		} else {
			// Random.Range accepts its two bounds in either order.
			x = Random.Range(right, left);
		}
		return new Vector3(x, 0, Random.Range(zNear, zFar));
	}
}
