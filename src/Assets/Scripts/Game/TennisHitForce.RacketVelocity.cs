/*
 * Turns a wanted landing point into a racket velocity for the player and for the AI, and picks the
 * AI's racket angle. Each SetRacketVelocity method works the same way. It gets the ball's velocity
 * change off a tilted racket from a reflection helper, then solves a quadratic for the flight time
 * to the target. From that time it derives a force and a racket velocity, stored in the shared
 * static playerRacketHitVelocity or AIPlayerRacketHitVelocity. GetAIPlayerRacketVelocityAndAngle
 * sets AIPlayerRacketAngle first, because the AI velocity methods read that field, and it may zero
 * the angle to model a miss. The backspin variants read TennisScript.backspinAddforce to lower the
 * effective gravity.
 */
using UnityEngine;

public partial class TennisHitForce
{
	//获取发球自动回归的坐标
	public static Vector3 GetBackspinServeLandPositinFromFingerDirection ( Vector3 destination, Vector3 tennisPosition, float fingerTouchLength)
	{
		// A swipe exactly fullSwipeLength long leaves the destination unchanged. A shorter swipe
		// pushes the landing point up to maxAdd further, and a longer one pulls it back.
		float fullSwipeLength = 1.7f + AIPlayerDifficulty.backspinServeFingerLengthAdd;
		float maxAdd = 1.0f;
		Vector3 result = destination;
		// When the ball is within 0.5 of the destination in x, the shot counts as straight and
		// only z shifts, so the angle step is skipped. Example: with fullSwipeLength 1.7, a swipe
		// of 0.85 adds (1.7-0.85)/1.7*1.0 = 0.5 to z.
		if (Mathf.Abs (tennisPosition.x - destination.x) < 0.5f)
		{
			result.z = ( fullSwipeLength - fingerTouchLength) / fullSwipeLength * maxAdd + destination.z;
			return result;
		}
		// add is the negative of the straight-case shift, so subtracting it along the direction
		// moves the point by the same distance.
		float add = (fingerTouchLength - fullSwipeLength) / fullSwipeLength * maxAdd;
		Vector3 direction = destination - tennisPosition;
		// Mathf.Atan gives -90..90 degrees, so Cos is never negative and z shifts the same way
		// whatever the sign of direction.z; only x follows the direction's sign. A direction.z of
		// zero gives ±90 degrees, which shifts x only.
		float arctan = Mathf.Atan (direction.x / direction.z);
		result.x = destination.x - Mathf.Sin (arctan) * add;
		result.z = destination.z - Mathf.Cos (arctan) * add;
		return result;
	}

	//以下是封装的函数
	public static void PlayerZhengPaiSetRacketVelocity ( Vector3 tennisPosition, Vector3 tennisVelocity, float tennisMass, float racketMass, float deltaTime, Vector3 longestPosition)
	{	
		Vector3 tS;//经过球拍打击的速度
		
		// The helper gets the player's racket angle and a remaining ratio of 0.3. Its result is a
		// force, so multiplying by deltaTime and dividing by mass turns it into a velocity change
		// that is added to the incoming velocity.
		tS = PlayerSimulateTheTennisAntimissileWithLossingEnergyAndCancelXaxisVelocity ( tennisVelocity, tennisMass, deltaTime, playerRacketAngle, 0.3f);
		
		Vector3 realVelocity = (tS) * deltaTime / tennisMass + tennisVelocity;
		
		float tangent = 1.0f / Mathf.Tan(Mathf.Deg2Rad * playerRacketAngle);
		float distanceZ = longestPosition.z - tennisPosition.z;
		float a = 4.9f;
		float b = -tangent * realVelocity.z - realVelocity.y;
		float c = -tennisPosition.y + tangent * distanceZ;
		// time solves 4.9t² + bt + c = 0, where 4.9 is half of 9.8 gravity, and keeps the larger
		// root. Because the discriminant's absolute value is used, a time is produced even without
		// a real root. Example: at 45 degrees (tangent 1), with ball height 2, distanceZ 1 and
		// realVelocity (0,0,-5), b = 5 and c = -1, sqrt(25+19.6) ≈ 6.68, and time ≈ (-5+6.68)/9.8
		// ≈ 0.17.
		float time = (-b + Mathf.Sqrt(Mathf.Abs(Mathf.Pow(b, 2) - 4 * a * c))) / (2 * a);
		// This is the average z speed needed to cover distanceZ in that time: 1/0.17 ≈ 5.8 in the
		// example.
		float zVelocity = distanceZ / time;
		
		// This is the force whose z share, forceTotal·sin(angle), changes the ball's z speed from
		// realVelocity.z to zVelocity within deltaTime. Example: with mass 0.058, deltaTime 0.01
		// and 45 degrees, (5.8+5)·0.058/(0.707·0.01) ≈ 89.
		float forceTotal = Mathf.Abs ((zVelocity - realVelocity.z) * tennisMass / (Mathf.Sin (Mathf.Deg2Rad * playerRacketAngle) * deltaTime));
		
		// x is not derived from the force; it is the speed that covers the lateral offset in the
		// same flight time. y and z split forceTotal by the racket angle and turn the impulse over
		// deltaTime into racket speed through racketMass. z is negated so the player's racket
		// moves toward -z.
		playerRacketHitVelocity.x = (longestPosition.x - tennisPosition.x) / time;
		playerRacketHitVelocity.y = forceTotal * Mathf.Cos (Mathf.Deg2Rad * playerRacketAngle) * deltaTime / racketMass;
		playerRacketHitVelocity.z = -forceTotal * Mathf.Sin (Mathf.Deg2Rad * playerRacketAngle) * deltaTime / racketMass;
	}
	
	public static void PlayerTopspinSetRacketVelocity ( Vector3 tennisPosition, Vector3 tennisVelocity, float tennisMass, float racketMass, float deltaTime, Vector3 longestPosition)
	{
		Vector3 tennisSpeedAfterHit;
		// Same steps as the forehand version. The topspinAddforce that TennisScript applies during
		// flight is not part of this time equation.
		tennisSpeedAfterHit = PlayerSimulateTheTennisAntimissileWithLossingEnergyAndCancelXaxisVelocity ( tennisVelocity, tennisMass, deltaTime, playerRacketAngle, 0.3f);

		Vector3 realVelocity = (tennisSpeedAfterHit) * deltaTime / tennisMass + tennisVelocity;
		
		float tangent = 1.0f / Mathf.Tan(Mathf.Deg2Rad * playerRacketAngle);
		float distanceZ = longestPosition.z - tennisPosition.z;
		float a = 4.9f;
		float b = -tangent * realVelocity.z - realVelocity.y;
		float c = -tennisPosition.y + tangent * distanceZ;
		float time = (-b + Mathf.Sqrt(Mathf.Abs(Mathf.Pow(b, 2) - 4 * a * c))) / (2 * a);
		float zVelocity = distanceZ / time;
		
		float forceTotal = Mathf.Abs ((zVelocity - realVelocity.z) * tennisMass / (Mathf.Sin (Mathf.Deg2Rad * playerRacketAngle) * deltaTime));
		
		playerRacketHitVelocity.x = (longestPosition.x - tennisPosition.x) / time;
		playerRacketHitVelocity.y = forceTotal * Mathf.Cos (Mathf.Deg2Rad * playerRacketAngle) * deltaTime / racketMass;
		playerRacketHitVelocity.z = -forceTotal * Mathf.Sin (Mathf.Deg2Rad * playerRacketAngle) * deltaTime / racketMass;
	}
	
	public static void PlayerBackspinSetRacketVelocity ( Vector3 tennisPosition, Vector3 tennisVelocity, float tennisMass, float racketMass, float deltaTime, Vector3 longestPosition)
	{
		Vector3 tS = PlayerSimulateTheTennisAntimissileWithLossingEnergyAndCancelXaxisVelocity ( tennisVelocity, tennisMass, deltaTime, playerRacketAngle, 0.3f);
		
		Vector3 realVelocity = tS * deltaTime / tennisMass + tennisVelocity;
		
		// TennisScript pushes the ball with backspinAddforce every physics step for this pattern.
		// Its upward part is therefore divided by the rigidbody mass from GameControl (not the
		// tennisMass argument) and subtracted from gravity. a becomes half of that result instead
		// of 4.9.
		float acceleration = PhysicsCalculate.GravityMagnitude - TennisScript.backspinAddforce.y / GameControl.Tennis.mass;
		float tangent = 1.0f / Mathf.Tan(Mathf.Deg2Rad * playerRacketAngle);
		float distanceZ = longestPosition.z - tennisPosition.z;
		float a = acceleration / 2;
		float b = -tangent * realVelocity.z - realVelocity.y;
		float c = -tennisPosition.y + tangent * distanceZ;
		float time = (-b + Mathf.Sqrt(Mathf.Abs(Mathf.Pow(b, 2) - 4 * a * c))) / (2 * a);
		float zVelocity = distanceZ / time;
		float forceTotal = Mathf.Abs ((zVelocity - realVelocity.z) * tennisMass / (Mathf.Sin (Mathf.Deg2Rad * playerRacketAngle) * deltaTime));
		
		playerRacketHitVelocity.x = (longestPosition.x - tennisPosition.x) / time;
		playerRacketHitVelocity.y = forceTotal * Mathf.Cos (Mathf.Deg2Rad * playerRacketAngle) * deltaTime / racketMass;
		playerRacketHitVelocity.z = -forceTotal * Mathf.Sin (Mathf.Deg2Rad * playerRacketAngle) * deltaTime / racketMass;
	}
	
	public static void PlayerServeZhengPaiSetRacketVelocity (Vector3 playerPosition, Vector3 tennisPosition, Vector3 tennisVelocity, float tennisMass, float racketMass, float deltaTime, Vector3 longestPosition)
	{	
		Vector3 tS;//经过球拍打击的速度
		
		// Same steps as PlayerZhengPaiSetRacketVelocity, with the player's racket angle and a
		// ratio of 0.3.
		tS = PlayerSimulateTheTennisAntimissileWithLossingEnergyAndCancelXaxisVelocity ( tennisVelocity, tennisMass, deltaTime, playerRacketAngle, 0.3f);
		
		Vector3 realVelocity = (tS) * deltaTime / tennisMass + tennisVelocity;
		
		float tangent = 1.0f / Mathf.Tan(Mathf.Deg2Rad * playerRacketAngle);
		float distanceZ = longestPosition.z - tennisPosition.z;
		float a = 4.9f;
		float b = -tangent * realVelocity.z - realVelocity.y;
		float c = -tennisPosition.y + tangent * distanceZ;
		float time = (-b + Mathf.Sqrt(Mathf.Abs(Mathf.Pow(b, 2) - 4 * a * c))) / (2 * a);
		float zVelocity = distanceZ / time;
		
		float forceTotal = Mathf.Abs ((zVelocity - realVelocity.z) * tennisMass / (Mathf.Sin (Mathf.Deg2Rad * playerRacketAngle) * deltaTime));
		
		playerRacketHitVelocity.x = (longestPosition.x - tennisPosition.x) / time;
		playerRacketHitVelocity.y = forceTotal * Mathf.Cos (Mathf.Deg2Rad * playerRacketAngle) * deltaTime / racketMass;
		playerRacketHitVelocity.z = -forceTotal * Mathf.Sin (Mathf.Deg2Rad * playerRacketAngle) * deltaTime / racketMass;
	}
	
	public static void PlayerServeBackspinSetRacketVelocity ( Vector3 playerPosition, Vector3 tennisPosition, Vector3 tennisVelocity, float tennisMass, float racketMass, float deltaTime, Vector3 longestPosition)
	{
		// Same steps as PlayerBackspinSetRacketVelocity, including the gravity reduced by
		// backspinAddforce.
		Vector3 tS = PlayerSimulateTheTennisAntimissileWithLossingEnergyAndCancelXaxisVelocity ( tennisVelocity, tennisMass, deltaTime, playerRacketAngle, 0.3f);
		
		Vector3 realVelocity = tS * deltaTime / tennisMass + tennisVelocity;
		
		float acceleration = PhysicsCalculate.GravityMagnitude - TennisScript.backspinAddforce.y / GameControl.Tennis.mass;
		float tangent = 1.0f / Mathf.Tan(Mathf.Deg2Rad * playerRacketAngle);
		float distanceZ = longestPosition.z - tennisPosition.z;
		float a = acceleration / 2;
		float b = -tangent * realVelocity.z - realVelocity.y;
		float c = -tennisPosition.y + tangent * distanceZ;
		float time = (-b + Mathf.Sqrt(Mathf.Abs(Mathf.Pow(b, 2) - 4 * a * c))) / (2 * a);
		float zVelocity = distanceZ / time;
		float forceTotal = Mathf.Abs ((zVelocity - realVelocity.z) * tennisMass / (Mathf.Sin (Mathf.Deg2Rad * playerRacketAngle) * deltaTime));
		
		playerRacketHitVelocity.x = (longestPosition.x - tennisPosition.x) / time;
		playerRacketHitVelocity.y = forceTotal * Mathf.Cos (Mathf.Deg2Rad * playerRacketAngle) * deltaTime / racketMass;
		playerRacketHitVelocity.z = -forceTotal * Mathf.Sin (Mathf.Deg2Rad * playerRacketAngle) * deltaTime / racketMass;
	}
	
	//确定角度后执行本动作，执行后会确定发球角度
	public static void GetAIPlayerRacketVelocityAndAngle ( Vector3 landPosition, Vector3 tennisPosition, Vector3 tennisVelocity, float tennisMass, TennisScript.TennisFlyPattern hitMethod, float AIRacketMass, float time)
	{
		//初始化角度
		AIPlayerRacketAngle = 0;
		// Both outputs are reset first. An early return, or an angle that fails the 1-degree test
		// below, therefore leaves the AI with zero racket velocity.
		AIPlayerRacketHitVelocity = Vector3.zero;
		if  (TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_NULL)
		{
			return;
		}
		// The AI hit method chooses the angle helper. With NULL already handled, only
		// AIPLAYER_HIT_METHOD_AFTER_LAND reaches the fly-pattern switch in the else branch.
		if (TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH || TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_HIGH_PRESSURE_LOW)
		{
			AIPlayerRacketAngle = HighPressureSetRacketAgle (tennisPosition, GameLogic.AIplayer.position, hitMethod);
		}
		else if (TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_BLOCK)
		{
			AIPlayerRacketAngle = BlockSetAngle (tennisPosition);
			//这是封网角度
			AIPlayerRacketAngle -= AIPlayerDifficulty.netAttackDegree;
			// A left-hand block tilts a further 1.5 degrees below the net-attack angle.
			if (AIPlayerMove.AIplayerCurrentRunMode == AIPlayerMove.AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_BLOCK)
			{
				AIPlayerRacketAngle -= 1.5f;
			}
		}
		else if (TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_VOLLEY)
		{
			AIPlayerRacketAngle = VolleySetAngle (tennisPosition, longestPosition);
		}
		else 
		{
			switch (hitMethod)
			{
			// HIT_TOUCH_NO_MOVE shares the forehand angle; serves and HIT_NULL get 0 from the
			// default case.
			case TennisScript.TennisFlyPattern.HIT_TOUCH_NO_MOVE:
			case TennisScript.TennisFlyPattern.HIT_ZHENGPAI:
					AIPlayerRacketAngle = ZhengPaiSetAngle (tennisPosition, landPosition, GameLogic.AIplayer.position, new Vector3(100, 0, 100), false);
				break;
			case TennisScript.TennisFlyPattern.HIT_TOPSPIN:
			{
				AIPlayerRacketAngle = TopspinSetAngle (tennisPosition, landPosition);
			}
				break;
			case TennisScript.TennisFlyPattern.HIT_BACKSPIN:
			{
				AIPlayerRacketAngle = BackspinSetAngle (tennisPosition, landPosition);
			}
				break;
			default:
			{
				AIPlayerRacketAngle = 0;
			}
				break;
			}
			// This second pass covers the four ground strokes. It lowers the angle by up to
			// subAngleNet, depending on how far from the middle x the ball crosses the net.
			switch (hitMethod)
			{
			case TennisScript.TennisFlyPattern.HIT_TOUCH_NO_MOVE:
			case TennisScript.TennisFlyPattern.HIT_TOPSPIN:
			case TennisScript.TennisFlyPattern.HIT_BACKSPIN:
			case TennisScript.TennisFlyPattern.HIT_ZHENGPAI:
			{
				Vector3 accurateNetPosition = new Vector3(0, 0, TennisSpace.middleMiddle.z);
				// accurateNetPosition is where the straight line from the ball to longestPosition
				// meets the plane z = middleMiddle.z. The 0.1 guard avoids dividing by a near-zero
				// z gap.
				if (Mathf.Abs (longestPosition.z - tennisPosition.z) < 0.1f)
				{
					accurateNetPosition.x = longestPosition.x;
				}
				else
				{
					accurateNetPosition.x = longestPosition.x - (longestPosition.z - accurateNetPosition.z) * (longestPosition.x - tennisPosition.x) / (longestPosition.z - tennisPosition.z);
				}
				// Example: crossing the net half of lengthBetweenHighAndLow away from the middle x
				// subtracts half of subAngleNet.
				AIPlayerRacketAngle -= subAngleNet * Mathf.Abs (accurateNetPosition.x - TennisSpace.middleMiddle.x) / TennisSpace.lengthBetweenHighAndLow;
			}
				break;
			}
			
		}
		// The speed is read from the live ball rigidbody, not from the tennisVelocity argument.
		float tenniSpeed = GameControl.Tennis.velocity.magnitude;
		//进入发球状态的话，要根据发球的不同库特来确定发球不失误的概率
		if ((TennisState.currentState == TennisState.state.TENNIS_STATE_PLAYER_HAS_SERVE || TennisState.lastCurrentState == TennisState.state.TENNIS_STATE_PLAYER_HAS_SERVE))
		{
			Random.seed = (int)System.DateTime.Now.Ticks;
			// If the player's racket angle equals serveBestAngle, Random.Range(0, 3) yields 0, 1
			// or 2, so the AI misses one time in three. Otherwise a serve faster than 39.5 misses
			// one time in five. A miss zeroes the angle and returns before any velocity is set.
			if (Mathf.Abs (serveBestAngle - playerRacketAngle) < float.Epsilon)
			{
				int rand = Random.Range (0, 3);
				if (rand < 1)
				{
					AIPlayerRacketAngle = 0;
					return;
				}
			}
			else if (tenniSpeed > 39.5f)//如果发球速度超过40
			{
				int rand = Random.Range (0, 5);
				if (rand < 1)
				{
					AIPlayerRacketAngle = 0;
					return;
				}
			}
		}
		else
		{
			Debug.Log("tenniSpeed:" + tenniSpeed.ToString());
			// The miss chance grows with ball speed, and Random.Range(0, 10) yields 0..9. Above 40
			// the AI always misses; above 37, nine in ten; above 35, seven; above 33, five; above
			// 30, two. A zeroed angle fails the 1-degree test below, so the velocity stays zero.
			if (tenniSpeed > 40)
			{
				AIPlayerRacketAngle = 0;
			}
			else if (tenniSpeed > 37)
			{
				if (Random.Range (0, 10) < 9)
				{
					AIPlayerRacketAngle = 0;
				}
			}
			else if (tenniSpeed > 35)
			{
				if (Random.Range (0, 10) < 7)
				{
					AIPlayerRacketAngle = 0;
				}
			}
			else if (tenniSpeed > 33)
			{
				if (Random.Range (0, 10) < 5)
				{
					AIPlayerRacketAngle = 0;
				}
			}
			else if (tenniSpeed > 30)
			{
				if (Random.Range (0, 10) < 2)
				{
					AIPlayerRacketAngle = 0;
				}
			}
		}
		//击球角度大于一度表示击球，小于一度表示占位击球
		
		if (AIPlayerRacketAngle > 1.0f)
		{
			// The adjustments run in order: minus 3 after a fall, then a difficulty offset that
			// differs for the two serve patterns, then minus 1 while the player's serve is in
			// play.
			if (isAfterFall == true)
			{
				AIPlayerRacketAngle -= 3.0f;
			}
			if (hitMethod != TennisScript.TennisFlyPattern.HIT_SERVE_ZHENGPAI && hitMethod != TennisScript.TennisFlyPattern.HIT_SERVE_BACKSPIN)
			{
				AIPlayerRacketAngle = AIPlayerRacketAngle + AIPlayerDifficulty.racketSubNotServeDegreeAdd;
			}
			else
			{
				AIPlayerRacketAngle = AIPlayerRacketAngle + AIPlayerDifficulty.racketSubServeDegreeAdd;
			}
			if (TennisState.currentState == TennisState.state.TENNIS_STATE_PLAYER_HAS_SERVE || TennisState.lastCurrentState == TennisState.state.TENNIS_STATE_PLAYER_HAS_SERVE)
			{
				AIPlayerRacketAngle -= 1.0f;
			}
			// Topspin and forehand share the forehand velocity routine. Serves and touch-no-move
			// keep the zero velocity set at the start. time is passed as deltaTime and
			// landPosition as the target.
			switch (hitMethod)
			{
			case TennisScript.TennisFlyPattern.HIT_TOPSPIN:
				{
					AIPlayerZHENGPAISetRacketVelocity (tennisPosition, tennisVelocity, tennisMass, AIRacketMass, time, landPosition);
				}break;
			case TennisScript.TennisFlyPattern.HIT_BACKSPIN:
				{
					AIPlayerBackspinSetRacketVelocity (tennisPosition, tennisVelocity, tennisMass, AIRacketMass, time, landPosition);
				}break;
			case TennisScript.TennisFlyPattern.HIT_ZHENGPAI:
				{
					AIPlayerZHENGPAISetRacketVelocity (tennisPosition, tennisVelocity, tennisMass, AIRacketMass, time, landPosition);
				}break;
			}
		}
	}
	
	//模拟出球的轨迹 拍面垂直轨迹
	public static Vector3 AIPlayerSimulateTheTennisAntimissileWithoutLossEnergy (Vector3 tennisSpeed, float tennisMass, float hitTime, float racquetAngleWithPlane)
	{
		// Velocity times mass over hitTime turns the incoming velocity into a force. Callers later
		// scale by hitTime/mass to get back to velocity.
		Vector3 force = tennisSpeed * tennisMass / hitTime;
		
		//法向量
		Vector3 normal = PhysicsCalculate.turnVector3WithTheAngle (new Vector3 (0, 1, 0), (360 - racquetAngleWithPlane), (int)(PhysicsCalculate.axis.X_AXIS)); 
		// normalXZ actually holds the normal's y and z, and rod holds the reversed force's y and
		// z, so the angle is measured in the y-z plane.
		Vector2 normalXZ;
		normalXZ.x = normal.y;
		normalXZ.y = normal.z;
		//力的接触点与球心连线组成的向量
		Vector2 rod;
		rod.x = -force.y;
		rod.y = -force.z;
		
		float angle11 = GetTheAngleWithVector2Negative (rod, normalXZ);
		// Following the reflection law, the rotation is twice the measured angle. Negative and
		// positive angles are mapped into 0..360: -30 gives a 60-degree turn and 30 gives 300.
		if (angle11 < 0)
		{
			angle11 = -2 * angle11;//0 ~ -180
		}
		else
		{
			angle11 = 360 - 2 * angle11;//0 ~ -180
		}
		Vector3 tennisSpeedAfterHit = PhysicsCalculate.turnVector3WithTheAngle(-force, angle11, (int)(PhysicsCalculate.axis.X_AXIS));
		// Outgoing minus incoming force. After a caller scales it by hitTime/mass and adds the
		// incoming velocity, only the rotated outgoing velocity remains.
		return tennisSpeedAfterHit - force;
	}

	//反导的函数，主要是活用反射定律，得到速度的差，是一个矢量 比上面的优秀的地方就在于考虑了真实的能力损失 拍面垂直原理
	//AI
	public static Vector3 AIPlayerSimulateTheTennisAntimissileWithLossingEnergy ( Vector3 tennisSpeed, float tennisMass, float hitTime, float racquetAngleWithPlane, float remainRadio)
	{
		//能量损失百分比为1-remainRadio
		if (remainRadio < 0 || remainRadio > 1.0f)
		{
			// A ratio outside 0..1 returns zero, which leaves a caller's velocity unchanged.
			return Vector3.zero;
		}
		//得到力量
		Vector3 force = tennisSpeed * tennisMass / hitTime;
		
		//法向量
		Vector3 normal = PhysicsCalculate.turnVector3WithTheAngle (new Vector3 (0, 1, 0), (360 - racquetAngleWithPlane), (int)(PhysicsCalculate.axis.X_AXIS)); 
		Vector2 normalXZ;
		normalXZ.x = normal.y;
		normalXZ.y = normal.z;
		//力的接触点与球心连线组成的向量
		Vector2 rod;
		rod.x = -force.y;
		rod.y = -force.z;
		
		float angle11 = GetTheAngleWithVector2Negative (rod, normalXZ);
		if (angle11 < 0)
		{
			angle11 = -2 * angle11;//0 ~ -180
		}
		else
		{
			angle11 = 360 - 2 * angle11;//0 ~ -180
		}
		Vector3 tennisSpeedAfterHit = PhysicsCalculate.turnVector3WithTheAngle(-force, angle11, (int)(PhysicsCalculate.axis.X_AXIS));
		// remainRadio scales only the outgoing part, so the ball leaves with that fraction of its
		// reflected speed.
		return remainRadio * tennisSpeedAfterHit - force;
	}
	
	//反导的函数，主要是活用反射定律，得到速度的差，是一个矢量 比上面的优秀的地方就在于考虑了真实的能力损失 拍面垂直原理
	//AI
	public static Vector3 AIPlayerSimulateTheTennisAntimissileWithLossingEnergyAndCancelXaxisVelocity ( Vector3 tennisSpeed, float tennisMass, float hitTime, float racquetAngleWithPlane, float remainRadio)
	{
		//能量损失百分比为1-remainRadio
		if (remainRadio < 0 || remainRadio > 1.0f)
		{
			return Vector3.zero;
		}
		//得到力量
		Vector3 force = tennisSpeed * tennisMass / hitTime;
		
		//法向量
		Vector3 normal = PhysicsCalculate.turnVector3WithTheAngle (new Vector3 (0, 1, 0), (360 - racquetAngleWithPlane), (int)(PhysicsCalculate.axis.X_AXIS)); 
		Vector2 normalXZ;
		normalXZ.x = normal.y;
		normalXZ.y = normal.z;
		//力的接触点与球心连线组成的向量
		Vector2 rod;
		rod.x = -force.y;
		rod.y = -force.z;
		
		float angle11 = GetTheAngleWithVector2Negative (rod, normalXZ);
		if (angle11 < 0)
		{
			angle11 = -2 * angle11;//0 ~ -180
		}
		else
		{
			angle11 = 360 - 2 * angle11;//0 ~ -180
		}
		Vector3 tennisSpeedAfterHit = PhysicsCalculate.turnVector3WithTheAngle(-force, angle11, (int)(PhysicsCalculate.axis.X_AXIS));
		// Zeroing x here cancels the incoming x entirely. (0.25·R − F)·dt/m + v reduces to
		// 0.25·R·dt/m, whose x is 0, and the AI velocity methods then set x from the target.
		tennisSpeedAfterHit.x = 0;
		return remainRadio * tennisSpeedAfterHit - force;
	}
	
	//由于一下几种原因会求得负值的力矩: 球拍面的力量在水平上为负值,球拍面的能量会损失,球拍的角度导致为负值
	public static float AIPlayerCalculateTheTorque (Vector3 racquetForce, float tennisRadius, float racquetAngleWithPlane)
	{
		//负值的影响
		Vector3 realRacketForce = racquetForce;
		
		//将Z轴的值转到正轴
		realRacketForce.z = -realRacketForce.z;
		//由于Z轴选择正方向，Y轴的水平方向力量对Z轴旋转力矩的影响也是正值了，因为力矩的方向是根据Z轴正方向建立的，如果选择负方形则会是负值
		//Y与Z旋转力矩性质相反，先建立好再考虑Y
		//Y轴的力要分层水平与垂直方向来求
		float torque = realRacketForce.z * Mathf.Cos (racquetAngleWithPlane * Mathf.Deg2Rad) + 
		realRacketForce.y * Mathf.Sin (racquetAngleWithPlane * Mathf.Deg2Rad);//标示的值已经和旋转力矩统一了
		
		// Example: at angle 0 the torque is -racquetForce.z times tennisRadius, and at 90 degrees
		// only the y force counts.
		return torque * tennisRadius;
	}

	//拍面水平方向产生的推力来击打
	//有角度的封装函数
	public static void AIPlayerZHENGPAISetRacketVelocity ( Vector3 tennisPosition, Vector3 tennisVelocity, float tennisMass, float racketMass, float deltaTime, Vector3 longestPosition)
	{	
		Vector3 tS;//经过球拍打击的速度

		// Reads AIPlayerRacketAngle, so GetAIPlayerRacketVelocityAndAngle must set it first. The
		// remaining ratio is 0.25 instead of the player's 0.3.
		tS = AIPlayerSimulateTheTennisAntimissileWithLossingEnergyAndCancelXaxisVelocity ( tennisVelocity, tennisMass, deltaTime, AIPlayerRacketAngle, 0.25f);
		
		Vector3 realVelocity = (tS) * deltaTime / tennisMass + tennisVelocity;
		
		float tangent = 1.0f / Mathf.Tan(Mathf.Deg2Rad * AIPlayerRacketAngle);
		float distanceZ = longestPosition.z - tennisPosition.z;
		float a = 4.9f;
		// The cotangent terms here have the opposite signs of the player versions. The z racket
		// velocity below stays positive, so the AI racket moves toward +z.
		float b = tangent * realVelocity.z - realVelocity.y;
		float c = -tennisPosition.y - tangent * distanceZ;
		float time = (-b + Mathf.Sqrt(Mathf.Abs(Mathf.Pow(b, 2) - 4 * a * c))) / (2 * a);
		float zVelocity = distanceZ / time;
		
		float forceTotal = Mathf.Abs ((zVelocity - realVelocity.z) * tennisMass / (Mathf.Sin (Mathf.Deg2Rad * AIPlayerRacketAngle) * deltaTime));
		
		AIPlayerRacketHitVelocity.x = (longestPosition.x - tennisPosition.x) / time;
		AIPlayerRacketHitVelocity.y = forceTotal * Mathf.Cos (Mathf.Deg2Rad * AIPlayerRacketAngle) * deltaTime / racketMass;
		AIPlayerRacketHitVelocity.z = forceTotal * Mathf.Sin (Mathf.Deg2Rad * AIPlayerRacketAngle) * deltaTime / racketMass;
	}
	
	public static void AIPlayerBackspinSetRacketVelocity ( Vector3 tennisPosition, Vector3 tennisVelocity, float tennisMass, float racketMass, float deltaTime, Vector3 longestPosition)
	{
		Vector3 tS = AIPlayerSimulateTheTennisAntimissileWithLossingEnergyAndCancelXaxisVelocity ( tennisVelocity, tennisMass, deltaTime, AIPlayerRacketAngle, 0.25f);
		
		Vector3 realVelocity = tS * deltaTime / tennisMass + tennisVelocity;
		
		// The same reduced gravity as the player backspin version, with the AI angle and the AI
		// sign convention.
		float acceleration = PhysicsCalculate.GravityMagnitude - TennisScript.backspinAddforce.y / GameControl.Tennis.mass;
		float tangent = 1.0f / Mathf.Tan(Mathf.Deg2Rad * AIPlayerRacketAngle);
		float distanceZ = longestPosition.z - tennisPosition.z;
		float a = acceleration / 2;
		float b = tangent * realVelocity.z - realVelocity.y;
		float c = -tennisPosition.y - tangent * distanceZ;
		float time = (-b + Mathf.Sqrt(Mathf.Abs(Mathf.Pow(b, 2) - 4 * a * c))) / (2 * a);
		float zVelocity = distanceZ / time;
		float forceTotal = Mathf.Abs ((zVelocity - realVelocity.z) * tennisMass / (Mathf.Sin (Mathf.Deg2Rad * AIPlayerRacketAngle) * deltaTime));
		
		AIPlayerRacketHitVelocity.x = (longestPosition.x - tennisPosition.x) / time;
		AIPlayerRacketHitVelocity.y = forceTotal * Mathf.Cos (Mathf.Deg2Rad * AIPlayerRacketAngle) * deltaTime / racketMass;
		AIPlayerRacketHitVelocity.z = forceTotal * Mathf.Sin (Mathf.Deg2Rad * AIPlayerRacketAngle) * deltaTime / racketMass;
	}

}
