/*
 * Predicts where the player or the AI should stand to return the ball, and which stroke to use.
 * Ball flight is modelled as projectile motion. An impulse F·t/m gives the launch velocity,
 * GetLandPositionWithVelocity finds the first landing, and the bounce is scaled per spin before a
 * hitting point is sought along it. Volley points are found where the ball's height lies between
 * the volley limits, and the player is projected perpendicularly onto the ball's ground track to
 * get the nearest such point. GetPlayerBestStandPositionAndSetHitMethod classifies the player's
 * zone via SetPlayerStandArea, compares block, volley and after-land options, and writes the
 * chosen stroke to the static TennisScript.playerCurrentHitMethod and the shared isAfterFall flag.
 */
using UnityEngine;

public partial class TennisHitForce
{

	//是否在落地后，把受力方向转变为立即回球到  落点和网的下沿的最低点的距离，立即撞网的方向，最低点到落点和网的上沿的同一个点的力方向

	public static Vector3 GetPlayerOrAIafterLandStandPosition (Vector3 Force, float mass, float time, Vector3 currentPosition, TennisScript.TennisFlyPattern currentMethod, bool isPlayer)
	{


		// Returns the ground point where the given side should stand to hit after the ball's first
		// bounce; isPlayer picks the player, otherwise the AI. visualTime adds up the ball's
		// flight time from now to that point so it can be compared with the runner's reach time.
		// If the runner is too slow, a later point on the bounce path may be chosen and
		// isAfterFall is set.
		float visualTime = 0;
		// Both calls run the same flight model; one returns the landing point, with y left at 0,
		// and the other the velocity at landing.
		Vector3 PlayerAfterLandPosition = GetLandPositionOrLandVelocityWithForce (Force, mass, time, currentPosition, true);
		Vector3 landVelocity = GetLandPositionOrLandVelocityWithForce (Force, mass, time, currentPosition, false);
		Vector3 tennisBounceVelocity = PhysicsCalculate.GetTennisAndGroundBounceVelocity (landVelocity);
		// Horizontal z speed is constant in the flight model, so the time to land is the z
		// distance over the landing z speed: 12 at a z speed of 20 gives 0.6 s.
		visualTime += Mathf.Abs ((currentPosition.z - PlayerAfterLandPosition.z) / landVelocity.z);
		float zlarge = TennisSpace.ZlargePosition;
		float zlow = TennisSpace.ZlowPosition;

		float subRadio;
		float subRadioX;
		// Per-spin damping factors for the bounce. The switch reads the global fly pattern, and
		// any pattern not listed uses the serve factors.
		switch (TennisScript.currentTennisFlyPattern) {

		case TennisScript.TennisFlyPattern.HIT_TOPSPIN:
			subRadio = GroundCollisionPlane001.topspinSubRadio;
			subRadioX = GroundCollisionPlane001.topspinSubRadioX;
			break;
		case TennisScript.TennisFlyPattern.HIT_BACKSPIN:
			subRadio = GroundCollisionPlane001.backspinSubRadio;
			subRadioX = GroundCollisionPlane001.backspinSubRadioX;
			break;
		case TennisScript.TennisFlyPattern.HIT_ZHENGPAI:
			subRadio = GroundCollisionPlane001.zhengpaiSubRadio;
			subRadioX = GroundCollisionPlane001.zhengpaiSubRadioX;
			break;
		default:
			subRadio = GroundCollisionPlane001.serveSubRadio;
			subRadioX = GroundCollisionPlane001.serveSubRadioX;
			break;
		}

		// Keeps (1 - factor) of each horizontal bounce component; a factor of 0.3 leaves 70% of
		// the z speed, which shortens how far the ball travels after bouncing.
		tennisBounceVelocity.z = tennisBounceVelocity.z * (1 - subRadio);
		tennisBounceVelocity.x = tennisBounceVelocity.x * (1 - subRadioX);
			
		// Target hitting height after the bounce; while either side is in its has-served state,
		// the serve value replaces it.
		float bestHigh = TennisSpace.game_hit_fail_high.afterLandBestHitHigh;
		if(TennisState.currentState == TennisState.state.TENNIS_STATE_PLAYER_HAS_SERVE
			|| TennisState.currentState == TennisState.state.TENNIS_STATE_AIPLAYER_HAS_SERVE)
		{
			bestHigh  = TennisSpace.game_hit_fail_high.afterLandForServe;
		}
		// Time to the apex; the apex height is g·t²/2, the same as vy²/(2g).
		float upToTopTime = tennisBounceVelocity.y / PhysicsCalculate.GravityMagnitude;
		float fallLandTime;
		// If the bounce never rises above the target height, the hit is at the apex. Otherwise
		// solve g/2·t² - vy·t + bestHigh = 0 and take the smaller root, the moment the rising ball
		// first reaches bestHigh. With g taken as 9.8, vy = 6 and bestHigh = 1: the apex is 1.84,
		// the discriminant is 36 - 19.6 = 16.4, and t = (6 - 4.05)/9.8 ≈ 0.2 s.
		if (PhysicsCalculate.GravityMagnitude * Mathf.Pow (upToTopTime, 2f) / 2f <= bestHigh) {
			fallLandTime = upToTopTime;
		} else {
			fallLandTime = (tennisBounceVelocity.y - Mathf.Sqrt (Mathf.Abs (Mathf.Pow (tennisBounceVelocity.y, 2f) - 4f * (PhysicsCalculate.GravityMagnitude / 2f) * bestHigh))) / (2f * PhysicsCalculate.GravityMagnitude / 2f);

		}


		// The result keeps y at 0; only the ground x and z are filled in.
		Vector3 playerStandPosition = Vector3.zero;
		playerStandPosition.z = PlayerAfterLandPosition.z + tennisBounceVelocity.z * fallLandTime;
		// z is clamped to [zlow, zlarge]. When it is clamped, the time is recomputed as the time
		// to reach that boundary, so x stays on the bounce line instead of being cut off
		// separately.
		if (playerStandPosition.z > zlarge) {
			fallLandTime = (zlarge - PlayerAfterLandPosition.z) / tennisBounceVelocity.z;
			playerStandPosition.z = zlarge;
			playerStandPosition.x = PlayerAfterLandPosition.x + tennisBounceVelocity.x * fallLandTime;

		}  else if (playerStandPosition.z < zlow) {

			fallLandTime = (zlow - PlayerAfterLandPosition.z) / tennisBounceVelocity.z;
			playerStandPosition.z = zlow;
			playerStandPosition.x = PlayerAfterLandPosition.x + tennisBounceVelocity.x * fallLandTime;

		} else {
			playerStandPosition.x = PlayerAfterLandPosition.x + tennisBounceVelocity.x * fallLandTime;

		}

		// visualTime now covers the flight to the landing point plus the bounce to the stand
		// point.
		visualTime += fallLandTime;
		float playerReachTime;
		// Reach time is the run distance to an offset stand point divided by run speed, plus the
		// stroke's reach animation time. The forehand or backhand offset depends on which side of
		// the stand point the runner is on. The AI mirrors the player: it compares with <, adds
		// the offset instead of subtracting it, and uses its difficulty run speed.
		if (isPlayer) {
			Vector3 playerPosition = GameLogic.player.position;
			if (playerPosition.x > playerStandPosition.x) {
				Vector3 forehandPosition = playerStandPosition;
				forehandPosition.x -= PlayerMove.playerSituate.forehandLowAfterLand.x;
				playerReachTime = (playerPosition - forehandPosition).magnitude / PlayerMove.runSpeed + PlayerAnimationControl.forehandAfterLandReachHitTime;
			} else {
				Vector3 backhandPosition = playerStandPosition;
				backhandPosition.x -= PlayerMove.playerSituate.backhandLowAfterLand.x;
				playerReachTime = (playerPosition - backhandPosition).magnitude / PlayerMove.runSpeed + PlayerAnimationControl.backhandAfterLandReachHitTime;
			}
		} else {
			Vector3 aiPlayerPosition = GameLogic.AIplayer.position;
			if (aiPlayerPosition.x < playerStandPosition.x) {
				Vector3 forehandPosition = playerStandPosition;
				forehandPosition.x += PlayerMove.playerSituate.forehandLowAfterLand.x;
				playerReachTime = (aiPlayerPosition - forehandPosition).magnitude / AIPlayerDifficulty.runSpeed + PlayerAnimationControl.forehandAfterLandReachHitTime;
			} else {
				Vector3 backhandPosition = playerStandPosition;
				backhandPosition.x += PlayerMove.playerSituate.backhandLowAfterLand.x;
				playerReachTime = (aiPlayerPosition - backhandPosition).magnitude / AIPlayerDifficulty.runSpeed + PlayerAnimationControl.backhandAfterLandReachHitTime;
			}
		}
		// The stand point is only moved later along the bounce when the runner can't arrive in
		// time.
		if(playerReachTime > visualTime)
		{
			// Lowest height accepted for this fallback.
			float leastHigh = 0.6f;

			if(PhysicsCalculate.GravityMagnitude * Mathf.Pow(upToTopTime,2f) / 2f <= bestHigh && PhysicsCalculate.GravityMagnitude * Mathf.Pow(upToTopTime,2f) / 2f >= leastHigh)//弹跳高度符合要求，但可能没有击球时间无法击到，那么存在合适的击球位置，比如玩家追身边的球，先做下落的动作
			{

				//然后直接往下垂直下落至根据 默认网球y方向速度计算的停留，在停留后的下一个时间点撞玩家网子上边界
				float a = PhysicsCalculate.GravityMagnitude / 2f;
				// Solve g/2·t² - vy·t + 0.6 = 0. landTime1 is when the rising ball passes 0.6 and
				// landTime2 is when it falls back through it, so any z between the two roots has
				// the ball at least 0.6 high.
				float b = -tennisBounceVelocity.y;
				float c = leastHigh;
				float landTime1 = (-b - Mathf.Sqrt (Mathf.Abs (Mathf.Pow (b, 2f) - 4 * a * c))) / (2f * a);//开始击球再反弹的位置X
				float landTime2 = (-b + Mathf.Sqrt (Mathf.Abs (Mathf.Pow (b, 2f) - 4 * a * c))) / (2f * a);//最低

				Vector3 playerStandPosition1 = Vector3.zero;
				// part2 - part1 equals (landTime2 - landTime1)·vz, so part1 is the lower z bound
				// only when the bounce z speed is positive. The player side clamps to [part1,
				// part2]; the AI side clamps to [part2, part1].
				if (isPlayer) {
					//判断与玩家最近的两个点谁和玩家的距离更大就使用哪个点撞玩家的竖直网子
					float part2 = PlayerAfterLandPosition.z + landTime2 * tennisBounceVelocity.z;
					float part1 = PlayerAfterLandPosition.z + landTime1 * tennisBounceVelocity.z;
					// An almost pure-z bounce (|vx| under 0.1) would give a huge slope. The path
					// is instead taken as the line x = landing x, and the runner keeps their own
					// z, clamped into the window.
					if(Mathf.Abs(tennisBounceVelocity.x) < 0.1f)
					{
						playerStandPosition1.x = PlayerAfterLandPosition.x;
						playerStandPosition1.z = GameLogic.player.position.z;
						if(playerStandPosition1.z < part1){
							playerStandPosition1.z = part1;
						}else if(playerStandPosition1.z > part2){
							playerStandPosition1.z = part2;
						}

					}else{
						// Otherwise the bounce track is the line z = k·x + b1 through the landing
						// point.
						float k = tennisBounceVelocity.z / tennisBounceVelocity.x;
						float b1 = PlayerAfterLandPosition.z - k * PlayerAfterLandPosition.x;
						//获得垂直最短距离的点的公式   (ka-c+b)^2/(k^2+1)
						float A = k;
						float B = -1;
						float C = b1;
						float x0 = GameLogic.player.position.x;
						float y0 = GameLogic.player.position.z;
						// Foot of the perpendicular from the runner (x0, z0) to the line A·x + B·z
						// + C = 0, which works out to (k²·z0 + k·x0 + b1)/(k² + 1). Example: with
						// k = 1, b1 = 0 and the runner at (2, 0), z = 1 and then x = 1, the
						// nearest point on z = x.
						playerStandPosition1.z = (A * A * y0 - A * B * x0 - B * C) / (A * A + B * B);
						if(playerStandPosition1.z < part1){
							playerStandPosition1.z = part1;
						}else if(playerStandPosition1.z > part2){
							playerStandPosition1.z = part2;
						}
						// x is recovered from the clamped z so the point stays on the line.
						playerStandPosition1.x = (playerStandPosition1.z - b1) / k;
					}
				} else {
					// Same projection as the player branch, with the window bounds in the opposite
					// order as explained above.
					float part1 = PlayerAfterLandPosition.z + landTime1 * tennisBounceVelocity.z;
					float part2 = PlayerAfterLandPosition.z + landTime2 * tennisBounceVelocity.z;
					//判断与玩家最近的两个点谁和玩家的距离更大就使用哪个点撞玩家的竖直网子
					if(Mathf.Abs(tennisBounceVelocity.x) < 0.1f)
					{
						playerStandPosition1.x = PlayerAfterLandPosition.x;
						playerStandPosition1.z = GameLogic.AIplayer.position.z;
						if(playerStandPosition1.z < part2){
							playerStandPosition1.z = part2;
						}else if(playerStandPosition1.z > part1){
							playerStandPosition1.z = part1;
						}
						
					}else{
						float k = tennisBounceVelocity.z / tennisBounceVelocity.x;
						float b1 = PlayerAfterLandPosition.z - k * PlayerAfterLandPosition.x;
						//获得垂直最短距离的点的公式   (ka-c+b)^2/(k^2+1)
						float A = k;
						float B = -1;
						float C = b1;
						float x0 = GameLogic.AIplayer.position.x;
						float y0 = GameLogic.AIplayer.position.z;
						playerStandPosition1.z = (A * A * y0 - A * B * x0 - B * C) / (A * A + B * B);
						if(playerStandPosition1.z < part2){
							playerStandPosition1.z = part2;
						}else if(playerStandPosition1.z > part1){
							playerStandPosition1.z = part1;
						}
						playerStandPosition1.x = (playerStandPosition1.z - b1) / k;
					}
				}
				// Marks that the chosen point lies later on the bounce than the first estimate.
				isAfterFall = true;
				playerStandPosition = playerStandPosition1;

			}else// 根据最好安全击球位置计算出击球位置的X
			{

				// Here the larger root of 4.9·t² - vy·t + bestHigh = 0 is used: the time at which
				// the falling ball drops back to bestHigh.
				float a = 4.9f;
				float b = -tennisBounceVelocity.y;
				float c = bestHigh;
				fallLandTime = (-b + Mathf.Sqrt (Mathf.Abs (Mathf.Pow (b, 2f) - 4 * a * c))) / (2f * a);
				Vector3 playerStandPosition1 = Vector3.zero;
				playerStandPosition1.z = PlayerAfterLandPosition.z + tennisBounceVelocity.z * fallLandTime;
				if(playerStandPosition1.z > zlarge)//超过网子无需比较
				{
					// If that later point leaves [zlow, zlarge], the earlier clamped position is
					// kept.
					return playerStandPosition;

				}else if(playerStandPosition1.z< zlow){
					return playerStandPosition;
				}
				playerStandPosition1.x = PlayerAfterLandPosition.x + tennisBounceVelocity.x * fallLandTime;
				//如果小球落地后第一次反弹的位置放玩家能赶到，那么马上就到，如果第二次反弹的位置他能赶到，就不动，如果都赶不到就不处理等球的动作

				//判断谁的A，B，C点是离玩家最近的，那么就移动到哪个点哪个点的方向的位置
				if(isPlayer)
				{
					// Both candidates get the same forehand or backhand side offset as the
					// reach-time check. The later point is taken only if it is nearer to the
					// runner than the earlier one and its x lies inside the fixed lateral bounds.
					Vector3 player1 = GameLogic.player.position;
					Vector3 tempPositionUse1 = playerStandPosition;//第二反弹位置
					if(player1.x > playerStandPosition.x)
					{
						tempPositionUse1.x = tempPositionUse1.x - PlayerMove.playerSituate.forehandLowAfterLand.x;
					}else{
						tempPositionUse1.x = tempPositionUse1.x - PlayerMove.playerSituate.backhandLowAfterLand.x;
					}

					Vector3 tempPositionUse2 = playerStandPosition1;//第一反弹处
					if(player1.x > tempPositionUse2.x)
					{
						tempPositionUse2.x = tempPositionUse2.x - PlayerMove.playerSituate.forehandLowAfterLand.x;
					}else{

						tempPositionUse2.x = tempPositionUse2.x - PlayerMove.playerSituate.backhandLowAfterLand.x;
					}
					//再判断两个位置是不是在同一边 D点在左 F 点在右
					if((GameLogic.player.position-tempPositionUse1).magnitude > (GameLogic.player.position-tempPositionUse2).magnitude
						&& tempPositionUse2.x < 5.54711f && tempPositionUse2.x > -4.366076f )
					{
						playerStandPosition = playerStandPosition1;
						isAfterFall = true;
					}

				}else{

					// AI mirror of the comparison above: the offsets are added and the side test
					// is flipped.
					Vector3 player1 = GameLogic.AIplayer.position;
					Vector3 tempPositionUse1 = playerStandPosition;
					if(player1.x < playerStandPosition.x)
					{
						tempPositionUse1.x = tempPositionUse1.x + PlayerMove.playerSituate.forehandLowAfterLand.x;
					}else{
						
						tempPositionUse1.x = tempPositionUse1.x + PlayerMove.playerSituate.backhandLowAfterLand.x;
					}
					
					Vector3 tempPositionUse2 = playerStandPosition1;
					if(player1.x < tempPositionUse2.x)
					{
						tempPositionUse2.x = tempPositionUse2.x + PlayerMove.playerSituate.forehandLowAfterLand.x;
					}else{
						
						tempPositionUse2.x = tempPositionUse2.x + PlayerMove.playerSituate.backhandLowAfterLand.x;
					}

					if((GameLogic.AIplayer.position-tempPositionUse1).magnitude > (GameLogic.AIplayer.position-tempPositionUse2).magnitude 
						&&tempPositionUse2.x < 5.54711f && tempPositionUse2.x > -4.366076f)
					{
						isAfterFall = true;
						playerStandPosition = playerStandPosition1;
					}

				}
				

			}
		}
		// Returns the first estimate unless one of the fallbacks above replaced it.
		return playerStandPosition;
		
	}


	/// <summary>
	/// Predicts where the player should stand to volley, or returns Vector3.zero when no volley is
	/// possible; callers treat a magnitude of 0.1 or less as no solution. The flight is split at
	/// the court's middle z and at the player's closest hitting z. Gravity is adjusted by the spin
	/// force, from the start for backspin and only after the middle for topspin.
	/// </summary>
	public static Vector3 GetPlayerVolleyStandPosition (Vector3 tennisVelocity, Vector3 tennisPosition)
	{
		float g = PhysicsCalculate.GravityMagnitude;
		if (TennisScript.currentTennisFlyPattern == TennisScript.TennisFlyPattern.HIT_BACKSPIN) {
			// Effective gravity subtracts the spin force's vertical acceleration, the force's y
			// over the ball's mass.
			g = PhysicsCalculate.GravityMagnitude - (TennisScript.backspinAddforce.y / GameControl.Tennis.mass);
		}
		// Time for the ball to travel from its current z to the middle z; the x and z speeds stay
		// constant.
		float time1 = (TennisSpace.middleMiddle.z - tennisPosition.z) / tennisVelocity.z;//球到达球场水平中间的时间
		Vector3 tennisPosition1 = Vector3.zero;
		tennisPosition1.x = tennisPosition.x + tennisVelocity.x * time1;
		tennisPosition1.y = tennisPosition.y + tennisVelocity.y * time1 - g * Mathf.Pow (time1, 2f) / 2;//在水平中线的位置信息
		tennisPosition1.z = tennisPosition.z + tennisVelocity.z * time1;
		Vector3 tennisPosition1SF = tennisVelocity;
		// Only the y velocity changes under gravity; x and z carry over unchanged.
		tennisPosition1SF.y = tennisVelocity.y - g * time1;//g在速度方向的分力
		

		//再计算到达球网处的位置
		if (TennisScript.currentTennisFlyPattern == TennisScript.TennisFlyPattern.HIT_TOPSPIN) {
			// For backspin, g keeps its adjusted value from above for this second segment as well.
			g = PhysicsCalculate.GravityMagnitude - (TennisScript.topspinAddforce.y / GameControl.Tennis.mass);
		}

		float middleZpPosition = TennisSpace.closetHitZPosition_player;
		// Time from the middle z to the player's closest hitting z, using the unchanged z speed.
		float time2 = (middleZpPosition - TennisSpace.middleMiddle.z) / tennisVelocity.z; //球到达中线的时间
		tennisPosition1.x = tennisPosition1.x + tennisPosition1SF.x * time2;
		tennisPosition1.y = tennisPosition1.y + tennisPosition1SF.y * time2 - g * Mathf.Pow (time2, 2f) / 2;
		tennisPosition1.z = tennisPosition1.z + tennisPosition1SF.z * time2;
		tennisPosition1SF.y -= g * time2; 

		if (tennisPosition1.y < TennisSpace.game_hit_fail_high.volleyLowestHigh) //球到达中线时已低于最低击球高度
		{
			return Vector3.zero;
		}

		
		// If the ball is still rising at that point, it is advanced to the apex. The rise is
		// g·t²/2 with t = vy/g, and vy becomes 0.
		if (tennisPosition1SF.y > 0) {
			float time3 = tennisPosition1SF.y / g; //球到达最高点的时间
			tennisPosition1.x = tennisPosition1.x + tennisPosition1SF.x * time3;
			tennisPosition1.y = tennisPosition1.y + Mathf.Pow (time3, 2f) * g / 2;
			tennisPosition1.z = tennisPosition1.z + tennisPosition1SF.z * time3;
			tennisPosition1SF.y = 0;
		}
		//设置最高最低高度
		float MinVolleyHigh = TennisSpace.game_hit_fail_high.volleyLowestHigh;
		float MaxVolleyHigh = TennisSpace.game_hit_fail_high.volleyLargestHigh;
		if (tennisPosition1.y < MinVolleyHigh)
			//球到达中线时已低于最低击球高度 则不能截拍了
		{
			return Vector3.zero;
		}
		// From that state, solve g/2·t² - vy·t + (MinVolleyHigh - y) = 0 and take the larger root,
		// the time the descending ball falls to the lowest volley height. From an apex at y = 2
		// with a minimum of 0.5 and g = 9.8, t = √(1.5/4.9) ≈ 0.55 s. Za is the z reached at that
		// time.
		float a1 = g / 2;
		float b1 = -tennisPosition1SF.y;
		float c1 = MinVolleyHigh - tennisPosition1.y;
		float time = (-b1 + Mathf.Sqrt (Mathf.Abs (Mathf.Pow (b1, 2f) - 4 * a1 * c1))) / (2f * a1);//计算球运动到时间time时的位置
		float tennisPositionZa = tennisPosition1.z + time * tennisPosition1SF.z;

		//计算球运动到最高击球位置
		float a2 = g / 2;
		// The same solution for the largest volley height gives Zb; between Zb and Za the ball
		// stays inside the volley height band.
		float b2 = -tennisPosition1SF.y;
		float c2 = MaxVolleyHigh - tennisPosition1.y;
		float time4 = (-b2 + Mathf.Sqrt (Mathf.Abs (Mathf.Pow (b2, 2f) - 4 * a2 * c2))) / (2f * a2);//计算球运动到时间time时的位置
		float tennisPositionZb = tennisPosition1.z + time4 * tennisPosition1SF.z;
		Vector3 playerPosition = Vector3.zero;


		// The player's z is clamped into [Zb, Za]; the AI version uses the same pair in the other
		// order.
		if (Mathf.Abs (tennisVelocity.x) < 0.1f)
			//如果球在中线时和中线的距离小于玩家 和球的X的距离则站中线 否则直接追
		{
			playerPosition.x = tennisPosition.x;
			playerPosition.z = GameLogic.player.position.z;

			if (playerPosition.z < tennisPositionZb) {
				playerPosition.z = tennisPositionZb;
			} else if (playerPosition.z > tennisPositionZa) {
				playerPosition.z = tennisPositionZa;
				
			}
		} else {
			
			// The track here is the line through the ball's starting position with slope vz/vx,
			// not the point reached above. The player is projected perpendicularly onto it, as in
			// the after-land method.
			float k = tennisVelocity.z / tennisVelocity.x;
			float b = tennisPosition.z - k * tennisPosition.x;

			//获得垂直最短距离的点的公式   (ka-c+b)^2/(k^2+1)
			float A = k;
			float B = -1;
			float C = b;
			float x0 = GameLogic.player.position.x;
			float y0 = GameLogic.player.position.z;
			
			playerPosition.z = (A * A * y0 - A * B * x0 - B * C) / (A * A + B * B);
			if (playerPosition.z < tennisPositionZb) {

				playerPosition.z = tennisPositionZb;
			} else if (playerPosition.z > tennisPositionZa) {
				playerPosition.z = tennisPositionZa;
				
			}
			// x comes back from the clamped z so the point stays on the track.
			playerPosition.x = (playerPosition.z - b) / k;
		}
		
		return playerPosition;
	}

	/// <summary>
	/// AI counterpart of GetPlayerVolleyStandPosition. The flight steps are identical, but it stops
	/// at the AI's closest hitting z, projects the AI's position, and clamps between Za and Zb in
	/// the reversed order.
	/// </summary>
	public static Vector3 GetAIPlayerVolleyStandPosition (Vector3 tennisVelocity, Vector3 tennisPosition)
	{
		float g = PhysicsCalculate.GravityMagnitude;
		if (TennisScript.currentTennisFlyPattern == TennisScript.TennisFlyPattern.HIT_BACKSPIN) {
			g = PhysicsCalculate.GravityMagnitude - (TennisScript.backspinAddforce.y / GameControl.Tennis.mass);
		}
		float time1 = (TennisSpace.middleMiddle.z - tennisPosition.z) / tennisVelocity.z;//球到达球场水平中间的时间
		Vector3 tennisPosition1 = Vector3.zero;
		tennisPosition1.x = tennisPosition.x + tennisVelocity.x * time1;
		tennisPosition1.y = tennisPosition.y + tennisVelocity.y * time1 - g * Mathf.Pow (time1, 2f) / 2;//在水平中线的位置信息
		tennisPosition1.z = tennisPosition.z + tennisVelocity.z * time1;
		Vector3 tennisPosition1SF = tennisVelocity;
		tennisPosition1SF.y = tennisVelocity.y - g * time1;//g在速度方向的分力
		
		
		//再计算到达球网处的位置
		if (TennisScript.currentTennisFlyPattern == TennisScript.TennisFlyPattern.HIT_TOPSPIN) {
			g = PhysicsCalculate.GravityMagnitude - (TennisScript.topspinAddforce.y / GameControl.Tennis.mass);
		}
		
		float middleZpPosition = TennisSpace.closetHitZPosition_AIplayer ;
		float time2 = (middleZpPosition - TennisSpace.middleMiddle.z) / tennisVelocity.z; //球到达中线的时间
		tennisPosition1.x = tennisPosition1.x + tennisPosition1SF.x * time2;
		tennisPosition1.y = tennisPosition1.y + tennisPosition1SF.y * time2 - g * Mathf.Pow (time2, 2f) / 2;
		tennisPosition1.z = tennisPosition1.z + tennisPosition1SF.z * time2;
		tennisPosition1SF.y -= g * time2; 
		
		if (tennisPosition1.y < TennisSpace.game_hit_fail_high.volleyLowestHigh) //球到达中线时已低于最低击球高度
		{
			return Vector3.zero;
		}
		
		
		if (tennisPosition1SF.y > 0) {
			float time3 = tennisPosition1SF.y / g; //球到达最高点的时间
			tennisPosition1.x = tennisPosition1.x + tennisPosition1SF.x * time3;
			tennisPosition1.y = tennisPosition1.y + Mathf.Pow (time3, 2f) * g / 2;
			tennisPosition1.z = tennisPosition1.z + tennisPosition1SF.z * time3;
			tennisPosition1SF.y = 0;
		}
		//设置最高最低高度
		float MinVolleyHigh = TennisSpace.game_hit_fail_high.volleyLowestHigh;
		float MaxVolleyHigh = TennisSpace.game_hit_fail_high.volleyLargestHigh;
		if (tennisPosition1.y < MinVolleyHigh)
			//球到达中线时已低于最低击球高度 则不能截拍了
		{
			return Vector3.zero;
		}
		float a1 = g / 2;
		float b1 = -tennisPosition1SF.y;
		float c1 = MinVolleyHigh - tennisPosition1.y;
		float time = (-b1 + Mathf.Sqrt (Mathf.Abs (Mathf.Pow (b1, 2f) - 4 * a1 * c1))) / (2f * a1);//计算球运动到时间time时的位置
		float tennisPositionZa = tennisPosition1.z + time * tennisPosition1SF.z;
		
		//计算球运动到最高击球位置
		float a2 = g / 2;
		float b2 = -tennisPosition1SF.y;
		float c2 = MaxVolleyHigh - tennisPosition1.y;
		float time4 = (-b2 + Mathf.Sqrt (Mathf.Abs (Mathf.Pow (b2, 2f) - 4 * a2 * c2))) / (2f * a2);//计算球运动到时间time时的位置
		float tennisPositionZb = tennisPosition1.z + time4 * tennisPosition1SF.z;

		Vector3 playerPosition = Vector3.zero;
		if (Mathf.Abs (tennisVelocity.x) < 0.1f)
			//如果球在中线时和中线的距离小于玩家 和球的X的距离则站中线 否则直接追
		{
			playerPosition.x = tennisPosition.x;
			playerPosition.z = GameLogic.AIplayer.position.z;
			
			if (playerPosition.z < tennisPositionZa) {
				playerPosition.z = tennisPositionZa;
			} else if (playerPosition.z > tennisPositionZb) {
				playerPosition.z = tennisPositionZb;
				
			}
		} else {
			
			float k = tennisVelocity.z / tennisVelocity.x;
			float b = tennisPosition.z - k * tennisPosition.x;
			
			//获得垂直最短距离的点的公式   (ka-c+b)^2/(k^2+1)
			float A = k;
			float B = -1;
			float C = b;

			float x0 = GameLogic.AIplayer.position.x;
			float y0 = GameLogic.AIplayer.position.z;
			
			playerPosition.z = (A * A * y0 - A * B * x0 - B * C) / (A * A + B * B);
			if (playerPosition.z < tennisPositionZa) {
				playerPosition.z = tennisPositionZa;
			} else if (playerPosition.z > tennisPositionZb) {
				playerPosition.z = tennisPositionZb;
				
			}
			playerPosition.x = (playerPosition.z - b) / k;
		}
		
		return playerPosition;
	}

	/// <summary>
	/// Returns the first ground contact point, with y = 0. When getLandPosition is false it returns
	/// the velocity at that moment, with only y changed. For topspin the ball flies to the middle z
	/// under plain gravity and the rest of the way under spin-adjusted gravity. Backspin uses
	/// adjusted gravity for the whole flight; other patterns use plain gravity.
	/// </summary>
	public static Vector3 GetLandPositionWithVelocity (Vector3 velocity, Vector3 currentPosition, bool getLandPosition)
	{
		float g = PhysicsCalculate.GravityMagnitude;

		if (TennisScript.currentTennisFlyPattern == TennisScript.TennisFlyPattern.HIT_TOPSPIN) {
			Vector3 tennisMove = currentPosition;
			float time1 = (TennisSpace.middleMiddle.z - currentPosition.z) / velocity.z;
			tennisMove.x = currentPosition.x + velocity.x * time1;
			tennisMove.z = TennisSpace.middleMiddle.z;
			tennisMove.y = currentPosition.y + velocity.y * time1 - PhysicsCalculate.GravityMagnitude * Mathf.Pow (time1, 2f) / 2;
			velocity.y = velocity.y - PhysicsCalculate.GravityMagnitude * time1;
			currentPosition = tennisMove;
			g = PhysicsCalculate.GravityMagnitude - (TennisScript.topspinAddforce.y / GameControl.Tennis.mass);
		}
		if (TennisScript.currentTennisFlyPattern == TennisScript.TennisFlyPattern.HIT_BACKSPIN) {
			g = PhysicsCalculate.GravityMagnitude - (TennisScript.backspinAddforce.y / GameControl.Tennis.mass);
		}
		
		
		Vector3 landPosition = Vector3.zero;
		float time;
		
		// Rising ball: the time up to the apex, vy/g, plus the free-fall time √(2h/g) from the
		// apex height h = y + g·t1²/2.
		if (velocity.y >= 0) {
			float time1 = velocity.y / g;
			float time2 = Mathf.Sqrt ((0.5f * time1 * time1 * g + currentPosition.y) * 2 / g);
			time = time1 + time2;	
		} else {
			// Falling ball: the positive root of y + vy·t - g·t²/2 = 0. With vy = -2, y = 1 and g
			// = 9.8: (√23.6 - 2)/9.8 ≈ 0.29 s.
			time = (Mathf.Sqrt (Mathf.Pow (velocity.y, 2f) + 2 * g * currentPosition.y) + velocity.y) / g;
		}
		
		landPosition.x = currentPosition.x + velocity.x * time; 
		landPosition.z = currentPosition.z + velocity.z * time;
		velocity.y = velocity.y - g * time;
		return getLandPosition ? landPosition : velocity;

	}
	
	public static Vector3 GetLandPositionOrLandVelocityWithForce (Vector3 Force, float mass, float time, Vector3 currentPosition, bool getLandPosition)
	{


		// Converts the applied force into a launch velocity by impulse, v = F·t/m; F = (0, 2, 10),
		// t = 0.1 and m = 0.05 give (0, 4, 20).
		return GetLandPositionWithVelocity ((Force * time) / mass, currentPosition, getLandPosition);
		
	}
	
	
	
	/// <summary>
	/// Classifies the player's z into a stand zone stored in
	/// TennisSpace.playerCurrentStandPosition. The checks run in order and the first that holds
	/// wins, so each threshold only matters for positions that failed the ones before it.
	/// </summary>
	public static void SetPlayerStandArea ()
	{
		Vector3 player = GameLogic.player.position;
		if (player.z > TennisSpace.playerRunToBottomZ) {
			
			TennisSpace.playerCurrentStandPosition = TennisSpace.PlayerStandPosition.PLAYER_STAND_BOTTOM_USE_AFTER_LAND;
			
		} else {
			if (player.z >= TennisSpace.playerAfterLandZ) {
				TennisSpace.playerCurrentStandPosition = TennisSpace.PlayerStandPosition.PLAYER_STAND_BOTTOM_USE_AFTER_LAND;
			} else {
				if (player.z >= TennisSpace.playerAfterLandOrVolleyZ1) {
					TennisSpace.playerCurrentStandPosition = TennisSpace.PlayerStandPosition.PLAYER_STAND_CLOSE_BOTTOM_USE_AFTER_LAND_OR_VOLLEY;//离底线近但能截拍或反弹
				} else {
					if (player.z >= TennisSpace.playerAfterLandOrVolleyZ2) {
						// In this zone the result depends on the player's last stroke. A backspin
						// or a volley gives the close-net zone; anything else gives the
						// far-from-bottom zone.
						if (Player.currentMethod == TennisScript.TennisFlyPattern.HIT_BACKSPIN 
							|| TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_VOLLEY) {
							TennisSpace.playerCurrentStandPosition = TennisSpace.PlayerStandPosition.PLAYER_STAND_CLOSE_NET_USE_VOLLEY_OR_BLOCK_OR_AFTER_LAND;//离网近能截拍或反弹
						} else {
							
							TennisSpace.playerCurrentStandPosition = TennisSpace.PlayerStandPosition.PLAYER_STAND_FAR_FROM_BOTTOM_USE_VOLLEY_OR_AFTER_LAND;//故意上网截拍或追身边的球
						}
						
					} else {
						// Within 0.3 of the close-net z, volley and after-land strokes are still
						// allowed; closer than that, only blocking is considered.
						if (player.z >= TennisSpace.PlayerCloseNetPosition.z + 0.3f) {
							TennisSpace.playerCurrentStandPosition = TennisSpace.PlayerStandPosition.PLAYER_STAND_CLOSE_NET_USE_VOLLEY_OR_BLOCK_OR_AFTER_LAND;//离网近能截拍或反弹
						} else {
							TennisSpace.playerCurrentStandPosition = TennisSpace.PlayerStandPosition.PLAYER_STAND_CLOSE_NET_USE_BLOCK;//在网旁能拦网的位置
						}
						
					}
					
				}
				
			}
		}
	}
	
	/// <summary>
	/// Chooses where the player runs and writes the chosen stroke to
	/// TennisScript.playerCurrentHitMethod. SetPlayerStandArea must run first because the switch
	/// reads the zone it stores. The hit method and isAfterFall are reset so values from the
	/// previous ball don't affect the checks below.
	/// </summary>
	public static Vector3 GetPlayerBestStandPositionAndSetHitMethod (Vector3 Force, float mass, float time, Vector3 currentPosition, TennisScript.TennisFlyPattern currentMethod)
	{

		SetPlayerStandArea ();
		Vector3 tennisVelocity;
		tennisVelocity = Force * time / mass;
		TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_NULL;
		isAfterFall = false;
		Vector3 PlayerAfterLandPosition = GetLandPositionOrLandVelocityWithForce (Force, mass, time, currentPosition, true);
		//if the position is out of the field return player position
		if (PlayerAfterLandPosition.z > 27.10065f || PlayerAfterLandPosition.x > 5.780257f || PlayerAfterLandPosition.x < -4.567162f) {
			TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_NULL;
			return GameLogic.player.position;
		}
		// The high-pressure check can set the hit method itself; if it picks either high-pressure
		// variant, that result is returned before any zone logic.
		Vector3 highPressureStation = GetPlayerHighPressureHighAndLow(tennisVelocity);
		if (TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH
			|| TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_HIGH_PRESSURE_LOW)
		{
			
			return highPressureStation;
		}
		switch (TennisSpace.playerCurrentStandPosition) {
		case TennisSpace.PlayerStandPosition.PLAYER_STAND_CLOSE_NET_USE_BLOCK:
			{
				Vector3 playerBlockStandPosition = GetPlayerBlockStandPosition (Force, mass, time, currentPosition, currentMethod, tennisVelocity);
				// A block position with magnitude under 1 counts as no block, so the method
				// becomes NULL and a zero vector is returned.
				if (playerBlockStandPosition.magnitude < 1f)
				{
					TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_NULL;
					return Vector3.zero;
				}
				TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_BLOCK;//只能拦网
				return playerBlockStandPosition;
				
			}
		case TennisSpace.PlayerStandPosition.PLAYER_STAND_CLOSE_NET_USE_VOLLEY_OR_BLOCK_OR_AFTER_LAND:
			{
				Vector3 playerBlockStandPosition = GetPlayerBlockStandPosition (Force, mass, time, currentPosition, currentMethod, tennisVelocity);//拦网的解决方案
				// The block call can set the method to BLOCK on its own, which ends the search
				// here.
				if (TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_BLOCK) {
					return playerBlockStandPosition;//在网旁的那个点就能拦网
				}
				Vector3 playerVolleyStandPosition = GetPlayerVolleyStandPosition (tennisVelocity, currentPosition);//计算球在玩家中线和网请的时间，球的位移

				// The unshifted copy is the value returned; the shifted copy, with y cleared, is
				// only used to time the run.
				Vector3 playerVolleyStandPosition2 = playerVolleyStandPosition;
				playerVolleyStandPosition.y = 0;
				float volleyBallReachVolleyPositionTime;
				//计算截拍位置然后计算到截拍位置要的时间
				if (playerVolleyStandPosition.x > GameLogic.player.position.x) {
					playerVolleyStandPosition.x -= PlayerMove.playerSituate.lefthandVolley.x;
					volleyBallReachVolleyPositionTime = PlayerAnimationControl.leftHandVolleyReachHitTime;
				} else {
					playerVolleyStandPosition.x -= PlayerMove.playerSituate.rightVolley.x;
					volleyBallReachVolleyPositionTime = PlayerAnimationControl.rightHandVolleyReachHitTime;
				}

				// Volley reach time uses run speed plus the volley speed bonus. The ball's time is
				// its z gap from its current position over its z speed: 6 at a z speed of 20 is
				// 0.3 s, so a player needing 0.25 s takes the volley.
				float playerReachVolleyPositionTime = (playerVolleyStandPosition - GameLogic.player.position).magnitude / (PlayerMove.runSpeed
					+ PlayerMove.velloyAddspeed) + volleyBallReachVolleyPositionTime;
				
				float ballReachVollyPostionTime = Mathf.Abs ((playerVolleyStandPosition.z - GameControl.Tennis.position.z) / tennisVelocity.z);

				if (ballReachVollyPostionTime >= playerReachVolleyPositionTime) {
					TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_VOLLEY;
					return playerVolleyStandPosition2;//截拍不会站玩家身旁的位置所以直接开始不考虑先后
				} else //计算落下后撞地反弹的位置 让后计算到反弹位置直接站在直接表
				{
					Vector3 playerAfterLandPosition = GetPlayerOrAIafterLandStandPosition (Force, mass, time, currentPosition, currentMethod, true);
					
					Vector3 playerAfterLandPosition2 = playerAfterLandPosition;
					float playerAfterLandReachAfterLandTime;
					//判断躲开玩家
					if (playerAfterLandPosition.x > GameLogic.player.position.x) {
						playerAfterLandPosition.x -= PlayerMove.playerSituate.backhandLowAfterLand.x;
						playerAfterLandReachAfterLandTime = PlayerAnimationControl.backhandAfterLandReachHitTime;
					} else {
						playerAfterLandPosition.x -= PlayerMove.playerSituate.forehandLowAfterLand.x;
						playerAfterLandReachAfterLandTime = PlayerAnimationControl.forehandAfterLandReachHitTime;
					}
					
					
					float playerReachAfterLandTime = (playerAfterLandPosition - GameLogic.player.position).magnitude / PlayerMove.runSpeed + playerAfterLandReachAfterLandTime;
					float ballReachAfterLandPosition = Mathf.Abs ((playerAfterLandPosition.z - GameControl.Tennis.position.z) / tennisVelocity.z);
					
					//判断落地再击球是不是没有时间截拍快

					if (playerReachAfterLandTime < ballReachAfterLandPosition && playerReachAfterLandTime < playerReachVolleyPositionTime) 	{
						TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_AFTER_LAND;
						return playerAfterLandPosition2;
					}
					//判断有没有截拍解，在根据判断落地后能否击球 这个是判定向上必然可以击球截拍的位置 有截拍解 或 落地击球解 就截拍否则落地击球
					if(playerVolleyStandPosition2.magnitude > 0.1f)
					{
						TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_VOLLEY;
						return playerVolleyStandPosition2;//截拍不会站玩家身旁的位置所以直接开始不考虑先后
						
					} 
					if(playerReachVolleyPositionTime <= playerReachAfterLandTime)
					{
						TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_VOLLEY;
						return playerVolleyStandPosition2;//截拍不会站玩家身旁的位置所以直接开始不考虑先后
					}else{
						TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_AFTER_LAND;
						return GetPlayerOrAIafterLandStandPosition (Force, mass, time, currentPosition, currentMethod, true);
					}	
				}
			}
		case TennisSpace.PlayerStandPosition.PLAYER_STAND_FAR_FROM_BOTTOM_USE_VOLLEY_OR_AFTER_LAND:
		case TennisSpace.PlayerStandPosition.PLAYER_STAND_CLOSE_BOTTOM_USE_AFTER_LAND_OR_VOLLEY:
			{
				Vector3 playerAfterLandPosition = GetPlayerOrAIafterLandStandPosition (Force, mass, time, currentPosition, currentMethod, true);
				
				Vector3 playerVolleyPosition = GetPlayerVolleyStandPosition (tennisVelocity, currentPosition);
				Vector3 playerAfterLandPosition2 = playerAfterLandPosition;
				Vector3 playerVolleyStandPosition2 = playerVolleyPosition;
				//计算截拍躲开球员
				if (playerVolleyPosition.x > GameLogic.player.position.x) {
					playerVolleyPosition.x -= PlayerMove.playerSituate.lefthandVolley.x;
					
				} else {
					playerVolleyPosition.x -= PlayerMove.playerSituate.rightVolley.x;
				}

				if (playerAfterLandPosition.x > GameLogic.player.position.x) {
					playerAfterLandPosition.x -= PlayerMove.playerSituate.backhandLowAfterLand.x;
				} else {
					playerAfterLandPosition.x -= PlayerMove.playerSituate.forehandLowAfterLand.x;
				}
				playerAfterLandPosition.y = 0;
				playerVolleyPosition.y = 0;

				// With a volley solution, the nearer of the two shifted points wins. Without one,
				// after-land is used if it exists; otherwise the switch breaks to the after-land
				// default below.
				if (playerVolleyStandPosition2.magnitude > 0.1f)
				{
					if (playerAfterLandPosition.magnitude <= 0.1f) {
						TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_VOLLEY;
						return playerVolleyStandPosition2;
					} else {
						if  ((playerVolleyPosition - GameLogic.player.position).magnitude < (playerAfterLandPosition - GameLogic.player.position).magnitude) {
							TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_VOLLEY;
							return playerVolleyStandPosition2;
						} else {
							
							TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_AFTER_LAND;
							return playerAfterLandPosition2;
						}
						
					}
					
				} else {
					if (playerAfterLandPosition.magnitude > 0.1f) {
						
						TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_AFTER_LAND;
						return playerAfterLandPosition2;
					} else {
						
						break;
					}
				}
			}
		// From the back of the court only after-land strokes are considered.
		case TennisSpace.PlayerStandPosition.PLAYER_STAND_BOTTOM_USE_AFTER_LAND:
			TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_AFTER_LAND;
			return GetPlayerOrAIafterLandStandPosition (Force, mass, time, currentPosition, currentMethod, true);
		}
		// Reached when neither candidate exists in the far or close-bottom zones, or for a zone
		// the switch doesn't list.
		TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_AFTER_LAND;
		return GetPlayerOrAIafterLandStandPosition (Force, mass, time, currentPosition, currentMethod, true);

	}
	
	/// <summary>
	/// AI mirror of SetPlayerStandArea. The AI's z is compared with &lt; and &lt;=, the 0.3
	/// close-net margin is subtracted rather than added, and the middle zone reads the AI's own
	/// last fly pattern and hit method.
	/// </summary>
	public static void SetAIPlayerStandArea ()
	{
		Vector3 player = GameLogic.AIplayer.position;
		if (player.z < TennisSpace.AIRunToBottomZ) {
			TennisSpace.AIplayerCurrentStandPosition = TennisSpace.AIPlayerStandPosition.AIPLAYER_STAND_BOTTOM_USE_AFTER_LAND;
			
		} else {
			if (player.z <= TennisSpace.AIplayerAfterLandZ) {
				TennisSpace.AIplayerCurrentStandPosition = TennisSpace.AIPlayerStandPosition.AIPLAYER_STAND_BOTTOM_USE_AFTER_LAND;
			} else {
				if (player.z <= TennisSpace.AIplayerAfterLandOrVolleyZ1) {
					TennisSpace.AIplayerCurrentStandPosition = TennisSpace.AIPlayerStandPosition.AIPLAYER_STAND_CLOSE_BOTTOM_USE_AFTER_LAND_OR_VOLLEY;
				} else {
					if (player.z <= TennisSpace.AIplayerAfterLandOrVolleyZ2) {
						if (AIPlayerMove.AIplayerHitMethod == TennisScript.TennisFlyPattern.HIT_BACKSPIN 
							|| TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_VOLLEY) {
							TennisSpace.AIplayerCurrentStandPosition = TennisSpace.AIPlayerStandPosition.AIPLAYER_STAND_CLOSE_NET_USE_VOLLEY_OR_BLOCK_OR_AFTER_LAND;
						} else {
							TennisSpace.AIplayerCurrentStandPosition = TennisSpace.AIPlayerStandPosition.AIPLAYER_STAND_FAR_FROM_BOTTOM_USE_VOLLEY_OR_AFTER_LAND;
						}
						
					} else {
						if (player.z <= TennisSpace.AIPlayerCloseNetPosition.z - 0.3f) {
							TennisSpace.AIplayerCurrentStandPosition = TennisSpace.AIPlayerStandPosition.AIPLAYER_STAND_CLOSE_NET_USE_VOLLEY_OR_BLOCK_OR_AFTER_LAND;
						} else {
							TennisSpace.AIplayerCurrentStandPosition = TennisSpace.AIPlayerStandPosition.AIPLAYER_STAND_CLOSE_NET_USE_BLOCK;
						}
						
					}
					
				}
				
			}
		}
	}

}
