/*
 * Picks where the AI player should stand and which stroke it uses against an incoming ball, reads
 * the player's swipe into a fly pattern, and computes racket hit angles for several stroke types.
 * GetAIPlayerBestStandPositionAndSetHitMethod turns the hit impulse into a ball velocity and
 * rejects landings outside fixed x/z bounds. It then branches on
 * TennisSpace.AIplayerCurrentStandPosition, weighs the block, volley and after-land positions from
 * helpers, and leaves its choice in TennisScript.AIplayerCurrentHitMethod. Each angle method reads
 * a piecewise linear table over ball height, then shifts the result by z bands around
 * TennisSpace.middleMiddle.z and, if a landing position is given, by the landing band. A returned
 * 0 together with a zeroed playerRacketHitVelocity marks a ball height outside the usable range.
 */
using UnityEngine;

public partial class TennisHitForce
{
	/// <summary>
	/// Returns the position the AI should move to and writes the chosen stroke to
	/// TennisScript.AIplayerCurrentHitMethod. Some branches return a helper's result without
	/// assigning the method here; they rely on that helper having already written it.
	/// </summary>
	public static Vector3 GetAIPlayerBestStandPositionAndSetHitMethod(Vector3 Force, float mass, float time, Vector3 currentPosition, TennisScript.TennisFlyPattern currentMethod)
	{
		TennisHitForce.SetAIPlayerStandArea();
		// The impulse gives the ball velocity, v = F·t/m. For example, Force (0,0,-50), time 0.02
		// and mass 0.1 give a velocity of (0,0,-10).
		Vector3 tennisVelocity = Force * time / mass;
		TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_NULL;
		TennisHitForce.isAfterFall = false;
		Vector3 landposition = TennisHitForce.GetLandPositionOrLandVelocityWithForce(Force, mass, time, currentPosition, true);
		// If the predicted landing lies outside these fixed z and x limits, the AI does not move:
		// it stays where it is and chooses no stroke.
		if (landposition.z < 0.453664f || landposition.x > 5.780257f || landposition.x < -4.567162f)
		{
			TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_NULL;
			return GameLogic.AIplayer.position;
		}
		// This helper may itself set a high-pressure method. If it does, its position takes
		// priority over the stand-area logic below.
		Vector3 aiStandPositionifHighPressureHigh = TennisHitForce.GetAIPlayerHighPressureHighAndLow(tennisVelocity);
		if (TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH || TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_HIGH_PRESSURE_LOW)
		{
			return aiStandPositionifHighPressureHigh;
		}
		switch (TennisSpace.AIplayerCurrentStandPosition)
		{
		case TennisSpace.AIPlayerStandPosition.AIPLAYER_STAND_CLOSE_NET_USE_BLOCK:
		{
			Vector3 blockStandPosition = TennisHitForce.GetAIPlayerBlockStandPosition(Force, mass, time, currentPosition, currentMethod, tennisVelocity);
			// A result shorter than 1 unit is treated as "no usable block position", so the AI
			// stays put and chooses no stroke.
			if (blockStandPosition.magnitude < 1f)
			{
				TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_NULL;
				return GameLogic.AIplayer.position;
			}
			TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_BLOCK;
			return blockStandPosition;
		}
		case TennisSpace.AIPlayerStandPosition.AIPLAYER_STAND_CLOSE_NET_USE_VOLLEY_OR_BLOCK_OR_AFTER_LAND:
		{
			// The block helper runs first. If it set the method to BLOCK, its position wins
			// outright and the volley and after-land candidates are never computed.
			Vector3 aistandpositionifblock = TennisHitForce.GetAIPlayerBlockStandPosition(Force, mass, time, currentPosition, currentMethod, tennisVelocity);
			if (TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_BLOCK)
			{
				return aistandpositionifblock;
			}
			Vector3 aiStandPositionIfVolley = TennisHitForce.GetAIPlayerVolleyStandPosition(tennisVelocity, currentPosition);
			// The Real copy keeps the helper's full vector for the return value. The working copy
			// is flattened and offset only to measure the run distance.
			Vector3 aiStandPositionIfVolleyReal = aiStandPositionIfVolley;
			aiStandPositionIfVolley.y = 0f;
			float aiVolleyReachHitTime;
			// The volley arm offset and the animation reach time depend on which side of the AI's
			// current x the ball is met.
			if (aiStandPositionIfVolley.x < GameLogic.AIplayer.position.x)
			{
				aiStandPositionIfVolley.x += PlayerMove.playerSituate.lefthandVolley.x;
				aiVolleyReachHitTime = PlayerAnimationControl.leftHandVolleyReachHitTime;
			}
			else
			{
				aiStandPositionIfVolley.x += PlayerMove.playerSituate.rightVolley.x;
				aiVolleyReachHitTime = PlayerAnimationControl.rightHandVolleyReachHitTime;
			}
			// AI time is the horizontal run distance divided by run speed plus the volley speed
			// bonus, plus the swing's reach time. For example, 3 units at a combined speed of 6
			// takes 0.5 plus the reach time.
			float aiReachVolleyPositionTime = (aiStandPositionIfVolley - GameLogic.AIplayer.position).magnitude / (AIPlayerDifficulty.runSpeed + AIPlayerMove.velloyAddspeed) + aiVolleyReachHitTime;
			// Ball time is the z gap divided by the z speed. If tennisVelocity.z is 0, the float
			// division gives infinity (or NaN when the gap is also 0), so the comparison below
			// reflects that.
			float ballReachVolleyPositionTime = Mathf.Abs((aiStandPositionIfVolley.z - GameControl.Tennis.position.z) / tennisVelocity.z);
			// A Real magnitude above 0.1 means the helper found a volley point. The volley is
			// taken when the AI gets there no later than the ball.
			if (aiStandPositionIfVolleyReal.magnitude > 0.1f && ballReachVolleyPositionTime >= aiReachVolleyPositionTime)
			{
				TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_VOLLEY;
				return aiStandPositionIfVolleyReal;
			}
			Vector3 aiStandPositionIfAfterLand = TennisHitForce.GetPlayerOrAIafterLandStandPosition(Force, mass, time, currentPosition, currentMethod, false);
			Vector3 aiStandPositionIfAfterLandReal = aiStandPositionIfAfterLand;
			float aiafterlandReachHitTime;
			if (aiStandPositionIfAfterLand.x < GameLogic.AIplayer.position.x)
			{
				aiStandPositionIfAfterLand.x += PlayerMove.playerSituate.backhandLowAfterLand.x;
				aiafterlandReachHitTime = PlayerAnimationControl.backhandAfterLandReachHitTime;
			}
			else
			{
				aiStandPositionIfAfterLand.x += PlayerMove.playerSituate.forehandLowAfterLand.x;
				aiafterlandReachHitTime = PlayerAnimationControl.forehandAfterLandReachHitTime;
			}
			// Unlike the volley timing, the after-land timing uses the plain run speed with no
			// bonus.
			float aiReachAfterLandTime = (aiStandPositionIfAfterLand - GameLogic.AIplayer.position).magnitude / AIPlayerDifficulty.runSpeed + aiafterlandReachHitTime;
			float ballReachAfterLandPositionTime = Mathf.Abs((aiStandPositionIfAfterLand.z - GameControl.Tennis.position.z) / tennisVelocity.z);
			// After-land wins only if it is reachable before the ball and faster than the volley,
			// even when the volley itself came out too late.
			if (aiReachAfterLandTime < ballReachAfterLandPositionTime && aiReachAfterLandTime < aiReachVolleyPositionTime)
			{
				TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_AFTER_LAND;
				return aiStandPositionIfAfterLandReal;
			}
			// Otherwise any found volley point is used, even if the AI would arrive late.
			if (aiStandPositionIfVolleyReal.magnitude > 0.1f)
			{
				TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_VOLLEY;
				return aiStandPositionIfVolleyReal;
			}
			// This is reached only when the volley point's magnitude is at most 0.1; the smaller
			// reach time then decides.
			if (aiReachVolleyPositionTime <= aiReachAfterLandTime)
			{
				TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_VOLLEY;
				return aiStandPositionIfVolleyReal;
			}
			TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_AFTER_LAND;
			return TennisHitForce.GetPlayerOrAIafterLandStandPosition(Force, mass, time, currentPosition, currentMethod, false);
		}
		case TennisSpace.AIPlayerStandPosition.AIPLAYER_STAND_FAR_FROM_BOTTOM_USE_VOLLEY_OR_AFTER_LAND:
		case TennisSpace.AIPlayerStandPosition.AIPLAYER_STAND_CLOSE_BOTTOM_USE_AFTER_LAND_OR_VOLLEY:
		{
			// Both the far-from-bottom and close-bottom stand areas share this path. It compares
			// run distances only and does no timing.
			Vector3 aiStandPositionIfAfterLand = TennisHitForce.GetPlayerOrAIafterLandStandPosition(Force, mass, time, currentPosition, currentMethod, false);
			Vector3 aiStandPositionIfVolley = TennisHitForce.GetAIPlayerVolleyStandPosition(tennisVelocity, currentPosition);
			Vector3 aiStandPositionIfAfterLandReal = aiStandPositionIfAfterLand;
			Vector3 aiStandPositionIfVolleyReal = aiStandPositionIfVolley;
			if (aiStandPositionIfAfterLand.x < GameLogic.AIplayer.position.x)
			{
				aiStandPositionIfAfterLand.x += PlayerMove.playerSituate.backhandLowAfterLand.x;
			}
			else
			{
				aiStandPositionIfAfterLand.x += PlayerMove.playerSituate.forehandLowAfterLand.x;
			}
			if (aiStandPositionIfVolley.x < GameLogic.AIplayer.position.x)
			{
				aiStandPositionIfVolley.x += PlayerMove.playerSituate.lefthandVolley.x;
			}
			else
			{
				aiStandPositionIfVolley.x += PlayerMove.playerSituate.rightVolley.x;
			}
			aiStandPositionIfAfterLand.y = 0f;
			aiStandPositionIfVolley.y = 0f;
			if (aiStandPositionIfVolleyReal.magnitude > 0.1f)
			{
				// The after-land test here uses the offset, flattened copy, whereas the volley
				// test uses the helper's raw vector.
				if (aiStandPositionIfAfterLand.magnitude <= 0.1f)
				{
					TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_VOLLEY;
					return aiStandPositionIfVolleyReal;
				}
				// When both candidates exist, the one nearer to the AI's current position,
				// measured after the arm offsets, is chosen.
				if ((aiStandPositionIfVolley - GameLogic.AIplayer.position).magnitude < (aiStandPositionIfAfterLand - GameLogic.AIplayer.position).magnitude)
				{
					TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_VOLLEY;
					return aiStandPositionIfVolleyReal;
				}
				TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_AFTER_LAND;
				return aiStandPositionIfAfterLandReal;
			}
			else if (aiStandPositionIfAfterLand.magnitude > 0.1f)
			{
				TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_AFTER_LAND;
				return aiStandPositionIfAfterLandReal;
			}
			// With neither candidate found, control falls to the after-land default after the
			// switch.
			break;
		}
		// From this stand area the AI only ever plays the ball after it lands.
		case TennisSpace.AIPlayerStandPosition.AIPLAYER_STAND_BOTTOM_USE_AFTER_LAND:
			TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_AFTER_LAND;
			return TennisHitForce.GetPlayerOrAIafterLandStandPosition(Force, mass, time, currentPosition, currentMethod, false);
		}
		TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_AFTER_LAND;
		return TennisHitForce.GetPlayerOrAIafterLandStandPosition(Force, mass, time, currentPosition, currentMethod, false);
	}

	/// <summary>
	/// Classifies the current swipe in GameLogic.finger_para by its length, whether the finger was
	/// lifted, its sideways direction and its speed (length divided by touch time).
	/// </summary>
	public static TennisScript.TennisFlyPattern GetTennisFlyPattern()
	{
		float zhengpaiTopspinSpeed = 11.5f;
		float zhengpaiTopspinSpeedMiddle = 14.5f;
		// A swipe shorter than 0.2 or with zero touch time counts as no movement. The zero check
		// also keeps the later speed division from dividing by zero.
		if (GameLogic.finger_para.actualLength < 0.2f || GameLogic.finger_para.touchTime == 0f)
		{
			return TennisScript.TennisFlyPattern.HIT_TOUCH_NO_MOVE;
		}
		// A finger still held down always gives backspin, whatever the swipe's speed or direction.
		if (!GameLogic.finger_para.fingerTouchUp)
		{
			return TennisScript.TennisFlyPattern.HIT_BACKSPIN;
		}
		// A swipe with negative x needs a lower speed to count as topspin (11.5) than other swipes
		// (14.5). For example, length 3 over 0.25 s is speed 12: topspin for negative x,
		// HIT_ZHENGPAI otherwise.
		if (GameLogic.finger_para.direction.x < 0f)
		{
			if (GameLogic.finger_para.actualLength / GameLogic.finger_para.touchTime > zhengpaiTopspinSpeed)
			{
				return TennisScript.TennisFlyPattern.HIT_TOPSPIN;
			}
			return TennisScript.TennisFlyPattern.HIT_ZHENGPAI;
		}
		else
		{
			if (GameLogic.finger_para.actualLength / GameLogic.finger_para.touchTime > zhengpaiTopspinSpeedMiddle)
			{
				return TennisScript.TennisFlyPattern.HIT_TOPSPIN;
			}
			return TennisScript.TennisFlyPattern.HIT_ZHENGPAI;
		}
	}

	/// <summary>
	/// The base angle depends on the player's z distance from TennisSpace.middleMiddle.z. It is
	/// then raised for high balls and lowered by bands of the ball's current z. Those bands read
	/// GameControl.Tennis.position, not the tennisPosition parameter.
	/// </summary>
	public static float HighPressureSetRacketAgle(Vector3 tennisPosition, Vector3 playerPosition, TennisScript.TennisFlyPattern hitMethod)
	{
		float dis = Mathf.Abs(TennisSpace.middleMiddle.z - playerPosition.z);
		float middleHitAngleNormal = 98f;
		float middleHitAngle = 93f;
		float dismiddle = 7f;
		if (hitMethod == TennisScript.TennisFlyPattern.HIT_BACKSPIN)
		{
			middleHitAngleNormal = 97f;
			middleHitAngle = 92f;
		}
		float playerRacketHitBallAngle;
		// dis is an absolute value, so this branch runs only when the player is exactly on
		// middleMiddle.z; the height adjustments below are still added to 0.
		if (dis <= 0f)
		{
			playerRacketHitBallAngle = 0f;
		}
		else if (dis < dismiddle)
		{
			// The angle falls linearly from middleHitAngleNormal near the middle to middleHitAngle
			// at distance 7. For example, dis 3.5 gives 93 + 3.5·5/7 = 95.5 for non-backspin
			// strokes.
			playerRacketHitBallAngle = middleHitAngle + (dismiddle - dis) * (middleHitAngleNormal - middleHitAngle) / dismiddle;
		}
		else
		{
			// From distance 7 onward, the base is 3 below middleHitAngle: 90, or 89 for backspin.
			playerRacketHitBallAngle = middleHitAngle - 3f;
		}
		float lowPressureHigh = 3.2f;
		float backspinLowPressureHigh = 2.1f;
		float highPressureAddAngle = 3f;
		if (tennisPosition.y > lowPressureHigh)
		{
			playerRacketHitBallAngle += highPressureAddAngle;
		}
		else if (tennisPosition.y >= backspinLowPressureHigh)
		{
			// Between heights 2.1 and 3.2 the bonus grows linearly to 3. For example, y 2.65 adds
			// 3·0.55/1.1 = 1.5.
			playerRacketHitBallAngle += highPressureAddAngle * (tennisPosition.y - backspinLowPressureHigh) / (lowPressureHigh - backspinLowPressureHigh);
		}
		else
		{
			playerRacketHitBallAngle = playerRacketHitBallAngle;
		}
		// This extra 2 stacks on top of the height bonus above.
		if (tennisPosition.y >= TennisSpace.game_hit_fail_high.highPressureLowLargestHigh)
		{
			playerRacketHitBallAngle += 2f;
		}
		float littleMiddle = 15.05229f;
		float outerLittleMiddle = 17.82401f;
		// The bands are mirrored around middleMiddle.z: 2·middleMiddle.z − littleMiddle is the
		// far-side twin of littleMiddle. The subtraction grows from 0.8 in the inner band to 5
		// beyond middleBottom/middleTop.
		if (GameControl.Tennis.position.z <= littleMiddle && GameControl.Tennis.position.z >= TennisSpace.middleMiddle.z - (littleMiddle - TennisSpace.middleMiddle.z))
		{
			playerRacketHitBallAngle -= 0.8f;
		}
		else if ((GameControl.Tennis.position.z <= outerLittleMiddle && GameControl.Tennis.position.z >= littleMiddle) || (GameControl.Tennis.position.z <= TennisSpace.middleMiddle.z - (littleMiddle - TennisSpace.middleMiddle.z) && GameControl.Tennis.position.z >= TennisSpace.middleMiddle.z - (outerLittleMiddle - TennisSpace.middleMiddle.z)))
		{
			playerRacketHitBallAngle -= 2f;
		}
		else if ((GameControl.Tennis.position.z <= TennisSpace.middleSecondBottom.z && GameControl.Tennis.position.z >= outerLittleMiddle) || (GameControl.Tennis.position.z <= TennisSpace.middleMiddle.z - (outerLittleMiddle - TennisSpace.middleMiddle.z) && GameControl.Tennis.position.z >= TennisSpace.middleSecondTop.z))
		{
			playerRacketHitBallAngle -= 3f;
		}
		else if ((GameControl.Tennis.position.z >= TennisSpace.middleSecondBottom.z && GameControl.Tennis.position.z <= TennisSpace.middleBottom.z) || (GameControl.Tennis.position.z <= TennisSpace.middleSecondTop.z && GameControl.Tennis.position.z >= TennisSpace.middleTop.z))
		{
			playerRacketHitBallAngle -= 4f;
		}
		else if (GameControl.Tennis.position.z >= TennisSpace.middleBottom.z || GameControl.Tennis.position.z <= TennisSpace.middleTop.z)
		{
			playerRacketHitBallAngle -= 5f;
		}
		return playerRacketHitBallAngle;
	}

	/// <summary>
	/// Maps ball height to a block angle, then lowers it according to the ball's current z relative
	/// to TennisSpace.middleMiddle and the second/outer lines. Returns 0 and clears
	/// playerRacketHitVelocity when the ball is too low to block.
	/// </summary>
	public static float BlockSetAngle(Vector3 tennisPosition)
	{
		float playerRacketHitBallAngle = 0f;
		float pianzhongbanH = TennisSpace.netHigh;
		float backspinNormalHigh = 0.5f;
		float topspinBackspinHigh = 0.65f;
		float middlePianzhongbanH = pianzhongbanH + topspinBackspinHigh;
		float pianzhongbanHigh = pianzhongbanH + backspinNormalHigh;
		float blockMiniMiniH = 0.1098967f;
		if (tennisPosition.y <= blockMiniMiniH)
		{
			TennisHitForce.playerRacketHitVelocity = Vector3.zero;
			return 0f;
		}
		float volleyHeightlow = 2.66f;
		// Height bands: above 2.66 the angle is a flat 99. Down to netHigh+0.65 it runs 96→100.
		// From netHigh+0.5 to netHigh+0.65 it runs 96→99. Below that, down to the minimum, it runs
		// 75→102. Each band is linear in y.
		if (tennisPosition.y > volleyHeightlow)
		{
			playerRacketHitBallAngle = 99f;
		}
		else if (tennisPosition.y > middlePianzhongbanH)
		{
			playerRacketHitBallAngle = 96f + 4f * (tennisPosition.y - middlePianzhongbanH) / (volleyHeightlow - middlePianzhongbanH);
		}
		else if (tennisPosition.y >= pianzhongbanHigh && tennisPosition.y <= middlePianzhongbanH)
		{
			// A ball halfway between netHigh+0.5 and netHigh+0.65 gets 96 + 3·0.5 = 97.5.
			playerRacketHitBallAngle = 96f + 3f * (tennisPosition.y - pianzhongbanHigh) / (middlePianzhongbanH - pianzhongbanHigh);
		}
		else if (tennisPosition.y > blockMiniMiniH)
		{
			playerRacketHitBallAngle = 75f + 27f * (tennisPosition.y - blockMiniMiniH) / (pianzhongbanHigh - blockMiniMiniH);
		}
		// Between middleMiddle and middleSecondBottom, the reduction is 4 at middleMiddle and
		// shrinks linearly to 0 at middleSecondBottom.
		if (GameControl.Tennis.position.z <= TennisSpace.middleSecondBottom.z && GameControl.Tennis.position.z >= TennisSpace.middleMiddle.z)
		{
			float betweenmiddlesecondbottomlow = 4f;
			float diszhongsst = TennisSpace.middleSecondBottom.z - TennisSpace.middleMiddle.z;
			playerRacketHitBallAngle -= betweenmiddlesecondbottomlow * Mathf.Abs((TennisSpace.middleSecondBottom.z - GameControl.Tennis.position.z) / diszhongsst);
		}
		else if (GameControl.Tennis.position.z >= TennisSpace.middleSecondBottom.z)
		{
			// Past middleSecondBottom, the reduction grows from 0 by 1 per full
			// middleSecondBottom-to-middleBottom span. It is not clamped, so it keeps growing
			// beyond middleBottom.
			float betweensecondbottombottomlow = 1f;
			float zhongshezhongbz = TennisSpace.middleBottom.z - TennisSpace.middleSecondBottom.z;
			playerRacketHitBallAngle -= betweensecondbottombottomlow * Mathf.Abs((GameControl.Tennis.position.z - TennisSpace.middleSecondBottom.z) / zhongshezhongbz);
		}
		else if (GameControl.Tennis.position.z >= TennisSpace.middleSecondTop.z && GameControl.Tennis.position.z <= TennisSpace.middleMiddle.z)
		{
			float betweenmiddlesecondtoplow = 4f;
			// The top half is scaled by the bottom-half span, middleSecondBottom.z −
			// middleMiddle.z, rather than a top-side span.
			float diszhongsst = TennisSpace.middleSecondBottom.z - TennisSpace.middleMiddle.z;
			playerRacketHitBallAngle -= betweenmiddlesecondtoplow * Mathf.Abs((TennisSpace.middleSecondTop.z - GameControl.Tennis.position.z) / diszhongsst);
		}
		else if (GameControl.Tennis.position.z <= TennisSpace.middleSecondTop.z)
		{
			float betweensecondtoptoplow = 1f;
			float zhongshezhongtop = TennisSpace.middleTop.z - TennisSpace.middleSecondTop.z;
			playerRacketHitBallAngle -= betweensecondtoptoplow * Mathf.Abs((GameControl.Tennis.position.z - TennisSpace.middleSecondTop.z) / zhongshezhongtop);
		}
		return playerRacketHitBallAngle;
	}

	/// <summary>
	/// Maps ball height to a volley angle, lowers it by the ball's current z band, then lowers it
	/// again by the landing band when a landing position is supplied.
	/// </summary>
	public static float VolleySetAngle(Vector3 tennisPosition, Vector3 landPosition)
	{
		float playerRacketHitBallAngle = 0f;
		float pianzhongbanH = TennisSpace.netHigh;
		float volleyHeightlow = 1.592027f;
		float volleyLow = pianzhongbanH + 0.25f;
		float volleyLowother = pianzhongbanH + 0.1f;
		float minHitPianzhongban = 0.15f;
		// At or below 0.15 the ball is too low: the method returns 0 with playerRacketHitVelocity
		// cleared.
		if (tennisPosition.y <= minHitPianzhongban)
		{
			playerRacketHitBallAngle = 0f;
			TennisHitForce.playerRacketHitVelocity = Vector3.zero;
			return playerRacketHitBallAngle;
		}
		// Height bands: above 1.592027 the angle is 95. Down to netHigh+0.25 it runs 88→94. From
		// netHigh+0.1 to netHigh+0.25 it is a flat 90. Below that, down to 0.15, it runs
		// 77.5→85.5.
		if (tennisPosition.y > volleyHeightlow)
		{
			playerRacketHitBallAngle = 95f;
		}
		else if (tennisPosition.y > volleyLow)
		{
			playerRacketHitBallAngle = 88f + 6f * (tennisPosition.y - volleyLow) / (volleyHeightlow - volleyLow);
		}
		else if (tennisPosition.y >= volleyLowother && tennisPosition.y <= volleyLow)
		{
			playerRacketHitBallAngle = 90f;
		}
		else if (tennisPosition.y > minHitPianzhongban)
		{
			playerRacketHitBallAngle = 77.5f + 8f * (tennisPosition.y - minHitPianzhongban) / (volleyLowother - minHitPianzhongban);
		}
		// The inner band here reaches 16.05229, wider than the 15.05229 used by the other angle
		// methods in this class.
		float littleMiddle = 16.05229f;
		float outerLittleMiddle = 17.82401f;
		if (GameControl.Tennis.position.z <= littleMiddle && GameControl.Tennis.position.z >= TennisSpace.middleMiddle.z - (littleMiddle - TennisSpace.middleMiddle.z))
		{
			// The reduction is 5.5 at middleMiddle and falls linearly to 1.5 at the inner band's
			// edge.
			playerRacketHitBallAngle -= 1.5f + (4f - 4f * Mathf.Abs((GameControl.Tennis.position.z - TennisSpace.middleMiddle.z) / (littleMiddle - TennisSpace.middleMiddle.z)));
		}
		else if ((GameControl.Tennis.position.z <= outerLittleMiddle && GameControl.Tennis.position.z >= littleMiddle) || (GameControl.Tennis.position.z <= TennisSpace.middleMiddle.z - (littleMiddle - TennisSpace.middleMiddle.z) && GameControl.Tennis.position.z >= TennisSpace.middleMiddle.z - (outerLittleMiddle - TennisSpace.middleMiddle.z)))
		{
			playerRacketHitBallAngle -= 1f;
			// In the second band the reduction runs from 3 at the inner edge down to 1 at
			// outerLittleMiddle.
			playerRacketHitBallAngle -= 2f - 2f * Mathf.Abs(Mathf.Abs(GameControl.Tennis.position.z - TennisSpace.middleMiddle.z) - Mathf.Abs(littleMiddle - TennisSpace.middleMiddle.z)) / (outerLittleMiddle - littleMiddle);
		}
		else if ((GameControl.Tennis.position.z <= TennisSpace.middleSecondBottom.z && GameControl.Tennis.position.z >= outerLittleMiddle) || (GameControl.Tennis.position.z <= TennisSpace.middleMiddle.z - (outerLittleMiddle - TennisSpace.middleMiddle.z) && GameControl.Tennis.position.z >= TennisSpace.middleSecondTop.z))
		{
			playerRacketHitBallAngle -= 1f;
			// In the third band the reduction runs from 2 at outerLittleMiddle down to 1 at
			// middleSecondBottom, using the bottom-side span on both sides.
			playerRacketHitBallAngle -= 1f - 1f * Mathf.Abs(Mathf.Abs(GameControl.Tennis.position.z - TennisSpace.middleMiddle.z) - Mathf.Abs(TennisSpace.middleSecondBottom.z - TennisSpace.middleMiddle.z)) / (TennisSpace.middleSecondBottom.z - outerLittleMiddle);
		}
		else if ((GameControl.Tennis.position.z >= TennisSpace.middleSecondBottom.z && GameControl.Tennis.position.z <= TennisSpace.middleBottom.z) || (GameControl.Tennis.position.z <= TennisSpace.middleSecondTop.z && GameControl.Tennis.position.z >= TennisSpace.middleTop.z))
		{
			playerRacketHitBallAngle -= 0.3f;
		}
		else if (GameControl.Tennis.position.z >= TennisSpace.middleBottom.z || GameControl.Tennis.position.z <= TennisSpace.middleTop.z)
		{
			playerRacketHitBallAngle -= 0.1f;
		}
		// A landing vector shorter than 0.1 means no landing position, so the landing adjustment
		// is skipped.
		if (landPosition.magnitude < 0.1f)
		{
			return playerRacketHitBallAngle;
		}
		// The landing bands subtract 2.5, 2, 1.5, 1 and 0.5, moving outward from the middle.
		if (landPosition.z <= littleMiddle && landPosition.z >= TennisSpace.middleMiddle.z - (littleMiddle - TennisSpace.middleMiddle.z))
		{
			playerRacketHitBallAngle -= 2.5f;
		}
		else if ((landPosition.z <= outerLittleMiddle && landPosition.z >= littleMiddle) || (landPosition.z <= TennisSpace.middleMiddle.z - (littleMiddle - TennisSpace.middleMiddle.z) && landPosition.z >= TennisSpace.middleMiddle.z - (outerLittleMiddle - TennisSpace.middleMiddle.z)))
		{
			playerRacketHitBallAngle -= 2f;
		}
		else if ((landPosition.z <= TennisSpace.middleSecondBottom.z && landPosition.z >= outerLittleMiddle) || (landPosition.z <= TennisSpace.middleMiddle.z - (outerLittleMiddle - TennisSpace.middleMiddle.z) && landPosition.z >= TennisSpace.middleSecondTop.z))
		{
			playerRacketHitBallAngle -= 1.5f;
		}
		else if ((landPosition.z >= TennisSpace.middleSecondBottom.z && landPosition.z <= TennisSpace.middleBottom.z) || (landPosition.z <= TennisSpace.middleSecondTop.z && landPosition.z >= TennisSpace.middleTop.z))
		{
			playerRacketHitBallAngle -= 1f;
		}
		else if (landPosition.z >= TennisSpace.middleBottom.z || landPosition.z <= TennisSpace.middleTop.z)
		{
			playerRacketHitBallAngle -= 0.5f;
		}
		return playerRacketHitBallAngle;
	}

	/// <summary>
	/// Maps ball height to a topspin angle, then applies fixed reductions by the ball's current z
	/// band and, when given, by the landing band.
	/// </summary>
	public static float TopspinSetAngle(Vector3 tennisPosition, Vector3 landPosition)
	{
		float playerRacketHitBallAngle = 0f;
		float pianzhongbanH = TennisSpace.netHigh;
		float betweenpianzhongandTop = 0.15f;
		float mininetHitAddangle = 0.5f;
		float backspinHighestHeight = 2.658427f;
		float topspinNormalHeight = pianzhongbanH + mininetHitAddangle;
		float topspinMinHeight = pianzhongbanH + betweenpianzhongandTop;
		float minHitPianzhongban = 0.2598967f;
		// At or below 0.2598967 the method returns 0 with playerRacketHitVelocity cleared.
		if (tennisPosition.y <= minHitPianzhongban)
		{
			playerRacketHitBallAngle = 0f;
			TennisHitForce.playerRacketHitVelocity = Vector3.zero;
			return playerRacketHitBallAngle;
		}
		// Height bands: above 2.658427 the angle is 93. Down to netHigh+0.5 it runs 87→92. From
		// netHigh+0.15 to netHigh+0.5 it runs 85→89. Below that it runs 82→86.
		if (tennisPosition.y > backspinHighestHeight)
		{
			playerRacketHitBallAngle = 93f;
		}
		else if (tennisPosition.y > topspinNormalHeight)
		{
			playerRacketHitBallAngle = 87f + 5f * (tennisPosition.y - topspinNormalHeight) / (backspinHighestHeight - topspinNormalHeight);
		}
		else if (tennisPosition.y >= topspinMinHeight && tennisPosition.y <= topspinNormalHeight)
		{
			playerRacketHitBallAngle = 85f + 4f * (tennisPosition.y - topspinMinHeight) / (topspinNormalHeight - topspinMinHeight);
		}
		else if (tennisPosition.y > minHitPianzhongban)
		{
			playerRacketHitBallAngle = 82f + 4f * (tennisPosition.y - minHitPianzhongban) / (topspinMinHeight - minHitPianzhongban);
		}
		float littleMiddle = 15.05229f;
		float outerLittleMiddle = 17.82401f;
		// The ball's z bands subtract 3.5, 2, 1.5, 1 and 0.5, moving outward from the middle.
		if (GameControl.Tennis.position.z <= littleMiddle && GameControl.Tennis.position.z >= TennisSpace.middleMiddle.z - (littleMiddle - TennisSpace.middleMiddle.z))
		{
			playerRacketHitBallAngle -= 3.5f;
		}
		else if ((GameControl.Tennis.position.z <= outerLittleMiddle && GameControl.Tennis.position.z >= littleMiddle) || (GameControl.Tennis.position.z <= TennisSpace.middleMiddle.z - (littleMiddle - TennisSpace.middleMiddle.z) && GameControl.Tennis.position.z >= TennisSpace.middleMiddle.z - (outerLittleMiddle - TennisSpace.middleMiddle.z)))
		{
			playerRacketHitBallAngle -= 2f;
		}
		else if ((GameControl.Tennis.position.z <= TennisSpace.middleSecondBottom.z && GameControl.Tennis.position.z >= outerLittleMiddle) || (GameControl.Tennis.position.z <= TennisSpace.middleMiddle.z - (outerLittleMiddle - TennisSpace.middleMiddle.z) && GameControl.Tennis.position.z >= TennisSpace.middleSecondTop.z))
		{
			playerRacketHitBallAngle -= 1.5f;
		}
		else if ((GameControl.Tennis.position.z >= TennisSpace.middleSecondBottom.z && GameControl.Tennis.position.z <= TennisSpace.middleBottom.z) || (GameControl.Tennis.position.z <= TennisSpace.middleSecondTop.z && GameControl.Tennis.position.z >= TennisSpace.middleTop.z))
		{
			playerRacketHitBallAngle -= 1f;
		}
		else if (GameControl.Tennis.position.z >= TennisSpace.middleBottom.z || GameControl.Tennis.position.z <= TennisSpace.middleTop.z)
		{
			playerRacketHitBallAngle -= 0.5f;
		}
		// A landing vector shorter than 0.1 skips the landing adjustment.
		if (landPosition.magnitude < 0.1f)
		{
			return playerRacketHitBallAngle;
		}
		// The landing bands subtract 3, 2, 1.5 and 0.5; landing beyond middleBottom/middleTop
		// leaves the angle unchanged.
		if (landPosition.z <= littleMiddle && landPosition.z >= TennisSpace.middleMiddle.z - (littleMiddle - TennisSpace.middleMiddle.z))
		{
			playerRacketHitBallAngle -= 3f;
		}
		else if ((landPosition.z <= outerLittleMiddle && landPosition.z >= littleMiddle) || (landPosition.z <= TennisSpace.middleMiddle.z - (littleMiddle - TennisSpace.middleMiddle.z) && landPosition.z >= TennisSpace.middleMiddle.z - (outerLittleMiddle - TennisSpace.middleMiddle.z)))
		{
			playerRacketHitBallAngle -= 2f;
		}
		else if ((landPosition.z <= TennisSpace.middleSecondBottom.z && landPosition.z >= outerLittleMiddle) || (landPosition.z <= TennisSpace.middleMiddle.z - (outerLittleMiddle - TennisSpace.middleMiddle.z) && landPosition.z >= TennisSpace.middleSecondTop.z))
		{
			playerRacketHitBallAngle -= 1.5f;
		}
		else if ((landPosition.z >= TennisSpace.middleSecondBottom.z && landPosition.z <= TennisSpace.middleBottom.z) || (landPosition.z <= TennisSpace.middleSecondTop.z && landPosition.z >= TennisSpace.middleTop.z))
		{
			playerRacketHitBallAngle -= 0.5f;
		}
		else if (landPosition.z >= TennisSpace.middleBottom.z || landPosition.z <= TennisSpace.middleTop.z)
		{
			playerRacketHitBallAngle = playerRacketHitBallAngle;
		}
		return playerRacketHitBallAngle;
	}

	/// <summary>
	/// Builds a HIT_ZHENGPAI angle from ball height, then adjusts it by the tennisPosition z band
	/// (the parameter, not GameControl.Tennis), by the landing band, and by finger speed when
	/// isPlayer is true.
	/// </summary>
	public static float ZhengPaiSetAngle(Vector3 tennisPosition, Vector3 landPosition, Vector3 playerPosition, Vector3 fingerDirection, bool isPlayer)
	{
		float playerRacketHitBallAngle = 0f;
		float pianzhongbanH = TennisSpace.netHigh;
		float zhengpaiHitAddLevelHigh = 0.3f;
		float backspinNormalHigh = 0.5f;
		float pianzhongbanHigh = pianzhongbanH + backspinNormalHigh;
		float pianzhongbanHLittleHigh = pianzhongbanH + zhengpaiHitAddLevelHigh;
		float normalMinHit = 0.26f;
		float zhengpaiHighesthig = TennisSpace.game_hit_fail_high.highPressurePassNetHigh;
		float zhengpaiMiniHigh = TennisSpace.game_hit_fail_high.highPressureLowest;
		float normalSuperHigh = TennisSpace.game_hit_fail_high.highPressureLowLowestHigh;
		float zhengpaiNormalminHitLow = 0.26f;
		float normalMinHitHeight1 = 0.5f;
		float normalMinHitHeight2 = 0.7f;
		float normalMinHitHeight3 = 1.05f;
		float normalMinHitHeight4 = 1.15f;
		float normalMinHitHeight5 = 1.35f;
		float normalMinHitHeight6 = 1.5f;
		// A ball below 0.26 or above highPressurePassNetHigh is out of range: the method returns 0
		// with playerRacketHitVelocity cleared.
		if (tennisPosition.y < zhengpaiNormalminHitLow || tennisPosition.y > zhengpaiHighesthig)
		{
			playerRacketHitBallAngle = 0f;
			TennisHitForce.playerRacketHitVelocity = Vector3.zero;
			return playerRacketHitBallAngle;
		}
		// Above highPressureLowLowestHigh, the high-pressure angle is returned as it stands, with
		// none of the z, landing or finger-speed adjustments below.
		if (tennisPosition.y > normalSuperHigh)
		{
			playerRacketHitBallAngle = TennisHitForce.HighPressureSetRacketAgle(tennisPosition, playerPosition, TennisScript.TennisFlyPattern.HIT_ZHENGPAI);
			return playerRacketHitBallAngle;
		}
		// The height table runs between breakpoints 0.26, 0.5, 0.7, 1.05, 1.15, 1.35, 1.5 and
		// normalSuperHigh. Each segment interpolates its own range, so adjacent segments need not
		// meet. For example, y 0.6 gives 78 + 3·0.1/0.2 = 79.5.
		if (tennisPosition.y > normalMinHitHeight6)
		{
			playerRacketHitBallAngle = 91f + 5f * (tennisPosition.y - normalMinHitHeight6) / (normalSuperHigh - normalMinHitHeight6);
		}
		else if (tennisPosition.y > normalMinHitHeight5)
		{
			playerRacketHitBallAngle = 88f + 2f * (tennisPosition.y - normalMinHitHeight5) / (normalMinHitHeight6 - normalMinHitHeight5);
		}
		else if (tennisPosition.y > normalMinHitHeight4)
		{
			playerRacketHitBallAngle = 86f + 3.5f * (tennisPosition.y - normalMinHitHeight4) / (normalMinHitHeight5 - normalMinHitHeight4);
		}
		else if (tennisPosition.y > normalMinHitHeight3)
		{
			playerRacketHitBallAngle = 85f + 4f * (tennisPosition.y - normalMinHitHeight3) / (normalMinHitHeight4 - normalMinHitHeight3);
		}
		else if (tennisPosition.y > normalMinHitHeight2)
		{
			playerRacketHitBallAngle = 83f + 4f * (tennisPosition.y - normalMinHitHeight2) / (normalMinHitHeight3 - normalMinHitHeight2);
		}
		else if (tennisPosition.y > normalMinHitHeight1)
		{
			playerRacketHitBallAngle = 78f + 3f * (tennisPosition.y - normalMinHitHeight1) / (normalMinHitHeight2 - normalMinHitHeight1);
		}
		else
		{
			playerRacketHitBallAngle = 76f + 3f * (tennisPosition.y - zhengpaiNormalminHitLow) / (normalMinHitHeight1 - zhengpaiNormalminHitLow);
		}
		float littleMiddle = 15.05229f;
		float outerLittleMiddle = 17.82401f;
		float endLessLowHitTen = 21.89837f;
		if (tennisPosition.z <= littleMiddle && tennisPosition.z >= TennisSpace.middleMiddle.z - (littleMiddle - TennisSpace.middleMiddle.z))
		{
			playerRacketHitBallAngle += 3f;
			// In the two innermost bands, a height bonus up to 4 is added. It scales from 0 at
			// 0.26 to 4 at normalSuperHigh.
			playerRacketHitBallAngle += 4f * (tennisPosition.y - normalMinHit) / (normalSuperHigh - normalMinHit);
		}
		else if ((tennisPosition.z <= outerLittleMiddle && tennisPosition.z >= littleMiddle) || (tennisPosition.z <= TennisSpace.middleMiddle.z - (littleMiddle - TennisSpace.middleMiddle.z) && tennisPosition.z >= TennisSpace.middleMiddle.z - (outerLittleMiddle - TennisSpace.middleMiddle.z)))
		{
			playerRacketHitBallAngle += 2f;
			playerRacketHitBallAngle += 4f * (tennisPosition.y - normalMinHit) / (normalSuperHigh - normalMinHit);
		}
		else if ((tennisPosition.z <= TennisSpace.middleSecondBottom.z && tennisPosition.z >= outerLittleMiddle) || (tennisPosition.z <= TennisSpace.middleMiddle.z - (outerLittleMiddle - TennisSpace.middleMiddle.z) && tennisPosition.z >= TennisSpace.middleSecondTop.z))
		{
			playerRacketHitBallAngle += 1.5f;
			// In the third band, the height bonus (up to 3) applies only when fingerDirection's
			// magnitude exceeds 10.
			if (fingerDirection.magnitude > 10f)
			{
				playerRacketHitBallAngle += 3f * (tennisPosition.y - normalMinHit) / (normalSuperHigh - normalMinHit);
			}
		}
		else if ((tennisPosition.z >= TennisSpace.middleSecondBottom.z && tennisPosition.z <= endLessLowHitTen) || (tennisPosition.z <= TennisSpace.middleSecondTop.z && tennisPosition.z >= TennisSpace.middleMiddle.z - (endLessLowHitTen - TennisSpace.middleMiddle.z)))
		{
			playerRacketHitBallAngle += 0.6f;
			if (fingerDirection.magnitude > 10f)
			{
				playerRacketHitBallAngle += 0.5f * (tennisPosition.y - normalMinHit) / (normalSuperHigh - normalMinHit);
			}
		}
		else if ((tennisPosition.z >= TennisSpace.middleSecondBottom.z && tennisPosition.z <= TennisSpace.middleBottom.z) || (tennisPosition.z <= TennisSpace.middleSecondTop.z && tennisPosition.z >= TennisSpace.middleTop.z))
		{
			playerRacketHitBallAngle += 0.5f;
		}
		else if (tennisPosition.z >= TennisSpace.middleBottom.z || tennisPosition.z <= TennisSpace.middleTop.z)
		{
			playerRacketHitBallAngle += -0.5f;
		}
		// A landing vector shorter than 0.1 skips both the landing adjustment and the finger-speed
		// adjustment.
		if (landPosition.magnitude < 0.1f)
		{
			return playerRacketHitBallAngle;
		}
		if (landPosition.z <= littleMiddle && landPosition.z >= TennisSpace.middleMiddle.z - (littleMiddle - TennisSpace.middleMiddle.z))
		{
			playerRacketHitBallAngle -= 4f;
		}
		else if ((landPosition.z <= outerLittleMiddle && landPosition.z >= littleMiddle) || (landPosition.z <= TennisSpace.middleMiddle.z - (littleMiddle - TennisSpace.middleMiddle.z) && landPosition.z >= TennisSpace.middleMiddle.z - (outerLittleMiddle - TennisSpace.middleMiddle.z)))
		{
			playerRacketHitBallAngle -= 3f;
		}
		else if ((landPosition.z <= TennisSpace.middleSecondBottom.z && landPosition.z >= outerLittleMiddle) || (landPosition.z <= TennisSpace.middleMiddle.z - (outerLittleMiddle - TennisSpace.middleMiddle.z) && landPosition.z >= TennisSpace.middleSecondTop.z))
		{
			playerRacketHitBallAngle -= 2f;
		}
		else if ((landPosition.z >= TennisSpace.middleSecondBottom.z && landPosition.z <= (TennisSpace.middleBottom.z + TennisSpace.middleSecondBottom.z) / 2f) || (landPosition.z <= TennisSpace.middleSecondTop.z && landPosition.z >= (TennisSpace.middleTop.z + TennisSpace.middleSecondTop.z) / 2f))
		{
			playerRacketHitBallAngle -= 0.8f;
		}
		else if ((landPosition.z >= (TennisSpace.middleBottom.z + TennisSpace.middleSecondBottom.z) / 2f && landPosition.z <= TennisSpace.middleBottom.z) || (landPosition.z <= (TennisSpace.middleTop.z + TennisSpace.middleSecondTop.z) / 2f && landPosition.z >= TennisSpace.middleTop.z))
		{
			playerRacketHitBallAngle = playerRacketHitBallAngle;
		}
		else if (landPosition.z >= TennisSpace.middleBottom.z || landPosition.z <= TennisSpace.middleTop.z)
		{
			playerRacketHitBallAngle = playerRacketHitBallAngle;
		}
		// For the player's own strokes, finger speed adds 0 below 5 and 1 above 15, rising
		// linearly in between. For example, speed 10 adds 0.5.
		if (isPlayer)
		{
			float speedAddPowerEachSpeed = 1f;
			if (GameLogic.finger_para.speed < 5f)
			{
				playerRacketHitBallAngle += 0f;
			}
			else if (GameLogic.finger_para.speed > 15f)
			{
				playerRacketHitBallAngle += speedAddPowerEachSpeed;
			}
			else
			{
				playerRacketHitBallAngle += (GameLogic.finger_para.speed - 5f) / 10f * speedAddPowerEachSpeed;
			}
		}
		return playerRacketHitBallAngle;
	}
}
