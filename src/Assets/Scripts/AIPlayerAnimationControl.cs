/*
 * Drives the AI tennis player's legacy Animation component from one enum-keyed request.
 * PlayAIAnimation maps each state to a named clip, sets its speed and wrap mode, cross-fades to
 * it, and often calls AIPlayerMove to adjust the player. The Bounce state starts a coroutine chain
 * (StartBounce, then addForce, then appear) that repeatedly swaps the ball held by the AI for the
 * shared GameControl.Tennis physics ball and back. stopBounce and StopAllAIAnimation end that
 * chain with StopAllCoroutines. The static animationTrigger gate overrides every request with an
 * idle pose.
 */
using UnityEngine;
using System.Collections;

public class AIPlayerAnimationControl : MonoBehaviour {

	/// <summary>
	/// Each value selects one branch of PlayAIAnimation; STATE_NULL matches no case, so requesting
	/// it while animationTrigger is true changes nothing.
	/// </summary>
	public enum AIPlayerAnimationState{
		AIPLAYER_ANIMATION_STATE_NULL,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_THROWTENNIS,
		AIPLAYER_ANIMATION_FROM_THROWTENNIS_TO_BEGINHIT,
		AIPLAYER_ANIMATION_TO_IDLE,
		AIPLAYER_ANIMATION_FORM_IDLE_TO_SERVEIDLE,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_RUN,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_RUN_BACK,
		AIPLAYER_ANIMATION_FORM_IDLE_TO_BOUNCE,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_FOREHAND_HIGH_BLOCK_READY,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_FOREHAND_HIGH_BLOCK_HIT,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_FOREHAND_LOW_AFTER_LAND_READY,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_FOREHAND_LOW_AFTER_LAND_HIT,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_DOUBLE_FOREHAND_LOW_AFTER_LAND_READY,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_DOUBLE_FOREHAND_LOW_AFTER_LAND_HIT,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_BACKHAND_LOW_AFTER_LAND_READY,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_BACKHAND_LOW_AFTER_LAND_HIT,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_DOUBLE_BACKHAND_LOW_AFTER_LAND_READY,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_DOUBLE_BACKHAND_LOW_AFTER_LAND_HIT,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_BACKHAND_HIGH_BLOCK_READY,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_BACKHAND_HIGH_BLOCK_HIT,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_HIGH_PRESSURE_HIGH_READY,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_HIGH_PRESSURE_HIGH_HIT,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_HIGH_PRESSURE_LOW_READY,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_HIGH_PRESSURE_LOW_HIT,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_RIGHT_HAND_VOLLEY_READY,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_RIGHT_HAND_VOLLEY_HIT,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_LEFT_HAND_VOLLEY_READY,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_LEFT_HAND_VOLLEY_HIT,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_LEFT_BACKSPIN_READY,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_LEFT_BACKSPIN_HIT,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_RIGHT_BACKSPIN_READY,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_RIGHT_BACKSPIN_HIT,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_MOVE_LEFT,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_MOVE_RIGHT,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_WIN,
		AIPLAYER_ANIMATION_FROM_IDLE_TO_WINSCORES,
	}
	/// <summary>
	/// Static, so one value is shared by every instance; this class never writes it, and
	/// AIPlayerAnimationController records each request here.
	/// </summary>
	public static AIPlayerAnimationControl.AIPlayerAnimationState currentAIState;
	
	/// <summary>
	/// Static gate: while false, every PlayAIAnimation call ignores its argument and falls back to
	/// the idle pose.
	/// </summary>
	public static bool animationTrigger = true;
	
	void Start () {
	
	}

	/// <summary>
	/// Speeds are set before CrossFade, so the clip runs at that rate from the first faded frame;
	/// most clips fade over 0.1 seconds.
	/// </summary>
	public void PlayAIAnimation(AIPlayerAnimationState currentAnimationState){
		if (animationTrigger) {
			switch(currentAnimationState){
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_THROWTENNIS:
				gameObject.animation.CrossFade ("throwTennis", 0.1f);
				// ClampForever holds the clip's last frame after it ends instead of stopping or
				// looping.
				animation["throwTennis"].wrapMode = WrapMode.ClampForever;
				// Ends any running bounce loop and puts the ball back in the AI's hand before the
				// throw.
				stopBounce();
				break;
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_THROWTENNIS_TO_BEGINHIT:
				gameObject.animation.CrossFade ("hitTennis", 0.1f);
				// Runs together with the hit clip, so the player is moved toward the ball at the
				// moment the serve swing begins.
				AIPlayerMove.LetPlayerReachTennisWhenServe();
				break;
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_TO_IDLE:
				// Picks "WaitMan" or "idle" by GameControl.isBoyPlaying; the same choice recurs in
				// the fallback branch and in StopAllAIAnimation.
				if (GameControl.isBoyPlaying) {
					animation.CrossFade ("WaitMan", 0.1f);
				} else {
					animation.CrossFade ("idle", 0.1f);
				}
				AIPlayerMove.ResetPlayerAngle();
				break;
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FORM_IDLE_TO_SERVEIDLE:
				// Runs before the cross-fade so a bounce coroutine cannot fire after the
				// serve-idle pose starts.
				stopBounce();
				gameObject.animation.CrossFade ("serveIdle", 0.1f);
				break;
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_RUN:
				// Reuses the speed stored in PlayerAnimationControl, so the AI's run clip plays at
				// the same rate as that class's value.
				animation["run"].speed = PlayerAnimationControl.runspeed;
				animation["run"].wrapMode = WrapMode.Loop;
				gameObject.animation.CrossFade ("run", 0.1f);
				break;
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_RUN_BACK:
				animation["runBack"].wrapMode = WrapMode.Loop;
				gameObject.animation.CrossFade ("runBack", 0.1f);
				break;
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FORM_IDLE_TO_BOUNCE:
				// No CrossFade here: StartBounce does it on every loop, using the clip length read
				// now, with speed 1, as its period.
				animation["Bounce"].speed = 1;
				animation["Bounce"].wrapMode = WrapMode.Once;
				StartCoroutine(StartBounce(animation["Bounce"].length));
				break;
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_FOREHAND_HIGH_BLOCK_READY:
				// Ready and hit clips of a stroke read the same PlayerAnimationControl speed, so a
				// pair plays at one rate; the stroke cases also call ResetPlayerAngle after
				// fading.
				animation["ForehandHighBlock@ready"].speed = PlayerAnimationControl.forehandBlockSpeed;
				animation.CrossFade ("ForehandHighBlock@ready",0.1f);
				AIPlayerMove.ResetPlayerAngle();
				break;
				
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_FOREHAND_HIGH_BLOCK_HIT:
				animation["ForehandHighBlock@hit"].speed = PlayerAnimationControl.forehandBlockSpeed;
				animation.CrossFade ("ForehandHighBlock@hit",0.1f);
				AIPlayerMove.ResetPlayerAngle();
				break;
				
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_FOREHAND_LOW_AFTER_LAND_READY:
				animation["ForehandLowAfterLand@ready"].speed = PlayerAnimationControl.forehandAfterLandSpeed;
				animation.CrossFade ("ForehandLowAfterLand@ready",0.1f);
				AIPlayerMove.ResetPlayerAngle();
				break;
				
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_FOREHAND_LOW_AFTER_LAND_HIT:
				animation["ForehandLowAfterLand@hit"].speed = PlayerAnimationControl.forehandAfterLandSpeed;
				animation.CrossFade ("ForehandLowAfterLand@hit",0.1f);
				AIPlayerMove.ResetPlayerAngle();
				break;
				
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_DOUBLE_FOREHAND_LOW_AFTER_LAND_READY:
				animation["ForehandLowAfterLand_DoubleHand@ready"].speed = PlayerAnimationControl.forehandDoubleAfterLandSpeed;
				animation.CrossFade ("ForehandLowAfterLand_DoubleHand@ready",0.1f);
				AIPlayerMove.ResetPlayerAngle();
				break;
				
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_DOUBLE_FOREHAND_LOW_AFTER_LAND_HIT:
				animation["ForehandLowAfterLand_DoubleHand@hit"].speed = PlayerAnimationControl.forehandDoubleAfterLandSpeed;
				animation.CrossFade ("ForehandLowAfterLand_DoubleHand@hit",0.1f);
				AIPlayerMove.ResetPlayerAngle();
				break;
				
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_BACKHAND_LOW_AFTER_LAND_READY:
				animation["BackhandLowAfterLand@ready"].speed = PlayerAnimationControl.backhandAfterLandSpeed;
				animation.CrossFade ("BackhandLowAfterLand@ready",0.1f);
				AIPlayerMove.ResetPlayerAngle();
				break;
				
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_BACKHAND_LOW_AFTER_LAND_HIT:
				animation["BackhandLowAfterLand@hit"].speed = PlayerAnimationControl.backhandAfterLandSpeed;
				animation.CrossFade ("BackhandLowAfterLand@hit",0.1f);
				AIPlayerMove.ResetPlayerAngle();
				break;
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_DOUBLE_BACKHAND_LOW_AFTER_LAND_READY:
				animation["BackhandLowAfterLand_DoubleHand@ready"].speed = PlayerAnimationControl.backhandDoubleAfterLandSpeed;
				animation.CrossFade ("BackhandLowAfterLand_DoubleHand@ready",0.1f);
				AIPlayerMove.ResetPlayerAngle();
				break;
				
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_DOUBLE_BACKHAND_LOW_AFTER_LAND_HIT:
				animation["BackhandLowAfterLand_DoubleHand@hit"].speed = PlayerAnimationControl.backhandDoubleAfterLandSpeed;
				animation.CrossFade ("BackhandLowAfterLand_DoubleHand@hit",0.1f);
				AIPlayerMove.ResetPlayerAngle();
				break;
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_BACKHAND_HIGH_BLOCK_READY:
			
				animation["BackhandHighBlock@ready"].speed = PlayerAnimationControl.backhandBlockSpeed;
				animation.CrossFade ("BackhandHighBlock@ready",0.1f);
				AIPlayerMove.ResetPlayerAngle();
				break;
			
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_BACKHAND_HIGH_BLOCK_HIT:
				animation["BackhandHighBlock@hit"].speed = PlayerAnimationControl.backhandBlockSpeed;
				animation.CrossFade ("BackhandHighBlock@hit",0.1f);
				AIPlayerMove.ResetPlayerAngle();
				break;
				
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_HIGH_PRESSURE_HIGH_READY:
				animation["HighPressure_high@ready"].speed = PlayerAnimationControl.highPressureSpeed;
				animation.CrossFade ("HighPressure_high@ready", 0.1f);
				AIPlayerMove.ResetPlayerAngle();
				break;
				
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_HIGH_PRESSURE_HIGH_HIT:
				animation["HighPressure_high@hit"].speed = PlayerAnimationControl.highPressureSpeed;
				animation.CrossFade ("HighPressure_high@hit",0.1f);
				// Only this stroke also moves the AI toward the ball on the hit, as the serve hit
				// does.
				AIPlayerMove.LetAIPlayerReachTennisWhenHitHighPressure();
				AIPlayerMove.ResetPlayerAngle();
				break;
				
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_HIGH_PRESSURE_LOW_READY:
				animation["HighPressure_low@ready"].speed = PlayerAnimationControl.highPressureLowSpeed;
				animation.CrossFade ("HighPressure_low@ready", 0.1f);
				AIPlayerMove.ResetPlayerAngle();
				break;
				
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_HIGH_PRESSURE_LOW_HIT:
				animation["HighPressure_low@hit"].speed = PlayerAnimationControl.highPressureLowSpeed;
				animation.CrossFade ("HighPressure_low@hit",0.1f);
				AIPlayerMove.ResetPlayerAngle();
				break;
				
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_RIGHT_HAND_VOLLEY_READY:
				animation["RighthandVolley@ready"].speed = PlayerAnimationControl.rightHandVolleySpeed;
				animation.CrossFade ("RighthandVolley@ready",0.1f);
				AIPlayerMove.ResetPlayerAngle();
				break;
				
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_RIGHT_HAND_VOLLEY_HIT:
				animation["RighthandVolley@hit"].speed = PlayerAnimationControl.rightHandVolleySpeed;
				animation.CrossFade ("RighthandVolley@hit",0.1f);
				AIPlayerMove.ResetPlayerAngle();
				break;
				
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_LEFT_HAND_VOLLEY_READY:
				animation["LefthandVolley@ready"].speed = PlayerAnimationControl.leftHandVolleySpeed;
				animation.CrossFade ("LefthandVolley@ready",0.1f);
				AIPlayerMove.ResetPlayerAngle();
				break;
				
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_LEFT_HAND_VOLLEY_HIT:
				animation["LefthandVolley@hit"].speed = PlayerAnimationControl.leftHandVolleySpeed;
				animation.CrossFade ("LefthandVolley@hit",0.1f);
				AIPlayerMove.ResetPlayerAngle();
				break;
				
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_LEFT_BACKSPIN_READY:
				animation["BackhandBackspin@ready"].speed = PlayerAnimationControl.leftHandBackspinSpeed;
				animation.CrossFade ("BackhandBackspin@ready",0.1f);
				AIPlayerMove.ResetPlayerAngle();
				break;
				
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_LEFT_BACKSPIN_HIT:
				animation["BackhandBackspin@hit"].speed = PlayerAnimationControl.leftHandBackspinSpeed;
				// Backspin hit and the forehand backspin pair fade over 0.2 seconds rather than
				// 0.1.
				animation.CrossFade ("BackhandBackspin@hit",0.2f);
				AIPlayerMove.ResetPlayerAngle();
				break;
				
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_RIGHT_BACKSPIN_READY:
				animation["ForehandBackspin@ready"].speed = PlayerAnimationControl.rightHandBackspinSpeed;
				animation.CrossFade ("ForehandBackspin@ready",0.2f);
				AIPlayerMove.ResetPlayerAngle();
				break;
				
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_RIGHT_BACKSPIN_HIT:
				animation["ForehandBackspin@hit"].speed = PlayerAnimationControl.rightHandBackspinSpeed;
				animation.CrossFade ("ForehandBackspin@hit",0.2f);
				AIPlayerMove.ResetPlayerAngle();
				break;
				
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_MOVE_LEFT:
				animation["LeftMove"].speed = PlayerAnimationControl.moveLeftSpeed;
				// Loop makes the sidestep repeat until another state replaces it; unlike the
				// stroke cases, these do not call ResetPlayerAngle.
				animation["LeftMove"].wrapMode = WrapMode.Loop;
				animation.CrossFade ("LeftMove",0.1f);
				break;
				
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_MOVE_RIGHT:
				animation["RightMove"].speed = PlayerAnimationControl.moveRightSpeed;
				animation["RightMove"].wrapMode = WrapMode.Loop;
				animation.CrossFade ("RightMove",0.1f);
				break;
				
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_WIN:
				animation["Win"].speed = PlayerAnimationControl.winSpeed;
				animation.CrossFade ("Win",0.1f);
				AIPlayerMove.ResetPlayerAngle();
				break;
				
			case AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_WINSCORES:
				animation["WinScores"].speed = PlayerAnimationControl.winScoreSpeed;
				animation.CrossFade ("WinScores",0.1f);
				AIPlayerMove.ResetPlayerAngle();
				break;
			}	
		} else {
			// Fallback used whenever animationTrigger is false, whatever state was asked for.
			if (GameControl.isBoyPlaying) {
				animation.CrossFade ("WaitMan", 0.1f);
			} else {
				animation.CrossFade ("idle", 0.1f);
			}
			AIPlayerMove.ResetPlayerAngle();
		}


	}
	
	/// <summary>
	/// animation.Stop halts every clip before the idle fade, and StopAllCoroutines ends any bounce
	/// loop together with its pending addForce and appear steps.
	/// </summary>
	public void StopAllAIAnimation(){
		animation.Stop();
		StopAllCoroutines();
		if (GameControl.isBoyPlaying) {
			animation.CrossFade ("WaitMan", 0.1f);
		} else {
			animation.CrossFade ("idle", 0.1f);
		}
		AIPlayerMove.ResetPlayerAngle();
	}
	
	
	
	/// <summary>
	/// Never ends by itself; it runs until StopAllCoroutines is called. Each pass waits time + 0.1
	/// seconds, so a 1.3 second clip repeats every 1.4 seconds.
	/// </summary>
	IEnumerator StartBounce(float time){
		while(true){
			animation.CrossFade ("Bounce",0.1f);
			// The ball is released 5/13 of the way through the clip; for a 1.3 second clip that is
			// after 0.5 seconds.
			StartCoroutine(addForce(5/13f*animation["Bounce"].length));
			yield return new WaitForSeconds(time+0.1f);
		}
	}
	
	/// <summary>
	/// Hides the ball held by the AI and launches the shared Tennis ball from its position, so only
	/// one ball is visible at a time.
	/// </summary>
	IEnumerator addForce(float time){
		float showFrame = 22;
		yield return new WaitForSeconds(time);
		
		AIPlayerMove.objectTennis_AI.active = false;
		GameControl.Tennis.gameObject.SetActive(true);
		// Gravity is enabled and the velocity zeroed before SetTennisBounce, so only the bounce
		// force and gravity move the ball.
		GameControl.Tennis.rigidbody.useGravity = true;
		GameControl.Tennis.rigidbody.velocity = Vector3.zero;
		TennisScript.SetTennisBounce(AIPlayerMove.objectTennis_AI.transform.position, GameControl.bounceForce);
		// Swaps the balls back after 22/65 of the clip; for a 1.3 second clip that is 0.44 seconds
		// after release.
		StartCoroutine(appear(showFrame/65.0f*animation["Bounce"].length));
	}
	
	/// <summary>
	/// Undoes addForce: shows the held ball again and parks the Tennis ball inactive, with no
	/// gravity and zero velocity.
	/// </summary>
	IEnumerator appear(float time){
		yield return new WaitForSeconds(time);
		
		AIPlayerMove.objectTennis_AI.active = true;
		GameControl.Tennis.gameObject.SetActive(false);
		GameControl.Tennis.rigidbody.useGravity = false;
		GameControl.Tennis.rigidbody.velocity = Vector3.zero;
	}
	
	/// <summary>
	/// Applies the same reset as appear immediately, after cancelling every coroutine on this
	/// component, including any pending appear.
	/// </summary>
	void stopBounce(){
		StopAllCoroutines();
		GameControl.Tennis.gameObject.SetActive(false);
		GameControl.Tennis.rigidbody.useGravity = false;
		GameControl.Tennis.rigidbody.velocity = Vector3.zero;
		AIPlayerMove.objectTennis_AI.active = true;
	}
}
