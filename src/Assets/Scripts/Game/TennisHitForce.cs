/*
 * Turns hit inputs into ball motion. For a serve, GetServeSpeedDegree sorts the contact height
 * into a HIT_FAQIU band, getTheSpeed turns that band into a launch velocity that lands on a
 * destination, and getForceToArriveDes turns that velocity into a force applied over a time step.
 * For a swipe, the screen swipe becomes an angle through atan and eased bands,
 * GetTheAngleWithNegative measures signed horizontal angles from the ball, and a line cast from
 * the ball is cut against a circle around TennisSpace.middleSecondTop to get the court target. The
 * static out counters are shared across calls and decide how often a swipe target is pushed to the
 * edge.
 */
using UnityEngine;

public partial class TennisHitForce
{
	static public float subAngleNetSrc = 0.2f;
	static public float subAngleNet = 0.2f;
	
	static public float playerRacketAngle = 0;
	static public Vector3 playerRacketHitVelocity = Vector3.zero;
	
	static public float AIPlayerRacketAngle = 0;
	static public Vector3 AIPlayerRacketHitVelocity = Vector3.zero;
	
	static public Vector3 longestPosition = Vector3.zero;
	static public bool isAfterFall = false;
	
	/// <summary>
	/// Three tiers of random out shots, each with a target rate and running counters. The base tier
	/// serves the steepest general-case swipes, the middle tier the band just before them, and the
	/// edge tier the steepest swipes in the side cases. Each roll increments hitCount and, when
	/// granted, outCount. Because the fields are static, the counts carry over between calls.
	/// </summary>
	static public float p_theoratical_out = 0.02f;
	static public int   outCount		  = 0;
	static public int   hitCount		  = 0;
	
	static public float p_theoratical_out_middle = 0.05f;
	static public int   outCount_middle		  = 0;
	static public int   hitCount_middle		  = 0;
	
	static public float p_theoratical_out_edge = 0.1f;
	static public int   outCount_edge		  = 0;
	static public int   hitCount_edge		  = 0;
	public const float 	fingerTouchLongLength = 1.0f;
	
	//发球最大网球高度达到球网时的角度
	static public float serveBestAngle = 98f;
	
	static private float lowestHitHifh = 1.8f;

	/// <summary>
	/// Returns the force that brings the ball's current momentum to zero, or gives it that
	/// momentum, within time seconds: mass times velocity over time.
	/// </summary>
	static public  Vector3 getForceFromVelocity(Rigidbody ball, float time)
	{
		return ball.mass * ball.velocity / time;
	}
	/// <summary>
	/// Picks a vertical launch speed from the fly pattern, then sets the horizontal speed so the
	/// ball covers the x/z gap to desPosition in exactly the time it takes to fall to height 0. The
	/// mass argument is not used in the calculation.
	/// </summary>
	static public Vector3 getTheSpeed(Vector3 srcPosition, Vector3 desPosition, TennisScript.TennisFlyPattern speedDegree, float mass)
	{
		Vector3 velocity = Vector3.zero;
		float y = 0;
		// Patterns with no case, including HIT_FAQIU0, keep the base of 0. FAQIU2 and FAQIU3 share
		// -3.
		switch(speedDegree)
		{
		case TennisScript.TennisFlyPattern.HIT_SERVE_BACKSPIN:
			y = 0;
			break;
		case TennisScript.TennisFlyPattern.HIT_FAQIU1:
			y = -1;
			break;
		case TennisScript.TennisFlyPattern.HIT_FAQIU2:
			y = -3; 
			break;
		case TennisScript.TennisFlyPattern.HIT_FAQIU3:
			y = - 3; 
			break;
		case TennisScript.TennisFlyPattern.HIT_FAQIU4:
			y = - 4; 
			break;
		}
		
		// The AI difficulty offset is added after the switch, so it applies to every pattern.
		y += AIPlayerDifficulty.serveSpeedAddForAI;
		
		// downTime + upTime simplifies to (y + sqrt(y² + 2·g·h)) / g, the landing time for a ball
		// launched from height h with vertical speed y, counting y upward and g as a positive
		// magnitude. For example, y = 0, h = 2.45 and g = 9.8 give 0.707 s, so a 7 m z gap needs
		// about 9.9 m/s.
		float downTime = y / PhysicsCalculate.GravityMagnitude;
		float upTime = Mathf.Sqrt( (0.5f * downTime * downTime * PhysicsCalculate.GravityMagnitude + srcPosition.y) * 2 / PhysicsCalculate.GravityMagnitude);
		
		velocity.x = (desPosition.x - srcPosition.x) / (downTime + upTime);
		velocity.y = y;
		velocity.z = (desPosition.z - srcPosition.z) / (downTime + upTime);
		
		return velocity;
	}
	/// <summary>
	/// Finds the force that moves the ball from its current velocity to getTheSpeed's target within
	/// time seconds.
	/// </summary>
	static public Vector3 getForceToArriveDes(Rigidbody ball, Vector3 destination, TennisScript.TennisFlyPattern speedDegree, float time)
	{
		Vector3 force = Vector3.zero;
		Vector3 targetSpeed = getTheSpeed(ball.position, destination,  speedDegree, ball.mass);
		force = (ball.mass * targetSpeed - ball.mass * ball.rigidbody.velocity) / (time);
		// Adds the ball's weight upward so that gravity does not eat into the velocity change
		// during that step.
		force.y += ball.mass * PhysicsCalculate.GravityMagnitude;
		return force;
	}
	//根据手指方向得到角度
	static public float GetTheAngleByFingerDirection(Vector3 fingerDirection, Vector3 tennisPosition, Vector3 leftMaxPosition,  Vector3 middlePosition,  Vector3 rightMaxPositions, float leftMaxFingerDirection, float rightMaxFingerDirection)
	{
		// The angles to the left and right limits are signed horizontal angles seen from the ball,
		// measured against the line toward the middle point.
		float leftMaxAngle  	= GetTheAngleWithNegative(middlePosition - tennisPosition, leftMaxPosition - tennisPosition);
		float rightMaximAngle 	= GetTheAngleWithNegative(middlePosition - tennisPosition, rightMaxPositions - tennisPosition);
		
		// A swipe shorter than 10 units counts as no aim and gives angle 0.
		if(fingerDirection.magnitude < 10)
			return 0.0f;
		
		// A nearly flat swipe would make x/y blow up, so it snaps straight to the left limit (x <=
		// 0) or the right limit.
		if(Mathf.Abs(fingerDirection.y) < 0.001f)
		{
			if(fingerDirection.x <= 0)
			{
				return leftMaxAngle;
			}
			else
			{
				return rightMaximAngle;
			}
		}
		
		// atan(x/y) lies in (-90, 90) degrees and ignores whether the swipe went up or down. The
		// angle is mapped linearly, without clamping, from the finger range onto the court range.
		// For example, with a finger range of -60..60, an angle of 0 lands halfway between
		// leftMaxAngle and rightMaximAngle.
		float fingerAngle = Mathf.Atan(fingerDirection.x / fingerDirection.y);
		fingerAngle *= Mathf.Rad2Deg;
		float leftMaxSub = fingerAngle - leftMaxFingerDirection;
		float maxSub     = rightMaxFingerDirection - leftMaxFingerDirection;
		return (leftMaxSub / maxSub) * (rightMaximAngle - leftMaxAngle) + leftMaxAngle;
	}
	
	/// <summary>
	/// Same early exits as the overload above, but the finger angle is first folded back inside
	/// leftMaxInAngle..rightMaxInAngle and then eased in two bands on each side.
	/// leftMaxFingerDirection and rightMaxFingerDirection are not read here.
	/// </summary>
	public static float GetTheAngleByFingerDirection(Vector3 fingerDirection, Vector3 tennisPosition, Vector3 leftMaxPosition, Vector3 middlePosition, Vector3 rightMaxPositions, float leftMaxFingerDirection, float rightMaxFingerDirection, float leftMaxInAngle, float rightMaxInAngle)
	{
		float leftMaxAngle = GetTheAngleWithNegative(middlePosition - tennisPosition, leftMaxPosition - tennisPosition);
		float rightMaximAngle = GetTheAngleWithNegative(middlePosition - tennisPosition, rightMaxPositions - tennisPosition);
		if(fingerDirection.magnitude < 10)
		{
			return 0.0f;
		}
		if(Mathf.Abs(fingerDirection.y) < 0.001)
		{
			if(fingerDirection.x <= 0)
			{
				return leftMaxAngle;
			}
			else
			{
				return rightMaximAngle;
			}
		}
		float fingerAngle = Mathf.Atan(fingerDirection.x / fingerDirection.y);
		fingerAngle *= Mathf.Rad2Deg;
		// An angle past a bound is mirrored back inside it. For example, a bound of -80 and a
		// finger angle of -85 give -75.
		if(fingerAngle < leftMaxInAngle)
		{
			fingerAngle = leftMaxInAngle + Mathf.Abs((fingerAngle - leftMaxInAngle));
		}
		else if(fingerAngle > rightMaxInAngle)
		{
			fingerAngle = rightMaxInAngle - Mathf.Abs((fingerAngle - rightMaxInAngle));
		}
		// Negative angles aim left. Between 0 and -50 the result eases toward the angle of
		// TennisSpace.secondLeftTop, and beyond -50 it eases on toward leftMaxAngle.
		if(fingerAngle < 0)
		{
			float leftMax = -50;
			float leftMaxTopAngle = GetTheAngleWithNegative(middlePosition - tennisPosition, TennisSpace.secondLeftTop - tennisPosition);
			if(fingerAngle > leftMax)
			{
				// A sine ease: -25 gives degree 45, which is about 0.707 of leftMaxTopAngle, and
				// -50 reaches it fully.
				float degree = Mathf.Abs(fingerAngle / leftMax) * 90;
				return Mathf.Sin(degree * Mathf.Deg2Rad) * leftMaxTopAngle;
			}
			else
			{
				// Here -50 gives degree 0 and keeps leftMaxTopAngle, -70 gives degree 45 and moves
				// about 0.293 of the way to leftMaxAngle, and -90 reaches leftMaxAngle. Both bands
				// meet at -50, so the curve has no jump there.
				float degree = Mathf.Abs((fingerAngle - leftMax) / (-90 - leftMax)) * 90;
				return leftMaxTopAngle + (leftMaxAngle - leftMaxTopAngle)  * (1 - Mathf.Cos(degree * Mathf.Deg2Rad));
			}
		}
		else
		{
			// This mirrors the left side, using TennisSpace.rightSecondTop and ±50/90.
			float rightMax = 50;
			float rightMaxTopAngle = GetTheAngleWithNegative(middlePosition - tennisPosition, TennisSpace.rightSecondTop - tennisPosition);
			if(fingerAngle < rightMax)
			{
				float degree = Mathf.Abs(fingerAngle / rightMax) * 90;
				return Mathf.Sin(degree * Mathf.Deg2Rad) * rightMaxTopAngle;
			}
			else
			{
				float degree = Mathf.Abs((fingerAngle - rightMax) / (90 - rightMax)) * 90;
				return rightMaxTopAngle + (rightMaximAngle - rightMaxTopAngle) * (1 - Mathf.Cos(degree * Mathf.Deg2Rad));
			}
		}

	}

	//得到发球速度
	static public TennisScript.TennisFlyPattern GetServeSpeedDegree(Vector3 tennisHitPosition, Vector3 velocity)
	{
		// The apex height the ball would reach if thrown up from its contact height at speed
		// velocity.y: y + vy²/(2g).
		float theoraticalDown 	= tennisHitPosition.y + Mathf.Pow(velocity.y, 2) / (2 * PhysicsCalculate.GravityMagnitude) ;
		
		float h				  	= TennisSpace.game_hit_fail_high.serveLowestHigh;
		float sub				= theoraticalDown - h;
		
		// Contact below the serve floor is FAQIU0. Otherwise the gap from the floor to the apex is
		// split into quarters. For example, a floor of 2 and an apex of 3 give FAQIU1 below 2.25,
		// FAQIU2 below 2.5, FAQIU3 below 2.75 and FAQIU4 above that.
		if(tennisHitPosition.y < TennisSpace.game_hit_fail_high.serveLowestHigh)
		{
			return TennisScript.TennisFlyPattern.HIT_FAQIU0;
		}
		else if(tennisHitPosition.y < h + sub / (4))
		{
			return TennisScript.TennisFlyPattern.HIT_FAQIU1;	
		}
		else if(tennisHitPosition.y < h + sub * 2 / (4))
		{
			return TennisScript.TennisFlyPattern.HIT_FAQIU2;
		}
		else if(tennisHitPosition.y < h + sub * 3 / (4))
		{
			return TennisScript.TennisFlyPattern.HIT_FAQIU3;
		}
		else
		{
			return TennisScript.TennisFlyPattern.HIT_FAQIU4;
		}
	}
	/// <summary>
	/// Returns the angle between the two vectors in the x/z plane, in degrees. The sign comes from
	/// the cross product of the vectors with z moved into y. For example, from (0,0,1) to (1,0,0)
	/// gives +90, and toward (-1,0,0) gives -90.
	/// </summary>
	static public float GetTheAngleWithNegative(Vector3 from1, Vector3 to)
	{
		Vector3 from 	= from1;
		from.y   		= from1.z;
		from.z 			= 0.0f;
		
		Vector3 to1  	= to;
		to1.y 	 		= to.z;
		to1.z 	 		= 0.0f;
		Vector3 cross   = Vector3.Cross(from, to1);

		// Vector3 is a struct, so zeroing y here changes only the local copies. The size of the
		// angle then ignores height.
		from1.y = 0.0f;
		to.y = 0.0f;
		
		
		if(cross.z > 0)
		{
			return -Vector3.Angle(from1, to);
		}
		else
		{
			return Vector3.Angle(from1, to);
		}
	}
	
	/// <summary>
	/// A 2D signed angle whose sign convention is the opposite of GetTheAngleWithNegative: a
	/// counterclockwise turn is positive, so from (1,0) to (0,1) gives +90.
	/// </summary>
	static public float GetTheAngleWithVector2Negative(Vector2 from, Vector2 to)
	{
		Vector3 vectorFrom = Vector3.zero;
		vectorFrom.x = from.x;
		vectorFrom.y = from.y;
		
		
		Vector3 vectorTo = Vector3.zero;
		vectorTo.x = to.x;
		vectorTo.y = to.y;
		
		
		Vector3 crs = Vector3.Cross(vectorFrom, vectorTo);
		
		
		if(crs.z > 0)
		{
			return Vector3.Angle(from, to);
		}
		else
		{
			return -Vector3.Angle(from, to);
		}
	}
	
	/// <summary>
	/// Maps an aim angle onto a U-shaped path. The far-left corner comes first, then the left
	/// sideline from z = middleSecondTop.z down to middlePosition.z, then across the line z =
	/// middlePosition.z from left to right, then up the right sideline and on to the far-right
	/// corner.
	/// </summary>
	static public Vector3 GetTheInsideTennisCourtDestination(float angle, float leftScreenAnle, float rightScreenAngle,  Vector3 tennisPosition, Vector3 leftPosition,  Vector3 middlePosition,  Vector3 rightPosition)
	{
		float leftAngle  	    = GetTheAngleWithNegative(middlePosition - tennisPosition, leftPosition - tennisPosition);
		float rightAngle 		= GetTheAngleWithNegative(middlePosition - tennisPosition, rightPosition - tennisPosition);
		
		float distanseLeft  	= TennisSpace.middleSecondTop.z - middlePosition.z;
		
		float leftscreenAngle     = -leftAngle * (80) / (leftScreenAnle);
		float rightScreenAngle1    = rightAngle * (80) / (rightScreenAngle);
		
		// The bands are tested in order, so they only split as intended when leftscreenAngle <
		// leftAngle < rightAngle < rightScreenAngle1.
		if(angle < leftscreenAngle)
		{
			return new Vector3(leftPosition.x, 0, TennisSpace.middleSecondTop.z);
		}
		else if(angle < leftAngle)
		{
			Vector3 destination = new Vector3(leftPosition.x, 0, 0);
			// An angle halfway between leftscreenAngle and leftAngle gives z halfway between
			// middlePosition.z and middleSecondTop.z.
			destination.z = ((leftAngle - angle) / (leftAngle - leftscreenAngle)) * distanseLeft + middlePosition.z;
			return destination;
		}
		else if(angle < rightAngle)
		{
			Vector3 destination = new Vector3(0, 0, middlePosition.z);
			// An angle a quarter of the way from leftAngle to rightAngle gives x = left.x −
			// 0.25·(left.x − right.x).
			float distanceOfX = ((angle - leftAngle) / (rightAngle - leftAngle)) * (leftPosition.x - rightPosition.x) ;
			destination.x = leftPosition.x - distanceOfX;
			return destination;
		}
		else if(angle < rightScreenAngle1)
		{
			Vector3 destination = new Vector3(rightPosition.x, 0, 0);
			destination.z = ((angle - rightAngle) / (rightScreenAngle1- rightAngle)) * distanseLeft + middlePosition.z;
			return destination;
		}
		else
		{
			return new Vector3(rightPosition.x, 0, TennisSpace.middleSecondTop.z);
		}
	}

	/// <summary>
	/// Casts a line from the ball at the aim angle, measured from -z, and returns where it cuts a
	/// circle centred on TennisSpace.middleSecondTop. Of the two cuts, it takes the one with the
	/// smaller z.
	/// </summary>
	static public Vector3 NewGetTheInsideTennisCourtDestination(float angleFinger,  Vector3 tennisPosition,  Vector3 leftPosition,  Vector3 middlePosition,  Vector3 rightPosition)
	{
		float tennisAngle = GetTheAngleWithNegative(new Vector3(0, 0, -1), middlePosition - tennisPosition);
		
		float targetAngle = tennisAngle + angleFinger;
		float midX   = TennisSpace.middleSecondTop.x;
		float midZ   = TennisSpace.middleSecondTop.z;
		
		// R is the squared radius: the squared distance from middleSecondTop to leftSecondTop.
		float R = Mathf.Pow(TennisSpace.leftSecondTop.x - TennisSpace.middleSecondTop.x, 2) + Mathf.Pow(TennisSpace.leftSecondTop.z - TennisSpace.middleSecondTop.z, 2);
		
		// A near-zero angle would make 1/tan blow up, so the straight-ahead case is solved
		// directly on the circle, or falls back to middlePosition.z when the ball is outside the
		// left and right x limits.
		if(Mathf.Abs(targetAngle) < 0.1f)
		{
			if(tennisPosition.x > leftPosition.x ||tennisPosition.x < rightPosition.x)
			{
				return new Vector3(tennisPosition.x, 0, middlePosition.z);
			}
			float mZ = midZ - Mathf.Sqrt(R - Mathf.Pow(tennisPosition.x - midX, 2));
			return new Vector3(tennisPosition.x, 0, mZ);
		}
		// k is dz/dx of the aim line, and the line is z = k·x + beta through the ball.
		float k  = 1f /   Mathf.Tan(targetAngle * Mathf.Deg2Rad);
		float beta = tennisPosition.z - k * tennisPosition.x;
		// Putting x = (z − beta)/k into (x − midX)² + (z − midZ)² = R gives a·z² + b·z + c = 0
		// with these coefficients.
		float a = 1 +   1 / (k * k);
		float b = -2 * (midZ +   (beta / (k * k)) +  (midX / k));
		float c = Mathf.Pow((beta / k +  midX), 2) - R + midZ * midZ;
		float desDet = Mathf.Pow(b, 2) - 4 * a * c;
		
		// If the line misses the circle, the point on the line at z = middlePosition.z is used
		// instead.
		if(desDet < 0 )
		{
			float z =  middlePosition.z;
			float x = (z - beta) / (k);
			return new Vector3(x, 0, z);
		}
		// Taking −sqrt picks the root with the smaller z.
		float tz1 = (-b - Mathf.Sqrt(desDet)) / (2 * a);
		float tx1 = (tz1 - beta) / k;

		return new Vector3(tx1, 0, tz1);


	}

	
	/// <summary>
	/// Turns a raw swipe into a court target. Two side cases cover a ball on one half with a swipe
	/// toward the far side, and they sweep along a lowered sideline. Every other case maps the
	/// swipe to an angle, casts it like NewGetTheInsideTennisCourtDestination, and may mark the
	/// shot out using the shared counters.
	/// </summary>
	static public Vector3 New2GetTheInsideTennisCourtDestination(Vector3 fingerDirection,  Vector3 tennisPosition,   float leftMaxFingerDirection, float rightMaxFingerDirection)
	{
		bool isHitOut = false;
		Vector3 leftDestinationPosition = TennisSpace.leftSecondTop;
		Vector3 middleDestinationPosition = ((TennisSpace.middleSecondTop + TennisSpace.middleTop) / 2f);
		Vector3 rightDestinationPosition = TennisSpace.rightSecondTop;

		
		// Short or nearly vertical swipes, with |x| < 2, aim at the point midway between
		// middleSecondTop and middleTop.
		if(fingerDirection.magnitude < 10 || Mathf.Abs(fingerDirection.x) < 2)
		{
			return middleDestinationPosition;
		}
		
		if(Mathf.Abs(fingerDirection.y) < 0.001f)
		{
			if(fingerDirection.x > 0)
			{
				return rightDestinationPosition;
			}
			else 
			{
				return leftDestinationPosition;
			}
		}
			
			// The finger angle lies in (-90, 90) degrees, and its sign follows x/y.
			float fingerAngle = Mathf.Atan(fingerDirection.x/fingerDirection.y);
			fingerAngle *= Mathf.Rad2Deg;
			
			float h 			= 0.5f;
			// First side case. The base point is leftSecondTop lowered in z by the left-to-middle
			// x distance plus h, and moved 0.35 toward smaller x.
			if(tennisPosition.x >= TennisSpace.middleMiddle.x && fingerAngle <= 0.0f)
			{
				float leftMaxFinger = -45;
				float leftBottomFinger = -70;
				float rightBottomFinger = -90;
				leftDestinationPosition = TennisSpace.leftSecondTop;
				float distanceOfLeftMiddleTopXSub = Mathf.Abs(TennisSpace.leftSecondTop.x - TennisSpace.middleMiddle.x);
				leftDestinationPosition.z -= distanceOfLeftMiddleTopXSub + h;
				leftDestinationPosition.x -= 0.35f;
				
				Vector3 leftDestination = leftDestinationPosition;
				// In the band (-45, 0], x slides between the middle x and the base point. An angle
				// of 0 subtracts the full distance, -45 subtracts none, and -22.5 subtracts about
				// 0.707 of it.
				if(fingerAngle > leftMaxFinger)
				{
					float angle = Mathf.Abs(fingerAngle / leftMaxFinger) * 90;
					distanceOfLeftMiddleTopXSub = Mathf.Abs(middleDestinationPosition.x - leftDestination.x);
					leftDestination.x -= Mathf.Cos(angle * Mathf.Deg2Rad) * distanceOfLeftMiddleTopXSub;
					return leftDestination;
				}
				else if(fingerAngle > leftBottomFinger)
				{
					// In the band (-70, -45], z rises back by (1 − cos)·(distance + h). At -45 the
					// base stays lowered, and at -70 z returns to leftSecondTop.z.
					float angle = Mathf.Abs(((leftMaxFinger - fingerAngle)) / (leftMaxFinger - leftBottomFinger)) * 90;
					leftDestination.z += (1 - Mathf.Cos(angle * Mathf.Deg2Rad)) * (distanceOfLeftMiddleTopXSub + h);
					return leftDestination;
				}
				else if(fingerAngle >= rightBottomFinger)
				{
					float xAddDistance = 0.7f;
					
					// In the band [-90, -70], z falls again: at -70 it is fully raised, and at -90
					// it is back to the lowered base.
					float angle = Mathf.Abs((fingerAngle - leftBottomFinger) / (leftBottomFinger - rightBottomFinger)) * 90;
					leftDestination.z += (1 - Mathf.Sin(angle * Mathf.Deg2Rad)) * (distanceOfLeftMiddleTopXSub + h);
					bool isOut;
					// Random.Range(0, 100) with ints returns 0..99, so random runs from 0.00 to
					// 0.99 in steps of 0.01. A value below 0.1 happens 10% of the time.
					float random = Random.Range(0, 100) / 100.0f;
					float per;
					if(random < p_theoratical_out_edge)
					{
						isOut = true;
						per = (float)(outCount_edge + 1) / (hitCount_edge + 1);
					}
					else
					{
						isOut = false;
						per = (float)(outCount_edge) / (hitCount_edge + 1);
					}
					
					// An out is refused if granting it would push the running out rate above the
					// target. With 0 outs, a candidate gives 1/5 = 0.2 after 4 hits and is
					// refused, but gives 1/10 = 0.1 after 9 hits and is allowed.
					if(per > p_theoratical_out_edge)
					{
						isOut = false;
					}
					
					if(isOut)
					{
						outCount_edge++;
						hitCount_edge++;
					}
					else
					{
						hitCount_edge++;
					}
					
					
					// A granted out pushes the target 0.7 toward larger x.
					if(isOut)
						leftDestination.x += xAddDistance;
					return leftDestination;
				}
			}
			else if(tennisPosition.x <= TennisSpace.middleMiddle.x && fingerAngle >= 0.0f)
			{
				// Second side case, mirroring the first with +45/70/90, the base moved 0.35 toward
				// larger x, and a granted out pushing 0.7 toward smaller x.
				float leftMaxFinger = 45;
				float leftBottomFinger = 70;
				float rightBottomFinger = 90;
				rightDestinationPosition = TennisSpace.rightSecondTop;
				
				float distanceOfLeftMiddleTopXSub = Mathf.Abs(TennisSpace.leftSecondTop.x - TennisSpace.middleMiddle.x);
				rightDestinationPosition.z -= distanceOfLeftMiddleTopXSub + h;
				rightDestinationPosition.x += 0.35f;
				
				Vector3 rightDestination = rightDestinationPosition;
				if(fingerAngle < leftMaxFinger)
				{
					float angle = Mathf.Abs(fingerAngle / leftMaxFinger) * 90;
					distanceOfLeftMiddleTopXSub = Mathf.Abs(middleDestinationPosition.x - rightDestination.x);
					rightDestination.x += Mathf.Cos(angle * Mathf.Deg2Rad) * distanceOfLeftMiddleTopXSub;
					return rightDestination;
				}
				else if(fingerAngle < leftBottomFinger)
				{
					float angle = Mathf.Abs(((fingerAngle - leftMaxFinger)) / (leftBottomFinger - leftMaxFinger)) * 90;
					rightDestination.z += (1 - Mathf.Cos(angle * Mathf.Deg2Rad)) * (distanceOfLeftMiddleTopXSub + h);
					return rightDestination;
				}
				else if(fingerAngle <= rightBottomFinger)
				{
					float xAddDistance = 0.7f;
					float angle = Mathf.Abs((fingerAngle - leftBottomFinger) / (rightBottomFinger - leftBottomFinger)) * 90;
					rightDestination.z += (1 - Mathf.Sin(angle * Mathf.Deg2Rad)) * (distanceOfLeftMiddleTopXSub + h);
					bool isOut;
					float random = Random.Range(0, 100) / 100.0f;
					float per;
					if(random < p_theoratical_out_edge)
					{
						isOut = true;
						per = (float)(outCount_edge + 1) / (hitCount_edge + 1);
					}
					else
					{
						isOut = false;
						per = (float)(outCount_edge) / (hitCount_edge + 1);
					}
					
					if(per > p_theoratical_out_edge)
					{
						isOut = false;
					}
					
					if(isOut)
					{
						outCount_edge++;
						hitCount_edge++;
					}
					else
					{
						hitCount_edge++;
					}
					
					
					if(isOut)
						rightDestination.x -= xAddDistance;
					return rightDestination;
				}
			}
			else
			{
				// General case. Only here are the default destinations still unchanged, because
				// either side case returns whenever it matches a band.
				float leftAngle  	    = GetTheAngleWithNegative(middleDestinationPosition - tennisPosition, leftDestinationPosition - tennisPosition);
				float rightAngle 		= GetTheAngleWithNegative(middleDestinationPosition - tennisPosition, rightDestinationPosition - tennisPosition);
				if(fingerAngle < 0)
				{
					float leftAngleThreshole = -45;
					float leftSecondBottom = -60;
					float leftSecondTopAngle 		= GetTheAngleWithNegative(middleDestinationPosition - tennisPosition, TennisSpace.secondLeftTop - tennisPosition);
					// Between 0 and -45 the finger angle scales linearly up to the angle of
					// secondLeftTop.
					if(fingerAngle > leftAngleThreshole)
					{
						fingerAngle = leftSecondTopAngle * fingerAngle / leftAngleThreshole;
					}
					else if(fingerAngle > leftSecondBottom)
					{
						// From -45 to -60 the angle eases from the secondLeftTop angle to
						// leftAngle: -52.5 moves about 0.293 of the way. This band rolls against
						// the middle out tier.
						float degree = Mathf.Abs((leftAngleThreshole - fingerAngle) / (leftAngleThreshole - leftSecondBottom)) * 90;
						
						fingerAngle = leftSecondTopAngle + (1 - Mathf.Cos(degree * Mathf.Deg2Rad)) * (leftAngle - leftSecondTopAngle);
						
						
						
						float random = Random.Range(0, 100) / 100.0f;
						float per;
						if(random < p_theoratical_out_middle)
						{
							isHitOut = true;
							per = (float)(outCount_middle + 1) / (hitCount_middle + 1);
						}
						else
						{
							isHitOut = false;
							per = (float)(outCount_middle) / (hitCount_middle + 1);
						}
						
						if(per > p_theoratical_out_middle)
						{
							isHitOut = false;
						}
						
						if(isHitOut)
						{
							outCount_middle++;
							hitCount_middle++;
						}
						else
						{
							hitCount_middle++;
						}
					}
					else
					{
						// Beyond -60 the angle turns back: -60 gives leftAngle, -75 gives about
						// 0.707 of the way back, and -90 returns to the secondLeftTop angle. This
						// band rolls against the base out tier.
						float degree = Mathf.Abs((leftSecondBottom - fingerAngle) / (90 + leftSecondBottom)) * 90;
						fingerAngle = leftAngle - Mathf.Sin(degree * Mathf.Deg2Rad) * (leftAngle - leftSecondTopAngle);
						
						float random = Random.Range(0, 100) / 100.0f;
						float per;
						if(random < p_theoratical_out)
						{
							isHitOut = true;
							per = (float)(outCount + 1) / (hitCount + 1);
						}
						else
						{
							isHitOut = false;
							per = (float)(outCount) / (hitCount + 1);
						}
						
						if(per > p_theoratical_out)
						{
							isHitOut = false;
						}
						
						if(isHitOut)
						{
							outCount++;
							hitCount++;
						}
						else
						{
							hitCount++;
						}
						
						
					}
					
					
				}
				else
				{
					// This mirrors the left bands using secondRightTop and +45/60.
					float rightAngleThreshole = 45;
					float rightSecondBottomAngle = 60;
					float rightSecondTopAngle 		= GetTheAngleWithNegative(middleDestinationPosition - tennisPosition, TennisSpace.secondRightTop - tennisPosition);
					if(fingerAngle < rightAngleThreshole)
					{
						fingerAngle = rightSecondTopAngle * fingerAngle / rightAngleThreshole;
					}
					else if(fingerAngle < rightSecondBottomAngle)
					{
						float degree = Mathf.Abs((fingerAngle - rightAngleThreshole) / (rightSecondBottomAngle - rightAngleThreshole)) * 90;
						
						fingerAngle = rightSecondTopAngle + (rightAngle - rightSecondTopAngle) * (1 - Mathf.Cos(degree * Mathf.Deg2Rad)) ;
						
						
						
						float random = Random.Range(0, 100) / 100.0f;
						float per;
						if(random < p_theoratical_out_middle)
						{
							isHitOut = true;
							per = (float)(outCount_middle + 1) / (hitCount_middle + 1);
						}
						else
						{
							isHitOut = false;
							per = (float)(outCount_middle) / (hitCount_middle + 1);
						}
						
						if(per > p_theoratical_out_middle)
						{
							isHitOut = false;
						}
						
						if(isHitOut)
						{
							outCount_middle++;
							hitCount_middle++;
						}
						else
						{
							hitCount_middle++;
						}
					}
					else
					{
						float degree = Mathf.Abs((rightSecondBottomAngle - fingerAngle) / (90 - rightSecondBottomAngle)) * 90;
						fingerAngle = rightAngle - Mathf.Sin(degree * Mathf.Deg2Rad) * (rightAngle - rightSecondTopAngle);
						
						float random = Random.Range(0, 100) / 100.0f;
						float per;
						if(random < p_theoratical_out)
						{
							isHitOut = true;
							per = (float)(outCount + 1) / (hitCount + 1);
						}
						else
						{
							isHitOut = false;
							per = (float)(outCount) / (hitCount + 1);
						}
						
						if(per > p_theoratical_out)
						{
							isHitOut = false;
						}
						
						if(isHitOut)
						{
							outCount++;
							hitCount++;
						}
						else
						{
							hitCount++;
						}
						
						
					}
					
				}
				
				
				// The mapped angle is an offset from the ball's own heading toward
				// middleDestinationPosition, measured from -z.
				float angle 			=  fingerAngle;
				float tennisAngle =  GetTheAngleWithNegative(new Vector3(0, 0, -1), middleDestinationPosition - tennisPosition);
				float targetAngle = tennisAngle + angle;
				
				
				// A shot marked out is placed 0.3 inside the far side edge x on the aim line. A
				// negative targetAngle picks the leftSecondTop side.
				if(isHitOut)
				{
					float outK  = 1f /  Mathf.Tan(targetAngle * Mathf.Deg2Rad);
					float outBeta = tennisPosition.z - outK * tennisPosition.x;
					float targetX;
					if(targetAngle < 0)
					{
						targetX = TennisSpace.leftSecondTop.x + 0.3f;
					}
					else
					{
						targetX = TennisSpace.rightSecondTop.x - 0.3f;
					}
					
					float targetZ = outK * targetX + outBeta;
					// z is kept no lower than middleTop.z − 0.2.
					if(targetZ < TennisSpace.middleTop.z - 0.2f)
					{
						targetZ = TennisSpace.middleTop.z - 0.2f;
					}
					return new Vector3(targetX, 0, targetZ);
				}
				
				
				float midX   = TennisSpace.middleSecondTop.x;
				float midZ   = TennisSpace.middleSecondTop.z;
				// delta is taken off the x offset between leftSecondTop and middleSecondTop before
				// squaring. A higher playerAddForce lowers delta to as little as 0, and at 0 R is
				// the unadjusted squared distance.
				float delta = 0.4f;
				delta -= AIPlayerDifficulty.playerAddForce;
				
				if(delta < 0)
				{
					delta = 0;
				}
				
				float R = Mathf.Pow(TennisSpace.leftSecondTop.x - TennisSpace.middleSecondTop.x -  delta, 2) + Mathf.Pow(TennisSpace.leftSecondTop.z - TennisSpace.middleSecondTop.z, 2);
				
				if(Mathf.Abs(targetAngle) < 0.1f)
				{
					if(tennisPosition.x > leftDestinationPosition.x ||tennisPosition.x < rightDestinationPosition.x)
					{
						return new Vector3(tennisPosition.x, 0, middleDestinationPosition.z);
					}
					float mZ = midZ - Mathf.Sqrt(R - Mathf.Pow(tennisPosition.x - midX, 2));
					return new Vector3(tennisPosition.x, 0, mZ);
				}
				float k  = 1f /  Mathf.Tan(targetAngle * Mathf.Deg2Rad);
				float beta = tennisPosition.z - k * tennisPosition.x;
				float a = 1 +  1 / (k * k);
				float b = -2 * (midZ +  (beta / (k * k)) +  (midX / k));
				float c = Mathf.Pow((beta / k +  midX), 2) - R + midZ * midZ;
				float desDet = Mathf.Pow(b, 2) - 4 * a * c;
				
				// The fallback x is held between rightSecondTop.x + 0.5 and leftSecondTop.x − 0.5.
				if(desDet < 0 )
				{
					float z =  middleDestinationPosition.z;
					float x = (z - beta) / (k);
					if(x > TennisSpace.leftSecondTop.x - 0.5f)
						x = TennisSpace.leftSecondTop.x - 0.5f;
					else if(x < TennisSpace.rightSecondTop.x + 0.5f)
						x = TennisSpace.rightSecondTop.x + 0.5f;
					return new Vector3(x, 0, z);
				}
				float tz1 = (-b - Mathf.Sqrt(desDet)) / (2 * a);
				float tx1 = (tz1 - beta) / k;
				return new Vector3(tx1, 0, tz1);
				
			}
			
		// Reached only when a side case matched but no band within it did.
		return middleDestinationPosition;
		
		
		
	}
	
	/// <summary>
	/// Same circle cast as NewGetTheInsideTennisCourtDestination, with a smaller circle and a
	/// clamped fallback.
	/// </summary>
	static public Vector3 NewGetTheInsideTennisCourtDestinationForBlock(float angleFinger,  Vector3 tennisPosition,  Vector3 leftPosition,  Vector3 middlePosition,  Vector3 rightPosition)
	{
		float tennisAngle = GetTheAngleWithNegative(new Vector3(0, 0, -1), middlePosition - tennisPosition);
		
		float targetAngle = tennisAngle + angleFinger;
		
		float midX   = TennisSpace.middleSecondTop.x;
		float midZ   = TennisSpace.middleSecondTop.z;
		
		float noChange = 5;
		
		// noChange is taken off the squared radius rather than the radius, so the circle shrinks
		// by a varying amount.
		float R = Mathf.Pow(TennisSpace.leftSecondTop.x - TennisSpace.middleSecondTop.x, 2) + Mathf.Pow(TennisSpace.leftSecondTop.z - TennisSpace.middleSecondTop.z, 2) - noChange;
		
		if(Mathf.Abs(targetAngle) < 0.1f)
		{
			if(tennisPosition.x > leftPosition.x ||tennisPosition.x < rightPosition.x)
			{
				return new Vector3(tennisPosition.x, 0, middlePosition.z);
			}
			float mZ = midZ - Mathf.Sqrt(R - Mathf.Pow(tennisPosition.x - midX, 2));
			return new Vector3(tennisPosition.x, 0, mZ);
		}
		float k  = 1f /   Mathf.Tan(targetAngle * Mathf.Deg2Rad);
		float beta = tennisPosition.z - k * tennisPosition.x;
		float a = 1 +   1 / (k * k);
		float b = -2 * (midZ +   (beta / (k * k)) +  (midX / k));
		float c = Mathf.Pow((beta / k +  midX), 2) - R + midZ * midZ;
		float desDet = Mathf.Pow(b, 2) - 4 * a * c;
		
		if(desDet < 0 )
		{
			float z =  middlePosition.z;
			float x = (z - beta) / (k);
			
			// The fallback x is held between rightTop.x + 0.5 and leftTop.x − 0.5.
			if(x > TennisSpace.leftTop.x - 0.5f)
				x = TennisSpace.leftTop.x - 0.5f;
			else if(x < TennisSpace.rightTop.x + 0.5f)
				x = TennisSpace.rightTop.x + 0.5f;
			return new Vector3(x, 0, z);
		}
		float tz1 = (-b - Mathf.Sqrt(desDet)) / (2 * a);
		float tx1 = (tz1 - beta) / k;
		
		return new Vector3(tx1, 0, tz1);
		
		
	}
		


}
