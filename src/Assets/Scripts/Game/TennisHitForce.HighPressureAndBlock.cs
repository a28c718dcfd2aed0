/*
 * Predicts a ball's flight and picks where the AI or the player should stand to smash it or block
 * it. Each method moves the ball under constant gravity, adjusted for spin, from its current
 * position to the net plane and then to one side's closest hit plane. It then reads the peak
 * height the ball can still reach and compares it with height bands from
 * TennisSpace.game_hit_fail_high. For a band, the code finds the stretch of flight path inside it,
 * moves the mover's projection onto the path into that stretch, and checks whether they can run
 * there before the ball arrives. Timed successes also write the chosen hit method into a static on
 * TennisScript and return a ground point with y 0; Vector3.zero means no stand position.
 */
using UnityEngine;

public partial class TennisHitForce  {
/// <summary>
/// AI高压球高落地点击球
/// </summary>
/// <returns>The AIplayer high pressure high and low.</returns>
/// <param name="tennisVelocity">Tennis velocity.</param>
	public static Vector3 GetAIPlayerHighPressureHighAndLow(Vector3 tennisVelocity)
	{
		// This is the AI's smash run speed. Every AI reach time in this method divides a
		// straight-line distance by it, so a larger bonus lets the AI accept more distant targets.
		float AIrunSpeed = AIPlayerDifficulty.runSpeed + AIPlayerMove.highPressureAddSpeed;
		float g = PhysicsCalculate.GravityMagnitude; //球收到重力大小
		#region 重力加速度修正
		// A backspin g is set before the net segment and is kept for the second segment. Topspin
		// only replaces g after the net, and it starts again from plain gravity.
		if(TennisScript.currentTennisFlyPattern==TennisScript.TennisFlyPattern.HIT_BACKSPIN)
		{
			//如果是反旋，则重力加速度变小
			g = PhysicsCalculate.GravityMagnitude - (TennisScript.backspinAddforce.y / GameControl.Tennis.mass);

		}
		#endregion
		Vector3 tennisPosition = GameControl.Tennis.position;  //网球现在的位置
		//求网球到达球网的位置position0
		float t0 = (TennisSpace.middleMiddle.z - tennisPosition.z)/tennisVelocity.z;   //到达位置的时间
		Vector3 position0 = Vector3.zero;
		position0.x = tennisPosition.x + tennisVelocity.x * t0;
		// Height follows y0 + v·t − g·t²/2. For example, y0 1, v 3, g 9.8 and t 0.5 give 1 + 1.5 −
		// 1.225 = 2.275.
		position0.y = tennisPosition.y + (tennisVelocity.y*t0 - g*Mathf.Pow(t0,2.0f)/2.0f);
		position0.z = tennisPosition.z + tennisVelocity.z * t0;

		//求到达球网时的网球速度
		Vector3 velocity0 = tennisVelocity;     //到达地方的速度
		// Only the vertical component changes over the flight; x and z keep the values from
		// tennisVelocity.
		velocity0.y = tennisVelocity.y - g*t0;
		if(TennisScript.currentTennisFlyPattern==TennisScript.TennisFlyPattern.HIT_TOPSPIN)
		{
			//如果是正旋，则重力加速度变大
			g = PhysicsCalculate.GravityMagnitude - TennisScript.topspinAddforce.y/GameControl.Tennis.mass;
		}
		//求网球达到合理击打位置的时候，网球的高度与速度，已知网球初态(position0,velocity0)，计算要达到的击球点position1的时间
		float position1_z = TennisSpace.closetHitZPosition_AIplayer;
		Vector3 position1 = position0;
		Vector3 velocity1 = velocity0;
		#region 达到合理击打位置的时候，网球的高度与速度
		// t1 runs from the net plane to the AI's hit plane. tennisVelocity.z is valid here because
		// z speed never changes.
		float t1 = (position1_z-TennisSpace.middleMiddle.z)/tennisVelocity.z;   //现在的位置经过t1到达击球点
		position1.x = position0.x + velocity0.x * t1;
		position1.y = position0.y + (velocity0.y*t1 - g*Mathf.Pow(t1,2.0f)/2.0f);
		position1.z = position0.z + velocity0.z * t1;
		
		velocity1.y = velocity0.y - g*t1;
		#endregion
		//网球从position1起能达到的最高高度
		float position1y;
		// position1y is the highest point still reachable after the hit plane. A falling ball
		// gives its current height; a rising one adds v²/(2g). For example, y 1.2, v 4.9 and g 9.8
		// give tPeak 0.5 and a peak of 1.2 + 1.225 = 2.425.
		if(velocity1.y<0)
		{
			position1y = position1.y;
		}else
		{
			float tPeak = velocity1.y/g;
			position1y = position1.y + Mathf.Pow(tPeak,2.0f)*g/2.0f;
		}
		//评估公式VS距离，要考虑可击球高度
		float lowest_z = TennisSpace.game_hit_fail_high.highPressureLowLowestHigh;
		float lowLargest_z = TennisSpace.game_hit_fail_high.highPressureLowLargestHigh;
		
		float passNet=TennisSpace.game_hit_fail_high.highPressurePassNetHigh;
		float highest_z = TennisSpace.game_hit_fail_high.highPressureLowest;
		// If even the peak stays under the lowest smash height, no smash is possible on the fly,
		// and the bounce case is not tried.
		if(position1y<lowest_z)
		{
			//网球达不到高压球最低击打高度
			return Vector3.zero;
		}
		if(position1.y<lowest_z&&velocity1.y<=0)
		{
			//网球已经在最低击打高度以下并且在下落
			return Vector3.zero;
		}
		// aiPosition keeps its y, so the run distances below are 3D lengths to targets whose y is
		// 0.
		Vector3 aiPosition = GameLogic.AIplayer.position;	//球员当前位置
		Vector3 lowTargetPosition = Vector3.zero;
		Vector3 highTargetPosition = Vector3.zero;
		Vector3 crossTargetPosition = Vector3.zero;
		#region 高压球判定方法
		//---------判断击高球---------
		if(position1y>=highest_z)
		{
			// In the falling case the ball has already peaked, so the usable stretch lies between
			// its descending crossings of highest_z and passNet. The '+' root of (g/2)t² − v·t +
			// (h − y) = 0 gives that later, descending crossing.
			if(velocity1.y<0)
			{
				// Example: y 3, v −2, g 9.8 and h 2 give a discriminant of 4 + 19.6 = 23.6 and t =
				// (−2 + 4.858)/9.8 ≈ 0.292 s. Mathf.Abs keeps the root from turning NaN when h is
				// never reached, so a time is produced anyway.
				float tToHighest = (velocity1.y+Mathf.Sqrt(Mathf.Abs(Mathf.Pow(velocity1.y,2.0f)-4.0f*(g/2.0f)*(highest_z-position1.y))))/(2.0f*(g/2.0f));
				float highestPosition_z = position1.z+tToHighest*velocity1.z;
				float passNetPosition_z;
				// If the ball is already at or below passNet, that edge of the stretch is the hit
				// plane itself.
				if(position1.y>passNet)
				{
					float tToPassNet = (velocity1.y+Mathf.Sqrt(Mathf.Abs(Mathf.Pow(velocity1.y,2.0f)-4.0f*(g/2.0f)*(passNet-position1.y))))/(2.0f*(g/2.0f));
					passNetPosition_z = position1.z+tToPassNet*velocity1.z;
				}else
				{
					passNetPosition_z = position1.z;
				}
				// With almost no sideways speed, the path is taken as parallel to the z axis. The
				// ball's x is combined with the AI's z, which avoids a huge slope k from dividing
				// by a tiny x velocity.
				if(Mathf.Abs(tennisVelocity.x)<0.1f)
				{
					lowTargetPosition.x = tennisPosition.x;
					lowTargetPosition.z = GameLogic.AIplayer.position.z;
					if(lowTargetPosition.z<highestPosition_z)
					{
						lowTargetPosition.z=highestPosition_z;
					}else if(lowTargetPosition.z>passNetPosition_z)
					{
						lowTargetPosition.z=passNetPosition_z;
					}
				}else
				{
					// The ball's ground track is the line z = k·x + b through its current
					// position, rewritten as A·x + B·z + C = 0 to use the foot-of-perpendicular
					// formula.
					float k1 = tennisVelocity.z/tennisVelocity.x;
					float b1 = tennisPosition.z-k1*tennisPosition.x;
					float A1 = k1;
					float B1 = -1.0f;
					float C1 = b1;
					float x2 = GameLogic.AIplayer.position.x;
					float z2 = GameLogic.AIplayer.position.z;
					// This is the z of the point on the track nearest the AI. Example: with k 1, b
					// 0 and the AI at x 2, z 0, z = (0 + 2 − 0)/2 = 1, so the nearest point is (1,
					// 1).
					lowTargetPosition.z = (A1*A1*z2-A1*B1*x2-B1*C1)/(A1*A1+B1*B1);
					// The nearest point is clamped into the stretch where the ball is at smash
					// height, so the AI never aims where the ball would be too high or too low.
					if(lowTargetPosition.z<highestPosition_z)
					{
						lowTargetPosition.z=highestPosition_z;
					}else if(lowTargetPosition.z>passNetPosition_z)
					{
						lowTargetPosition.z=passNetPosition_z;
					}
					// x is recomputed from the clamped z so the target stays on the ball's track.
					lowTargetPosition.x = (lowTargetPosition.z-b1)/k1;
				}
				// The ball's time uses the z gap from its current position, taken as absolute so
				// the travel direction's sign cannot make it negative. The AI's time adds the
				// fixed wind-up time to its run time.
				float ballReachTime = Mathf.Abs((lowTargetPosition.z-tennisPosition.z)/tennisVelocity.z);
				float aiReachTime = Mathf.Abs((lowTargetPosition-aiPosition).magnitude/AIrunSpeed)+PlayerAnimationControl.highPressureReachHitTime;
				// The 0.05 s slack accepts an AI that is slightly late. For example, a ball at
				// 0.80 s and an AI at 0.84 s still pass.
				if(ballReachTime>=aiReachTime-0.05f)
				{
					TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH;
					return lowTargetPosition;
				}
			}else if(position1.y<passNet)
			{
				float tToPassNet = (velocity1.y-Mathf.Sqrt(Mathf.Abs(Mathf.Pow(velocity1.y,2.0f)-4.0f*(g/2.0f)*(passNet-position1.y))))/(2.0f*(g/2.0f));
				float passNetPosition_z = position1.z+tToPassNet*velocity1.z;
				float highestPosition_z;
				if(position1.y<highest_z)
				{
					float tToHighest = (velocity1.y-Mathf.Sqrt(Mathf.Abs(Mathf.Pow(velocity1.y,2.0f)-4.0f*(g/2.0f)*(highest_z-position1.y))))/(2.0f*(g/2.0f));
					highestPosition_z = position1.z+tToHighest*velocity1.z;
				}else
				{
					highestPosition_z = position1.z;
				}
				if(Mathf.Abs(tennisVelocity.x)<0.1f)
				{
					highTargetPosition.x = tennisPosition.x;
					highTargetPosition.z = GameLogic.AIplayer.position.z;
					// On the way up, passNet is met first, so it is the lower clamp here and the
					// highest_z crossing is the upper one.
					if(highTargetPosition.z<passNetPosition_z)
					{
						highTargetPosition.z=passNetPosition_z;
					}else if(highTargetPosition.z>highestPosition_z)
					{
						highTargetPosition.z=highestPosition_z;
					}
				}else
				{
					float k2 = tennisVelocity.z/tennisVelocity.x;
					float b3 = tennisPosition.z-k2*tennisPosition.x;
					float A4 = k2;
					float B4 = -1.0f;
					float C4 = b3;
					float x5 = GameLogic.AIplayer.position.x;
					float z5 = GameLogic.AIplayer.position.z;
					highTargetPosition.z = (A4*A4*z5-A4*B4*x5-B4*C4)/(A4*A4+B4*B4);
					if(highTargetPosition.z<passNetPosition_z)
					{
						highTargetPosition.z=passNetPosition_z;
					}else if(highTargetPosition.z>highestPosition_z)
					{
						highTargetPosition.z=highestPosition_z;
					}
					highTargetPosition.x = (highTargetPosition.z-b3)/k2;
				}
				float ballReachTime = Mathf.Abs((highTargetPosition.z-tennisPosition.z)/tennisVelocity.z);
				float aiReachTime = Mathf.Abs((highTargetPosition-aiPosition).magnitude/AIrunSpeed)+PlayerAnimationControl.highPressureReachHitTime;
				if(ballReachTime>=aiReachTime-0.05f)
				{
					TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH;
					return highTargetPosition;
				}
			}else
			{
				// The ball is rising but already at or above passNet. Both bounds are therefore
				// descending crossings after the apex, taken from '+' roots as in the falling
				// case.
				float tToPassNet = (velocity1.y+Mathf.Sqrt(Mathf.Abs(Mathf.Pow(velocity1.y,2.0f)-4.0f*(g/2.0f)*(passNet-position1.y))))/(2.0f*(g/2.0f));
				float tToHighest = (velocity1.y+Mathf.Sqrt(Mathf.Abs(Mathf.Pow(velocity1.y,2.0f)-4.0f*(g/2.0f)*(highest_z-position1.y))))/(2.0f*(g/2.0f));
				float highestPosition_z = position1.z+tToHighest*velocity1.z;
				float passNetPosition_z = position1.z+tToPassNet*velocity1.z;
				if(Mathf.Abs(tennisVelocity.x)<0.1f)
				{
					crossTargetPosition.x = tennisPosition.x;
					crossTargetPosition.z = GameLogic.AIplayer.position.z;
					if(crossTargetPosition.z<highestPosition_z)
					{
						crossTargetPosition.z=highestPosition_z;
					}else if(crossTargetPosition.z>passNetPosition_z)
					{
						crossTargetPosition.z=passNetPosition_z;
					}
				}else
				{
					float k3 = tennisVelocity.z/tennisVelocity.x;
					float b4 = tennisPosition.z-k3*tennisPosition.x;
					float A5 = k3;
					float B5 = -1.0f;
					float C5 = b4;
					float x3 = GameLogic.AIplayer.position.x;
					float z3 = GameLogic.AIplayer.position.z;
					crossTargetPosition.z = (A5*A5*z3-A5*B5*x3-B5*C5)/(A5*A5+B5*B5);
					if(crossTargetPosition.z<highestPosition_z)
					{
						crossTargetPosition.z=highestPosition_z;
					}else if(crossTargetPosition.z>passNetPosition_z)
					{
						crossTargetPosition.z=passNetPosition_z;
					}
					crossTargetPosition.x = (crossTargetPosition.z-b4)/k3;
				}
				float ballReachTime = Mathf.Abs((crossTargetPosition.z-tennisPosition.z)/tennisVelocity.z);
				float aiReachTime = Mathf.Abs((crossTargetPosition-aiPosition).magnitude/AIrunSpeed)+PlayerAnimationControl.highPressureReachHitTime;
				// If this timing check fails, control falls through to the low band instead of
				// returning, so a missed high smash can still become a low one.
				if(ballReachTime>=aiReachTime-0.05f)
				{
					TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH;
					return crossTargetPosition;
				}
			}
		}
		#endregion
		#region 求出击低高压球的范围
		// This region is reached when the peak is under highest_z or the high-smash timing failed.
		// It reuses the same three cases with lowest_z and lowLargest_z and reports
		// HIGH_PRESSURE_LOW. The target vectors are reused, but x and z are overwritten on every
		// path.
		if(position1y>=lowest_z)
		{
			if(velocity1.y<0)
			{
				float tToLowest = (velocity1.y+Mathf.Sqrt(Mathf.Abs(Mathf.Pow(velocity1.y,2.0f)-4.0f*(g/2.0f)*(lowest_z-position1.y))))/(2.0f*(g/2.0f));
				float lowestPosition_z = position1.z+tToLowest*velocity1.z;
				float lowLargestPosition_z;
				if(position1.y>lowLargest_z)
				{
					float tToLowLargest = (velocity1.y+Mathf.Sqrt(Mathf.Abs(Mathf.Pow(velocity1.y,2.0f)-4.0f*(g/2.0f)*(lowLargest_z-position1.y))))/(2.0f*(g/2.0f));
					lowLargestPosition_z = position1.z+tToLowLargest*velocity1.z;
				}else
				{
					lowLargestPosition_z = position1.z;
				}
				if(Mathf.Abs(tennisVelocity.x)<0.1f){
					lowTargetPosition.x = tennisPosition.x;
					lowTargetPosition.z = GameLogic.AIplayer.position.z;
					if(lowTargetPosition.z<lowestPosition_z)
					{
						lowTargetPosition.z=lowestPosition_z;
					}else if(lowTargetPosition.z>lowLargestPosition_z)
					{
						lowTargetPosition.z=lowLargestPosition_z;
					}
				}else
				{
					float k4 = tennisVelocity.z/tennisVelocity.x;
					float b5 = tennisPosition.z-k4*tennisPosition.x;
					float A6 = k4;
					float B6 = -1.0f;
					float C6 = b5;
					float x6 = GameLogic.AIplayer.position.x;
					float z6 = GameLogic.AIplayer.position.z;
					lowTargetPosition.z = (A6*A6*z6-A6*B6*x6-B6*C6)/(A6*A6+B6*B6);
					if(lowTargetPosition.z<lowestPosition_z)
					{
						lowTargetPosition.z=lowestPosition_z;
					}else if(lowTargetPosition.z>lowLargestPosition_z)
					{
						lowTargetPosition.z=lowLargestPosition_z;
					}
					lowTargetPosition.x = (lowTargetPosition.z-b5)/k4;
				}
				float ballReachTime = Mathf.Abs((lowTargetPosition.z-tennisPosition.z)/tennisVelocity.z);
				float aiReachTime = Mathf.Abs((lowTargetPosition-aiPosition).magnitude/AIrunSpeed)+PlayerAnimationControl.highPressureReachHitTime;
				if(ballReachTime>=aiReachTime-0.05f)
				{
					TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_HIGH_PRESSURE_LOW;
					return lowTargetPosition;
				}
			}else if(position1.y<lowLargest_z)
			{
				// The ball is rising and under lowLargest_z, so the '−' root gives the earlier,
				// ascending crossing of the upper low-smash height.
				float tToLowLargest = (velocity1.y-Mathf.Sqrt(Mathf.Abs(Mathf.Pow(velocity1.y,2.0f)-4.0f*(g/2.0f)*(lowLargest_z-position1.y))))/(2.0f*(g/2.0f));
				float lowLargestPosition_z = position1.z+tToLowLargest*velocity1.z;
				float lowestPosition_z;
				if(position1.y<lowest_z)
				{
					float tToLowest = (velocity1.y-Mathf.Sqrt(Mathf.Abs(Mathf.Pow(velocity1.y,2.0f)-4.0f*(g/2.0f)*(lowest_z-position1.y))))/(2.0f*(g/2.0f));
					lowestPosition_z = position1.z+tToLowest*velocity1.z;
				}else
				{
					lowestPosition_z = position1.z;
				}
				if(Mathf.Abs(tennisVelocity.x)<0.1f)
				{
					highTargetPosition.x = tennisPosition.x;
					highTargetPosition.z = GameLogic.AIplayer.position.z;
					if(highTargetPosition.z<lowLargestPosition_z)
					{
						highTargetPosition.z=lowLargestPosition_z;
					}else if(highTargetPosition.z>lowestPosition_z)
					{
						highTargetPosition.z=lowestPosition_z;
					}
				}else
				{
 					float k5 = tennisVelocity.z/tennisVelocity.x;
					float b6 = tennisPosition.z-k5*tennisPosition.x;
					float A7 = k5;
					float B7 = -1.0f;
					float C7 = b6;
					float x7 = GameLogic.AIplayer.position.x;
					float z7 = GameLogic.AIplayer.position.z;
					highTargetPosition.z = (A7*A7*z7-A7*B7*x7-B7*C7)/(A7*A7+B7*B7);
					if(highTargetPosition.z<lowLargestPosition_z)
					{	
						highTargetPosition.z=lowLargestPosition_z;
					}else if(highTargetPosition.z>lowestPosition_z)
					{
						highTargetPosition.z=lowestPosition_z;
					}
					highTargetPosition.x = (highTargetPosition.z-b6)/k5;
				}
				float ballReachTime = Mathf.Abs((highTargetPosition.z-tennisPosition.z)/tennisVelocity.z);
				float aiReachTime = Mathf.Abs((highTargetPosition-aiPosition).magnitude/AIrunSpeed)+PlayerAnimationControl.highPressureReachHitTime;
				if(ballReachTime>=aiReachTime-0.05f)
				{
					TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_HIGH_PRESSURE_LOW;
					return highTargetPosition;
				}
			}else
			{
				float tToLowLargest = (velocity1.y+Mathf.Sqrt(Mathf.Abs(Mathf.Pow(velocity1.y,2.0f)-4.0f*(g/2.0f)*(lowLargest_z-position1.y))))/(2.0f*(g/2.0f));
				float tToLowest = (velocity1.y+Mathf.Sqrt(Mathf.Abs(Mathf.Pow(velocity1.y,2.0f)-4.0f*(g/2.0f)*(lowest_z-position1.y))))/(2.0f*(g/2.0f));
				float lowestPosition_z = position1.z+tToLowest*velocity1.z;
				float lowLargestPosition_z = position1.z+tToLowLargest*velocity1.z;
				if(Mathf.Abs(tennisVelocity.x)<0.1f)
				{
					crossTargetPosition.x = tennisPosition.x;
					crossTargetPosition.z = GameLogic.AIplayer.position.z;
					if(crossTargetPosition.z<lowestPosition_z)
					{
						crossTargetPosition.z=lowestPosition_z;
					}else if(crossTargetPosition.z>lowLargestPosition_z)
					{
						crossTargetPosition.z=lowLargestPosition_z;
					}
				}else
				{
					float k6 = tennisVelocity.z/tennisVelocity.x;
					float b7 = tennisPosition.z-k6*tennisPosition.x;
					float A8 = k6;
					float B8 = -1.0f;
					float C8 = b7;
					float x8 = GameLogic.AIplayer.position.x;
					float z8 = GameLogic.AIplayer.position.z;
					crossTargetPosition.z = (A8*A8*z8-A8*B8*x8-B8*C8)/(A8*A8+B8*B8);
					if(crossTargetPosition.z<lowestPosition_z)
					{
						crossTargetPosition.z=lowestPosition_z;
					}else if(crossTargetPosition.z>lowLargestPosition_z)
					{
						crossTargetPosition.z=lowLargestPosition_z;
					}
					crossTargetPosition.x = (crossTargetPosition.z-b7)/k6;
				}
				float ballReachTime = Mathf.Abs((crossTargetPosition.z-tennisPosition.z)/tennisVelocity.z);
				float aiReachTime = Mathf.Abs((crossTargetPosition-aiPosition).magnitude/AIrunSpeed)+PlayerAnimationControl.highPressureReachHitTime;
				if(ballReachTime>=aiReachTime-0.05f)
				{
					TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_HIGH_PRESSURE_LOW;
					return crossTargetPosition;
				}
			}
		}
		#endregion
		#region 计算落地反弹后的高压球
		// This region is reached only when no on-the-fly smash fits. The call with true supplies
		// landPosition and the call with false supplies landVelocity.
		Vector3 landPosition = GetLandPositionWithVelocity(tennisVelocity, tennisPosition, true);
		Vector3 landVelocity = GetLandPositionWithVelocity(tennisVelocity, tennisPosition, false);
		//速度影响系数
		float zSubRadio;
		float xSubRadio;
		// Each flight pattern has its own horizontal loss ratios from GroundCollisionPlane001. Any
		// pattern not listed, such as a serve, uses the serve ratios.
		switch(TennisScript.currentTennisFlyPattern)
		{
		case TennisScript.TennisFlyPattern.HIT_TOPSPIN://击正旋球
			zSubRadio = GroundCollisionPlane001.topspinSubRadio;
			xSubRadio = GroundCollisionPlane001.topspinSubRadioX;
			break;
		case TennisScript.TennisFlyPattern.HIT_BACKSPIN://击反旋球
			zSubRadio = GroundCollisionPlane001.backspinSubRadio;
			xSubRadio = GroundCollisionPlane001.backspinSubRadioX;
			break;
		case TennisScript.TennisFlyPattern.HIT_ZHENGPAI://击正拍球
			zSubRadio = GroundCollisionPlane001.zhengpaiSubRadio;
			xSubRadio = GroundCollisionPlane001.zhengpaiSubRadioX;
			break;
		default://击发球
			zSubRadio = GroundCollisionPlane001.serveSubRadio;
			xSubRadio = GroundCollisionPlane001.serveSubRadioX;
			break;
		}
 
		// Each ratio is the fraction of speed lost at the bounce. For example, 0.3 leaves 70% of
		// the z speed.
		landVelocity.z *= 1.0f-zSubRadio;
		landVelocity.x *= 1.0f-xSubRadio; 
		// The average of the two bounce coefficients scales the downward speed and flips it
		// upward. For example, 0.8 and 0.6 average to 0.7, so −10 becomes +7.
		landVelocity.y = -(PhysicsCalculate.tennisMaterialBounce+PhysicsCalculate.groundMaterialBounce)*0.5f*landVelocity.y;//考虑地面一点弹性
		// 19.6 is 2 × 9.8, so this is the bounce apex v²/(2g) measured from the landing height.
		// For example, v 7 gives 2.5.
		float largestStanderHitHigh_z = landVelocity.y*landVelocity.y/19.6f;
		if(largestStanderHitHigh_z>=lowest_z)
		{
			//反弹后到达最低击打高度的两个时刻
			float a9 = PhysicsCalculate.GravityMagnitude/2.0f;
			float b9 = -landVelocity.y;
			float c9 = lowest_z;
			float firstHitTime = (-b9-Mathf.Sqrt(Mathf.Abs(Mathf.Pow(b9,2.0f)-4.0f*a9*c9)))/(2.0f*a9);   //最先击打的位置
			float lastHitTime = (-b9+Mathf.Sqrt(Mathf.Abs(Mathf.Pow(b9,2.0f)-4.0f*a9*c9)))/(2.0f*a9);   //最后击打的位置
			float firstHitPosition_z = landPosition.z+landVelocity.z*firstHitTime;
			float lastHitPosition_z = landPosition.z+landVelocity.z*lastHitTime;
			Vector3 bounceHitPosition = Vector3.zero;
			if( Mathf.Abs( landVelocity.x) < 0.1f ){
				bounceHitPosition.x = landPosition.x;
				bounceHitPosition.z = GameLogic.AIplayer.position.z;
				// The AI's z is kept between the z of the last and first crossings, so the bounce
				// hit happens while the ball is at or above the lowest smash height.
				if(bounceHitPosition.z<lastHitPosition_z)
				{
					bounceHitPosition.z=lastHitPosition_z;
				}else if(bounceHitPosition.z>firstHitPosition_z)
				{
					bounceHitPosition.z=firstHitPosition_z;
				}
			}else{
				float k7 = landVelocity.z/landVelocity.x;
				float b10 = landPosition.z-k7*landPosition.x;
				float A10 = k7;
				float B10 = -1.0f;
				float C10 = b10;
				float x10 = GameLogic.AIplayer.position.x;
				float z10 = GameLogic.AIplayer.position.z;
				bounceHitPosition.z = (A10*A10*z10-A10*B10*x10-B10*C10)/(A10*A10+B10*B10);
				if(bounceHitPosition.z<lastHitPosition_z)
				{
					bounceHitPosition.z=lastHitPosition_z;
				}else if(bounceHitPosition.z>firstHitPosition_z)
				{
					bounceHitPosition.z=firstHitPosition_z;
				}
				bounceHitPosition.x = (bounceHitPosition.z-b10)/k7;
			}
			// The ball's total time is flight to the landing point plus the post-bounce travel to
			// the hit point, each taken from a z gap over a z speed.
			float landTime = Mathf.Abs((landPosition.z-tennisPosition.z)/tennisVelocity.z); //从当前位置到落地点的时间
			float bounceToHitTime = Mathf.Abs((bounceHitPosition.z-landPosition.z)/landVelocity.z);
			float ballReachTime = landTime+bounceToHitTime;
			float aiReachTime = Mathf.Abs((bounceHitPosition-aiPosition).magnitude/AIrunSpeed)+PlayerAnimationControl.highPressureReachHitTime;
			// Besides the timing, the hit point must lie beyond middleTop.z.
			if(ballReachTime>=aiReachTime-0.05f&&bounceHitPosition.z>TennisSpace.middleTop.z)
			{
				// The height at the hit comes from the bounce speed and plain gravity and is
				// measured from the landing point. It alone chooses between the HIGH and LOW
				// methods.
				float bounceHitHigh = landVelocity.y*bounceToHitTime - PhysicsCalculate.GravityMagnitude*bounceToHitTime*bounceToHitTime/2.0f;//反弹后到达击球点时的高度
				if(bounceHitHigh>highest_z)
				{
					TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH;
				}else
				{
					TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_HIGH_PRESSURE_LOW;
				}
				return bounceHitPosition;
			}
			
		}
		#endregion
		// Zero means every band and the bounce failed the height or timing tests.
		// AIplayerCurrentHitMethod is left unchanged.
		return Vector3.zero;
	}
	///<summary >
	///返回切球阻挡站位
	///</summary >
	public static Vector3 GetPlayerBlockStandPosition(Vector3 Force,float mass,float time,Vector3 currentPosition,TennisScript.TennisFlyPattern currentMethod,Vector3 tennisVelocity)
	{
		// The ball is stepped as in the smash method, but to the player's hit plane
		// closetHitZPosition_player.
		float g = PhysicsCalculate.GravityMagnitude;
		#region 平衡力是重力
		if(TennisScript.currentTennisFlyPattern==TennisScript.TennisFlyPattern.HIT_BACKSPIN)
		{
			//如果是反旋，则重力加速度变小,这个运算只用float运算
			g = PhysicsCalculate.GravityMagnitude - TennisScript.backspinAddforce.y/GameControl.Tennis.mass;
		}

		#endregion
		Vector3 tennisPosition = GameControl.Tennis.position;  //当前网球位置
		//求到达球网的位置position0,问题转化为只要求时间，利用SUVAT公式求解,到达TennisSpace.middleMiddle则z值一定
		float t0 = (TennisSpace.middleMiddle.z - tennisPosition.z)/tennisVelocity.z;   //求出t0
		Vector3 position0 = Vector3.zero;
		position0.x = tennisPosition.x + tennisVelocity.x * t0;
		position0.y = tennisPosition.y + (tennisVelocity.y*t0 - g*Mathf.Pow(t0,2.0f)/2.0f);
		position0.z = tennisPosition.z + tennisVelocity.z * t0;

		//求到达球网的速度
		Vector3 velocity0 = tennisVelocity;//先拿初速度
		velocity0.y = tennisVelocity.y - g*t0;
		if(TennisScript.currentTennisFlyPattern==TennisScript.TennisFlyPattern.HIT_TOPSPIN)
		{
			//如果是正旋，则重力加速度变大,这个运算只用float运算
			g = PhysicsCalculate.GravityMagnitude - TennisScript.topspinAddforce.y/GameControl.Tennis.mass;
		}
		//求网球达到合理击打位置的时候，网球的高度与速度
		float position1_z = TennisSpace.closetHitZPosition_player;
		Vector3 position1 = position0;
		Vector3 velocity1 = velocity0;

		//求网球达到合理击打位置的时候，网球的高度与速度
		float t1 = (position1_z-TennisSpace.middleMiddle.z)/tennisVelocity.z;//求t1
		position1.x = position0.x + velocity0.x * t1;
		position1.y = position0.y + (velocity0.y*t1 - g*Mathf.Pow(t1,2.0f)/2.0f);
		position1.z = position0.z + velocity0.z * t1;
		
		velocity1.y = velocity0.y - g*t1;
		//要考虑可击球高度
		float lowestStanderHitHigh_z = TennisSpace.game_hit_fail_high.lowestBlockHigh;
		float largestStanderHitHigh_z = TennisSpace.game_hit_fail_high.highestBlockHigh;

		//网球先做网球原来轨迹，计算打在position1.z之后能达到的最高高度
		float position1y;
		if(velocity1.y<0)
		{
			position1y = position1.y;
		}else
		{
			float tPeak = velocity1.y/g;
			position1y = position1.y + Mathf.Pow(tPeak,2.0f)*g/2.0f;
		}
		Vector3 ballStanderPosition = Vector3.zero;		//站位

		// If the ball never climbs to block height, a hit-plane point is returned without a timing
		// check and without setting playerCurrentHitMethod.
		if(position1y<lowestStanderHitHigh_z)
		{
			//如果按网球原来轨迹打到position1.z还是够不到最低击球高度，则直接打击,不调整身体位置
			//---------判断主动阻挡---------
			float t13 = Mathf.Abs((position1_z - tennisPosition.z)/tennisVelocity.z);
			ballStanderPosition.z = position1_z;
			// x is extrapolated from currentPosition by the ball's sideways drift over the
			// absolute time to the hit plane.
			ballStanderPosition.x = currentPosition.x + t13*tennisVelocity.x;
			return ballStanderPosition;
		}else if(position1.y<=largestStanderHitHigh_z)
		{
			float t10 = (position1_z - tennisPosition.z)/tennisVelocity.z;//求出t1
			ballStanderPosition.z = position1_z;
			ballStanderPosition.x = currentPosition.x + t10*tennisVelocity.x;

			//计算到ballStanderPosition所用时间，计算网球到达ballStanderPosition所用时间
			//求解切球自己的站位运动时间
			Vector3 positionFlayer1 = GameLogic.player.position;
			// The player's y is zeroed so the run distance is horizontal.
			positionFlayer1.y = 0.0f;

			//被动阻挡--根据发力点计算站位和移动的时间
			float ballReachTime = Mathf.Abs((position1_z-currentPosition.z)/tennisVelocity.z);
			float playerReachTime;
			// A stand point at a larger x than the player uses the backhand block offset and
			// backhand wind-up time; otherwise the forehand ones apply. The offset shifts the spot
			// the player must reach.
			if(ballStanderPosition.x > positionFlayer1.x){
				Vector3 posFly = ballStanderPosition;
				posFly.x -=  PlayerMove.playerSituate.backhandHighBlock.x;
				playerReachTime = Mathf.Abs((posFly-positionFlayer1).magnitude/(PlayerMove.runSpeed+PlayerMove.runToNetAddspeed)) + PlayerAnimationControl.backhandBlockReachHitTime;
			}else{
				Vector3 posFly = ballStanderPosition;
				posFly.x -=  PlayerMove.playerSituate.forehandHighBlock.x;
				playerReachTime = Mathf.Abs((posFly-positionFlayer1).magnitude/(PlayerMove.runSpeed+PlayerMove.runToNetAddspeed)) + PlayerAnimationControl.forehandBlockReachHitTime;
			}
			
			// Unlike the smash checks, there is no slack: the ball must take at least as long as
			// the player.
			if(ballReachTime>=playerReachTime)
			{
				//如果说网球到达ballStanderPosition位置的时间比跑步到ballStanderPosition的时间长，则可以考虑击打
				TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_BLOCK;
				return ballStanderPosition;
			}
		}
		#region 高压准备击球区域
		// This fallback is also reached after a failed block timing. A ball just under the
		// low-smash floor plus 0.1 gets a hit-plane stand point without any method being set.
		if(position1.y<TennisSpace.game_hit_fail_high.highPressureLowLowestHigh + 0.1f)
		{
			float t14 = Mathf.Abs((position1_z-tennisPosition.z)/tennisVelocity.z);
			ballStanderPosition.z = position1_z;
			ballStanderPosition.x = currentPosition.x + t14*tennisVelocity.x;
			return ballStanderPosition;
		}
		#endregion
		return Vector3.zero;
	}
	
	///<summary >
	///获取AI阻挡切球球场站位,如果网球经过的时候能够阻挡则返回网球将要经过位置，否则返回Vector3.zero
	///</summary >
	public static Vector3 GetAIPlayerBlockStandPosition(Vector3 Force,float mass,float time,Vector3 currentPosition,TennisScript.TennisFlyPattern currentMethod,Vector3 tennisVelocity)
	{
		// This mirrors the player version for the AI side. It uses the AI hit plane, the AI run
		// speeds and AIplayerCurrentHitMethod, and flips the side test and offset sign.
		float g = PhysicsCalculate.GravityMagnitude;
		#region 平衡力是重力
		if(TennisScript.currentTennisFlyPattern==TennisScript.TennisFlyPattern.HIT_BACKSPIN)
		{
			//如果是反旋，则重力加速度变小,这个运算只用float运算
			g = PhysicsCalculate.GravityMagnitude - TennisScript.backspinAddforce.y / GameControl.Tennis.mass;
		}
		#endregion
		//先预测网球经过ballStanderPosition的时间和此时网球的速度
		Vector3 tennisPosition = GameControl.Tennis.position;  //当前网球位置
		//求到达球网的位置position0,问题转化为只要求时间，利用SUVAT公式求解,到达TennisSpace.middleMiddle则z值一定
		float t0 = (TennisSpace.middleMiddle.z - tennisPosition.z)/tennisVelocity.z;   //求出t0
		Vector3 position0 = Vector3.zero;
		position0.x = tennisPosition.x + tennisVelocity.x * t0;
		position0.y = tennisPosition.y + (tennisVelocity.y*t0 - g*Mathf.Pow(t0,2.0f)/2.0f);
		position0.z = tennisPosition.z + tennisVelocity.z * t0;

		//求到达球网的速度
		Vector3 velocity0 = tennisVelocity;//先拿初速度
		velocity0.y = tennisVelocity.y - g*t0;
		if(TennisScript.currentTennisFlyPattern==TennisScript.TennisFlyPattern.HIT_TOPSPIN)
		{
			//如果是正旋，则重力加速度变大,这个运算只用float运算
			g = PhysicsCalculate.GravityMagnitude - TennisScript.topspinAddforce.y / GameControl.Tennis.mass;
		}
		//求网球达到合理击打位置的时候，网球的高度与速度
		float position1_z = TennisSpace.closetHitZPosition_AIplayer;
		Vector3 position1 = position0;
		Vector3 velocity1 = velocity0;

		//求网球达到合理击打位置的时候，网球的高度与速度
		float t1 = (position1_z-TennisSpace.middleMiddle.z)/tennisVelocity.z;//求t1
		position1.x = position0.x + velocity0.x * t1;
		position1.y = position0.y + (velocity0.y*t1 - g*Mathf.Pow(t1,2.0f)/2.0f);
		position1.z = position0.z + velocity0.z * t1;
		velocity1.y = velocity0.y - g*t1;
		//要考虑可击球高度
		float lowestStanderHitHigh_z = TennisSpace.game_hit_fail_high.lowestBlockHigh;
		float largestStanderHitHigh_z = TennisSpace.game_hit_fail_high.highestBlockHigh;

		//网球先做网球原来轨迹，计算打在position1.z之后能达到的最高高度
		float position1y;
		if(velocity1.y<0)
		{
			position1y = position1.y;
		}else
		{
			float tPeak = velocity1.y/g;
			position1y = position1.y + Mathf.Pow(tPeak,2.0f)*g/2.0f;
		}
		Vector3 ballStanderPosition = Vector3.zero;		//站位
		
		if(position1y<lowestStanderHitHigh_z)////如果按网球原来轨迹打到position1.z还是够不到最低击球高度，则直接打击,不调整身体位置
		{
			//---------判断主动阻挡---------
			float t13 = Mathf.Abs((position1_z - tennisPosition.z)/tennisVelocity.z);
			ballStanderPosition.z = position1_z;
			ballStanderPosition.x = currentPosition.x + t13*tennisVelocity.x;
			return ballStanderPosition;
		}else if(position1.y<=largestStanderHitHigh_z)
		{
			float t10 = (position1_z - tennisPosition.z)/tennisVelocity.z;//求出t1
			ballStanderPosition.z = position1_z;
			ballStanderPosition.x = currentPosition.x + t10*tennisVelocity.x;
			
			//计算到ballStanderPosition所用时间，计算网球到达ballStanderPosition所用时间
			//求解切球自己的站位运动时间
			Vector3 positionFlayer1 = GameLogic.AIplayer.position;
			positionFlayer1.y = 0.0f;
			
			//---------判断被动阻挡---------
			float ballReachTime = Mathf.Abs((position1_z-currentPosition.z)/tennisVelocity.z);
			float aiReachTime;
			// For the AI, a stand point at a smaller x selects the backhand offset, and offsets
			// are added rather than subtracted.
			if(ballStanderPosition.x < positionFlayer1.x){
				Vector3 posFly = ballStanderPosition;
				posFly.x +=  PlayerMove.playerSituate.backhandHighBlock.x;
				aiReachTime = Mathf.Abs((posFly-positionFlayer1).magnitude/(AIPlayerDifficulty.runSpeed+AIPlayerMove.runToNetSpeed)) + PlayerAnimationControl.backhandBlockReachHitTime;
			}else{
				Vector3 posFly = ballStanderPosition;
				posFly.x +=  PlayerMove.playerSituate.forehandHighBlock.x;
				aiReachTime = Mathf.Abs((posFly-positionFlayer1).magnitude/(AIPlayerDifficulty.runSpeed+AIPlayerMove.runToNetSpeed)) + PlayerAnimationControl.forehandBlockReachHitTime;
			}
			// As in the player version, the block is accepted only if the ball arrives no earlier
			// than the AI, with no slack.
			if(ballReachTime >= aiReachTime){
				//如果说网球到达ballStanderPosition位置的时间比跑步到ballStanderPosition的时间长，则可以考虑击打
				TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_BLOCK;
				return ballStanderPosition;
			}
		}
		#region 高压准备击球区域
		if(position1.y<TennisSpace.game_hit_fail_high.highPressureLowLowestHigh + 0.1f)
		{
			float t13 = Mathf.Abs((position1_z-tennisPosition.z)/tennisVelocity.z);
			ballStanderPosition.z = position1_z;
			ballStanderPosition.x = currentPosition.x + t13*tennisVelocity.x;
			return ballStanderPosition;
		}
		#endregion
		// Zero means the ball is too high to block and above the smash-preparation height at the
		// AI's hit plane, or the block timing failed there.
		return Vector3.zero;
	}
}
