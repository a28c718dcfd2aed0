/*
 * Computes where a backspin shot lands on the court from a swipe direction and the ball position.
 * Several static helpers turn a ball velocity into an impulse force, mirror that force about a
 * racquet face tilted in the y–z plane, and project forces onto that face. The landing method maps
 * the swing angle onto angle bands using cosine and sine curves. Some bands make a random out
 * decision that is held back by class-level counters, so that decision depends on the hits that
 * came before it.
 */
using UnityEngine;

public partial class TennisHitForce  {

	/// <summary>
	/// Returns a target point for the ball. Short or nearly vertical swipes go to the middle
	/// target. Nearly horizontal swipes go to a corner. All other swipes get an angle in degrees,
	/// and that angle is mapped through the bands below.
	/// </summary>
	public static Vector3 NewGetTheInsideTennisCourtDestinationForBackspin(Vector3 fingerDirection, Vector3 tennisPosition, float leftMaxFingerDirection, float rightMaxFingerDirection){
		bool isHitOut = false;
		// The left and right corner targets keep their own x but share a z halfway between
		// middleSecondTop.z and middleTop.z, the same z as middleDestination.
		Vector3 destination = TennisSpace.leftSecondTop;
		destination.z = (TennisSpace.middleSecondTop.z + TennisSpace.middleTop.z) / 2.0f;
		Vector3 middleDestination = (TennisSpace.middleSecondTop + TennisSpace.middleTop) / 2.0f;
		Vector3 rightDestination = TennisSpace.rightSecondTop;
		rightDestination.z = destination.z;

		// A swipe shorter than 10 units, or with |x| under 2, always lands in the middle, whatever
		// the ball position.
		if( fingerDirection.magnitude < 10 ||  Mathf.Abs(fingerDirection.x) < 2 ){
			return middleDestination;
		}

		// This guard keeps x/y from dividing by a near-zero y. Swipes that fail it are handled by
		// the sign of x at the bottom of the method.
		if(Mathf.Abs(fingerDirection.y) >= 0.001f){
			// Atan returns a value in the open range (-90°, 90°) after conversion, and its sign
			// follows x/y. For example, x=10 and y=10 gives 45°, and x=-10 and y=10 gives -45°.
			float swingAngle = Mathf.Atan(fingerDirection.x / fingerDirection.y);
			swingAngle = swingAngle * 180.0f / Mathf.PI;//Convert to Degree
			float randomChangeYoffset = 0.0f;

			// Ball at or beyond middleMiddle.x with a non-positive swing: the target is built from
			// leftSecondTop in three bands, (-45,0], (-70,-45] and [-90,-70]. When the ball sits
			// exactly on middleMiddle.x with a 0° swing, this branch wins over the next one.
			if(tennisPosition.x >= TennisSpace.middleMiddle.x && swingAngle <= 0.0f){
				float criticalAngle = -45.0f;
				float secondCriticalAngel = -70.0f;
				float thirdCriticalAngel = -90.0f;
				Vector3 destinationLeft = TennisSpace.leftSecondTop;
				// The base point is pulled back along z by the x gap between the left corner and
				// middleMiddle, then shifted 0.35 in x. The bands below move it forward again by a
				// share of that gap.
				float deltaH = Mathf.Abs(TennisSpace.leftSecondTop.x - TennisSpace.middleMiddle.x);
				destinationLeft.z -= (deltaH + randomChangeYoffset);
				destinationLeft.x -= 0.35f;

				if(swingAngle > criticalAngle){
					// Band one maps 0..-45° onto 0..90° and shifts x by cos of that angle times
					// the new gap to middleDestination. The full gap is applied at 0° and none at
					// -45°. For example, -22.5° becomes 45°, which is about 0.71 of the gap.
					float leftAngle = Mathf.Abs(swingAngle / criticalAngle) * 90.0f;
					deltaH = Mathf.Abs(middleDestination.x - destinationLeft.x);
					destinationLeft.x -= Mathf.Cos(leftAngle * Mathf.PI / 180.0f) * deltaH;
					return destinationLeft;
				}else if(swingAngle > secondCriticalAngel){
					// Band two maps -45..-70° onto 0..90° and restores z by (1-cos) of the gap
					// from the base pull-back. The gap itself was not changed by band one. At
					// -57.5° this is about 0.29 of the gap, and at -70° it is the full gap.
					float leftAngle = Mathf.Abs((criticalAngle - swingAngle) / (criticalAngle - secondCriticalAngel)) * 90.0f;
					destinationLeft.z += (1.0f - Mathf.Cos(leftAngle * Mathf.PI / 180.0f)) * (deltaH + randomChangeYoffset);
					return destinationLeft;
				}else if(swingAngle >= thirdCriticalAngel){
					float delatX = 0.70f;
					// Band three runs the z restore back down with (1-sin): the full gap at -70°
					// and none at -90°, so it joins band two at -70° with no jump.
					float rightAngle = Mathf.Abs((swingAngle - secondCriticalAngel) / (secondCriticalAngel - thirdCriticalAngel) ) * 90.0f;
					// The integer Random.Range(0, 100) gives 0..99, so random lies in 0.00..0.99
					// in steps of 0.01.
					float random = (Random.Range( 0, 100) / 100.0f);
					
					bool tempOut = false;
					float currentP = 0.0f;
					
					// An out is tried when random falls under the target rate. currentP is the out
					// ratio this hit would produce. If that ratio exceeds the target, the hit is
					// forced in. For example, with a target of 0.1, 0 outs and 5 hits, currentP is
					// 1/6 ≈ 0.17, so the hit is forced in. With 9 hits, currentP is 1/10, which is
					// not above 0.1, so the out stands.
					if ( random < p_theoratical_out_edge ){
						tempOut = true;
						currentP = ( outCount_edge + 1.0f ) / ( hitCount_edge + 1.0f );
					} else {
						tempOut = false;
						currentP = ( outCount_edge ) / ( hitCount_edge + 1.0f );
					}
					if ( currentP > p_theoratical_out_edge ){
						tempOut = false;
					}
					// Each call that reaches this point adds one hit, and adds one out only when
					// the out stands. These edge counters persist across calls.
					if ( tempOut ){
						outCount_edge ++;
						hitCount_edge ++;
					} else {
						hitCount_edge ++;
					}
					if(tempOut){
						// An out shifts x by 0.70, twice the 0.35 inset, in the opposite direction
						// to that inset.
						destinationLeft.x += delatX;
					}
					
					destinationLeft.z += (1.0f - Mathf.Sin(rightAngle * Mathf.PI / 180.0f)) * (deltaH + randomChangeYoffset);
					return destinationLeft;

				}
			}else if(tennisPosition.x <= TennisSpace.middleMiddle.x && swingAngle >= 0.0f){
				float criticalAngle = 45.0f;
				float secondCriticalAngel = 70.0f;
				float thirdCriticalAngel = 90.0f;
				Vector3 destinationRight = TennisSpace.rightSecondTop;
				float deltaH = Mathf.Abs(TennisSpace.leftSecondTop.x - TennisSpace.middleMiddle.x);
				destinationRight.z -= (deltaH + randomChangeYoffset);
				destinationRight.x += 0.35f;
				if(swingAngle < criticalAngle){
					float rightAngle = Mathf.Abs(swingAngle / criticalAngle) * 90.0f;
					deltaH = Mathf.Abs(middleDestination.x - destinationRight.x);
					destinationRight.x += Mathf.Cos(rightAngle * Mathf.PI / 180.0f) * deltaH;
					return destinationRight;
				}else if(swingAngle < secondCriticalAngel){
					float rightAngle = Mathf.Abs((swingAngle - criticalAngle) / (secondCriticalAngel - criticalAngle) *90.0f);
					destinationRight.z += (1.0f - Mathf.Cos(rightAngle * Mathf.PI / 180.0f)) * (deltaH + randomChangeYoffset);
					return destinationRight;
				}else if(swingAngle <= thirdCriticalAngel){
					float deltaX = 0.70f;
					float rightAngle = Mathf.Abs((swingAngle - secondCriticalAngel) / (thirdCriticalAngel - secondCriticalAngel) * 90.0f);
					float random = (Random.Range( 0, 100) / 100.0f);
					
					bool tempOut = false;
					float currentP = 0.0f;
					
					if ( random < p_theoratical_out_edge ){
						tempOut = true;
						currentP = ( outCount_edge + 1.0f ) / ( hitCount_edge + 1.0f );
					} else {
						tempOut = false;
						currentP = ( outCount_edge ) / ( hitCount_edge + 1.0f );
					}
					if ( currentP > p_theoratical_out_edge ){
						tempOut = false;
					}
					if ( tempOut ){
						outCount_edge ++;
						hitCount_edge ++;
					} else {
						hitCount_edge ++;
					}
					if(tempOut){
						destinationRight.x -= deltaX;
					}
					
					destinationRight.z += (1.0f - Mathf.Sin(rightAngle * Mathf.PI / 180.0f)) * (deltaH + randomChangeYoffset);
					return destinationRight;

				}
			}else{
				// Every other position and sign combination ends here. swingAngle is converted
				// into an angle offset from the ball-to-middle direction. leftAngle and rightAngle
				// are the offsets that reach the left and right corner targets.
				float leftAngle = GetTheAngleWithNegative(middleDestination - tennisPosition , destination - tennisPosition);
				float rightAngle = GetTheAngleWithNegative(middleDestination - tennisPosition , rightDestination - tennisPosition);

				// Negative swings use three bands. Above -50°, the swing scales linearly up to
				// secondRightAngle. From -50° to -65°, a cosine ease runs toward leftAngle. Below
				// -65°, a sine curve runs from leftAngle back to secondRightAngle at -90°.
				if(swingAngle < 0){//this is in the left side
					float leftCriticalAngel = -50.0f;
					float leftSecondAngel = -65.0f;
					float secondRightAngle = GetTheAngleWithNegative(middleDestination - tennisPosition , TennisSpace.secondLeftTop - tennisPosition);
					if(swingAngle > leftCriticalAngel){
						// This band scales linearly: -25° gives half of secondRightAngle, and -50°
						// gives all of it.
						swingAngle = secondRightAngle * swingAngle / leftCriticalAngel;
					}else if(swingAngle > leftSecondAngel){
						// The band -50..-65° maps onto 0..90°. At -57.5° the result is
						// secondRightAngle plus about 0.29 of the step to leftAngle.
						float lastAngle = Mathf.Abs((leftCriticalAngel - swingAngle) / (leftCriticalAngel - leftSecondAngel) * 90.0f);
						swingAngle = secondRightAngle + (1.0f - Mathf.Cos(lastAngle * Mathf.PI /180.0f)) * (leftAngle - secondRightAngle);
						
						float random = (Random.Range( 0, 100) / 100.0f);
						float currentP;
						
						// This uses the same held-back out decision as the edge bands, but with
						// the middle rate and the middle counters. Here it sets isHitOut, which
						// picks the landing calculation below.
						if ( random < p_theoratical_out_middle ){
							isHitOut = true;
							currentP = ( outCount_middle + 1.0f ) / ( hitCount_middle + 1.0f );
						} else {
							isHitOut = false;
							currentP = ( outCount_middle ) / ( hitCount_middle + 1.0f );
						}
						if ( currentP > p_theoratical_out_middle ){
							isHitOut = false;
						}
						if ( isHitOut ){
							outCount_middle ++;
							hitCount_middle ++;
						} else {
							hitCount_middle ++;
						}
					}else{

						// The divisor 90 + (-65) is 25, so -65..-90° maps onto 0..90°. For
						// example, -77.5° gives 45°.
						float lastAngle = Mathf.Abs((leftSecondAngel - swingAngle) / (90.0f + leftSecondAngel) * 90.0f);
						swingAngle = leftAngle - (Mathf.Sin(lastAngle * Mathf.PI / 180.0f)) * (leftAngle - secondRightAngle);
						
						
						float random = (Random.Range( 0, 100) / 100.0f);
						float currentP;
						
						// The steepest bands draw on the general out rate and counters rather than
						// the middle ones.
						if ( random < p_theoratical_out ){
							isHitOut = true;
							currentP = ( outCount + 1.0f ) / ( hitCount + 1.0f );
						} else {
							isHitOut = false;
							currentP = ( outCount ) / ( hitCount + 1.0f );
						}
						if ( currentP > p_theoratical_out ){
							isHitOut = false;
						}
						if ( isHitOut ){
							outCount ++;
							hitCount ++;
						} else {
							hitCount ++;
						}
					}
				}else{//this is in the right side
					// The right side mirrors the left bands with positive thresholds of 50° and
					// 65°. It eases between secondLeftAngle and rightAngle.
					float rightCriticalAngel = 50.0f;
					float rightSecondAngel = 65.0f;
					float secondLeftAngle = GetTheAngleWithNegative(middleDestination - tennisPosition , TennisSpace.secondRightTop - tennisPosition);
					
					if(swingAngle < rightCriticalAngel){
						swingAngle = secondLeftAngle * swingAngle / rightCriticalAngel;
					}else if(swingAngle < rightSecondAngel){
						float lastAngle = Mathf.Abs((swingAngle - rightCriticalAngel) / (rightSecondAngel - rightCriticalAngel) * 90.0f);
						swingAngle = secondLeftAngle + (rightAngle - secondLeftAngle) * (1.0f - Mathf.Cos(lastAngle * Mathf.PI /180.0f));
						
						float random = (Random.Range( 0, 100) / 100.0f);
						float currentP;
						
						if ( random < p_theoratical_out_middle ){
							isHitOut = true;
							currentP = ( outCount_middle + 1.0f ) / ( hitCount_middle + 1.0f );
						} else {
							isHitOut = false;
							currentP = ( outCount_middle ) / ( hitCount_middle + 1.0f );
						}
						if ( currentP > p_theoratical_out_middle ){
							isHitOut = false;
						}
						if ( isHitOut ){
							outCount_middle ++;
							hitCount_middle ++;
						} else {
							hitCount_middle ++;
						}

					}else{

						float lastAngle = Mathf.Abs((rightSecondAngel - swingAngle) / (90.0f - rightSecondAngel) * 90.0f);
						swingAngle = rightAngle - Mathf.Sin(lastAngle* Mathf.PI /180.0f) * (rightAngle - secondLeftAngle);
						
						float random = (Random.Range( 0, 100) / 100.0f);
						float currentP;
						
						if ( random < p_theoratical_out ){
							isHitOut = true;
							currentP = ( outCount + 1.0f ) / ( hitCount + 1.0f );
						} else {
							isHitOut = false;
							currentP = ( outCount ) / ( hitCount + 1.0f );
						}
						if ( currentP > p_theoratical_out ){
							isHitOut = false;
						}
						if ( isHitOut ){
							outCount ++;
							hitCount ++;
						} else {
							hitCount ++;
						}

					}
				}
				
				// The offset is added to the signed angle of the ball-to-middle direction measured
				// from Vector3.back, which gives the absolute heading currentAngle used for the
				// line z = kx + b.
				float realAngle = swingAngle;
				float allFingerDirectionAngle = GetTheAngleWithNegative(Vector3.back, middleDestination - tennisPosition);
				float currentAngle = allFingerDirectionAngle + realAngle;
				
				// k = cot(currentAngle), so the heading is measured from the z axis. An out
				// intersects the line with an x offset 0.3 from the corner chosen by the heading's
				// sign. z is held no lower than middleTop.z - 0.2.
				if( isHitOut ){
					float k = 1.0f / Mathf.Tan(Mathf.PI / 180.0f * currentAngle);
					float b = tennisPosition.z - k * tennisPosition.x;
					
					float X = 0.0f;
					if(currentAngle < 0){
						X = TennisSpace.leftSecondTop.x + 0.3f;
					}else{
						X = TennisSpace.rightSecondTop.x - 0.3f;
					}
					
					float Z = k * X + b;
					if(Z < TennisSpace.middleTop.z - 0.2f){
						Z = TennisSpace.middleTop.z - 0.2f;
					}
					
					Vector3 bouncePosition = new Vector3(X, 0.0f, Z);
					
					return bouncePosition;
				}else{
					// An in-court shot intersects the line with a circle centred on
					// middleSecondTop that passes through leftSecondTop.
					float middleX = TennisSpace.middleSecondTop.x;
					float middleZ = TennisSpace.middleSecondTop.z;
					float radiusSquare = Mathf.Pow(TennisSpace.leftSecondTop.x - TennisSpace.middleSecondTop.x, 2) + Mathf.Pow(TennisSpace.leftSecondTop.z - TennisSpace.middleSecondTop.z, 2);
					// A heading within 0.1° of zero is treated as straight along z, so the ball's
					// own x is kept. Outside the two corner x values it lands at the middle z;
					// otherwise it lands on the circle's lower-z point for that x.
					if(Mathf.Abs(currentAngle) < 0.1f){
						if(tennisPosition.x > destination.x || tennisPosition.x < rightDestination.x){
							return new Vector3(tennisPosition.x, 0.0f, middleDestination.z);
						}else{
							float bouncedZ = middleZ - Mathf.Sqrt( radiusSquare -  Mathf.Pow(tennisPosition.x - middleX, 2));
							return new Vector3(tennisPosition.x, 0.0f, bouncedZ);
						}
					}
					float k = 1.0f / Mathf.Tan(Mathf.PI / 180.0f * currentAngle);
					float b = tennisPosition.z - k * tennisPosition.x;
					// Substituting x = (z-b)/k into (x-mx)² + (z-mz)² = r² gives A z² + B z + C =
					// 0, where y here holds z.
					float A = 1 + 1 / (k * k);
					float B = -2 * ( middleZ + b / (k * k) + middleX / k);
					float C = Mathf.Pow(b / k + middleX, 2) - radiusSquare + middleZ * middleZ;
					float delt = B * B - 4 * A * C;
					float x, y;
					// When the line misses the circle, the ball lands at middleDestination.z with
					// x taken from the line. x is clamped to destination.x - 0.5 from above,
					// otherwise to rightDestination.x + 0.5 from below.
					if(delt < 0.0f){
						y = middleDestination.z;
						x = (y - b) / k;
						if(x > destination.x - 0.5f){
							x = destination.x - 0.5f;
						}else if(x < rightDestination.x + 0.5f){
							x = rightDestination.x + 0.5f;
						}
						return new Vector3(x, 0.0f, y);
						
					}else{
						// Because A ≥ 1, the minus root is the lower-z intersection.
						y = (-B - Mathf.Sqrt(delt)) / (2.0f * A);
						x = (y - b) / k;
						return new Vector3(x, 0.0f, y);
					}
				}
				
				
			}	
			// This is the fallback when none of the angle bands above returns.
			return middleDestination;
		}else{
			// For near-horizontal swipes, only the sign of x chooses: positive goes to the right
			// target, and anything else goes to the left target.
			if(fingerDirection.x > 0){
				return rightDestination;
			}else{
				return destination;	
			}
			
		}
		
		
	}

	/// <summary>
	/// The force is projected onto an axis tilted by the racquet angle in the z–y plane, then
	/// multiplied by the radius. At 0° the torque is Fz·r, and at 90° it is Fy·r.
	/// </summary>
	public static float PlayerCalculateTheTorque(Vector3 racquetForce, float tennisRadius, float racquetAngleWithPlane){
		float torque = racquetForce.z * Mathf.Cos(racquetAngleWithPlane * Mathf.PI / 180.0f) + 
			        racquetForce.y * Mathf.Sin(racquetAngleWithPlane * Mathf.PI / 180.0f);
		return torque * tennisRadius;
	}

	public static Vector3 PlayerSimulateTheTennisAntimissileWithoutLossingEnergy(Vector3 tennisSpeed, float tennisMass, float hitTime, float racquetAngleWithPlane){
		//According to the momentum is conservary
		Vector3 hitForce = tennisSpeed * tennisMass / hitTime;
		//Take this to the coordinate system
		//new zaxis Z = originZ * cos(racquetAngle) + originY * sin(racquetAngle)
		//new yaxis Y = originY * cos(racquetAngle) - originZ * sin(racquetAngle)
		Vector3 racquetZDirection = new Vector3(0.0f, 1.0f, 0.0f);
		// Rotating (0,1,0) by 360° minus the angle gives the racquet normal packed as (z,y) =
		// (-sin a, cos a). At 0° this is (0,1), straight up. At 90° it is (-1,0).
		float delat = Mathf.Deg2Rad * (360.0f - racquetAngleWithPlane);
		Vector2 newZDirection; 
		newZDirection.x = (racquetZDirection.z * Mathf.Cos(delat) + racquetZDirection.y * Mathf.Sin(delat));
		newZDirection.y = (racquetZDirection.y * Mathf.Cos(delat) - racquetZDirection.z * Mathf.Sin(delat));

		Vector2 origanlHitForce;
		origanlHitForce.x = -hitForce.z;
		origanlHitForce.y = -hitForce.y;
		// The reversed force is rotated by twice its angle to the normal, which reflects it off
		// the face. The two cases keep the rotation non-negative. For example, a ball falling
		// straight onto a flat face gives angle 0 and a 360° rotation, which changes nothing.
		float angle = GetTheAngleWithVector2Negative(origanlHitForce, newZDirection);
		float simulateAngle;
		if( angle < 0.0f){
			simulateAngle = -2.0f * angle;
		}else{
			simulateAngle = 360.0f - 2.0f * angle;
		}
		Vector3 prepareToSimulate = -hitForce;
		Vector3 simulateResult = -hitForce;

		simulateAngle *= Mathf.PI / 180.0f;
		// This rotation uses the frame formulas in the header comment and leaves x as the reversed
		// incoming x.
		simulateResult.z = prepareToSimulate.z * Mathf.Cos(simulateAngle) + prepareToSimulate.y * Mathf.Sin(simulateAngle);
		simulateResult.y = prepareToSimulate.y * Mathf.Cos(simulateAngle) - prepareToSimulate.z * Mathf.Sin(simulateAngle);
		// The result is the reflected force minus the incoming one. For hitForce (0,-F,0) on a
		// flat face, the result is (0,2F,0).
		return simulateResult - hitForce;
	}

	/// <summary>
	/// remainRadio must lie in 0..1; any other value returns zero. Only the reflected part is
	/// scaled. In the flat example, 0.5 gives (0,1.5F,0).
	/// </summary>
	public static Vector3 PlayerSimulateTheTennisAntimissileWithLossingEnergy(Vector3 tennisSpeed, float tennisMass, float hitTime, float racquetAngleWithPlane, float remainRadio){
		if(remainRadio < 0.0f || remainRadio > 1.0f){
			return Vector3.zero;
		}
		//According to the momentum is conservary
		Vector3 hitForce = tennisSpeed * tennisMass / hitTime;
		//remainRadio > 1 means energy is newly generated
		//Take this to the coordinate system
		//new zaxis Z = originZ * cos(racquetAngle) + originY * sin(racquetAngle)
		//new yaxis Y = originY * cos(racquetAngle) - originZ * sin(racquetAngle)
		Vector3 racquetZDirection = new Vector3(0.0f, 1.0f, 0.0f);
		float delat = Mathf.Deg2Rad * (360.0f - racquetAngleWithPlane);
		Vector2 newZDirection; 
		newZDirection.x = (racquetZDirection.z * Mathf.Cos(delat) + racquetZDirection.y * Mathf.Sin(delat));
		newZDirection.y = (racquetZDirection.y * Mathf.Cos(delat) - racquetZDirection.z * Mathf.Sin(delat));

		Vector2 origanlHitForce;
		origanlHitForce.x = -hitForce.z;
		origanlHitForce.y = -hitForce.y;
		float angle = GetTheAngleWithVector2Negative(origanlHitForce, newZDirection);
		float simulateAngle;
		if( angle < 0.0f){
			simulateAngle = -2.0f * angle;
		}else{
			simulateAngle = 360.0f - 2.0f * angle;
		}
		Vector3 prepareToSimulate = -hitForce;
		Vector3 simulateResult = -hitForce;

		simulateAngle *= Mathf.PI / 180.0f;
		simulateResult.z = prepareToSimulate.z * Mathf.Cos(simulateAngle) + prepareToSimulate.y * Mathf.Sin(simulateAngle);
		simulateResult.y = prepareToSimulate.y * Mathf.Cos(simulateAngle) - prepareToSimulate.z * Mathf.Sin(simulateAngle);
		return remainRadio * simulateResult - hitForce;
	}

	public static Vector3 PlayerSimulateTheTennisAntimissileWithLossingEnergyAndCancelXaxisVelocity(Vector3 tennisSpeed, float tennisMass, float hitTime, float racquetAngleWithPlane, float remainRadio){
		if(remainRadio < 0.0f || remainRadio > 1.0f){
			return Vector3.zero;
		}
		//According to the momentum is conservary
		Vector3 hitForce = tennisSpeed * tennisMass / hitTime;
		// x is removed before the reflection and kept as the negated incoming x force.
		Vector3 cancelXaxisForce = Vector3.zero;
		cancelXaxisForce.x = -hitForce.x;
		hitForce.x = 0.0f;
		tennisSpeed.x = 0.0f;
		//remainRadio > 1 means energy is newly generated
		//Take this to the coordinate system
		//new zaxis Z = originZ * cos(racquetAngle) + originY * sin(racquetAngle)
		//new yaxis Y = originY * cos(racquetAngle) - originZ * sin(racquetAngle)
		Vector3 racquetZDirection = new Vector3(0.0f, 1.0f, 0.0f);
		float delat = Mathf.Deg2Rad * (360.0f - racquetAngleWithPlane);
		Vector2 newZDirection; 
		newZDirection.x = (racquetZDirection.z * Mathf.Cos(delat) + racquetZDirection.y * Mathf.Sin(delat));
		newZDirection.y = (racquetZDirection.y * Mathf.Cos(delat) - racquetZDirection.z * Mathf.Sin(delat));

		Vector2 origanlHitForce;
		origanlHitForce.x = -hitForce.z;
		origanlHitForce.y = -hitForce.y;
		float angle = GetTheAngleWithVector2Negative(origanlHitForce, newZDirection);
		float simulateAngle;
		if( angle < 0.0f){
			simulateAngle = -2.0f * angle;
		}else{
			simulateAngle = 360.0f - 2.0f * angle;
		}
		Vector3 prepareToSimulate = -hitForce;
		Vector3 simulateResult = -hitForce;

		simulateAngle *= Mathf.PI / 180.0f;
		simulateResult.z = prepareToSimulate.z * Mathf.Cos(simulateAngle) + prepareToSimulate.y * Mathf.Sin(simulateAngle);
		simulateResult.y = prepareToSimulate.y * Mathf.Cos(simulateAngle) - prepareToSimulate.z * Mathf.Sin(simulateAngle);
		simulateResult.x = cancelXaxisForce.x;
		// y and z are scaled and subtracted as in the method above. Then x is overwritten with the
		// unscaled negated incoming x, so x always cancels exactly, whatever remainRadio is.
		cancelXaxisForce = remainRadio * simulateResult - hitForce;
		cancelXaxisForce.x = simulateResult.x;
		return cancelXaxisForce;
	}

	/// <summary>
	/// Returns the part of the scaled force pressing into the racquet face, along the normal built
	/// the same way as in the reflection methods.
	/// </summary>
	public static Vector3 GetTheSupportForceFromPlayerHitForce(Vector3 hitForce, float racquetAngleWithPlane, float remainRadio){
		if(remainRadio < 0.0f || remainRadio > 1.0f){
			return Vector3.zero;
		}
		hitForce = remainRadio * hitForce;

		Vector3 racquetZDirection = new Vector3(0.0f, 1.0f, 0.0f);
		float delat = Mathf.Deg2Rad * (360.0f - racquetAngleWithPlane);
		Vector2 newZDirection; 
		newZDirection.x = (racquetZDirection.z * Mathf.Cos(delat) + racquetZDirection.y * Mathf.Sin(delat));
		newZDirection.y = (racquetZDirection.y * Mathf.Cos(delat) - racquetZDirection.z * Mathf.Sin(delat));
		
		Vector2 origanlHitForce;
		origanlHitForce.x = hitForce.z;
		origanlHitForce.y = hitForce.y;
		float angle = GetTheAngleWithVector2Negative(origanlHitForce, newZDirection);
		// A force at 90° or more from the normal points away from the face, so no support force is
		// returned.
		if(angle >= 90 || angle <= -90){
			return Vector3.zero;
		}
		// The magnitude includes the x component, and x is also passed straight through to the
		// result.
		float supportForceMagnitude = hitForce.magnitude * Mathf.Cos(angle * Mathf.PI / 180.0f);
		Vector3 supportForce = Vector3.zero;
		supportForce.x = hitForce.x;
		supportForce.y = supportForceMagnitude * newZDirection.y;
		supportForce.z = supportForceMagnitude * newZDirection.x;
		return supportForce;
	}

	/// <summary>
	/// Works like the method above, but the normal comes from
	/// PhysicsCalculate.turnVector3WithTheAngle and is packed in (y,z) order. The force is packed
	/// in the same order.
	/// </summary>
	public static Vector3 GetTheSupportForceFromAIPlayerHitForce(Vector3 hitForce, float racquetAngleWithPlane, float remainRadio){
		if(remainRadio < 0.0f || remainRadio > 1.0f){
			return Vector3.zero;
		}
		hitForce = remainRadio * hitForce;
		
		Vector3 newYDirection = PhysicsCalculate.turnVector3WithTheAngle(new Vector3(0.0f, 1.0f, 0.0f), 360.0f - racquetAngleWithPlane, 1);
		Vector2 newYDirection2D; 
		newYDirection2D.x = newYDirection.y;
		newYDirection2D.y = newYDirection.z;
		
		Vector2 origanlHitForce;
		origanlHitForce.x = hitForce.y;
		origanlHitForce.y = hitForce.z;
		float angle = GetTheAngleWithVector2Negative(origanlHitForce, newYDirection2D);
		if(angle >= 90 || angle <= -90){
			return Vector3.zero;
		}
		float supportForceMagnitude = hitForce.magnitude * Mathf.Cos(angle * Mathf.PI / 180.0f);
		Vector3 supportForce = Vector3.zero;
		supportForce.x = hitForce.x;
		supportForce.y = supportForceMagnitude * newYDirection2D.x;
		supportForce.z = supportForceMagnitude * newYDirection2D.y;
		return supportForce;
	}

	/// <summary>
	/// Impulse over time. There is no check on time, and zero gives non-finite components.
	/// </summary>
	public static Vector3 GetForceByMassAndVelocity(Vector3 velocity, float mass, float time){
		return mass * velocity / time;
	}

}
