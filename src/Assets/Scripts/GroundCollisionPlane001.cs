/*
 * Judges each landing of the ball on the court floor and either ends the point or lets play
 * continue. OnCollisionEnter records the contact point and calls ifShouldRestartServe, which
 * checks in turn for a second bounce on one half, a faulted or dropped serve, a landing on the
 * hitter's own half, and a ball out. Along the way it sets GameRule.fail_Player and the ACE,
 * FAULT, DOUBLE or OUT banner. A true result sets GAME_OVER; otherwise the ball is braked by a
 * pattern-dependent force, and the side flags and training steps advance. A short-lived shadow
 * mark is left at every landing.
 */
using UnityEngine;
using Tennis;
using System.Collections;



public class GroundCollisionPlane001 : MonoBehaviour {
	/// <summary>
	/// Landings are ignored while this is false or while GameControl.gameOver is set.
	/// </summary>
	public static  bool collisionEnbale = true;
	public UI_Tranning_Creator uiTrainning;
	private const float tempShadowAI_y = 0.07999155f;
	private const float tempShadowPlayer_y = 0.0129962f;
	public static 	Vector3 collisionPoint;
	public static 	Vector3 collisionTennisVelocity = Vector3.zero;
	public Transform tempShadow;
	/// <summary>
	/// Set on a dropped toss or a first fault and read by GameState.DoServeWork to skip the score
	/// banners; that method then clears it.
	/// </summary>
	public static bool isServeFail = false;
	/// <summary>
	/// Side of the previous landing; the z of middleMiddle splits the court, with lower z being the
	/// AI half.
	/// </summary>
	public static bool CollisionAIPlayerSide = false;
	public static bool CollisionPlayerSide = false;
	
	private static Vector3 tempShadowAIRotation = new Vector3(-55.56995f, 2.97966f, 2.884201f);
	private static Vector3 tempShadowPlayRotation = new Vector3(273.936f,25.35095f,340.0439f);
	
	/// <summary>
	/// Fractions of the ball's horizontal velocity, per fly pattern, that are removed on a bounce,
	/// for z and x.
	/// </summary>
	public static float topspinSubRadio = 0.35f;
	public static float topspinSubRadioX = 0.2f;
	public static float zhengpaiSubRadio = 0.45f;
	public static float zhengpaiSubRadioX = 0.3f;
	public static float backspinSubRadio = 0.7f;
	public static float backspinSubRadioX = 0.4f;
	public static float serveSubRadio = 0.1f;
	public static float serveSubRadioX = 0.1f;
	
	/// <summary>
	/// Counts player-side bounces in training: the first two start steps 5 and 6, and after that an
	/// AI-side bounce starts step 7.
	/// </summary>
	public static int tranningNum = 0;
	// Use this for initialization
	void Start () {
		collisionPoint = Vector3.zero;
		tempShadow.position = new Vector3(0,-1, 0);
	}

	public void OnCollisionEnter(Collision collision) {
		if(collisionEnbale && !GameControl.gameOver){
			ContactPoint hitContacPoint = collision.contacts[0];
			collisionPoint = hitContacPoint.point;
			AudioController.instance.PlaySound(AudioName.TennisLand);
			// The side flags still describe the previous bounce here, which is what the
			// double-bounce check relies on; they are updated only when play goes on.
			if(ifShouldRestartServe()){
				if(!GameControl.gameOver)
					GameState.SetGameState(GameState.gameState.GAME_OVER);
			}else{
				collisionTennisVelocity = GameControl.Tennis.velocity;
				Vector3 hitForce = Vector3.zero;
				switch (TennisScript.currentTennisFlyPattern) {
				case TennisScript.TennisFlyPattern.HIT_TOPSPIN:
					// Dividing by fixedDeltaTime turns a velocity change into a force for
					// AddForce's default mode, so a body of mass 1 loses the given fraction in one
					// step: a topspin ball at z = 10 loses 3.5 and keeps 6.5.
					hitForce.z = - (topspinSubRadio * collisionTennisVelocity.z/Time.fixedDeltaTime);
					hitForce.x = - (topspinSubRadioX * collisionTennisVelocity.x/Time.fixedDeltaTime);
					break;
				case TennisScript.TennisFlyPattern.HIT_BACKSPIN:
					hitForce.z = - (backspinSubRadio * collisionTennisVelocity.z/Time.fixedDeltaTime);
					hitForce.x = - (backspinSubRadioX * collisionTennisVelocity.x/Time.fixedDeltaTime);
					break;
				case TennisScript.TennisFlyPattern.HIT_ZHENGPAI:
					hitForce.z = - (zhengpaiSubRadio * collisionTennisVelocity.z/Time.fixedDeltaTime);
					hitForce.x = - (zhengpaiSubRadioX * collisionTennisVelocity.x/Time.fixedDeltaTime);
					break;
				default:
					hitForce.z = - (serveSubRadio * collisionTennisVelocity.z/Time.fixedDeltaTime);
					hitForce.x = - (serveSubRadioX * collisionTennisVelocity.x/Time.fixedDeltaTime);
					break;
				}

				GameControl.Tennis.AddForce(hitForce);
				if(collisionPoint.z< TennisSpace.middleMiddle.z){
					CollisionAIPlayerSide = true;
					CollisionPlayerSide = false;
					if(GameRule.currentGameMode == GameRule.GameMode.TRANNING && tranningNum > 1){
						uiTrainning.StartCurrentStep(Trainning_UI.TranningStep.step7_Finish);
					}
				}else{
					CollisionAIPlayerSide = false;
					CollisionPlayerSide = true;
					if(GameRule.currentGameMode == GameRule.GameMode.TRANNING ){
						if(tranningNum == 0){
							uiTrainning.StartCurrentStep(Trainning_UI.TranningStep.step5_MoveUp);
							tranningNum++;
						}else if(tranningNum == 1){
							uiTrainning.StartCurrentStep(Trainning_UI.TranningStep.step6_MoveDown);
							tranningNum++;
						}
					}
				}
			}
			// The shadow mark is placed even when the point has ended, with a height and rotation
			// for each half, and is moved off-court 0.3 s later.
			Vector3 tempShadowPostion = collisionPoint;
			if(tempShadowPostion.z > TennisSpace.middleMiddle.z){
				tempShadowPostion.y = tempShadowPlayer_y;
				tempShadow.transform.position = tempShadowPostion;
				tempShadow.transform.eulerAngles = tempShadowPlayRotation;
				StartCoroutine(DestroyTempShadow(0.3f));
			}else{
				tempShadowPostion.y = tempShadowAI_y;
				tempShadow.transform.position = tempShadowPostion;
				tempShadow.transform.eulerAngles = tempShadowAIRotation;
				StartCoroutine(DestroyTempShadow(0.3f));
			}
			
		}
	}

	/// <summary>
	/// gameOverSetPara runs at once; the serve restarts only after the delay.
	/// </summary>
	IEnumerator delayServeFailReserve(float time){
		
		GameControl.gameOverSetPara();
		if(time >0){
			yield return new WaitForSeconds(time);
		}
		GameRule.ServeFailRestartServe();

	}
	/// <summary>
	/// Moves the mark below the court rather than destroying it, so the same Transform is reused at
	/// the next landing.
	/// </summary>
	IEnumerator DestroyTempShadow(float time){
		if(tempShadow){
			if(time>0){
				yield return new WaitForSeconds(time);
			}
			tempShadow.transform.position = new  Vector3(1,-3,1);
		}
	}
	
	bool ifShouldRestartServe(){
		// A double bounce on the AI half during the player's serve states, with the ball not
		// heading back to the player, counts a player ace; the mirror case counts an AI ace. The
		// point ends either way.
		if(TennisIsLandOneSideTwoTimes()){
			if(TennisState.serve_state == TennisState.playerServeState.SERVE_STATE_NOT_FAIL 
			   || TennisState.serve_state == TennisState.playerServeState.SERVE_STATE_FINISH_SERVE){
				if(GameRule.fail_Player == GameRule.failPlayer.AI_PLAYER
				   && ! GameControl.tennisRunningToPlayer){
					GameInning.aces_player++;
					if(Playing_UI.uiPlayingInstance)
						Playing_UI.uiPlayingInstance.ShowMiddle(Playing_UI.middleGUITextState.ACE);
				}
			}
			if(TennisState.AI_serve_state == TennisState.AIplayerServeState.AI_SERVE_STATE_NOT_FAIL
			   || TennisState.AI_serve_state == TennisState.AIplayerServeState.AI_SERVE_STATE_FINISH_SERVE){
				if( GameRule.fail_Player ==GameRule.failPlayer.PLAYER 
				   && GameControl.tennisRunningToPlayer){
					GameInning.aces_AI++;
					if(Playing_UI.uiPlayingInstance)
						Playing_UI.uiPlayingInstance.ShowMiddle(Playing_UI.middleGUITextState.ACE);
				}
			}
			return true;
		}

		// A faulted or dropped serve clears both serve states before ending the point.
		if(ifServeFail()){
			TennisState.SetAIPlayerServeState(TennisState.AIplayerServeState.AI_SERVE_STATE_NULL);
			TennisState.SetPlayerServeState(TennisState.playerServeState.SERVE_STATE_NULL);
			return true;
		}
		// Reached only when the serve has not faulted, so its speed can set a new fastest-serve
		// record.
		if(TennisState.serve_state == TennisState.playerServeState.SERVE_STATE_FINISH_SERVE 
		   && TennisScript.currentTennisSpeed >GameInning.serveFastest_player){
			GameInning.serveFastest_player = TennisScript.currentTennisSpeed;
		}
		if(TennisState.AI_serve_state == TennisState.AIplayerServeState.AI_SERVE_STATE_FINISH_SERVE 
		   && TennisScript.currentTennisSpeed >GameInning.serveFastest_AI){
			GameInning.serveFastest_AI = TennisScript.currentTennisSpeed;
		}
		
		// A landing on the hitter's own half or out of court ends the point; the helpers set
		// fail_Player only for the states they list.
		if(TennisIsNotLandOppositeSide() || isTennisOut()){
			if(TennisState.serve_state == TennisState.playerServeState.SERVE_STATE_NOT_FAIL 
			   || TennisState.serve_state == TennisState.playerServeState.SERVE_STATE_FINISH_SERVE){
				if(GameRule.fail_Player == GameRule.failPlayer.AI_PLAYER){
					
				}
			}
			if(TennisState.AI_serve_state == TennisState.AIplayerServeState.AI_SERVE_STATE_NOT_FAIL
			   || TennisState.AI_serve_state == TennisState.AIplayerServeState.AI_SERVE_STATE_FINISH_SERVE){
				if( GameRule.fail_Player ==GameRule.failPlayer.PLAYER){
					
				}
			}
			return true;
		}
		// Serve states step one stage per bounce, from FINISH_SERVE to NOT_FAIL to NULL; the
		// NOT_FAIL check runs first so a state cannot move two stages in one call.
		if(TennisState.serve_state == TennisState.playerServeState.SERVE_STATE_NOT_FAIL){
			TennisState.SetPlayerServeState(TennisState.playerServeState.SERVE_STATE_NULL);			
		}
		if(TennisState.AI_serve_state == TennisState.AIplayerServeState.AI_SERVE_STATE_NOT_FAIL){
			TennisState.SetAIPlayerServeState(TennisState.AIplayerServeState.AI_SERVE_STATE_NULL);			
		}
		if(TennisState.serve_state == TennisState.playerServeState.SERVE_STATE_FINISH_SERVE){
			TennisState.SetPlayerServeState(TennisState.playerServeState.SERVE_STATE_NOT_FAIL);
		}
		if(TennisState.AI_serve_state == TennisState.AIplayerServeState.AI_SERVE_STATE_FINISH_SERVE){
			TennisState.SetAIPlayerServeState(TennisState.AIplayerServeState.AI_SERVE_STATE_NOT_FAIL);
		}
		return false;
		
	}
	/// <summary>
	/// A ball heading to the AI that lands on the player's half costs the player the point, and the
	/// mirror rule applies to the AI; unlisted states return false.
	/// </summary>
	bool TennisIsNotLandOppositeSide(){
		switch (TennisState.currentState) {
		case TennisState.state.TENNIS_STATE_PLAYER_HAS_SERVE:
		case TennisState.state.TENNIS_STATE_IS_RUNNING_TO_AI:
			if(collisionPoint.z > TennisSpace.middleMiddle.z){
				GameRule.fail_Player  = GameRule.failPlayer.PLAYER;
				return true;
			}
			break;
		case TennisState.state.TENNIS_STATE_AIPLAYER_HAS_SERVE:
		case TennisState.state.TENNIS_STATE_IS_RUNNING_TO_ME:
		case TennisState.state.TENNIS_STATE_PLAYER_READY_TO_HIT_TENNIE:
			if(collisionPoint.z < TennisSpace.middleMiddle.z){
				GameRule.fail_Player = GameRule.failPlayer.AI_PLAYER;
				return true;
			}
			break;
		}
		return false;
		
	}
	
	/// <summary>
	/// Compares this landing with the previous one's side flags; two landings in a row on the same
	/// half make that half's player lose the point.
	/// </summary>
	bool TennisIsLandOneSideTwoTimes(){
		if(CollisionAIPlayerSide && collisionPoint.z< TennisSpace.middleMiddle.z){
			GameRule.fail_Player = GameRule.failPlayer.AI_PLAYER;
			return true;
		}
		if(CollisionPlayerSide && collisionPoint.z > TennisSpace.middleMiddle.z){
			GameRule.fail_Player = GameRule.failPlayer.PLAYER;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Returns true for any out landing, but fail_Player, the OUT banner and the sound are set only
	/// when the ball was running to the AI or to the player.
	/// </summary>
	bool isTennisOut(){
		if(TennisSpace.ifPlayerOrAIPlayerHitOut(collisionPoint)){
			switch (TennisState.currentState) {
			case TennisState.state.TENNIS_STATE_IS_RUNNING_TO_AI:
				GameRule.fail_Player = GameRule.failPlayer.PLAYER;
				if(Playing_UI.uiPlayingInstance)
					Playing_UI.uiPlayingInstance.ShowMiddle(Playing_UI.middleGUITextState.OUT);
				AudioController.instance.PlaySound(AudioName.Out);

				break;
			case TennisState.state.TENNIS_STATE_IS_RUNNING_TO_ME:
			case TennisState.state.TENNIS_STATE_PLAYER_READY_TO_HIT_TENNIE:
				GameRule.fail_Player = GameRule.failPlayer.AI_PLAYER;
				if(Playing_UI.uiPlayingInstance)
					Playing_UI.uiPlayingInstance.ShowMiddle(Playing_UI.middleGUITextState.OUT);
				AudioController.instance.PlaySound(AudioName.Out);
				break;
			}
			
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// The player's serve is checked before the AI's. Landing in the throw pose drops the toss.
	/// After a finished serve, an out landing raises currentServeFailNum: 1 shows FAULT and 2 shows
	/// DOUBLE, and either case restarts the serve 1 s later, while a serve that lands in resets the
	/// count to 0.
	/// </summary>
	bool ifServeFail(){
		switch (TennisState.serve_state) {
		case TennisState.playerServeState.SERVE_STATE_KEEPTHROWPOSE:
			PlayerAnimationController.PlayPlayerAnimation(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_THORWTENNIS_TO_IDLE);
			StartCoroutine(delayServeFailReserve(1.0f));
			isServeFail = true;
			return true;
		case  TennisState.playerServeState.SERVE_STATE_FINISH_SERVE:
			if(TennisSpace.ifPlayerOrAIPlayerServeOut(collisionPoint)){
				GameRule.currentServeFailNum ++;
				if(GameRule.currentServeFailNum ==1){
					if(Playing_UI.uiPlayingInstance)
						Playing_UI.uiPlayingInstance.ShowMiddle(Playing_UI.middleGUITextState.FAULT);
					AudioController.instance.PlaySound(AudioName.HitOut);
					// Each fault takes one back from the first-serve success count; a double fault
					// also lowers the first-serve total.
					GameInning.firstServeSuccess_player --;
					isServeFail = true;
				}else if(GameRule.currentServeFailNum ==2){
					if(Playing_UI.uiPlayingInstance)
						Playing_UI.uiPlayingInstance.ShowMiddle(Playing_UI.middleGUITextState.DOUBLE);
					AudioController.instance.PlaySound(AudioName.HitOut);
					GameInning.firstServeSuccess_player --;
					GameInning.firstServeSum_player --;
				}
				StartCoroutine(delayServeFailReserve(1.0f));
				return true;
			}
			else
				GameRule.currentServeFailNum = 0;
			break;
			
		}
		switch (TennisState.AI_serve_state) {
		case TennisState.AIplayerServeState.AI_SERVE_STATE_KEEPTHROWPOSE:
			StartCoroutine(delayServeFailReserve(1.0f));
			return true;
		case TennisState.AIplayerServeState.AI_SERVE_STATE_FINISH_SERVE:
			if(TennisSpace.ifPlayerOrAIPlayerServeOut(collisionPoint)){
				GameRule.currentServeFailNum ++;
				if(GameRule.currentServeFailNum ==1){
					if(Playing_UI.uiPlayingInstance)
						Playing_UI.uiPlayingInstance.ShowMiddle(Playing_UI.middleGUITextState.FAULT);
					AudioController.instance.PlaySound(AudioName.HitOut);
					GameInning.firstServeSuccess_AI --;
					isServeFail = true;
				}else if(GameRule.currentServeFailNum == 2){
					if(Playing_UI.uiPlayingInstance)
						Playing_UI.uiPlayingInstance.ShowMiddle(Playing_UI.middleGUITextState.DOUBLE);
					AudioController.instance.PlaySound(AudioName.HitOut);
					GameInning.firstServeSuccess_AI --;
					GameInning.firstServeSum_AI --;
				}

				StartCoroutine(delayServeFailReserve(1.0f));
				return true;
			}
			else
				GameRule.currentServeFailNum = 0;
			break;
		}
		return false;
	}
}
