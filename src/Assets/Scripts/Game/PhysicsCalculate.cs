/*
 * Static helpers that turn tennis positions and velocities into predictions and launch velocities
 * under gravity. For topspin and backspin they raise or lower the downward acceleration using spin
 * forces and the ball mass read from other classes. The two pass-net methods pick a height over
 * the net, fit a parabola through the ball, that net point and the landing point with
 * CalculateParabolaEquation, and pass it to a velocity solver that turns the parabola's apex into
 * vertical and forward speeds. The serve aiming, bounce, rotation and hit-timing helpers read
 * shared static game state such as the current fly pattern, and the hit-timing helper writes
 * GameLogic.bestHitTime.
 */
using UnityEngine;

public class PhysicsCalculate
{
	/// <summary>
	/// Value 1 matches case 1 of turnVector3WithTheAngle, the rotation that keeps x unchanged.
	/// </summary>
	public enum axis { X_AXIS = 1 }
	/// <summary>
	/// Kept positive: the formulas below subtract a*t*t/2 themselves, and spin adjusts a local copy
	/// of it.
	/// </summary>
	public const float GravityMagnitude = 9.8f;
	public const float gravityAcceleration = -9.8f;
	public const float rightHandTheDistanceBetweenFrontFootAndTennis = 0.6f;
	public const float leftSingleHandBestHitHigh = 1.1f;
	public const float leftSingleHandTheDistanceBetweenFrontFootAndTennis = 0.7f;
	public const float leftDoubleHandBestHitHigh = 1.1f;
	public const float leftDoubleHandTheDistanceBetweenFrontFootAndTennis = 0.6f;

	/// <summary>
	/// Averaged with tennisMaterialBounce in GetTennisAndGroundBounceVelocity; with 1 and 0 the
	/// ball keeps half its vertical speed.
	/// </summary>
	public static float groundMaterialBounce = 0f;

	public static float tennisMaterialBounce = 1f;
	
	/// <summary>
	/// Hit-timing magnitudes above this are replaced by a difficulty-based value in
	/// UseBestHitTimeToDecidePassNetHigh.
	/// </summary>
	public static float bestHitTimeSeperate = 0.1f;
	
	/// <summary>
	/// Returns the x and z where the ball reaches height zero, and y stays zero. Spin patterns
	/// change the effective downward acceleration a, and then the positive root of py + vy*t -
	/// a*t*t/2 = 0 gives the time. For example, py=1, vy=0 and a=9.8 give t≈0.452 s, so vx=2 lands
	/// 0.904 further along x.
	/// </summary>
	public static Vector3 PredictTennisLandPosition(Vector3 tennisPosition,Vector3 tennisSpeedVector)
	{
		Vector3 pos_return=Vector3.zero;
		
		float a=GravityMagnitude;
		
		float px=tennisPosition.x;
		float py=tennisPosition.y;
		float pz=tennisPosition.z;
		float vx=tennisSpeedVector.x;
		float vy=tennisSpeedVector.y;
		float vz=tennisSpeedVector.z;
		
		if (TennisScript.currentTennisFlyPattern == TennisScript.TennisFlyPattern.HIT_TOPSPIN) {
			// A negative force y makes a larger than 9.8, so the predicted landing comes sooner.
			a = GravityMagnitude - TennisScript.topspinAddforce.y / GameControl.Tennis.mass;
		} else if (TennisScript.currentTennisFlyPattern == TennisScript.TennisFlyPattern.HIT_BACKSPIN) {
			a = GravityMagnitude - TennisScript.backspinAddforce.y / GameControl.Tennis.mass;
		}
			
		float time=(vy+Mathf.Sqrt(Mathf.Pow(vy,2)+2*a*py))/a;
		pos_return.x=px+vx*time;
		pos_return.z=pz+vz*time;
		return pos_return;
	}
	
	/// <summary>
	/// Rotates vec by angle degrees within one coordinate plane: 1 turns y/z keeping x, 2 turns x/z
	/// keeping y, and 3 turns x/y keeping z. Any other plane value returns Vector3.zero. For
	/// example, (0,1,0) rotated by 90 in plane 1 gives (0,0,-1).
	/// </summary>
	public static Vector3 turnVector3WithTheAngle(Vector3 vec,float angle,int whichPlane)
	{
		angle*=Mathf.Deg2Rad;
		Vector3 turnVec=Vector3.zero;
		switch ( whichPlane)
		{
		case 1:
			turnVec.y=vec.y*Mathf.Cos(angle)+vec.z*Mathf.Sin(angle);
			turnVec.z=vec.z*Mathf.Cos(angle)-vec.y*Mathf.Sin(angle);
			turnVec.x=vec.x;
			break;
		case 2:
			turnVec.x=vec.x*Mathf.Cos(angle)+vec.z*Mathf.Sin(angle);
			turnVec.z=vec.z*Mathf.Cos(angle)-vec.x*Mathf.Sin(angle);
			turnVec.y=vec.y;
			break;
		case 3:
			turnVec.x=vec.x*Mathf.Cos(angle)+vec.y*Mathf.Sin(angle);
			turnVec.y=vec.y*Mathf.Cos(angle)-vec.x*Mathf.Sin(angle);
			turnVec.z=vec.z;
			break;
		default:
			break;			
			
		}
		return turnVec;
	}
	
	/// <summary>
	/// Reflects only the vertical speed, scaled by the mean of the two bounce values, and passes x
	/// and z through. With the defaults, vy=-6 becomes 3.
	/// </summary>
	public static Vector3 GetTennisAndGroundBounceVelocity(Vector3 tennisVelocity)
	{
		Vector3 return_velocity=tennisVelocity;
		return_velocity.y=-(tennisMaterialBounce+groundMaterialBounce)/2*tennisVelocity.y;
		return return_velocity;
	}
	
	/// <summary>
	/// Plain projectile position after time seconds with no spin term; for example, speed.y=5 and
	/// time=1 raise y by 5-4.9=0.1.
	/// </summary>
	public static Vector3 GetThePositionWithTimeAndVelocity(Vector3 speed,Vector3 currentPosition,float time)
	{
		Vector3 return_value=Vector3.zero;
		
		return_value.x=currentPosition.x+speed.x*time;
		return_value.y=currentPosition.y+speed.y*time-Mathf.Pow(time,2)*GravityMagnitude/2;
		return_value.z=currentPosition.z+speed.z*time;	
		return return_value;
	}
	
	/// <summary>
	/// Shifts destination.x by the swipe angle only when the swipe's x part exceeds 10 and the
	/// serve place is 3 or 4. It then lets TennisHitForce adjust the result for the two serve
	/// patterns; in every other case destination is returned as given.
	/// </summary>
	public static Vector3 PlayerGetServePosition(float leftMaxAngle,float rightMaxAngle,Vector3 fingerDirection,Vector3 tennisPosition,Vector3 destination)
	{
		Vector3 leftBase=Vector3.zero;
		Vector3 rightBase=Vector3.zero;
		float leftDestinationBase=1f;
		float rightDestinationBase=1f;
		Vector3 return_destination=destination;
		
		if (Mathf.Abs(fingerDirection.x)>10)
		{
			float angle;
			if (Mathf.Abs(fingerDirection.y)>10)
			{
				// Angle of the swipe from the y direction in degrees, from 0 to 90; a small y part
				// is treated as fully sideways (90).
				angle=Mathf.Abs(Mathf.Atan(fingerDirection.x/fingerDirection.y)*Mathf.Rad2Deg);
			}
			else
			{
				angle=90f;
			}
			
			// Both branches give the angle the sign of the swipe's x, so angle ends in -90..90.
			if (GameLogic.finger_para.fingerTouchUp)
			{
				if (fingerDirection.x>0)
				{
					angle=angle;
				}
				else
				{
					angle=-angle;
				}
			}
			else
			{
				if (fingerDirection.x>0)
				{
					angle=angle;
				}
				else
				{
					angle=-angle;
				}
			}
			
			
			if (GameRule.serve_place==GameRule.servePlace.SERVE_PLACE_3_LEFT)
			{
				leftBase=TennisSpace.middleSecondTop;
				rightBase=TennisSpace.rightSecondTop;
				
				if (TennisScript.currentTennisFlyPattern == TennisScript.TennisFlyPattern.HIT_SERVE_BACKSPIN)
				{
					// The outer right target is pushed further for non-backspin serves (0.5
					// against 0.3).
					rightBase.x+=0.3f;
				}
				else
				{
					rightBase.x+=0.5f;
				}
				
				if (angle>=leftMaxAngle && angle<=rightMaxAngle)
				{
					// Linear map from the angle range onto the span between the bases:
					// leftMaxAngle gives leftBase.x and rightMaxAngle gives rightBase.x. For
					// example, limits of -30 and 30 with angle 0 land halfway.
					return_destination.x=leftBase.x-(angle-leftMaxAngle)/(rightMaxAngle-leftMaxAngle)*(leftBase.x-rightBase.x);
				}
				else if (angle<leftMaxAngle)
				{
					// Beyond the left limit, the offset past leftBase.x grows to 0.8 as angle
					// reaches -90.
					return_destination.x=(leftMaxAngle-angle)/(90+leftMaxAngle)*(leftDestinationBase-0.2f)+leftBase.x;
				}
				else
				{
					// Beyond the right limit, the shift starts from the unpushed rightSecondTop
					// and grows by 1 as angle reaches 80.
					return_destination.x=TennisSpace.rightSecondTop.x-(angle-rightMaxAngle)/(80-rightMaxAngle)*rightDestinationBase;
				}
				
					
			}
			
			else if (GameRule.serve_place==GameRule.servePlace.SERVE_PLACE_4_RIGHT)
			{
				// Mirror of place 3, with the outer left base pushed by 0.3 or 0.5 and the outer
				// range ending at 90 instead of 80.
				leftBase=TennisSpace.leftSecondTop;
				rightBase=TennisSpace.middleSecondTop;
				
				if (TennisScript.currentTennisFlyPattern == TennisScript.TennisFlyPattern.HIT_SERVE_BACKSPIN)
				{
					leftBase.x-=0.3f;
				}
				else
				{
					leftBase.x-=0.5f;
				}
				if (angle>leftMaxAngle && angle<rightMaxAngle)
				{
					return_destination.x=(angle-leftMaxAngle)/(rightMaxAngle-leftMaxAngle)*(rightBase.x-leftBase.x)+leftBase.x;
				}
				else if (angle<=leftMaxAngle)
				{
					return_destination.x=(leftMaxAngle-angle)/(90+leftMaxAngle)*(leftDestinationBase-0.2f)+TennisSpace.leftSecondTop.x;
				}
				else
				{
					return_destination.x=TennisSpace.middleSecondTop.x-(angle-rightMaxAngle)/(90-rightMaxAngle)*rightDestinationBase;
				}

			}
			
		}
		
		// Only x was changed above; the serve patterns get a final adjustment that uses the swipe
		// length.
		switch (TennisScript.currentTennisFlyPattern)
		{
		case TennisScript.TennisFlyPattern.HIT_SERVE_ZHENGPAI:
			return_destination=TennisHitForce.GetZHENGPAIserveLandPositinFromFingerDirection(return_destination,tennisPosition,GameLogic.finger_para.actualLength);
			break;
		
		case TennisScript.TennisFlyPattern.HIT_SERVE_BACKSPIN:
			return_destination=TennisHitForce.GetBackspinServeLandPositinFromFingerDirection(return_destination,tennisPosition,GameLogic.finger_para.actualLength);
			break;
			
		default:
			break;
			
		
		}
		
		return return_destination;
	}
	
	/// <summary>
	/// Sets GameLogic.bestHitTime from how far the ball's z is from a point 0.3 beyond the player's
	/// run target. The value is 1 past that point, falls linearly to 0 over 3.5, stays 0 for the
	/// next 1, falls to -1 over 5, and is -1 further away. For example, target 9.7 gives
	/// hitPosition 10, so z=8.25 yields 1-1.75/3.5=0.5 and z=4 yields -(10-4.5-4)/5=-0.3.
	/// </summary>
	public static void SetPlayerBestHitTimeRadio()
	{
		float playerMoveStartRunRadio=3.5f;
		float getFixTime=1f;
		float playerMoveGetTimeRadio=5f;
		
		float getCurrentSeperateTime=0f;
		// Without a ball, the distance is measured from z 0.
		if (GameControl.Tennis)
		{
			getCurrentSeperateTime=GameControl.Tennis.position.z;
		}
		
		
		float hitPosition=PlayerMove.PlayerRunToDestination.z+0.3f;
		
		if (getCurrentSeperateTime>hitPosition)
		{
			GameLogic.bestHitTime=1f;
		}
		else if (getCurrentSeperateTime>(hitPosition-playerMoveStartRunRadio))
		{
			GameLogic.bestHitTime=1-(hitPosition-getCurrentSeperateTime)/playerMoveStartRunRadio;
		}
		else if ( getCurrentSeperateTime>(hitPosition-playerMoveStartRunRadio-getFixTime))
		{
			GameLogic.bestHitTime=0f;
		}
		else if (getCurrentSeperateTime>(hitPosition-playerMoveStartRunRadio-getFixTime-playerMoveGetTimeRadio))
		{
			GameLogic.bestHitTime=-(hitPosition-playerMoveStartRunRadio-getFixTime-getCurrentSeperateTime)/playerMoveGetTimeRadio;
		}
		else
		{
			GameLogic.bestHitTime=-1;
		}
		
	
	}
	
	
	/// <summary>
	/// Fits y as a parabola in z through the ball, the net point and the landing point, then
	/// derives a launch velocity. The apex height h over point1 gives the rise time t=sqrt(2h/a),
	/// vz covers the z gap to the apex in t, vy is a*t, and vx covers the x gap to point3 in the
	/// same time as z. For example, an apex 1.225 above and 5 away in z with a=9.8 gives t=0.5,
	/// vy=±4.9 and vz=-10. Returns zero when the parabola opens upward or its apex lies below
	/// point1.
	/// </summary>
	public static Vector3 GetPlayerVelocityPassNetPositionAndReachDestination(Vector3 point1,Vector3 point2,Vector3 point3)
	{
		Vector3 return_value=Vector3.zero;
		
		float a=GravityMagnitude;
		if (TennisScript.currentTennisFlyPattern == TennisScript.TennisFlyPattern.HIT_BACKSPIN)
		{
			a=GravityMagnitude-TennisScript.backspinAddforce.y/GameControl.Tennis.mass;
		}
		
		
		ParabolaEquationPara p=CalculateParabolaEquation(point1,point2,point3);
		
		if (p.QuadraticCoefficient>=0)
		{
			return Vector3.zero;
		}
		
		
		// Vertex of y=A z^2+B z+C: z=-B/(2A) and y=(4AC-B^2)/(4A), so this holds a z position
		// despite its name.
		float passNetX=-p.LinearCoefficient/(2*p.QuadraticCoefficient);
		float passNetY=(4*p.QuadraticCoefficient*p.ConstantTerm-p.LinearCoefficient*p.LinearCoefficient)/(4*p.QuadraticCoefficient);
		
		if (passNetY <point1.y )
		{
			return Vector3.zero;
		}
		
		float differenceTime=Mathf.Sqrt((passNetY-point1.y)*2/a);
		
		// Point1 is itself the apex, so there is no vertical speed, and the fall from point1 to
		// point2 sets the time.
		if (differenceTime==0)
		{
			return_value.y=0;
			differenceTime=Mathf.Sqrt((point1.y-point2.y)*2/a);
			return_value.z=-(point1.z-point2.z)/differenceTime;
			return_value.x=(point3.x-point1.x)/Mathf.Abs((point1.z-point3.z)/return_value.z);
			return return_value;
		}
		
		
		// Negative z sends the ball toward lower z, and vy is upward when the apex lies at lower
		// z.
		return_value.z=-Mathf.Abs(passNetX-point1.z)/differenceTime;
		if (passNetX>point1.z)
		{
			return_value.y=-a*differenceTime;
		}
		else
		{
			return_value.y=a*differenceTime;
		}
		
		// The z-travel time to point3 at speed vz sets how fast x must change.
		return_value.x=(point3.x-point1.x)/Mathf.Abs((point1.z-point3.z)/return_value.z);
		return return_value;
	}
	
	
	/// <summary>
	/// Same solution as the player version with z and the vertical sign mirrored, so the ball
	/// travels toward higher z. The apex case takes the absolute height difference so the root
	/// stays real.
	/// </summary>
	public static Vector3 GetAIPlayerVelocityPassNetPositionAndReachDestination(Vector3 point1,Vector3 point2,Vector3 point3)
	{
		Vector3 return_value=Vector3.zero;
		
		float a=GravityMagnitude;
		
		if (TennisScript.currentTennisFlyPattern ==TennisScript.TennisFlyPattern.HIT_BACKSPIN)
		{
			a=GravityMagnitude-TennisScript.backspinAddforce.y/GameControl.Tennis.mass;
		}
		
		
		ParabolaEquationPara p=CalculateParabolaEquation(point1,point2,point3);
		
		if (p.QuadraticCoefficient>=0)
		{
			return Vector3.zero;
		}
		
		
		float passNetX=-(p.LinearCoefficient/(2*p.QuadraticCoefficient));
		float passNetY=(4*p.QuadraticCoefficient*p.ConstantTerm-p.LinearCoefficient*p.LinearCoefficient)/(4*p.QuadraticCoefficient);
		
		if (passNetY < point1.y)
		{
			return Vector3.zero;
		}
		
		float differenceTime=Mathf.Sqrt((passNetY-point1.y)*2/a);
		
		if (differenceTime==0)//在网子的时候
		{
			return_value.y=0;
			differenceTime=Mathf.Sqrt(Mathf.Abs((point2.y-point1.y)*2/a));
			return_value.z=-(point1.z-point2.z)/differenceTime;
			
			return_value.x=(point3.x-point1.x)/Mathf.Abs((point1.z-point3.z)/return_value.z);
			return return_value;
		}
		
		// Positive z, for the opposite court direction.
		return_value.z=Mathf.Abs(passNetX-point1.z)/differenceTime;
		if (passNetX>point1.z)
		{
			return_value.y=a*differenceTime;
		}
		else
		{
			return_value.y=-a*differenceTime;
		}
		
		return_value.x=(point3.x-point1.x)/Mathf.Abs((point1.z-point3.z)/return_value.z);
		
		return return_value;
	
	}
	
	/// <summary>
	/// Coefficients A, B and C of y = A z^2 + B z + C.
	/// </summary>
	public struct ParabolaEquationPara
	{
		public float QuadraticCoefficient;
		public float LinearCoefficient;
		public float ConstantTerm;
		
		public ParabolaEquationPara(float a1,float b1,float c1)
		{
			QuadraticCoefficient=a1;
			LinearCoefficient=b1;
			ConstantTerm=c1;
		}
	}
	
	/// <summary>
	/// Solves the 3x3 system for A, B and C by Cramer's rule on the points' z and y, ignoring x.
	/// a_bottom is zero when two z values match, and then all three coefficients stay 0, which the
	/// velocity solvers reject as A&gt;=0. For example, (z,y) points (0,0), (1,1) and (2,0) give
	/// a_bottom=-2, A=-1, B=2 and C=0.
	/// </summary>
	public static ParabolaEquationPara CalculateParabolaEquation(Vector3 point1,Vector3 point2,Vector3 point3)
	{
		ParabolaEquationPara return_value=new ParabolaEquationPara(0,0,0);
		
		float a_bottom=point1.z*point1.z*point2.z+point1.z*point3.z*point3.z+point2.z*point2.z*point3.z-point2.z*point3.z*point3.z-point1.z*point2.z*point2.z-point1.z*point1.z*point3.z;
		float a_top=point1.y*point2.z+point1.z*point3.y+point2.y*point3.z-point2.z*point3.y-point1.z*point2.y-point1.y*point3.z;
		float b_top=point1.z*point1.z*point2.y+point1.y*point3.z*point3.z+point2.z*point2.z*point3.y-point2.y*point3.z*point3.z-point1.y*point2.z*point2.z-point1.z*point1.z*point3.y;
		float c_top=point1.z*point1.z*point2.z*point3.y+point1.z*point2.y*point3.z*point3.z+point1.y*point2.z*point2.z*point3.z-point1.y*point2.z*point3.z*point3.z-point1.z*point2.z*point2.z*point3.y-point1.z*point1.z*point2.y*point3.z;
		
		if (a_bottom!=0)
		{
			return_value.QuadraticCoefficient=a_top/a_bottom;
			return_value.LinearCoefficient=b_top/a_bottom;
			return_value.ConstantTerm=c_top/a_bottom;
		}
		
		return return_value;
	}
	
	
	/// <summary>
	/// Minimum clearance height over the net at a given x: a per-pattern base plus a rise that
	/// grows linearly with distance from the net center. The rise is capped at
	/// netHighest-netHighLowest beyond lengthBetweenHighAndLow, so halfway out it adds half that
	/// difference.
	/// </summary>
	public static float GetPassNetLowestHigh(float pass_net_x_position,TennisScript.TennisFlyPattern currentHitMethod)
	{
		float return_value;
		switch (currentHitMethod)
		{
		case TennisScript.TennisFlyPattern.HIT_TOPSPIN:
			return_value=TennisSpace.bestHitTimePassNetHigh.topspinHigh;
			break;
		
		case TennisScript.TennisFlyPattern.HIT_BACKSPIN:
			return_value=TennisSpace.bestHitTimePassNetHigh.backspinHigh;
			break;
				
		default:
			return_value=TennisSpace.bestHitTimePassNetHigh.zhengpaiHigh;
			break;
		}
		
		if (pass_net_x_position>(TennisSpace.middleMiddle.x+TennisSpace.lengthBetweenHighAndLow)|| pass_net_x_position<(TennisSpace.middleMiddle.x-TennisSpace.lengthBetweenHighAndLow))
		{
			return return_value+TennisSpace.netHighest-TennisSpace.netHighLowest;
		}
		
		return_value+=Mathf.Abs((pass_net_x_position-TennisSpace.middleMiddle.x)*(TennisSpace.netHighest-TennisSpace.netHighLowest)/TennisSpace.lengthBetweenHighAndLow);
		
		return return_value;
	}
	
	
	
	/// <summary>
	/// Chooses the net-crossing height for the player's shot, between the lowest allowed height and
	/// the height the ball would reach at the net with its current velocity, weighted by
	/// bestHitTime. It then solves the launch velocity through that point. For example, lowest 1.2,
	/// highest 2.0 and bestHitTime 0.05 give 1.24.
	/// </summary>
	public static Vector3 UseBestHitTimeToDecidePassNetHigh(float bestHitTime,Vector3 tennisPosition,Vector3 landPosition,Vector3 tennisVelocity)
	{
		Vector3 passpoint=new Vector3(0f,0f,TennisSpace.middleMiddle.z);
		// The x where the straight line from the ball to the landing point crosses the net's z.
		passpoint.x=landPosition.x-(landPosition.z-passpoint.z)*(landPosition.x-tennisPosition.x)/(landPosition.z-tennisPosition.z);
		
		float a=GravityMagnitude;
		if (TennisScript.currentTennisFlyPattern == TennisScript.TennisFlyPattern.HIT_BACKSPIN)
		{
			a=GravityMagnitude-TennisScript.backspinAddforce.y/GameControl.Tennis.mass;
		}
		
		// Time to reach the net at the current vz, and the height reached then.
		float t=Mathf.Abs((passpoint.z-tennisPosition.z)/tennisVelocity.z);
		float maxPassHigh=tennisVelocity.y*t-a*t*t/2+tennisPosition.y;
		
		float lowestHigh=GetPassNetLowestHigh(passpoint.x,TennisScript.currentTennisFlyPattern);
		
		// If the ball cannot clear the minimum, both bounds collapse to its natural height, except
		// for volleys.
		if (lowestHigh >= maxPassHigh && TennisScript.playerCurrentHitMethod != TennisScript.playerHitMethod.PLAYER_HIT_METHOD_VOLLEY)
		{
			lowestHigh=maxPassHigh;
		}
		
		if (TennisScript.currentTennisFlyPattern==TennisScript.TennisFlyPattern.HIT_BACKSPIN)
		{
			// Backspin is confined to 0.1 to 0.2 above the minimum.
			maxPassHigh=lowestHigh+0.2f;
			lowestHigh+=0.1f;
		}
		
		// Only timings within ±0.1 are used as given; others become 1 minus the magnitude of the
		// difficulty force.
		if (Mathf.Abs (bestHitTime) > bestHitTimeSeperate)
		{
			bestHitTime = 1.0f - Mathf.Abs(AIPlayerDifficulty.playerAddForce);
		}
		
		float passNetHigh=lowestHigh+Mathf.Abs(bestHitTime*(maxPassHigh-lowestHigh));
		passpoint.y=passNetHigh;
		
		return GetPlayerVelocityPassNetPositionAndReachDestination(tennisPosition,passpoint,landPosition);
	}
	
	/// <summary>
	/// AI counterpart: the height fraction comes in tenths from the difficulty level instead of
	/// from the hit timing. The shot is rejected with Vector3.zero when the chosen height is more
	/// than 0.1 below the ball's natural net height.
	/// </summary>
	public static Vector3 AIplayerDecideThePastNetHigh(Vector3 tennisPosition,Vector3 landPosition,Vector3 tennisVelocity)
	{
		Vector3 passpoint=new Vector3(0f,0f,TennisSpace.middleMiddle.z);
		
		if (Mathf.Abs(landPosition.z-tennisPosition.z)<0.1f)//防止0除
		{
			passpoint.x=landPosition.x;
		}
		else
		{
			passpoint.x=landPosition.x-(landPosition.z-passpoint.z)*(landPosition.x-tennisPosition.x)/(landPosition.z-tennisPosition.z);
		}
		
		float a=GravityMagnitude;
		if (TennisScript.currentTennisFlyPattern ==TennisScript.TennisFlyPattern.HIT_BACKSPIN)
		{
			a=GravityMagnitude-TennisScript.backspinAddforce.y/GameControl.Tennis.mass;
		}
		
		float t=Mathf.Abs((passpoint.z-tennisPosition.z)/tennisVelocity.z);//球到达网前所用的时间
		float maxPassHigh=tennisVelocity.y*t-a*t*t/2+tennisPosition.y;
		
		float lowestHigh=GetPassNetLowestHigh(passpoint.x,TennisScript.currentTennisFlyPattern);
		if (lowestHigh >= maxPassHigh && TennisScript.currentTennisFlyPattern !=  TennisScript.TennisFlyPattern.HIT_BACKSPIN &&  TennisScript.AIplayerCurrentHitMethod != TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_VOLLEY)
		{
			lowestHigh=maxPassHigh;
		}
		
		int divideVector=AIPlayerDifficulty.GetAIplayerPassNetHighDifficulity();
		
		int divideValue=10;
		// For example, difficulty 5 gives 4, or 6 right after a player serve; the result is
		// clamped to 0..9, and backspin always uses 9.
		int divideScale=divideVector-1;
		
		if (TennisState.currentState==TennisState.state.TENNIS_STATE_PLAYER_HAS_SERVE||TennisState.lastCurrentState==TennisState.state.TENNIS_STATE_PLAYER_HAS_SERVE)
		{
			divideScale+=2;
		}
		
		if (divideScale>9)
		{
			divideScale=9;
		}
		else if (divideScale<0)
		{
			divideScale=0;
		}
		
		if (TennisScript.currentTennisFlyPattern ==TennisScript.TennisFlyPattern.HIT_BACKSPIN)
		{
			divideScale=divideValue-1;
		}
		
		
		
		float passNetHigh=lowestHigh+Mathf.Abs(divideScale*(maxPassHigh-lowestHigh)/divideValue);
		
		// With lowest 1 and highest 2, scale 6 gives 1.6 and is rejected. Only scale 9 (1.9)
		// passes, or any scale once both bounds have collapsed to the same height.
		if (passNetHigh < maxPassHigh-0.1f)
		{
			return Vector3.zero;
		}
		
		passpoint.y=passNetHigh;
		
		return GetAIPlayerVelocityPassNetPositionAndReachDestination(tennisPosition,passpoint,landPosition);
	}
	
	/// <summary>
	/// 1 m/s is 3.6 km/h, so 35 gives 126.
	/// </summary>
	public static float GetKMperHour(float mps)
	{
		return mps*3.6f;
	}
	
}
