/*
 * Works out where the player's stroke should land and at what racket face angle it leaves, then
 * hands both to a stroke-specific velocity routine. GetPlayerRacketVelocityAndAngle drives the
 * flow: it clears the shared statics playerRacketAngle and playerRacketHitVelocity, builds the
 * target longestPosition from the serve destination or the finger swipe, and shifts that target by
 * swipe length. It then picks an angle from the height-based SetAngle functions and applies net,
 * difficulty and serve-state offsets. The serve angle functions also write GameLogic.bestHitTime.
 * The velocity routines run only when the final angle exceeds 1, so a returned 0 works as "no
 * swing".
 */
using UnityEngine;

public partial class TennisHitForce
{
	/// <summary>
	/// Builds a backspin angle in degrees in three passes: a height band from tennisPosition.y, a
	/// small cut from the z band of GameControl.Tennis.position (not the tennisPosition argument),
	/// and a cut from the landing z band.
	/// </summary>
	public static float BackspinSetAngle (Vector3 tennisPosition, Vector3 landPosition)
	{
		float setAngle = 0; //摆拍 setAngle=0;记得返回给球拍一个0值，让球拍不要产生奇怪作用。
		float highBackspinHigh = TennisSpace.netHigh; // 此值与 playerCenterHeight  有关系 当playerCenterHeight在建立动作时非0 此值较高 当playerCenterHeight在建立动作时为0时  此值较低
		float lowestHitHigh = 0.15f; //如果此值过大或过小导致打不过去都看这一句
		float reverseBackspinLength = 0.5f;
		float CommonBackspinHigh = 2.658427f; //摆拍最佳高度
		highBackspinHigh += reverseBackspinLength;
		// lowBackspinHigh ends at netHigh + 0.55, while highBackspinHigh is netHigh + 0.5.
		float lowBackspinHigh = TennisSpace.netHigh + lowestHitHigh;
		lowBackspinHigh += 0.4f;
		float lowestbackspingHigh = 0.2598967f; //return 0 low 无拍无力 可调系数
		// Too low to swing: returns 0 with zero hit velocity, so the caller's angle > 1 test skips
		// the velocity step.
		if (tennisPosition.y <= lowestbackspingHigh) {
			playerRacketHitVelocity = Vector3.zero;
			return 0;
		}
		if (tennisPosition.y > CommonBackspinHigh) {
			setAngle = 90;
		} else if (tennisPosition.y > highBackspinHigh) {
			// Runs from 85 at highBackspinHigh to 88 just below CommonBackspinHigh, then jumps to
			// 90; a ball halfway between the two gives 85 + 1.5 = 86.5.
			setAngle = 85 + 3 * (tennisPosition.y - highBackspinHigh) / (CommonBackspinHigh - highBackspinHigh); 
		} else if (tennisPosition.y >= lowBackspinHigh && tennisPosition.y <= highBackspinHigh) {
			setAngle = 87;
		} else if (tennisPosition.y > lowestbackspingHigh) {
			// Rises linearly from 81 just above lowestbackspingHigh, adding 9.5 degrees over the
			// span up to lowBackspinHigh.
			setAngle = 81 + 9.5f * (tennisPosition.y - lowestbackspingHigh) / (lowBackspinHigh - lowestbackspingHigh);
		}

		float backspin1 = 15.05229f; //回旋场上分23区 后三前二准备  
		float backspin2 = 17.82401f;
		// middleMiddle.z - (backspin1 - middleMiddle.z) mirrors backspin1 across middleMiddle.z,
		// so each branch tests one band on both sides. The cuts shrink outward: 1, 0.9, 0.8, 0.5,
		// 0.2. Because the tests are else-if, a z on a shared boundary takes the earlier, larger
		// cut.
		if (GameControl.Tennis.position.z <= backspin1 && GameControl.Tennis.position.z >= TennisSpace.middleMiddle.z - (backspin1 - TennisSpace.middleMiddle.z)) {
			setAngle -= (1);
		}              //1+2+4=  17.82401 - 15.05229 = 2.772
		else if (GameControl.Tennis.position.z <= backspin2 && GameControl.Tennis.position.z >= backspin1 || GameControl.Tennis.position.z <= TennisSpace.middleMiddle.z - (backspin1 - TennisSpace.middleMiddle.z) && GameControl.Tennis.position.z >= TennisSpace.middleMiddle.z - (backspin2 - TennisSpace.middleMiddle.z)) {
			setAngle -= (0.9f);
		}         //5+6
		else if (GameControl.Tennis.position.z <= TennisSpace.middleSecondBottom.z && GameControl.Tennis.position.z >= backspin2 || GameControl.Tennis.position.z <= TennisSpace.middleMiddle.z - (backspin2 - TennisSpace.middleMiddle.z) && GameControl.Tennis.position.z >= TennisSpace.middleSecondTop.z) {
			setAngle -= (0.8f);
		}  //7+8
		else if (GameControl.Tennis.position.z >= TennisSpace.middleSecondBottom.z && GameControl.Tennis.position.z <= TennisSpace.middleBottom.z || GameControl.Tennis.position.z <= TennisSpace.middleSecondTop.z && GameControl.Tennis.position.z >= TennisSpace.middleTop.z) {
			setAngle -= (0.5f);
		}  //9+10 
		else if (GameControl.Tennis.position.z >= TennisSpace.middleBottom.z || GameControl.Tennis.position.z <= TennisSpace.middleTop.z) {
			setAngle -= (0.2f);
		}             //11+12
		// A landPosition near the origin, such as the Vector3.zero the caller starts from, skips
		// the landing-band cut.
		if (landPosition.magnitude < 0.1f) { 
			return setAngle;
		}
		// Uses the same mirrored bands as above, applied to the landing z: the two inner bands cut
		// 0.2 and the three outer bands cut 0.5.
		if (landPosition.z <= backspin1 && landPosition.z >= TennisSpace.middleMiddle.z - (backspin1 - TennisSpace.middleMiddle.z)) {
			setAngle -= 0.2f;
		} else if (landPosition.z <= backspin2 && landPosition.z >= backspin1 || landPosition.z <= TennisSpace.middleMiddle.z - (backspin1 - TennisSpace.middleMiddle.z) && landPosition.z >= TennisSpace.middleMiddle.z - (backspin2 - TennisSpace.middleMiddle.z)) {
			setAngle -= 0.2f;
		} else if (landPosition.z <= TennisSpace.middleSecondBottom.z && landPosition.z >= backspin2 || landPosition.z <= TennisSpace.middleMiddle.z - (backspin2 - TennisSpace.middleMiddle.z) && landPosition.z >= TennisSpace.middleSecondTop.z) {
			setAngle -= 0.5f;
		} else if (landPosition.z >= TennisSpace.middleSecondBottom.z && landPosition.z <= TennisSpace.middleBottom.z || landPosition.z <= TennisSpace.middleSecondTop.z && landPosition.z >= TennisSpace.middleTop.z) {
			setAngle -= 0.5f;
		} else if (landPosition.z >= TennisSpace.middleBottom.z || landPosition.z <= TennisSpace.middleTop.z) {
			setAngle -= 0.5f;
		}                                                                                                                        

		return setAngle;
	}

	/// <summary>
	/// Maps serve ball height to a forehand serve angle and writes GameLogic.bestHitTime on every
	/// path: negative while the ball still rises, positive while it falls, 0 at the apex.
	/// </summary>
	public static float ServeZhengpaiSetAngle (Vector3 tennisPosition, Vector3 tennisVelocity)
	{
		//所有发球最高点都不要设置为最高点 要不然判定会导致球拍攻击高度变低 
		GameLogic.bestHitTime = 1;
		// Time to the apex is t = |vy|/g, and the apex height is y + g·t²/2. For example, vy = 4.9
		// and g = 9.8 give t = 0.5 and an apex 1.225 above the current height.
		float touchCourtTime1 = Mathf.Abs (tennisVelocity.y / PhysicsCalculate.GravityMagnitude);
		float serveHeighestHigh = tennisPosition.y + Mathf.Pow (touchCourtTime1, 2) * PhysicsCalculate.GravityMagnitude / 2;
		float highestHighopinHigh = 98f; //此6值调整发球基础角 不建议调整
		float firstHighopinHigh = 97f;
		float secondHighopinHigh = 89f;
		float thirdHighopinHigh = 82;
		float lowOpinHigh = 80f;
		float serveOpinAngle = 90;
		// Below serveHitNetLowestHigh it returns 0, so no swing happens; bestHitTime only records
		// whether the ball was rising (-1) or not (1).
		if (tennisPosition.y < TennisSpace.game_hit_fail_high.serveHitNetLowestHigh) {
			
			if (tennisVelocity.y > 0) {
				
				GameLogic.bestHitTime = -1;
			} else {
				GameLogic.bestHitTime = 1;
			}
			return 0;
		} else if (tennisPosition.y >= TennisSpace.game_hit_fail_high.serveHitNetLowestHigh && tennisPosition.y < lowestHitHifh) {
			
			if (tennisVelocity.y > 0) {
				
				GameLogic.bestHitTime = -1;
			} else {
				GameLogic.bestHitTime = 1;
			}
			return serveOpinAngle;
		}
		// Interpolates from 80 at lowestHitHifh to 82 at serveLowestHigh; a ball halfway between
		// gives 81.
		if (tennisPosition.y < TennisSpace.game_hit_fail_high.serveLowestHigh && tennisPosition.y >= lowestHitHifh) {
			GameLogic.bestHitTime = 1;
			return ((tennisPosition.y - lowestHitHifh) / (TennisSpace.game_hit_fail_high.serveLowestHigh - lowestHitHifh)) * (thirdHighopinHigh - lowOpinHigh) + lowOpinHigh;
		}
		// Within 0.0045 of the computed apex it counts as a perfect-timing hit: angle 98 and
		// bestHitTime 0.
		if (tennisPosition.y >= serveHeighestHigh - 0.0045f) {
			
			GameLogic.bestHitTime = 0;
			return highestHighopinHigh;
		}
		// Let f = (y - serveLowestHigh) / (apex - serveLowestHigh), which is 0 at serveLowestHigh
		// and 1 at the apex. A falling ball gets 1 - f and a rising ball gets f - 1. For example,
		// f = 0.75 while rising gives -0.25.
		if (tennisVelocity.y < 0) {
			GameLogic.bestHitTime = 1 - (tennisPosition.y - TennisSpace.game_hit_fail_high.serveLowestHigh) / (serveHeighestHigh - TennisSpace.game_hit_fail_high.serveLowestHigh);
		} else {
			GameLogic.bestHitTime = ((tennisPosition.y - TennisSpace.game_hit_fail_high.serveLowestHigh) / (serveHeighestHigh - TennisSpace.game_hit_fail_high.serveLowestHigh)) - 1;
		}
		// With the same fraction f, the angle goes from 89 at serveLowestHigh to 97 at the apex; f
		// = 0.5 gives 93.
		return ((tennisPosition.y - TennisSpace.game_hit_fail_high.serveLowestHigh) / (serveHeighestHigh - TennisSpace.game_hit_fail_high.serveLowestHigh)) * (firstHighopinHigh - secondHighopinHigh) + secondHighopinHigh;
	}

	/// <summary>
	/// Same scheme as ServeZhengpaiSetAngle with its own constants. It has no lowestHitHifh band,
	/// it returns a fixed 91 below serveLowestHigh, and it interpolates from 88 to 94, with 95 at
	/// the apex. Every path writes bestHitTime.
	/// </summary>
	public static float ServeBackspinSetAngle (Vector3 tennisPosition, Vector3 tennisVelocity)
	{
		//所有发球最高点都不要设置为最高点 要不然判定会导致球拍攻击高度变低 
		float touchCourtTime1 = Mathf.Abs (tennisVelocity.y / PhysicsCalculate.GravityMagnitude);
		float serveHeighestHigh = tennisPosition.y + Mathf.Pow (touchCourtTime1, 2) * PhysicsCalculate.GravityMagnitude / 2;
		float highestHighopinHigh = 95f;  //此4值调整发球基础角 不建议调整
		float firstHighopinHigh = 94f;
		float thirdHighopinHigh = 88;
		float serveOpinAngle = 91;
		if (tennisPosition.y < TennisSpace.game_hit_fail_high.serveHitNetLowestHigh) {
			
			if (tennisVelocity.y > 0) {
				
				GameLogic.bestHitTime = -1;
			} else {
				GameLogic.bestHitTime = 1;
			}
			return 0;
		} else if (tennisPosition.y > TennisSpace.game_hit_fail_high.serveHitNetLowestHigh && tennisPosition.y < TennisSpace.game_hit_fail_high.serveLowestHigh) {
			
			if (tennisVelocity.y > 0) {
				
				GameLogic.bestHitTime = -1;
			} else {
				GameLogic.bestHitTime = 1;
			}
			return serveOpinAngle;
		}
		// The apex tolerance here is 0.05, wider than the 0.0045 used for the forehand serve.
		if (tennisPosition.y >= serveHeighestHigh - 0.05f) {
			
			GameLogic.bestHitTime = 0;
			return highestHighopinHigh;
		}
		if (tennisVelocity.y < 0) {
			GameLogic.bestHitTime = 1 - (tennisPosition.y - TennisSpace.game_hit_fail_high.serveLowestHigh) / (serveHeighestHigh - TennisSpace.game_hit_fail_high.serveLowestHigh);
		} else {
			GameLogic.bestHitTime = ((tennisPosition.y - TennisSpace.game_hit_fail_high.serveLowestHigh) / (serveHeighestHigh - TennisSpace.game_hit_fail_high.serveLowestHigh)) - 1;
		}
		// The fraction works as in the forehand serve; f = 0.5 gives 88 + 3 = 91.
		return ((tennisPosition.y - TennisSpace.game_hit_fail_high.serveLowestHigh) / (serveHeighestHigh - TennisSpace.game_hit_fail_high.serveLowestHigh)) * (firstHighopinHigh - thirdHighopinHigh) + thirdHighopinHigh;
	}

	//依据球的位置计算出打球速度  通过球打到球拍上 到打到地面的线性简易算法（由测试者或玩家反馈来决定修改哪些方面和怎么修改） 可实现算法精确计算 但计算把握性大
	//先计算在法线方向的反弹速度 ： V移动到球拍上 - V球拍静止 + V反弹 = 0.696 * ｜V切线方向的移动速度｜  然后反解V移动到球拍上 简单代数计算  约定打到的方向为负
	//再计算在切线方向的反弹速度  根据球拍攻击的时间内切线方向的摩擦方式 计算V切线方向开始的反弹的开始速度  
	//转换成RACKET相对方向的矢量值
	//		目标落点应该是球的长远落点  slow finger for SetTennisHitMethod
	public static void GetPlayerRacketVelocityAndAngle (Vector3 playerPosition, Vector3 tennisPosition, Vector3 tennisVelocity, float tennisMass, TennisScript.TennisFlyPattern hitMethod, float racketMass, float deltaTime, Vector3 destination)
	{
		
		// Both shared outputs are cleared first, so each early return leaves angle 0 and zero hit
		// velocity.
		playerRacketAngle = 0;
		playerRacketHitVelocity = Vector3.zero;

		// With no current player hit method, only the two serve patterns go on.
		if (TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_NULL && hitMethod != TennisScript.TennisFlyPattern.HIT_SERVE_ZHENGPAI && hitMethod != TennisScript.TennisFlyPattern.HIT_SERVE_BACKSPIN) {
			return;
		}
			
		// longestPosition goes through four stages: a base target from the input or the swipe, a
		// shift by swipe length, a training-mode override, and then use by the angle and velocity
		// routines.
		longestPosition = Vector3.zero;
		if (hitMethod == TennisScript.TennisFlyPattern.HIT_SERVE_BACKSPIN || hitMethod == TennisScript.TennisFlyPattern.HIT_SERVE_ZHENGPAI) {
			longestPosition = destination; 
			// This is the same height band where ServeZhengpaiSetAngle returns a fixed 90; here
			// the serve target's z is pinned to a fixed value.
			if (tennisPosition.y < lowestHitHifh &&  tennisPosition.y > TennisSpace.game_hit_fail_high.serveHitNetLowestHigh ) {
				longestPosition.z = 12.49414f;
			}
		} else if(TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_BLOCK && hitMethod != TennisScript.TennisFlyPattern.HIT_BACKSPIN){
			//			block 方向计算
			float fingerLeftSlow = -69f; //-69  -69
			float fingerRightSlow = 69f;//69   69
			float inCourtXArea = (TennisSpace.middleMiddle.z - TennisSpace.middleSecondTop.z) / 2;
			// Gives the swipe angle in degrees from atan(x/y), in the range -90..90. A swipe with
			// y = 0 and nonzero x gives ±90.
			float Radian = Mathf.Atan (GameLogic.finger_para.direction.x / GameLogic.finger_para.direction.y);
			Radian = Radian * Mathf.Rad2Deg;					
			if (Radian < fingerLeftSlow) {
				longestPosition.x = TennisSpace.inCourtXMax;
				// Past ±69 the target is pushed to a side edge, and z grows with how far past 69
				// the swipe goes. For example, at -79.5 the term is 10.5/21 = 0.5, so z =
				// middleSecondTop.z + 0.5·inCourtXArea.
				longestPosition.z = (fingerLeftSlow - Radian) * inCourtXArea / (90 + fingerLeftSlow) + TennisSpace.middleSecondTop.z;
			}
			else if (Radian > fingerRightSlow) {
				longestPosition.x = TennisSpace.inCourtXMin;
				longestPosition.z = (Radian - fingerRightSlow) * inCourtXArea / (90 - fingerRightSlow) + TennisSpace.middleSecondTop.z;
			}
			else {
				Vector3 fingerLeftSTop = TennisSpace.leftSecondTop;
				Vector3 fingerRightSTop = TennisSpace.rightSecondTop;
				Vector3 fingerDirection = GameLogic.finger_para.direction;
				float fingerDirectionRadian = GetTheAngleByFingerDirection (fingerDirection, tennisPosition, fingerLeftSTop, (TennisSpace.middleSecondTop + TennisSpace.middleTop) / 2, TennisSpace.rightSecondTop, fingerLeftSlow, fingerRightSlow);
				longestPosition = NewGetTheInsideTennisCourtDestinationForBlock (fingerDirectionRadian, tennisPosition, fingerLeftSTop, (TennisSpace.middleSecondTop + TennisSpace.middleTop) / 2, fingerRightSTop);
				// A short swipe (magnitude under 10) pushes the target 0.7 further in z.
				if (fingerDirection.magnitude < 10f ) {
					longestPosition.z += 0.7f;
				}
			}
		} else if (hitMethod == TennisScript.TennisFlyPattern.HIT_BACKSPIN) {
//			backspin 方向计算
			float fingerLeft = -88f;
			// The ball's x area narrows the allowed swipe range: the first two area branches
			// tighten the left limit to -83, the middle area keeps ±88, and the last two tighten
			// the right limit to 83.
			float fingerRight = 88f;
			//此section与下个section xValueSetting中的有关系
			if (tennisPosition.x > TennisSpace.firstArea) {
				fingerLeft = -83f;
			} else if (tennisPosition.x > TennisSpace.secondArea) {
				fingerLeft = -83f;
			} else if (tennisPosition.x > TennisSpace.thirdArea) {
			} else if (tennisPosition.x > TennisSpace.forthArea) {
				fingerRight = 83f;
			} else {
				fingerRight = 83f;
			}
			
			Vector3 fingerLeftSTop = TennisSpace.leftSecondTop;
			Vector3 fingerRightSTop = TennisSpace.rightSecondTop;
			Vector3 fingerDirection = GameLogic.finger_para.direction;
			longestPosition = NewGetTheInsideTennisCourtDestinationForBackspin (fingerDirection, tennisPosition, fingerLeft, fingerRight);
			if (fingerDirection.magnitude < 10f ) {
				// Short swipes on backspin add 1.2 to z, more than the 0.7 used for block.
				longestPosition.z += 1.2f;
			}
		} else {
			//			正拍接法计算方向
			Vector3 fingerLeftSTop = TennisSpace.leftSecondTop;
			Vector3 fingerRightSTop = TennisSpace.rightSecondTop;
			Vector3 fingerDirection = GameLogic.finger_para.direction;
			// Vector3 is a struct, so this flip changes only the local copy;
			// GameLogic.finger_para.direction, which is passed later to ZhengPaiSetAngle, keeps
			// its original sign.
			if (GameLogic.finger_para.fingerTouchUp == false)
				fingerDirection.y = -fingerDirection.y;
			float fingerLeftSlow = -90f;
			float fingerRightSlow = 90f;
			// Only a ball between thirdArea and secondArea uses the angle-based helper aimed at
			// the midpoint of middleSecondTop and middleTop; other positions use the
			// direction-based helper.
			if (tennisPosition.x > TennisSpace.thirdArea && tennisPosition.x < TennisSpace.secondArea) {
				Vector3 intersectionPoint = (TennisSpace.middleSecondTop + TennisSpace.middleTop) / 2;
				float fingerDirectionRadian = GetTheAngleByFingerDirection (fingerDirection, tennisPosition, fingerLeftSTop, intersectionPoint, TennisSpace.rightSecondTop, fingerLeftSlow, fingerRightSlow);
				longestPosition = NewGetTheInsideTennisCourtDestination (fingerDirectionRadian, tennisPosition, fingerLeftSTop, (TennisSpace.middleSecondTop + TennisSpace.middleTop) / 2, fingerRightSTop);
			} else
				longestPosition = New2GetTheInsideTennisCourtDestination (fingerDirection, tennisPosition, fingerLeftSlow, fingerRightSlow);
			// Short swipes add 0.7 to z for a volley and 2 otherwise.
			if (fingerDirection.magnitude < 10f ) {
				if (TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_VOLLEY) {
					longestPosition.z += 0.7f;
				} else {
					longestPosition.z += 2f;
				}
			}
		}

		// Stage two moves the target by swipe length. The serve patterns are absent here, so they
		// keep their destination.
		switch (hitMethod) {
		case TennisScript.TennisFlyPattern.HIT_TOUCH_NO_MOVE:
		case TennisScript.TennisFlyPattern.HIT_ZHENGPAI:
			longestPosition = GetZHENGPAILandPositinFromFingerDirection (longestPosition, tennisPosition, GameLogic.finger_para.actualLength);
			break;
		case TennisScript.TennisFlyPattern.HIT_TOPSPIN:
			longestPosition = GetTopspinLandPositinFromFingerDirection (longestPosition, tennisPosition, GameLogic.finger_para.actualLength);
			break;
		case TennisScript.TennisFlyPattern.HIT_BACKSPIN:
			// A backspin played as a volley uses the forehand length rule instead of the backspin
			// one.
			if (TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_VOLLEY) {
				longestPosition = GetZHENGPAILandPositinFromFingerDirection (longestPosition, tennisPosition, GameLogic.finger_para.actualLength);
			} else {
				longestPosition = GetBackspinLandPositinFromFingerDirection (longestPosition, tennisPosition, GameLogic.finger_para.actualLength);
			}
			break;
		}


		// Training mode replaces the target with a fixed point 3 below middleSecondTop in z. The
		// serve cases below overwrite it again.
		if (GameRule.currentGameMode == GameRule.GameMode.TRANNING) {
			if (hitMethod == TennisScript.TennisFlyPattern.HIT_BACKSPIN) {
				longestPosition = TennisSpace.middleSecondTop;
				longestPosition.z -= 3;
			} else {
				longestPosition = (TennisSpace.middleSecondTop + TennisSpace.rightSecondTop) / 2;
				longestPosition.z -= 3;
			}
		}

		// The player's current hit method (high pressure, block, volley) takes precedence over the
		// fly pattern when choosing the angle function.
		if (TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH || TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_HIGH_PRESSURE_LOW) {
			
			playerRacketAngle = HighPressureSetRacketAgle (tennisPosition, GameLogic.player.position, hitMethod);
		} else if (TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_BLOCK) {
			playerRacketAngle = BlockSetAngle (tennisPosition);
			if (PlayerMove.playerCurrentRunMode == PlayerMove.PlayerRunMode.PLAYER_MODE_LEFT_HAND_BLOCK) {
				playerRacketAngle -= 1.5f;	//block的状态会导致角度偏负 need to add
			}
		} else if (TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_VOLLEY) {
			playerRacketAngle = VolleySetAngle (tennisPosition, longestPosition);
		} else {
			switch (hitMethod) {
			case TennisScript.TennisFlyPattern.HIT_SERVE_ZHENGPAI:
				playerRacketAngle = ServeZhengpaiSetAngle (tennisPosition, tennisVelocity);
				// Serve training fixes the angle at 92 and aims between middleSecondTop and
				// leftSecondTop, 0.4 further in z.
				if (GameRule.currentGameMode == GameRule.GameMode.TRANNING) {
					playerRacketAngle = 92; // 92  91  not touching the net
					longestPosition = (TennisSpace.middleSecondTop + TennisSpace.leftSecondTop) / 2;
					longestPosition.z += 0.4f;
				}
				break;
			case TennisScript.TennisFlyPattern.HIT_SERVE_BACKSPIN:
				playerRacketAngle = ServeBackspinSetAngle (tennisPosition, tennisVelocity);
				if (GameRule.currentGameMode == GameRule.GameMode.TRANNING) {
					playerRacketAngle = 92; // 92  91  not touching the net
					longestPosition = (TennisSpace.middleSecondTop + TennisSpace.leftSecondTop) / 2;
					longestPosition.z += 0.4f;
				}
				break;
			case TennisScript.TennisFlyPattern.HIT_TOUCH_NO_MOVE:
			case TennisScript.TennisFlyPattern.HIT_ZHENGPAI:
				// This call receives the unflipped finger direction from GameLogic, not the local
				// copy.
				playerRacketAngle = ZhengPaiSetAngle (tennisPosition, longestPosition, GameLogic.player.position, GameLogic.finger_para.direction, true);
				if (GameRule.currentGameMode == GameRule.GameMode.TRANNING) {
					playerRacketAngle = 85;	
				}//85  89  play state for AI
				break;
			case TennisScript.TennisFlyPattern.HIT_TOPSPIN:
				playerRacketAngle = TopspinSetAngle (tennisPosition, longestPosition);
				if (GameRule.currentGameMode == GameRule.GameMode.TRANNING) {
					playerRacketAngle = 85;	
				}//85  89  Tranning player for AI
				break;
			case TennisScript.TennisFlyPattern.HIT_BACKSPIN:
				playerRacketAngle = BackspinSetAngle (tennisPosition, longestPosition);
				break;
			}

			// For ground strokes, the angle is lowered in proportion to how far from
			// middleMiddle.x the straight ball-to-target path crosses the net line z =
			// middleMiddle.z.
			switch (hitMethod) {
			case TennisScript.TennisFlyPattern.HIT_TOUCH_NO_MOVE:
			case TennisScript.TennisFlyPattern.HIT_TOPSPIN:
			case TennisScript.TennisFlyPattern.HIT_BACKSPIN:
			case TennisScript.TennisFlyPattern.HIT_ZHENGPAI:
				Vector3 nextPosition = new Vector3(0, 0, TennisSpace.middleMiddle.z);  //next position on the net
				// When the ball and target z are within 0.1, the slope term is avoided and the
				// target x is used directly.
				if (Mathf.Abs(longestPosition.z - tennisPosition.z) < 0.1f) {
					nextPosition.x = longestPosition.x;
				} else {
					// Linear interpolation along the path. For example, ball (x 0, z 20), target
					// (x 4, z 4) and net z 12 give 4 - (-8·4/-16) = 2, the midpoint.
					nextPosition.x = longestPosition.x - (longestPosition.z - nextPosition.z) * (longestPosition.x - tennisPosition.x) / (longestPosition.z - tennisPosition.z);
				}
				// The cut is subAngleNet times the crossing offset over lengthBetweenHighAndLow; a
				// crossing at middleMiddle.x costs nothing.
				playerRacketAngle -= subAngleNet * Mathf.Abs (nextPosition.x - TennisSpace.middleMiddle.x) / TennisSpace.lengthBetweenHighAndLow;
				break;
			}
		}
		// An angle of 1 or less means no swing: the offsets and velocity calls are skipped, and
		// the hit velocity stays zero.
		if (playerRacketAngle > 1.0f) {
			//after 2015 11 15
			if (isAfterFall)
				playerRacketAngle -= 3;
			if (hitMethod != TennisScript.TennisFlyPattern.HIT_SERVE_ZHENGPAI && hitMethod != TennisScript.TennisFlyPattern.HIT_SERVE_BACKSPIN) {
				playerRacketAngle += AIPlayerDifficulty.racketSubNotServeDegreeAdd;
			} else {
				playerRacketAngle += AIPlayerDifficulty.racketSubServeDegreeAdd;
			}

			// After an AI serve, in either the current or the previous state, the angle drops
			// another 1.5.
			if (TennisState.currentState == TennisState.state.TENNIS_STATE_AIPLAYER_HAS_SERVE || TennisState.lastCurrentState == TennisState.state.TENNIS_STATE_AIPLAYER_HAS_SERVE) {
				playerRacketAngle -= 1.5f;
			}

			// Each velocity routine gets the final angle through playerRacketAngle and the final
			// target; only the serves also receive playerPosition.
			switch (hitMethod) {
			case TennisScript.TennisFlyPattern.HIT_SERVE_ZHENGPAI:
				PlayerServeZhengPaiSetRacketVelocity (playerPosition, tennisPosition, tennisVelocity, tennisMass, racketMass, deltaTime, longestPosition);
				break;
			case TennisScript.TennisFlyPattern.HIT_SERVE_BACKSPIN:
				PlayerServeBackspinSetRacketVelocity (playerPosition, tennisPosition, tennisVelocity, tennisMass, racketMass, deltaTime, longestPosition);
				break;
			case TennisScript.TennisFlyPattern.HIT_TOUCH_NO_MOVE:
			case TennisScript.TennisFlyPattern.HIT_ZHENGPAI:
				PlayerZhengPaiSetRacketVelocity (tennisPosition, tennisVelocity, tennisMass, racketMass, deltaTime, longestPosition);
				break;
			case TennisScript.TennisFlyPattern.HIT_TOPSPIN:
				PlayerTopspinSetRacketVelocity (tennisPosition, tennisVelocity, tennisMass, racketMass, deltaTime, longestPosition);
				break;
			case TennisScript.TennisFlyPattern.HIT_BACKSPIN:
				PlayerBackspinSetRacketVelocity (tennisPosition, tennisVelocity, tennisMass, racketMass, deltaTime, longestPosition);
				break;
			}
		}
	}

//	正拍方向计算方式
	public static Vector3 GetZHENGPAILandPositinFromFingerDirection (Vector3 longestPosition, Vector3 tennisPosition, float fingerTouchLength)
	{	//(网球位置向量 - 球拍线性幅度)确定角度
		// Swipes shorter than 0.2 leave the target unchanged. Otherwise the target moves by a
		// signed directionLength along the ball-to-target line, and short and long swipes move it
		// in opposite directions.
		if (fingerTouchLength < 0.2f) {
			
			return longestPosition;
		}

		float fingerGestureAdjustment = 0.4f;  //不变

//		数字相加表示：手指长度增长性差距，正手手指长度要长，反手手指长度基本是最短的。
		float basicALenth = 1.8f - fingerGestureAdjustment  + AIPlayerDifficulty.zhengPaiFingerLengthAdd;

		if (TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_BLOCK)
			basicALenth = 1.3f + fingerGestureAdjustment;

		if (TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_VOLLEY)
			basicALenth = 1.5f + fingerGestureAdjustment;
		Vector3 landPosition = Vector3.zero;

		//球场转换成区的区域系数：发球线减去底线。
		float inCourtXArea = (TennisSpace.middleSecondTop.z - TennisSpace.middleTop.z) / 2;

		float directionLength;

		// A short swipe first takes 2 off the scale on either path. A target below
		// middleSecondTop.z then remaps the scale linearly: 0.7 when the target sits on
		// middleSecondTop.z, reaching the reduced scale 4.2 away from it.
		if (fingerTouchLength < basicALenth) {
			inCourtXArea--;
			if (longestPosition.z < TennisSpace.middleSecondTop.z) {
				
				inCourtXArea--;
				//修改了区系数.
				float min = 0.7f;
				float max = inCourtXArea;
				float I_min = 0f;
				float I_max = 4.2f;
				float diff = Mathf.Abs (longestPosition.z - TennisSpace.middleSecondTop.z);
				inCourtXArea = (diff - I_min) / (I_max - I_min) * (max - min) + min;
			} else {
				
				inCourtXArea--;
				
			}
			// Short swipes give a negative length and long ones a positive length. For example,
			// base 1.4 with a swipe of 0.7 gives -0.5·scale, and a swipe of 2.1 gives +0.5·scale.
			directionLength = -inCourtXArea * (basicALenth - fingerTouchLength) / basicALenth;
		} else {
//			越过平均拉开简单切线公式为抛物线
			
			directionLength = inCourtXArea * (fingerTouchLength - basicALenth) / basicALenth;
		}

//		线性转换
		if (Mathf.Abs (tennisPosition.x - longestPosition.x) < 0.5f) {
			
			// When the ball and target x differ by under 0.5, the path is treated as running
			// straight along z, so z = target z - directionLength.
			landPosition.x = longestPosition.x;
			landPosition.z = (longestPosition.z) - directionLength;
			return landPosition;
		}

//		轨迹线直接转换成幅度
		float ab = (tennisPosition.z - longestPosition.z) / (tennisPosition.x - longestPosition.x);
		float bb = tennisPosition.z - ab * tennisPosition.x;
		// For a ball at high-pressure height, the target moves 1 up in z and its x is moved onto
		// the same line.
		if (tennisPosition.y >= TennisSpace.game_hit_fail_high.highPressureLowLowestHigh) {
//			高压球落点比实际落点近1米达到更大弯曲角度
			longestPosition.z += 1;
			longestPosition.x = (longestPosition.z - bb) / ab;
		}

//		求解圆和直线的交点
		float aa = (ab * ab) + 1;
		float bc = 2 * ab * (bb - longestPosition.z) - 2 * longestPosition.x;
		float cc = (bb - longestPosition.z) * (bb - longestPosition.z) - directionLength * directionLength + longestPosition.x * longestPosition.x;

		// For either slope sign, a positive directionLength picks the root with lower z and a
		// negative one picks the higher z. This matches z = target z - directionLength on the
		// straight path.
		if (ab > 0) {
			if (directionLength > 0) {
				landPosition.x = (-bc - Mathf.Sqrt (Mathf.Abs ((bc * bc) - 4 * aa * cc))) / (2 * aa);
				landPosition.z = ab * landPosition.x + bb;
			} else {
				landPosition.x = (-bc + Mathf.Sqrt (Mathf.Abs ((bc * bc) - 4 * aa * cc))) / (2 * aa);
				landPosition.z = ab * landPosition.x + bb;
			}
		} else {
			if (directionLength > 0) {
				landPosition.x = (-bc + Mathf.Sqrt (Mathf.Abs ((bc * bc) - 4 * aa * cc))) / (2 * aa);
				landPosition.z = ab * landPosition.x + bb;
			} else {
				landPosition.x = (-bc - Mathf.Sqrt (Mathf.Abs ((bc * bc) - 4 * aa * cc))) / (2 * aa);
				landPosition.z = ab * landPosition.x + bb;
			}
		}

		return landPosition;
	}
//	上旋手指方向计算
	public static Vector3 GetTopspinLandPositinFromFingerDirection (Vector3 longestPosition, Vector3 tennisPosition, float fingerTouchLength)
	{
		//(网球位置向量 - 球拍线性幅度)确定角度
		if (fingerTouchLength < 0.2f) {
			return longestPosition;
		}
		
		// Works like the forehand rule with a base of 1 plus the difficulty add, or exactly 1 for
		// volley and block.
		float basicALenth = 1f + AIPlayerDifficulty.TopspinFingerLengthAdd;

		if (TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_VOLLEY || TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_BLOCK)
			basicALenth = 1f;
		Vector3 landPosition = Vector3.zero;

		//依据位置区分对角线幅度
		float inCourtXArea = (TennisSpace.middleSecondTop.z - TennisSpace.middleTop.z) / 2;


		float directionLength;

		// For a short swipe, a target below middleSecondTop.z gets the 0.7..scale remap without
		// any prior decrement; otherwise the scale drops by 1.
		if (fingerTouchLength < basicALenth) {
			if (longestPosition.z < TennisSpace.middleSecondTop.z) {
				//修改了区系数.
				float min = 0.7f;
				float max = inCourtXArea;
				float I_min = 0f;
				float I_max = 4.2f;
				float diff = Mathf.Abs (longestPosition.z - TennisSpace.middleSecondTop.z);
				inCourtXArea = (diff - I_min) / (I_max - I_min) * (max - min) + min;
			} else {
				
				inCourtXArea--;
			}
//			计算速度方向
			directionLength = -inCourtXArea * (basicALenth - fingerTouchLength) / basicALenth;
		} else {

			directionLength = inCourtXArea * (fingerTouchLength - basicALenth) / basicALenth;
		}
		

		//线性转换
		if (Mathf.Abs (tennisPosition.x - longestPosition.x) < 0.5f) {
			landPosition.x = longestPosition.x;
			landPosition.z = (longestPosition.z) - directionLength;
			return landPosition;
		}


		//轨迹线直接转换成幅度
		float ab = (tennisPosition.z - longestPosition.z) / (tennisPosition.x - longestPosition.x);
		float bb = tennisPosition.z - ab * tennisPosition.x;
		if (tennisPosition.y >= TennisSpace.game_hit_fail_high.highPressureLowLowestHigh) {
			//高压球落点比实际落点近1米达到更大弯曲角度
			longestPosition.z += 1;
			longestPosition.x = (longestPosition.z - bb) / ab;
		}

//		求解圆和直线的交点
		
		float aa = (ab * ab) + 1;
		float bc = 2 * ab * (bb - longestPosition.z) - 2 * longestPosition.x;
		float cc = (bb - longestPosition.z) * (bb - longestPosition.z) - directionLength * directionLength + longestPosition.x * longestPosition.x;
		if (ab > 0) {
			if (directionLength > 0) {
				landPosition.x = (-bc - Mathf.Sqrt (Mathf.Abs ((bc * bc) - 4 * aa * cc))) / (2 * aa);
				landPosition.z = ab * landPosition.x + bb;
			} else {
				landPosition.x = (-bc + Mathf.Sqrt (Mathf.Abs ((bc * bc) - 4 * aa * cc))) / (2 * aa);
				landPosition.z = ab * landPosition.x + bb;
			}
		} else {
			if (directionLength > 0) {
				landPosition.x = (-bc + Mathf.Sqrt (Mathf.Abs ((bc * bc) - 4 * aa * cc))) / (2 * aa);
				landPosition.z = ab * landPosition.x + bb;
			} else {
				landPosition.x = (-bc - Mathf.Sqrt (Mathf.Abs ((bc * bc) - 4 * aa * cc))) / (2 * aa);
				landPosition.z = ab * landPosition.x + bb;
			}
		}
		return landPosition;
	}
//	摆拍方向计算
	public static Vector3 GetBackspinLandPositinFromFingerDirection (Vector3 longestPosition, Vector3 tennisPosition, float fingerTouchLength)
	{//(网球位置向量 - 球拍线性幅度)确定角度
		// It has no 0.2 cutoff, so even a near-zero swipe moves the target, by almost the full
		// negative scale.
		float basicALenth = 2f + AIPlayerDifficulty.BackspinFingerLengthAdd;
		
		Vector3 landPosition = Vector3.zero;
		//越过平均拉开
		float inCourtXArea = (TennisSpace.middleSecondTop.z - TennisSpace.middleTop.z) / 2; //依据位置区分对角线幅度
		
		
		float directionLength;
		
		if (fingerTouchLength < basicALenth) {
			// Short swipes start from 2.5 times the scale, and it is remapped only when the target
			// lies below middleSecondTop.z.
			inCourtXArea = 2.5f * inCourtXArea;
			//修改了区系数.
			if (longestPosition.z < TennisSpace.middleSecondTop.z) {
				
				float min = 0.7f;
				float max = inCourtXArea;
				float I_min = 0f;
				float I_max = 4.2f;

				float diff = Mathf.Abs (longestPosition.z - TennisSpace.middleSecondTop.z);
				inCourtXArea = (diff - I_min) / (I_max - I_min) * (max - min) + min;
			} 
			directionLength = -inCourtXArea * (basicALenth - fingerTouchLength) / basicALenth;
		} else {
			
			directionLength = inCourtXArea * (fingerTouchLength - basicALenth) / basicALenth;
		}
		
		if (Mathf.Abs (tennisPosition.x - longestPosition.x) < 0.5f) {
			
			landPosition.x = longestPosition.x;
			landPosition.z = (longestPosition.z) - directionLength;
			return landPosition;
		}
		
		//轨迹线直接转换成幅度
		float ab = (tennisPosition.z - longestPosition.z) / (tennisPosition.x - longestPosition.x);
		float bb = tennisPosition.z - ab * tennisPosition.x;
		if (tennisPosition.y >= TennisSpace.game_hit_fail_high.highPressureLowLowestHigh) {
			// A high ball shifts the target 1.7 in z here, against 1 in the other two helpers.
			longestPosition.z += 1.7f;
			longestPosition.x = (longestPosition.z - bb) / ab;
		}
		
		//求解圆和直线的交点
		float aa = (ab * ab) + 1;
		float bc = 2 * ab * (bb - longestPosition.z) - 2 * longestPosition.x;
		float cc = (bb - longestPosition.z) * (bb - longestPosition.z) - directionLength * directionLength + longestPosition.x * longestPosition.x;
		if (ab > 0) {
			if (directionLength > 0) {
				landPosition.x = (-bc - Mathf.Sqrt (Mathf.Abs ((bc * bc) - 4 * aa * cc))) / (2 * aa);
				landPosition.z = ab * landPosition.x + bb;
			} else {
				landPosition.x = (-bc + Mathf.Sqrt (Mathf.Abs ((bc * bc) - 4 * aa * cc))) / (2 * aa);
				landPosition.z = ab * landPosition.x + bb;
			}
		} else {
			if (directionLength > 0) {
				landPosition.x = (-bc + Mathf.Sqrt (Mathf.Abs ((bc * bc) - 4 * aa * cc))) / (2 * aa);
				landPosition.z = ab * landPosition.x + bb;
			} else {
				landPosition.x = (-bc - Mathf.Sqrt (Mathf.Abs ((bc * bc) - 4 * aa * cc))) / (2 * aa);
				landPosition.z = ab * landPosition.x + bb;
			}
		}
		// Recomputes x from the chosen z on the same line.
		landPosition.x = (landPosition.z - bb) / ab;
		return landPosition;
	}

//	GetZHENGPAIserveLandPositinFromFingerDirection(被调用 存活中)
	public static Vector3 GetZHENGPAIserveLandPositinFromFingerDirection (Vector3 destination, Vector3 tennisPosition, float fingerTouchLength)
	{//(网球位置向量 - 球拍线性幅度)确定角度
		
		// The serve rule uses a fixed shift scale of 1.2 with base 1.2 plus the difficulty add.
		float basicALenth = 1.2f + AIPlayerDifficulty.zhengPaiServeFingerLengthAdd;
		float serveDirectionLength = 1.2f;
		
		Vector3 servelandPosition = destination;
		// On a straight path, a swipe of 0.6 against base 1.2 adds 0.5·1.2 = 0.6 to z; swipes
		// longer than the base subtract.
		if (Mathf.Abs (tennisPosition.x - destination.x) < 0.5) {
			servelandPosition.z = (basicALenth - fingerTouchLength) / basicALenth * serveDirectionLength + destination.z;
			return servelandPosition;
		}
		
		// newlength has the opposite sign to the straight-path term, and it is subtracted below,
		// so both paths move z the same way.
		float newlength = (fingerTouchLength - basicALenth) / basicALenth * serveDirectionLength;
		Vector3 fingerDirection = destination - tennisPosition;
		
		// Atan(x/z) stays within ±90 degrees, so the cosine is never negative and a short swipe
		// never lowers z.
		float arthRadian = Mathf.Atan (fingerDirection.x / fingerDirection.z);

		servelandPosition.x = destination.x - Mathf.Sin (arthRadian) * newlength;
		servelandPosition.z = destination.z - Mathf.Cos (arthRadian) * newlength;
		return servelandPosition;
	}

}
