/*
 * Drives the player model's legacy Animation component in a tennis game. Start turns each stroke
 * clip's length into real playback seconds at that stroke's speed, and splits each hit clip at a
 * fixed frame ratio into time before and after ball contact. All results go into public static
 * fields, so every instance shares them and they read zero until Start has run.
 * PlayPlayerAnimation maps a PlayerAnimationState to a clip speed, wrap mode and crossfade, and
 * often calls PlayerMove to reset the player's angle or bring the player to the ball. The bounce
 * state chains coroutines (StartBounce, addForce, appear) that swap the ball in the hand for the
 * physics ball and back, and stopBounce or StopAllPlayerAnimation cancels that chain.
 */
using UnityEngine;
using System.Collections;

public class PlayerAnimationControl : MonoBehaviour
{
	/// <summary>
	/// States a caller can request; PLAYER_ANIMATION_STATE_NULL has no case in PlayPlayerAnimation,
	/// so requesting it changes nothing while animationTrigger is true.
	/// </summary>
	public enum PlayerAnimationState
	{
		PLAYER_ANIMATION_STATE_NULL,
		
		PLAYER_ANIMATION_FORM_IDLE_TO_SERVEIDLE,
		PLAYER_ANIMATION_FROM_IDLE_TO_THROWTENNIS,
		PLAYER_ANIMATION_FROM_THORWTENNIS_TO_IDLE,	
		PLAYER_ANIMATION_FROM_THROWTENNIS_TO_BEGINHIT,
		
		PLAYER_ANIMATION_TO_IDLE,
		PLAYER_ANIMATION_FROM_IDLE_TO_RUN,
		PLAYER_ANIMATION_FROM_IDLE_TO_RUN_BACK,
		PLAYER_ANIMATION_FORM_IDLE_TO_BOUNCE,
		
		PLAYER_ANIMATION_FROM_IDLE_TO_FOREHAND_HIGH_BLOCK_READY,
		PLAYER_ANIMATION_FROM_IDLE_TO_FOREHAND_HIGH_BLOCK_HIT,
		
		PLAYER_ANIMATION_FROM_IDLE_TO_FOREHAND_LOW_AFTER_LAND_READY,
		PLAYER_ANIMATION_FROM_IDLE_TO_FOREHAND_LOW_AFTER_LAND_HIT,
		
		PLAYER_ANIMATION_FROM_IDLE_TO_DOUBLE_FOREHAND_LOW_AFTER_LAND_READY,
		PLAYER_ANIMATION_FROM_IDLE_TO_DOUBLE_FOREHAND_LOW_AFTER_LAND_HIT,
		
		
		PLAYER_ANIMATION_FROM_IDLE_TO_BACKHAND_LOW_AFTER_LAND_READY,
		PLAYER_ANIMATION_FROM_IDLE_TO_BACKHAND_LOW_AFTER_LAND_HIT,

		PLAYER_ANIMATION_FROM_IDLE_TO_DOUBLE_BACKHAND_LOW_AFTER_LAND_READY,
		PLAYER_ANIMATION_FROM_IDLE_TO_DOUBLE_BACKHAND_LOW_AFTER_LAND_HIT,

		
		PLAYER_ANIMATION_FROM_IDLE_TO_BACKHAND_HIGH_BLOCK_READY,
		PLAYER_ANIMATION_FROM_IDLE_TO_BACKHAND_HIGH_BLOCK_HIT,
		
		
		PLAYER_ANIMATION_FROM_IDLE_TO_HIGH_PRESSURE_HIGH_READY,
		PLAYER_ANIMATION_FROM_IDLE_TO_HIGH_PRESSURE_HIGH_HIT,
		PLAYER_ANIMATION_FROM_IDLE_TO_HIGH_PRESSURE_LOW_READY,
		PLAYER_ANIMATION_FROM_IDLE_TO_HIGH_PRESSURE_LOW_HIT,
		
		PLAYER_ANIMATION_FROM_IDLE_TO_RIGHT_HAND_VOLLEY_READY,
		PLAYER_ANIMATION_FROM_IDLE_TO_RIGHT_HAND_VOLLEY_HIT,
		
		PLAYER_ANIMATION_FROM_IDLE_TO_LEFT_HAND_VOLLEY_READY,
		PLAYER_ANIMATION_FROM_IDLE_TO_LEFT_HAND_VOLLEY_HIT,
		
		PLAYER_ANIMATION_FROM_IDLE_TO_LEFT_BACKSPIN_READY,
		PLAYER_ANIMATION_FROM_IDLE_TO_LEFT_BACKSPIN_HIT,
		
		PLAYER_ANIMATION_FROM_IDLE_TO_RIGHT_BACKSPIN_READY,
		PLAYER_ANIMATION_FROM_IDLE_TO_RIGHT_BACKSPIN_HIT,
		
		PLAYER_ANIMATION_FROM_IDLE_TO_MOVE_LEFT,
		PLAYER_ANIMATION_FROM_IDLE_TO_MOVE_RIGHT,
		
		PLAYER_ANIMATION_FROM_IDLE_TO_WIN,
		PLAYER_ANIMATION_FROM_IDLE_TO_WINSCORES,
		
	};
	
	/// <summary>
	/// When false, PlayPlayerAnimation ignores the requested state, stops every clip and fades to
	/// the idle clip instead; being static, it switches this for every instance at once.
	/// </summary>
	public static bool animationTrigger = true;	
	
	/// <summary>
	/// Static and shared by all instances; within this class it is only given its starting NULL
	/// value.
	/// </summary>
	public static PlayerAnimationState currentPlayerState = PlayerAnimationState.PLAYER_ANIMATION_STATE_NULL;
	
	//speed of serve
	//the animation clip's name is "hitTennis"
	public static float playHitTennisTime = 0.0f;
	/// <summary>
	/// Set in Start to the moments, in seconds from the start of the serve hit clip, at frames 10
	/// and 25 of its 35 frames.
	/// </summary>
	public static float jumpTime = 0.0f;
	public static float loadTime = 0.0f;
	/// <summary>
	/// Used for the serveIdle, throwTennis and hitTennis clips; the throw-to-idle state plays
	/// throwTennis at the negated value.
	/// </summary>
	public static float serveSpeed = 1.3f;
	
	//the animation clip's name is"ForehandHighBlock@hit" and "ForehandHighBlock@ready"
	public static float forehandBlockSpeed = 1.5f;
	/// <summary>
	/// Each stroke group below follows one pattern from Start: SumTime is the hit clip's playing
	/// time, ReachHitTime the part before contact (SumTime times Radio), AfterHitTime the rest, and
	/// ToReadyTime the ready clip's playing time. Speed is both the playback rate set in
	/// PlayPlayerAnimation and the divisor in Start, so changing it at runtime after Start leaves
	/// these times stale.
	/// </summary>
	public static float forehandBlockSumTime = 0.0f;
	public static float forehandBlockReachHitTime = 0.0f;
	public static float forehandBlockAfterHitTime = 0.0f;
	public static float forehandBlockToReadyTime = 0.0f;
	public static float forehandBlockRadio  =0.0f;
	
	//the animation clip's name is"BackhandHighBlock@ready" and "BackhandHighBlock@hit"
	public static float backhandBlockSpeed = 1.2f;
	/// <summary>
	/// Backhand high block timings, filled by Start from the BackhandHighBlock clips at
	/// backhandBlockSpeed.
	/// </summary>
	public static float backhandBlockSumTime = 0.0f;
	public static float backhandBlockReachHitTime = 0.0f;
	public static float backhandBlockAfterHitTime = 0.0f;
	public static float backhandBlockToReadyTime = 0.0f;
	public static float backhandBlockRadio  =0.0f;
	
	//the animation clip's name is ForehandLowAfterLand@ready and ForehandLowAfterLand@hit
	public static float forehandAfterLandSpeed = 0.8f;
	/// <summary>
	/// Forehand low after-land timings; at speed 0.8 the clips play slower, so their times come out
	/// longer than the clip lengths.
	/// </summary>
	public static float forehandAfterLandSumTime = 0.0f;
	public static float forehandAfterLandReachHitTime = 0.0f;
	public static float forehandAfterLandAfterHitTime = 0.0f;
	public static float forehandAfterLandToReadyTime = 0.0f;
	public static float forehandAfterLandRadio  =0.0f;
	
	/// <summary>
	/// Two-handed forehand after-land timings, taken from the ForehandLowAfterLand_DoubleHand
	/// clips.
	/// </summary>
	public static float forehandDoubleAfterLandSpeed = 1.1f;
	public static float forehandDoubleAfterLandSumTime = 0.0f;
	public static float forehandDoubleAfterLandReachHitTime = 0.0f;
	public static float forehandDoubleAfterLandAfterHitTime = 0.0f;
	public static float forehandDoubleAfterLandToReadyTime = 0.0f;
	public static float forehandDoubleAfterLandRadio  =0.0f;
	
	//the animation clip's name is BackhandLowAfterLand@ready and BackhandLowAfterLand@hit
	public static float backhandAfterLandSpeed = 1.0f;
	/// <summary>
	/// Single-handed backhand after-land timings; at speed 1.0 SumTime equals the hit clip's
	/// length.
	/// </summary>
	public static float backhandAfterLandSumTime = 0.0f;
	public static float backhandAfterLandReachHitTime = 0.0f;
	public static float backhandAfterLandAfterHitTime = 0.0f;
	public static float backhandAfterLandToReadyTime = 0.0f;
	public static float backhandAfterLandRadio  =0.0f;
	
	
	/// <summary>
	/// Two-handed backhand after-land timings, taken from the BackhandLowAfterLand_DoubleHand
	/// clips.
	/// </summary>
	public static float backhandDoubleAfterLandSpeed = 1.2f;
	public static float backhandDoubleAfterLandSumTime = 0.0f;
	public static float backhandDoubleAfterLandReachHitTime = 0.0f;
	public static float backhandDoubleAfterLandAfterHitTime = 0.0f;
	public static float backhandDoubleAfterLandToReadyTime = 0.0f;
	public static float backhandDoubleAfterLandRadio  =0.0f;
	
	//the animation clip's name is"HighPressure_high@hit" and "HighPressure_high@ready"
	public static float highPressureSpeed = 1.25f;
	/// <summary>
	/// Timings for the HighPressure_high clips; this hit state also calls PlayerMove to reach the
	/// ball.
	/// </summary>
	public static float highPressureSumTime = 0.0f;
	public static float highPressureReachHitTime = 0.0f;
	public static float highPressureAfterHitTime = 0.0f;
	public static float highPressureToReadyTime = 0.0f;
	public static float highPressureRadio  =0.0f;
	
		//the animation clip's name is"HighPressure_low@hit" and "HighPressure_low@ready"
	public static float highPressureLowSpeed = 1.2f;
	/// <summary>
	/// Timings for the HighPressure_low clips at their own speed.
	/// </summary>
	public static float highPressureLowSumTime = 0.0f;
	public static float highPressureLowReachHitTime = 0.0f;
	public static float highPressureLowAfterHitTime = 0.0f;
	public static float highPressureLowToReadyTime = 0.0f;
	public static float highPressureLowRadio  =0.0f;
	
	//the animation clip's name is"RighthandVolley@hit" and "RighthandVolley@ready"
	public static float rightHandVolleySpeed = 1.2f;
	/// <summary>
	/// Timings for the RighthandVolley clips.
	/// </summary>
	public static float rightHandVolleySumTime = 0.0f;
	public static float rightHandVolleyReachHitTime = 0.0f;
	public static float rightHandVolleyAfterHitTime = 0.0f;
	public static float rightHandVolleyToReadyTime = 0.0f;
	public static float rightHandVolleyRadio  =0.0f;
	
	//the animation clip's name is"LefthandVolley@hit" and "LefthandVolley@ready"
	public static float leftHandVolleySpeed = 1.2f;
	/// <summary>
	/// Timings for the LefthandVolley clips.
	/// </summary>
	public static float leftHandVolleySumTime = 0.0f;
	public static float leftHandVolleyReachHitTime = 0.0f;
	public static float leftHandVolleyAfterHitTime = 0.0f;
	public static float leftHandVolleyToReadyTime = 0.0f;
	public static float leftHandVolleyRadio  =0.0f;
	
	//the animation clip's name is"BackhandBackspin@hit" and "BackhandBackspin@ready"
	public static float leftHandBackspinSpeed = 1.2f;
	/// <summary>
	/// Timings for the BackhandBackspin clips.
	/// </summary>
	public static float leftHandBackspinSumTime = 0.0f;
	public static float leftHandBackspinReachHitTime = 0.0f;
	public static float leftHandBackspinAfterHitTime = 0.0f;
	public static float leftHandBackspinToReadyTime = 0.0f;
	public static float leftHandBackspinRadio  =0.0f;
	
	//the animation clip's name is"ForehandBackspin@hit" and "ForehandBackspin@ready"
	public static float rightHandBackspinSpeed = 1.0f;
	/// <summary>
	/// Timings for the ForehandBackspin clips.
	/// </summary>
	public static float rightHandBackspinSumTime = 0.0f;
	public static float rightHandBackspinReachHitTime = 0.0f;
	public static float rightHandBackspinAfterHitTime = 0.0f;
	public static float rightHandBackspinToReadyTime = 0.0f;
	public static float rightHandBackspinRadio  = 0.0f;
	
	
	/// <summary>
	/// Playback rates for the looping side steps and the two win clips; no timings are derived from
	/// these.
	/// </summary>
	public static float moveLeftSpeed = 1.3f;
	public static float moveRightSpeed = 1.3f;
	public static float winScoreSpeed = 1.5f;
	public static float winSpeed = 1.5f;
	
	public static float runSlow = 1.3f;
	public static float runQuick = 1.4f;
	/// <summary>
	/// Static initializers run in textual order, so runSlow already holds 1.3 here. runspeed is
	/// read each time the run state is requested, so assigning it (for example to runQuick) takes
	/// effect on the next run request, not on a run already playing.
	/// </summary>
	public static float runspeed = runSlow;
	
	/// <summary>
	/// Unity calls this once before the first frame. Every clip named here must exist on the
	/// Animation component, since a missing name gives no state to read the length from and Start
	/// stops partway, leaving later timings at zero.
	/// </summary>
	void Start()
	{
		// Dividing by speed gives real seconds: a 1.3 s clip at speed 1.3 lasts 1.0 s.
		playHitTennisTime = animation["hitTennis"].length/serveSpeed ; 

		float playHitTennisAnimationTotalFrame = 35.0f;
		float  playHitTennis_jumptime_frame = 10.0f;
		float  playHitTennis_loadTime_frame = 25.0f;
		
		// With playHitTennisTime at 1.0 s, jumpTime is 1.0 × 10 / 35 ≈ 0.286 s and loadTime is 1.0
		// × 25 / 35 ≈ 0.714 s.
		jumpTime = playHitTennisTime*playHitTennis_jumptime_frame / playHitTennisAnimationTotalFrame;
		loadTime = playHitTennisTime*playHitTennis_loadTime_frame/playHitTennisAnimationTotalFrame;
		
		
		// think about air frames
		
		forehandBlockToReadyTime = animation["ForehandHighBlock@ready"].length/forehandBlockSpeed;
		
		// The hit clip's scaled length is split below; the ready clip's length stays separate in
		// ToReadyTime.
		forehandBlockSumTime = animation["ForehandHighBlock@hit"].length/forehandBlockSpeed;
		
		float forehandBlockAirSumFrame = 25.0f;
		float forehandBlockAirHitFrame = 4.0f;
		// Ratio of the contact frame to the clip's frame count: 4 / 25 = 0.16.
		forehandBlockRadio = forehandBlockAirHitFrame/forehandBlockAirSumFrame;

		// For a hit clip of 1.5 s at speed 1.5, SumTime is 1.0 s, so contact comes at 0.16 s and
		// 0.84 s remain after it; the two parts always add up to SumTime.
		forehandBlockReachHitTime = forehandBlockSumTime*forehandBlockRadio;
		forehandBlockAfterHitTime = forehandBlockSumTime - forehandBlockReachHitTime;
		
		
		backhandBlockToReadyTime = animation["BackhandHighBlock@ready"].length/backhandBlockSpeed;
		backhandBlockSumTime = animation["BackhandHighBlock@hit"].length/backhandBlockSpeed;
		
		float backhandBlockAirSumFrame = 24.0f;
		float backhandBlockAirHitFrame = 3.7999992f;
		// 3.7999992 / 24 ≈ 0.158 of the backhand block hit clip passes before contact.
		backhandBlockRadio = backhandBlockAirHitFrame/backhandBlockAirSumFrame;

		
		backhandBlockReachHitTime = backhandBlockSumTime*backhandBlockRadio;
		backhandBlockAfterHitTime = backhandBlockSumTime - backhandBlockReachHitTime;
		
		
		forehandAfterLandToReadyTime = animation["ForehandLowAfterLand@ready"].length/forehandAfterLandSpeed;
		forehandAfterLandSumTime = animation["ForehandLowAfterLand@hit"].length/forehandAfterLandSpeed;
		
		float forehandAfterLandAirSumFrame = 23.0f;
		float forehandAfterLandAirHitFrame = 1.7000008f;
		// 1.7000008 / 23 ≈ 0.074, so contact comes very early in this clip.
		forehandAfterLandRadio = forehandAfterLandAirHitFrame/forehandAfterLandAirSumFrame;

		
		forehandAfterLandReachHitTime = forehandAfterLandSumTime*forehandAfterLandRadio;
		forehandAfterLandAfterHitTime = forehandAfterLandSumTime - forehandAfterLandReachHitTime;
		
		
		forehandDoubleAfterLandToReadyTime = animation["ForehandLowAfterLand_DoubleHand@ready"].length/forehandDoubleAfterLandSpeed;
		forehandDoubleAfterLandSumTime = animation["ForehandLowAfterLand_DoubleHand@hit"].length/forehandDoubleAfterLandSpeed;
		
		float forehandDoubleAfterLandAirSumFrame = 24.0f;
		float forehandDoubleAfterLandAirHitFrame = 4.0f;
		// 4 / 24 ≈ 0.167 of the two-handed forehand hit clip passes before contact.
		forehandDoubleAfterLandRadio = forehandDoubleAfterLandAirHitFrame/forehandDoubleAfterLandAirSumFrame;
		forehandDoubleAfterLandReachHitTime = forehandDoubleAfterLandSumTime*forehandDoubleAfterLandRadio;
		forehandDoubleAfterLandAfterHitTime = forehandDoubleAfterLandSumTime - forehandDoubleAfterLandReachHitTime;
		
		
		backhandAfterLandToReadyTime = animation["BackhandLowAfterLand@ready"].length/backhandAfterLandSpeed;
		backhandAfterLandSumTime = animation["BackhandLowAfterLand@hit"].length/backhandAfterLandSpeed;
		
		float backhandAfterLandAirSumFrame = 24.0f;
		float backhandAfterLandAirHitFrame = 3.7999992f;
		// Same frame figures as the backhand block, giving the same ≈ 0.158 ratio for a different
		// clip.
		backhandAfterLandRadio = backhandAfterLandAirHitFrame/backhandAfterLandAirSumFrame;
		backhandAfterLandReachHitTime = backhandAfterLandSumTime*backhandAfterLandRadio;
		backhandAfterLandAfterHitTime = backhandAfterLandSumTime - backhandAfterLandReachHitTime;
		
		
		backhandDoubleAfterLandToReadyTime = animation["BackhandLowAfterLand_DoubleHand@ready"].length/backhandDoubleAfterLandSpeed;
		backhandDoubleAfterLandSumTime = animation["BackhandLowAfterLand_DoubleHand@hit"].length/backhandDoubleAfterLandSpeed;
		
		float backhandDoubleAfterLandAirSumFrame = 26.0f;
		float backhandDoubleAfterLandAirHitFrame = 5.5f;
		// 5.5 / 26 ≈ 0.212 of the two-handed backhand hit clip passes before contact.
		backhandDoubleAfterLandRadio = backhandDoubleAfterLandAirHitFrame/backhandDoubleAfterLandAirSumFrame;
		backhandDoubleAfterLandReachHitTime = backhandDoubleAfterLandSumTime*backhandDoubleAfterLandRadio;
		backhandDoubleAfterLandAfterHitTime = backhandDoubleAfterLandSumTime - backhandDoubleAfterLandReachHitTime;
		
		
		highPressureToReadyTime = animation["HighPressure_high@ready"].length/highPressureSpeed;
		highPressureSumTime = animation["HighPressure_high@hit"].length/highPressureSpeed;
		
		float highPressureAirSumFrame = 23.0f;
		float highPressureAirHitFrame = 11.200001f;
		// 11.200001 / 23 ≈ 0.487, so contact falls near the middle of this hit clip.
		highPressureRadio = highPressureAirHitFrame/highPressureAirSumFrame;
		highPressureReachHitTime = highPressureSumTime*highPressureRadio;
		highPressureAfterHitTime = highPressureSumTime - highPressureReachHitTime;
		
		highPressureLowToReadyTime = animation["HighPressure_low@ready"].length/highPressureLowSpeed;
		highPressureLowSumTime = animation["HighPressure_low@hit"].length/highPressureLowSpeed;
		
		float highPressureLowAirSumFrame = 19.0f;
		float highPressureLowAirHitFrame = 7.4000015f;
		// 7.4000015 / 19 ≈ 0.389 of the low high-pressure hit clip passes before contact.
		highPressureLowRadio = highPressureLowAirHitFrame/highPressureLowAirSumFrame;
		highPressureLowReachHitTime = highPressureLowSumTime*highPressureLowRadio;
		highPressureLowAfterHitTime = highPressureLowSumTime - highPressureLowReachHitTime;
		
		
		rightHandVolleyToReadyTime = animation["RighthandVolley@ready"].length/rightHandVolleySpeed;
		rightHandVolleySumTime = animation["RighthandVolley@hit"].length/rightHandVolleySpeed;
		
		float rightHandVolleyAirSumFrame = 12.0f;
		float rightHandVolleyAirHitFrame = 5.0f;
		// 5 / 12 ≈ 0.417 of the right-hand volley hit clip passes before contact.
		rightHandVolleyRadio = rightHandVolleyAirHitFrame/rightHandVolleyAirSumFrame;
		rightHandVolleyReachHitTime = rightHandVolleySumTime*rightHandVolleyRadio;
		rightHandVolleyAfterHitTime = rightHandVolleySumTime - rightHandVolleyReachHitTime;
		
		leftHandVolleyToReadyTime = animation["LefthandVolley@ready"].length/leftHandVolleySpeed;
		leftHandVolleySumTime = animation["LefthandVolley@hit"].length/leftHandVolleySpeed;
		
		float leftHandVolleyAirSumFrame = 15.0f;
		float leftHandVolleyAirHitFrame = 2.0f;
		// 2 / 15 ≈ 0.133 of the left-hand volley hit clip passes before contact.
		leftHandVolleyRadio = leftHandVolleyAirHitFrame/leftHandVolleyAirSumFrame;
		
		leftHandVolleyReachHitTime = leftHandVolleySumTime*leftHandVolleyRadio;
		leftHandVolleyAfterHitTime = leftHandVolleySumTime - leftHandVolleyReachHitTime;
		
		leftHandBackspinToReadyTime = animation["BackhandBackspin@ready"].length/leftHandBackspinSpeed;
		leftHandBackspinSumTime = animation["BackhandBackspin@hit"].length/leftHandBackspinSpeed;
		
		float leftHandBackspinAirSumFrame = 24.0f;
		float leftHandBackspinAirHitFrame = 4.4000015f;
		// 4.4000015 / 24 ≈ 0.183 of the backhand backspin hit clip passes before contact.
		leftHandBackspinRadio = leftHandBackspinAirHitFrame/leftHandBackspinAirSumFrame;
		
		leftHandBackspinReachHitTime = leftHandBackspinSumTime*leftHandBackspinRadio;
		leftHandBackspinAfterHitTime = leftHandBackspinSumTime-leftHandBackspinReachHitTime;
		
		rightHandBackspinToReadyTime = animation["ForehandBackspin@ready"].length/rightHandBackspinSpeed;
		rightHandBackspinSumTime = animation["ForehandBackspin@hit"].length/rightHandBackspinSpeed;
		
		float rightHandBackspinAirSumFrame = 18.0f;
		float rightHandBackspinAirHitFrame = 3.0f;
		// 3 / 18 ≈ 0.167 of the forehand backspin hit clip passes before contact.
		rightHandBackspinRadio = rightHandBackspinAirHitFrame/rightHandBackspinAirSumFrame;
		
		rightHandBackspinReachHitTime = rightHandBackspinSumTime*rightHandBackspinRadio;
		rightHandBackspinAfterHitTime = rightHandBackspinSumTime-rightHandBackspinReachHitTime;
	}
	
	/// <summary>
	/// Each case sets the clip's speed before CrossFade so that playback matches the durations
	/// Start computed from the same speed. CrossFade fades the named clip in and the others out
	/// over the given seconds.
	/// </summary>
	public  void PlayPlayerAnimation(PlayerAnimationState currentAnimation)
	{
		if(animationTrigger)
		{
			switch (currentAnimation)
			{
				
			case PlayerAnimationState.PLAYER_ANIMATION_FORM_IDLE_TO_SERVEIDLE:
				// Cancels any bounce loop first, so it cannot crossfade Bounce back in over the
				// serve or release the ball mid-serve.
				stopBounce();
				animation["serveIdle"].speed = serveSpeed;
				gameObject.animation.CrossFade("serveIdle",0.1f);
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_THROWTENNIS:
				animation["throwTennis"].speed = serveSpeed;
				stopBounce();
				// ClampForever holds the last frame of the toss, keeping the player in that pose
				// until another state is requested.
				animation["throwTennis"].wrapMode = WrapMode.ClampForever;
				gameObject.animation.CrossFade("throwTennis",0.2f);
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_THORWTENNIS_TO_IDLE:
				// A negative speed plays the clip backwards, so the toss runs back toward its
				// first frame at serve speed.
				animation["throwTennis"].speed = -serveSpeed;
				gameObject.animation.CrossFade("throwTennis",0.1f);
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_THROWTENNIS_TO_BEGINHIT:
				animation["hitTennis"].speed = serveSpeed;
				gameObject.animation.CrossFade("hitTennis",0.1f);
				// Called as the hit clip starts, so PlayerMove can line the player up with the
				// ball for the serve.
				PlayerMove.LetPlayerReachTennisWhenServe();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_TO_IDLE:
					
				// The same choice between WaitMan and idle is made in the else branch below and in
				// StopAllPlayerAnimation.
				if(GameControl.isBoyPlaying)
				{
					animation.CrossFade("WaitMan",0.1f);
				}
				else
				{
					animation.CrossFade("idle",0.1f);
				}
				PlayerMove.ResetPlayerAngle();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_RUN:
				// runspeed is read here at request time, so a change to it only shows on the next
				// run request.
				animation["run"].speed = runspeed;
				animation["run"].wrapMode = WrapMode.Loop;
				gameObject.animation.CrossFade("run",0.1f);
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_RUN_BACK:
				// No speed is set here, so runBack keeps whatever speed its state already has.
				animation["runBack"].wrapMode = WrapMode.Loop;
				gameObject.animation.CrossFade("runBack",0.1f);
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FORM_IDLE_TO_BOUNCE:
				animation["Bounce"].speed = 1f;
				animation["Bounce"].wrapMode = WrapMode.Once;
				// Bounce is not faded in here; StartBounce does that on every pass of its loop,
				// using the clip length as its period.
				StartCoroutine(StartBounce(animation["Bounce"].length));
				break;
			// Each stroke below comes as a READY and a HIT state; both set their speed, crossfade,
			// then reset the player's angle through PlayerMove.
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_FOREHAND_HIGH_BLOCK_READY:
				animation["ForehandHighBlock@ready"].speed = forehandBlockSpeed;
				animation.CrossFade("ForehandHighBlock@ready",0.1f);	
				PlayerMove.ResetPlayerAngle();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_FOREHAND_HIGH_BLOCK_HIT:
				animation["ForehandHighBlock@hit"].speed = forehandBlockSpeed;
				animation.CrossFade("ForehandHighBlock@hit",0.1f);
				PlayerMove.ResetPlayerAngle();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_FOREHAND_LOW_AFTER_LAND_READY:
				animation["ForehandLowAfterLand@ready"].speed = forehandAfterLandSpeed;
				animation.CrossFade("ForehandLowAfterLand@ready",0.1f);	
				PlayerMove.ResetPlayerAngle();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_FOREHAND_LOW_AFTER_LAND_HIT:
				animation["ForehandLowAfterLand@hit"].speed = forehandAfterLandSpeed;
				animation.CrossFade("ForehandLowAfterLand@hit",0.1f);
				PlayerMove.ResetPlayerAngle();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_DOUBLE_FOREHAND_LOW_AFTER_LAND_READY:
				animation["ForehandLowAfterLand_DoubleHand@ready"].speed = forehandDoubleAfterLandSpeed;
				animation.CrossFade("ForehandLowAfterLand_DoubleHand@ready",0.1f);	
				PlayerMove.ResetPlayerAngle();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_DOUBLE_FOREHAND_LOW_AFTER_LAND_HIT:
				animation["ForehandLowAfterLand_DoubleHand@hit"].speed = forehandDoubleAfterLandSpeed;
				animation.CrossFade("ForehandLowAfterLand_DoubleHand@hit",0.1f);
				PlayerMove.ResetPlayerAngle();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_BACKHAND_LOW_AFTER_LAND_READY:
				animation["BackhandLowAfterLand@ready"].speed = backhandAfterLandSpeed;
				animation.CrossFade("BackhandLowAfterLand@ready",0.1f);	
				PlayerMove.ResetPlayerAngle();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_BACKHAND_LOW_AFTER_LAND_HIT:
				animation["BackhandLowAfterLand@hit"].speed = backhandAfterLandSpeed;
				animation.CrossFade("BackhandLowAfterLand@hit",0.1f);
				PlayerMove.ResetPlayerAngle();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_DOUBLE_BACKHAND_LOW_AFTER_LAND_READY:
				animation["BackhandLowAfterLand_DoubleHand@ready"].speed = backhandDoubleAfterLandSpeed;
				animation.CrossFade("BackhandLowAfterLand_DoubleHand@ready",0.1f);	
				PlayerMove.ResetPlayerAngle();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_DOUBLE_BACKHAND_LOW_AFTER_LAND_HIT:
				animation["BackhandLowAfterLand_DoubleHand@hit"].speed = backhandDoubleAfterLandSpeed;
				animation.CrossFade("BackhandLowAfterLand_DoubleHand@hit",0.1f);
				PlayerMove.ResetPlayerAngle();
				break;
				
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_BACKHAND_HIGH_BLOCK_READY:
				animation["BackhandHighBlock@ready"].speed = backhandBlockSpeed;
				animation.CrossFade("BackhandHighBlock@ready",0.1f);	
				PlayerMove.ResetPlayerAngle();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_BACKHAND_HIGH_BLOCK_HIT:
				animation["BackhandHighBlock@hit"].speed = backhandBlockSpeed;
				animation.CrossFade("BackhandHighBlock@hit",0.1f);	
				PlayerMove.ResetPlayerAngle();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_HIGH_PRESSURE_HIGH_READY:
				animation["HighPressure_high@ready"].speed = highPressureSpeed;
				animation.CrossFade("HighPressure_high@ready",0.1f);
				PlayerMove.ResetPlayerAngle();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_HIGH_PRESSURE_HIGH_HIT:
				animation["HighPressure_high@hit"].speed = highPressureSpeed;
				animation.CrossFade("HighPressure_high@hit",0.1f);
				// Only this hit state also moves the player to reach the ball, before the angle
				// reset.
				PlayerMove.LetPlayerReachTennisWhenHitHighPressure();
				PlayerMove.ResetPlayerAngle();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_HIGH_PRESSURE_LOW_READY:
				animation["HighPressure_low@ready"].speed = highPressureLowSpeed;
				animation.CrossFade("HighPressure_low@ready",0.1f);
				PlayerMove.ResetPlayerAngle();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_HIGH_PRESSURE_LOW_HIT:
				animation["HighPressure_low@hit"].speed = highPressureLowSpeed;
				animation.CrossFade("HighPressure_low@hit",0.1f);
				PlayerMove.ResetPlayerAngle();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_RIGHT_HAND_VOLLEY_READY:
				animation["RighthandVolley@ready"].speed = rightHandVolleySpeed;
				// The volley and backspin states fade over 0.2 s, except the backhand backspin
				// ready state, which uses 0.1 s.
				animation.CrossFade("RighthandVolley@ready",0.2f);
				PlayerMove.ResetPlayerAngle();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_RIGHT_HAND_VOLLEY_HIT:
				animation["RighthandVolley@hit"].speed = rightHandVolleySpeed;
				animation.CrossFade("RighthandVolley@hit",0.2f);
				PlayerMove.ResetPlayerAngle();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_LEFT_HAND_VOLLEY_READY:
				animation["LefthandVolley@ready"].speed = leftHandVolleySpeed;
				animation.CrossFade("LefthandVolley@ready",0.2f);
				PlayerMove.ResetPlayerAngle();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_LEFT_HAND_VOLLEY_HIT:
				animation["LefthandVolley@hit"].speed = leftHandVolleySpeed;
				animation.CrossFade("LefthandVolley@hit",0.2f);
				PlayerMove.ResetPlayerAngle();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_LEFT_BACKSPIN_READY:
				animation["BackhandBackspin@ready"].speed = leftHandBackspinSpeed;
				animation.CrossFade("BackhandBackspin@ready",0.1f);
				PlayerMove.ResetPlayerAngle();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_LEFT_BACKSPIN_HIT:
				animation["BackhandBackspin@hit"].speed = leftHandBackspinSpeed;
				animation.CrossFade("BackhandBackspin@hit",0.2f);
				PlayerMove.ResetPlayerAngle();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_RIGHT_BACKSPIN_READY:
				animation["ForehandBackspin@ready"].speed = rightHandBackspinSpeed;
				animation.CrossFade("ForehandBackspin@ready",0.2f);
				PlayerMove.ResetPlayerAngle();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_RIGHT_BACKSPIN_HIT:
				animation["ForehandBackspin@hit"].speed = rightHandBackspinSpeed;
				animation.CrossFade("ForehandBackspin@hit",0.2f);
				PlayerMove.ResetPlayerAngle();
				break;
				
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_MOVE_LEFT:
				animation["LeftMove"].speed = moveLeftSpeed;
				// Loop keeps the side step cycling until another state replaces it.
				animation["LeftMove"].wrapMode = WrapMode.Loop;
				animation.CrossFade("LeftMove",0.1f);
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_MOVE_RIGHT:
				animation["RightMove"].speed = moveRightSpeed;
				animation["RightMove"].wrapMode = WrapMode.Loop;
				animation.CrossFade("RightMove",0.1f);
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_WIN:
				animation["Win"].speed = winSpeed;
				animation.CrossFade("Win",0.1f);
				PlayerMove.ResetPlayerAngle();
				break;
			case PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_WINSCORES:
				animation["WinScores"].speed = winScoreSpeed;
				animation.CrossFade("WinScores",0.1f);
				PlayerMove.ResetPlayerAngle();
				break;
			}
		}
		else
		{
			// Stopping every clip first means the idle clip fades in from nothing rather than from
			// the interrupted stroke.
			animation.Stop();
			if(GameControl.isBoyPlaying)
			{
				animation.CrossFade("WaitMan",0.1f);
			}
			else
			{
				animation.CrossFade("idle",0.1f);
			}
			PlayerMove.ResetPlayerAngle();
		}
	}
	
	
	/// <summary>
	/// Runs until StopAllCoroutines cancels it. Each pass fades Bounce in, schedules the ball
	/// release at a fixed fraction of the clip, then waits the given time plus 0.1 s, the same as
	/// the fade length. With a 1.3 s clip, the release comes about 0.5 s in and a pass repeats
	/// every 1.4 s.
	/// </summary>
	IEnumerator StartBounce(float time)
	{
		while(true)
		{
			animation.CrossFade("Bounce",0.1f);
			StartCoroutine(addForce(0.3846154f*animation["Bounce"].length));
			yield return new WaitForSeconds(time + 0.1f);
		}
	}
	
	/// <summary>
	/// After the delay, swaps the ball held by the player for the physics ball and launches it.
	/// Velocity is zeroed before SetTennisBounce so no earlier motion adds to the bounce. It then
	/// schedules appear after 22/65 of the Bounce clip: about 0.44 s for a 1.3 s clip.
	/// </summary>
	IEnumerator addForce(float time)
	{
		float showFrame = 22.0f;
		yield return new WaitForSeconds(time);
		PlayerMove.objectTennis_player.active = false;
		GameControl.Tennis.gameObject.SetActive(true);
		GameControl.Tennis.rigidbody.useGravity = true;
		GameControl.Tennis.rigidbody.velocity = Vector3.zero;
		TennisScript.SetTennisBounce(PlayerMove.objectTennis_player.transform.position,GameControl.bounceForce);
		StartCoroutine(appear(showFrame/65.0f*animation["Bounce"].length));
	}
	
	/// <summary>
	/// Undoes addForce: shows the ball in hand again and parks the physics ball inactive, without
	/// gravity and at rest, ready for the next release.
	/// </summary>
	IEnumerator appear(float time)
	{
		yield return new WaitForSeconds(time);
		PlayerMove.objectTennis_player.active = true;
		GameControl.Tennis.gameObject.SetActive(false);
		GameControl.Tennis.rigidbody.useGravity = false;
		GameControl.Tennis.rigidbody.velocity = Vector3.zero;
		
	}
	
	/// <summary>
	/// StopAllCoroutines cancels every coroutine on this component, including a pending appear. The
	/// ball state is therefore reset here directly, or the physics ball could stay active with the
	/// hand ball hidden.
	/// </summary>
	void stopBounce()
	{
		StopAllCoroutines();
		GameControl.Tennis.gameObject.SetActive(false);
		GameControl.Tennis.rigidbody.useGravity = false;
		GameControl.Tennis.rigidbody.velocity = Vector3.zero;
		PlayerMove.objectTennis_player.active = true;
	}
	
	/// <summary>
	/// Stops every clip and every coroutine on this component, then fades to the idle clip chosen
	/// by isBoyPlaying, the same way the animationTrigger-false branch of PlayPlayerAnimation does.
	/// </summary>
	public void StopAllPlayerAnimation()
	{
		animation.Stop();
		StopAllCoroutines();
		if(GameControl.isBoyPlaying)
			{
				animation.CrossFade("WaitMan",0.1f);
			}
			else
			{
				animation.CrossFade("idle",0.1f);
			}
		PlayerMove.ResetPlayerAngle();
	}

}
