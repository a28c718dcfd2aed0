/*
 * Moves the player on court: it works out where to run to meet the ball, moves the transform there
 * frame by frame, then times the ready and hit animations and lets the player hit.
 * NewRunToTheBestPlaceToHitTennis and RunToResetPosition pick a target and a run mode, then hand
 * off to setRunToDestination. setRunToDestination picks a direction state, a velocity and a run
 * duration, saves the state and sets PLAYER_BEFORE_MOVE. Update then cancels pending coroutines,
 * resumes the saved state and translates until the duration ends; unless the run was a reset, it
 * then starts the hit coroutines. All state is static and shared with other classes, and
 * staticTransform must be set by Start before any static mover runs.
 */
using UnityEngine;
using System.Collections;

public class PlayerMove : MonoBehaviour {

	/// <summary>
	/// Update treats every value not named in its switch as running, so all TOWARDS_* states share
	/// its default branch; a new non-running state needs its own case there.
	/// </summary>
	public enum PlayerMoveState
	{
		PLAYER_NOT_MOVE,
		PLAYER_REACH_TENNIS,
		PLAYER_BEFORE_MOVE,
		PLAYER_GAME_OVER,
		PLAYER_TOWARDS_FORWARD,
		PLAYER_TOWARDS_BACKWARD,
		PLAYER_TOWARDS_LEFT,
		PLAYER_TOWARDS_RIGHT,
		PLAYER_TOWARDS_LEFT_FORWARD,
		PLAYER_TOWARDS_LEFT_BACKWARD,
		PLAYER_TOWARDS_RIGHT_BACKWARD,
		PLAYER_TOWARDS_RIGHT_FORWARD,
		PLAYER_TOWARDS_LETF_OR_RIGHT_OR_BACKWORD
	}
	
	/// <summary>
	/// Selects which ready/hit animation pair and which lead-time constants the coroutines use;
	/// NULL and RESET have no case in those switches, so they wait 0 and play nothing.
	/// </summary>
	public enum PlayerRunMode
	{
		PLAYER_MODE_NULL,
		PLAYER_MODE_RESET,
		PLAYER_MODE_RIGHT_HAND_BLOCK,
		PLAYER_MODE_LEFT_HAND_BLOCK,
		PLAYER_MODE_HIGH_PRESSURE_HIGH,
		PLAYER_MODE_HIGH_PRESSURE_LOW,
		PLAYER_MODE_LEFT_HAND_AFTER_LAND,
		PLAYER_MODE_RIGHT_HAND_AFTER_LAND,
		PLAYER_MODE_DOUBLE_LEFT_HAND_AFTER_LAND,
		PLAYER_MODE_DOUBLE_RIGHT_HAND_AFTER_LAND,
		PLAYER_MODE_LEFT_HAND_VOLLEY,
		PLAYER_MODE_RIGHT_HAND_VOLLEY,
		PLAYER_MODE_LEFT_HAND_BACKSPIN,
		PLAYER_MODE_RIGHT_HAND_BACKSPIN
		
	}
	
	
	
	/// <summary>
	/// Offsets from the player's origin to the contact point for each stroke;
	/// NewRunToTheBestPlaceToHitTennis subtracts one from the ball contact point and drops y, so
	/// the body's run target is shifted sideways by the stroke's x.
	/// </summary>
	public struct RPsituate{
		public Vector3 highPressureHigh;
		public Vector3 highPressureLow;
		public Vector3 backhandHighBlock;
		public Vector3 backhandLowAfterLand;
		public Vector3 forehandHighBlock;
		public Vector3 forehandLowAfterLand;
		
		public Vector3 lefthandVolley;
		public Vector3 rightVolley;
	}
	
	/// <summary>
	/// Filled in Start; until then every offset is zero.
	/// </summary>
	public static RPsituate playerSituate;
	
	/// <summary>
	/// Looked up by tag and deactivated in Start.
	/// </summary>
	public static GameObject objectTennis_player=null;
	public static float srcRunSpeed = 4.8f;
	/// <summary>
	/// Base run speed in units per second, raised per run in setRunToDestination; also used by
	/// NewRunToTheBestPlaceToHitTennis to estimate run time for the one- or two-handed choice.
	/// </summary>
	public static float runSpeed = 4.8f;

	/// <summary>
	/// Bonuses added to runSpeed in setRunToDestination: smashes and volleys only on non-reset
	/// runs, the net bonus for blocks near the net or for reset runs whose stand position is close
	/// to the net.
	/// </summary>
	public static float highPressureAddspeed = 0.8f;
	public static float velloyAddspeed = 0.3f;
	public static float runToNetAddspeed = 0.6f;

	public static float currentRunspeed = 0.0f;
	/// <summary>
	/// Horizontal speed components computed in setRunToDestination before their signs are applied
	/// through the direction vectors.
	/// </summary>
	public static float Xspeed = 0.0f;
	public static float Zspeed = 0.0f;
	/// <summary>
	/// Fixed speeds that ignore the bonuses: runLeftOrRightSpeed for short sidesteps, runBackSpeed
	/// for any backward run.
	/// </summary>
	public static float runLeftOrRightSpeed = 3.5f;
	public static float runBackSpeed = 4.0f;
	public static float walkSpeed = 1.3f;
	/// <summary>
	/// The player faces -z by default, so forward is -z and left is +x; the diagonals have length
	/// √2, but only their component signs are used, multiplied by Xspeed and Zspeed, so diagonal
	/// speed still equals the computed velocity.
	/// </summary>
	public static Vector3 towardsForward = -Vector3.forward;
	public static Vector3 towardsBackward = Vector3.forward;
	public static Vector3 towardsLeft = -Vector3.left;
	public static Vector3 towardsRight = Vector3.left;
	public static Vector3 towardsRightForward = new Vector3(-1,0,-1);
	public static Vector3 towardsRightBackward = new Vector3(-1,0,1);
	public static Vector3 towardsLeftForward = new Vector3(1,0,-1);
	public static Vector3 towardsLeftBackward = new Vector3(1,0,1);

	/// <summary>
	/// World-space displacement per second that Update applies while a running state is active.
	/// </summary>
	public static Vector3 realVelocity = Vector3.zero;
	/// <summary>
	/// Elapsed and planned run time; Update ends the run on the first frame where runtime reaches
	/// allRuntime.
	/// </summary>
	private static float runtime = 0.0f;
	private static float allRuntime = 0.0f;

	/// <summary>
	/// Set by setWaitTimeAndStart as the seconds until the ball reaches PlayerRunToDestination.z;
	/// the coroutines subtract each stroke's animation lead time from it.
	/// </summary>
	public static float waitTimeConst = 0.0f;//在此次击球中需要等待的确切时间

	/// <summary>
	/// If the ball needs more than this many seconds beyond the player's run time, the after-land
	/// stroke becomes two-handed.
	/// </summary>
	public static float useDoubleLeftHandsTime = 0.35f;
	public static float useDoubleRightHandsTime = 0.35f;

	/// <summary>
	/// Last run target with y forced to 0; its z is the line setWaitTimeAndStart times the ball to.
	/// </summary>
	public static Vector3 PlayerRunToDestination = Vector3.zero;
	public static Vector3 TennisReachPosition = Vector3.zero;//球员应该去接球的位置
	
	/// <summary>
	/// Drives Update; savePlayerCurrentMoveState carries the real running state across the
	/// one-frame PLAYER_BEFORE_MOVE step.
	/// </summary>
	public static PlayerMoveState playerCurrentMoveState = PlayerMoveState.PLAYER_NOT_MOVE;
	public static PlayerMoveState savePlayerCurrentMoveState = PlayerMoveState.PLAYER_NOT_MOVE;
	public static PlayerRunMode playerCurrentRunMode = PlayerRunMode.PLAYER_MODE_NULL;

	/// <summary>
	/// Consumed and cleared by SetPlayerAroundAngle, which turns it into an absolute yaw on top of
	/// resetAngle.
	/// </summary>
	public static float aroundAngle = 0.0f;//球员默认面朝向-z,原地旋转角度
	public static float resetAngle = 180.0f;//球员重置时的角度
	public static float serveAngle = 195.0f;//发球时的角度

	/// <summary>
	/// Two-phase reach motion: jumpVelocity for jumpTime seconds, then loadVelocity for loadTime
	/// seconds; loadVelocity is the reversed jump displacement, so the player ends where it
	/// started.
	/// </summary>
	public static Vector3 jumpVelocity = Vector3.zero;
	public static Vector3 loadVelocity = Vector3.zero;

	public static float reachRunTime = 0.0f;
	public static float jumpTime = 0.0f;
	public static float loadTime = 0.0f;


	/// <summary>
	/// setRunToDestination raises any destination z below this up to it; a static initializer reads
	/// TennisSpace once, when the class initializes.
	/// </summary>
	private static float closetPosition = TennisSpace.closetHitZPosition_player;//球员跑向某点所在位置的z最小值

	public static bool touchNetReviewHitAnimation = false;
	
	// Use this for initialization
	void Start () {
		// Stroke offsets, e.g. a forehand after-land contact 0.8 units toward -x and 1.3 up from
		// the player's origin.
		playerSituate.highPressureHigh = new Vector3(0.2f,3.3f,0);
		playerSituate.highPressureLow = new Vector3(-0.2f,2.6f,0);
		playerSituate.backhandHighBlock = new Vector3(1f,1.5f,0);
		playerSituate.backhandLowAfterLand = new Vector3(1.2f,1.3f,0);
		playerSituate.forehandHighBlock = new Vector3(-1f,1.6f,0);
		playerSituate.forehandLowAfterLand = new Vector3(-0.8f,1.3f,0);
		playerSituate.lefthandVolley = new Vector3(1f,1.3f,0);
		playerSituate.rightVolley = new Vector3(-1.05f,1.3f,0);

		// Static methods move and rotate through this alias, so they fail until Start has run;
		// with several instances the last Start wins.
		staticTransform = transform;
		// Needs an object tagged tennis_Player in the scene; FindWithTag returns null otherwise
		// and the next line throws.
		objectTennis_player = GameObject.FindWithTag("tennis_Player");
		objectTennis_player.active = false;
	}
	/// <summary>
	/// Static alias of this component's transform, shared by all static members.
	/// </summary>
	public static Transform staticTransform;
	
	// Update is called once per frame
	void Update () {
		// One state machine step per frame; only the reach, hand-off, game-over and running states
		// do work.
		switch (playerCurrentMoveState)
		{
		case PlayerMoveState.PLAYER_NOT_MOVE:
			break;
		// Reach phase: up to jumpTime moves by jumpVelocity, up to jumpTime+loadTime moves back by
		// loadVelocity, then it ends; e.g. jumpTime 0.3 and loadTime 0.5 give an outbound 0.3 s, a
		// return until 0.8 s, and the end on the first frame after 0.8 s.
		case PlayerMoveState.PLAYER_REACH_TENNIS:
			reachRunTime+=Time.deltaTime;
			if(reachRunTime<jumpTime)
			{
				staticTransform.Translate(jumpVelocity * Time.deltaTime,Space.World);
			}
			else if(reachRunTime<loadTime+jumpTime)
			{
				staticTransform.Translate(loadVelocity * Time.deltaTime,Space.World);
			}
			else
			{
				// Frame-sized steps do not cancel exactly, so height is snapped back to the
				// ground.
				if(staticTransform.position.y!=0)
				{
					staticTransform.position = new Vector3(staticTransform.position.x,
					                                       0,staticTransform.position.z);
				}
				PlayerAnimationController.PlayPlayerAnimation(
					PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_TO_IDLE);
				playerCurrentMoveState = PlayerMoveState.PLAYER_NOT_MOVE;
				// Passes the world origin as the opponent's expected hit position, so the side
				// choice compares x 0 with TennisSpace.middleMiddle.x; the run it starts replaces
				// the NOT_MOVE state set just above.
				RunToResetPosition(Vector3.zero,transform.position);
				reachRunTime = 0;
			}
			break;
		// One-frame hand-off: pending ready, hit and enable coroutines from the previous run are
		// cancelled, so a new run order aborts a pending swing, then the saved running state
		// resumes.
		case PlayerMoveState.PLAYER_BEFORE_MOVE:
			StopAllCoroutines();
			playerCurrentMoveState = savePlayerCurrentMoveState;
			break;
		// stopMove is static and cannot stop coroutines, so the cancellation happens here on the
		// next frame.
		case PlayerMoveState.PLAYER_GAME_OVER:
			StopAllCoroutines();
			playerCurrentMoveState = PlayerMoveState.PLAYER_NOT_MOVE;
			break;
		// Any TOWARDS_* state: move first, then check time, so the last frame can overshoot by up
		// to one frame's step.
		default:
			runtime+=Time.deltaTime;
			staticTransform.Translate(realVelocity * Time.deltaTime,Space.World);
			// On arrival all run bookkeeping is cleared and the body is turned back to resetAngle
			// before any hit animation starts.
			if(runtime>=allRuntime)
			{
				runtime = 0.0f;
				allRuntime = 0.0f;
				realVelocity = new Vector3(0,0,0);
				playerCurrentMoveState = PlayerMoveState.PLAYER_NOT_MOVE;
				PlayerAnimationController.StopAllPlayerAnimation();
				ResetPlayerAngle();
				// Only runs toward a hit schedule a swing; reset runs just stop.
				if(playerCurrentRunMode!=PlayerRunMode.PLAYER_MODE_RESET)
				{
					// Must come first: StartCoroutine runs each coroutine up to its first yield at
					// once, and both animation coroutines read waitTimeConst there.
					setWaitTimeAndStart();

					StartCoroutine(PlayReadyToHitAnimation());
					StartCoroutine(PlayHitAnimation());
					
					// Player.actionTime is only waited on for after-land and block hits; other
					// methods enable hitting during this call.
					StartCoroutine(LetPlayerHitTennis(Player.actionTime));

				}
			}
			break;
		}

		
	}
	
	/// <summary>
	/// Builds one run: it chooses a speed, clamps z, sorts the horizontal offset into a direction
	/// state, and derives realVelocity and allRuntime; it ends by starting the animation, turning
	/// the body and handing off through PLAYER_BEFORE_MOVE.
	/// </summary>
	public static void setRunToDestination(Vector3 srcPostion,Vector3 desPosition)
	{

		// Tests the destination's own distance from the world origin in 3D, not the run length;
		// such targets leave every state untouched.
		if(desPosition.magnitude < 1)
		{
			return;
		}

		// Example: base 4.8; a non-reset smash gives 5.6, a non-reset volley 5.1, a block near the
		// net 5.4, a reset run to a close-net stand 5.4.
		float velocity = runSpeed;

		if(TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_HIGH_PRESSURE_LOW
		   || TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH)
		{
			if (playerCurrentRunMode != PlayerRunMode.PLAYER_MODE_RESET)
			{
				velocity+=highPressureAddspeed;
			}
		}

		if(TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_VOLLEY)
		{
			if(playerCurrentRunMode != PlayerRunMode.PLAYER_MODE_RESET)
			{
				velocity+=velloyAddspeed;
			}
		}

		// For reset runs the net bonus depends on the stand position RunToResetPosition has just
		// written.
		if(playerCurrentRunMode == PlayerRunMode.PLAYER_MODE_RESET)
		{
			if(TennisSpace.playerCurrentStandPosition 
			   == TennisSpace.PlayerStandPosition.PLAYER_STAND_CLOSE_NET_USE_VOLLEY_OR_BLOCK_OR_AFTER_LAND)
			{
				velocity+=runToNetAddspeed;
			}
		}
		else
		{
			if((TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_BLOCK)
			   && (TennisSpace.playerCurrentStandPosition 
			   == TennisSpace.PlayerStandPosition.PLAYER_STAND_CLOSE_NET_USE_VOLLEY_OR_BLOCK_OR_AFTER_LAND))
			{
				velocity+=runToNetAddspeed;
			}
		}


		// Clamping happens before the direction is taken, so a clamped target shortens or reverses
		// the z run.
		if(desPosition.z < closetPosition)
		{
			desPosition.z = closetPosition;
		}


		// Per-run values are cleared so branches that set only some components start from zero.
		aroundAngle = 0;

		runtime = 0.0f;
		realVelocity = Vector3.zero;

		Vector3 direction = desPosition-srcPostion;
		direction.y = 0;
		// Under 0.4 units no movement happens: a zero-velocity 0.06 s "run" reaches Update's
		// arrival logic almost at once; it returns before the PLAYER_BEFORE_MOVE hand-off, so
		// Update goes straight to the running branch.
		if(direction.magnitude < 0.4f)
		{

			allRuntime = 0.06f;
			playerCurrentMoveState = PlayerMoveState.PLAYER_TOWARDS_FORWARD;
			PlayerRunToDestination = desPosition;
			PlayerRunToDestination.y = 0;
			PlayerAnimationController.StopAllPlayerAnimation();
			SetPlayerAroundAngle();

			return;
		}


		// Nearly straight in z (|dx| below 0.3): forward uses the boosted speed, backward always
		// uses runBackSpeed.
		if(Mathf.Abs(direction.x)<0.3f)
		{
			Xspeed = 0.0f;
			Zspeed = velocity;
			if (direction.z < 0){

				aroundAngle = 0;
				playerCurrentMoveState = PlayerMoveState.PLAYER_TOWARDS_FORWARD;
				realVelocity = Zspeed * towardsForward;
			}
			else
			{
				aroundAngle = 0;
				playerCurrentMoveState = PlayerMoveState.PLAYER_TOWARDS_BACKWARD;
				realVelocity = runBackSpeed * towardsBackward;

				// x speed is scaled so both axes finish together: dx 0.2, dz 2, vz 4 give vx
				// 0.2/(2/4) = 0.4, and both take 0.5 s.
				if(direction.z>0.1f)
				{
					realVelocity.x=direction.x/(direction.z/realVelocity.z);
				}

			}
		}
		else
		{
			// Steep backward runs (|dz/dx| above 2 with dz positive) also use runBackSpeed, with x
			// scaled to finish together with z.
			if((direction.z/direction.x>2||direction.z/direction.x<-2) && direction.z>0)
			{
				aroundAngle = 0;
				playerCurrentMoveState = PlayerMoveState.PLAYER_TOWARDS_BACKWARD;
				realVelocity = runBackSpeed * towardsBackward;
				realVelocity.x=direction.x/(direction.z/realVelocity.z);
			}
			else if(Mathf.Abs(direction.z)<0.3f)
			{
				// Mostly sideways (|dz| below 0.3): beyond TennisSpace.toRunNotMove the body turns
				// 90° and runs at the boosted speed, otherwise it sidesteps at runLeftOrRightSpeed
				// without turning.
				Zspeed = 0.0f;
				Xspeed = velocity;
				if(direction.x<0)
				{
					// towardsRight is -x, so vx is -velocity; dx -2 and vx -4.8 give 0.417 s, and
					// dz 0.2 then gives vz 0.48, so z ends at the same moment.
					if(Mathf.Abs(direction.x) > TennisSpace.toRunNotMove)
					{
						aroundAngle = 90;
						playerCurrentMoveState = PlayerMoveState.PLAYER_TOWARDS_LETF_OR_RIGHT_OR_BACKWORD;
						realVelocity = Xspeed * towardsRight;
						realVelocity.z = direction.z/(direction.x/realVelocity.x);
					}
					else
					{
						playerCurrentMoveState = PlayerMoveState.PLAYER_TOWARDS_RIGHT;
						realVelocity = runLeftOrRightSpeed * towardsRight;
						realVelocity.z = direction.z/(direction.x/realVelocity.x);
					}
				}
				else{
					if(Mathf.Abs(direction.x) > TennisSpace.toRunNotMove)
					{
						aroundAngle = -90;
						playerCurrentMoveState = PlayerMoveState.PLAYER_TOWARDS_LETF_OR_RIGHT_OR_BACKWORD;
						realVelocity = Xspeed * towardsLeft;
						realVelocity.z = direction.z/(direction.x/realVelocity.x);
					}
					else
					{
						playerCurrentMoveState = PlayerMoveState.PLAYER_TOWARDS_LEFT;
						realVelocity = runLeftOrRightSpeed * towardsLeft;
						realVelocity.z = direction.z/(direction.x/realVelocity.x);
					}
				}
			}
			else
			{
				// General diagonal; 57.29578 turns radians into degrees. Example dx 1, dz -1:
				// atan(-1) is -45°, so aroundAngle is 45 - 90 = -45.
				if(direction.x>0)
				{
					aroundAngle = -57.29578f*Mathf.Atan((direction.z/direction.x))-90;
				}
				else
				{
					aroundAngle = 90-57.29578f*Mathf.Atan((direction.z/direction.x));
				}
				// Speed is split by the angle's magnitude and the signs come from the diagonal
				// vectors: dx 1, dz -1 at 4.8 give LEFT_FORWARD with vx +3.39 and vz -3.39.
				float Yangle = Mathf.Atan(Mathf.Abs(direction.z/direction.x));
				Xspeed=velocity*Mathf.Cos(Yangle);
				Zspeed=velocity*Mathf.Sin(Yangle);
				if(direction.z<0)
				{
					if(direction.x<0)
					{
						playerCurrentMoveState = PlayerMoveState.PLAYER_TOWARDS_RIGHT_FORWARD;
						realVelocity.x = Xspeed * towardsRightForward.x;
						realVelocity.z = Zspeed * towardsRightForward.z;
					}
					else
					{
						playerCurrentMoveState = PlayerMoveState.PLAYER_TOWARDS_LEFT_FORWARD;
						realVelocity.x = Xspeed * towardsLeftForward.x;
						realVelocity.z = Zspeed * towardsLeftForward.z;
					}
				}
				else
				{
					if(direction.x<0)
					{
						playerCurrentMoveState = PlayerMoveState.PLAYER_TOWARDS_RIGHT_BACKWARD;
						realVelocity.x = Xspeed * towardsRightBackward.x;
						realVelocity.z = Zspeed * towardsRightBackward.z;
					}
					else
					{
						playerCurrentMoveState = PlayerMoveState.PLAYER_TOWARDS_LEFT_BACKWARD;
						realVelocity.x = Xspeed * towardsLeftBackward.x;
						realVelocity.z = Zspeed * towardsLeftBackward.z;
					}
				}
			}
		}

		// Run length over speed, e.g. 3 units at 4.8 gives 0.625 s; the side branches scale one
		// axis so this matches both axes.
		allRuntime = direction.magnitude/realVelocity.magnitude;

		PlayerRunToDestination = desPosition;
		PlayerRunToDestination.y = 0;

		PlayerAnimationController.StopAllPlayerAnimation();
		
		// Outside 0 to 8 seconds the move still runs, but no run animation is started here.
		if(allRuntime > 0 && allRuntime < 8)
		{
			// Sidesteps get sidestep animations, backward runs the run-back clip, and every other
			// state, turned sideways runs included, gets the generic run.
			switch (playerCurrentMoveState)
			{
			case PlayerMoveState.PLAYER_TOWARDS_BACKWARD:
				PlayerAnimationController.PlayPlayerAnimation(
					PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_RUN_BACK);
				break;
			case PlayerMoveState.PLAYER_TOWARDS_LEFT:
				PlayerAnimationController.PlayPlayerAnimation(
					PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_MOVE_LEFT);
				break;
			case PlayerMoveState.PLAYER_TOWARDS_RIGHT:
				PlayerAnimationController.PlayPlayerAnimation(
					PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_MOVE_RIGHT);
				break;
			default:
				// Only a non-reset smash run gets the quick run cycle; every other path uses the
				// slow one.
				PlayerAnimationControl.runspeed = PlayerAnimationControl.runSlow;
				if(TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_HIGH_PRESSURE_LOW
				   || TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH)
				{
					if (playerCurrentRunMode != PlayerRunMode.PLAYER_MODE_RESET)
					{
						PlayerAnimationControl.runspeed = PlayerAnimationControl.runQuick;
					}
					else
					{
						PlayerAnimationControl.runspeed = PlayerAnimationControl.runSlow;
					}
				}
				else
				{
					PlayerAnimationControl.runspeed = PlayerAnimationControl.runSlow;
				}
				PlayerAnimationController.PlayPlayerAnimation(
					PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_RUN);
				break;
				
			}
		}
		// Turns the body to face the run, then parks the real state so Update cancels old
		// coroutines before moving.
		SetPlayerAroundAngle();
		savePlayerCurrentMoveState = playerCurrentMoveState;
		playerCurrentMoveState = PlayerMoveState.PLAYER_BEFORE_MOVE;
	}

	/// <summary>
	/// desPosition is the ball contact point; the player's x relative to it picks backhand or
	/// left-hand offsets when the player is at smaller x, forehand or right otherwise; the hit
	/// method picks the offset and run mode, and the adjusted target goes to setRunToDestination.
	/// </summary>
	public static void NewRunToTheBestPlaceToHitTennis(Vector3 startPosition, Vector3 desPosition,Vector3 tennisVelocity)
	{
		float velocity = runSpeed;

		Vector3 rundes = desPosition;
		// The unshifted contact point is kept while the run target gets offset.
		TennisReachPosition = desPosition;

		switch(TennisScript.playerCurrentHitMethod)
		{
		case TennisScript.playerHitMethod.PLAYER_HIT_METHOD_AFTER_LAND:
			//跑动方向不同，判断左手击球，右手击球，双手击球标志不同
			//以已知可击球区域时间与实际用时作为判断单双手击球的标志
			if(GameLogic.player.position.x<rundes.x){
				// Subtracting the contact offset puts the hand, not the body, at the ball, e.g. a
				// backhand run ends 1.2 units toward -x of the contact x.
				rundes = desPosition - playerSituate.backhandLowAfterLand;
				rundes.y = 0;
				// Ball 12 units from the target z at 10 units/s takes 1.2 s; a 2.4-unit run at 4.8
				// takes 0.5 s; the 0.7 s margin exceeds 0.35, so a two-handed stroke is chosen.
				float tennisCantRunTime = Mathf.Abs((GameControl.Tennis.position.z-rundes.z)/tennisVelocity.z);
				float playerActualRunTime = (rundes-startPosition).magnitude/velocity;

				if(tennisCantRunTime - playerActualRunTime > useDoubleLeftHandsTime)
				{
					playerCurrentRunMode = PlayerRunMode.PLAYER_MODE_DOUBLE_LEFT_HAND_AFTER_LAND;

				}
				else
				{
					playerCurrentRunMode = PlayerRunMode.PLAYER_MODE_LEFT_HAND_AFTER_LAND;

				}
			}
			else{

				rundes = desPosition - playerSituate.forehandLowAfterLand;
				rundes.y = 0;
				float tennisCantRunTime = Mathf.Abs((GameControl.Tennis.position.z-rundes.z)/tennisVelocity.z);
				float playerActualRunTime = (rundes-startPosition).magnitude/velocity;
			
				if(tennisCantRunTime - playerActualRunTime > useDoubleRightHandsTime)
				{
					playerCurrentRunMode = PlayerRunMode.PLAYER_MODE_DOUBLE_RIGHT_HAND_AFTER_LAND;

				}
				else
				{
					playerCurrentRunMode = PlayerRunMode.PLAYER_MODE_RIGHT_HAND_AFTER_LAND;

				}	
			}
			break;
		case TennisScript.playerHitMethod.PLAYER_HIT_METHOD_BLOCK:
			if(GameLogic.player.position.x<rundes.x){
				rundes = desPosition - playerSituate.backhandHighBlock;
				rundes.y = 0;
				playerCurrentRunMode = PlayerRunMode.PLAYER_MODE_LEFT_HAND_BLOCK;
			}
			else{
				rundes = desPosition - playerSituate.forehandHighBlock;
				rundes.y = 0;
				playerCurrentRunMode = PlayerRunMode.PLAYER_MODE_RIGHT_HAND_BLOCK;
			}
			break;
		case TennisScript.playerHitMethod.PLAYER_HIT_METHOD_VOLLEY:
			if(GameLogic.player.position.x<rundes.x){
				rundes = desPosition - playerSituate.lefthandVolley;
				rundes.y = 0;
				playerCurrentRunMode = PlayerRunMode.PLAYER_MODE_LEFT_HAND_VOLLEY;
			}
			else{
				rundes = desPosition - playerSituate.rightVolley;
				rundes.y = 0;
				playerCurrentRunMode = PlayerRunMode.PLAYER_MODE_RIGHT_HAND_VOLLEY;
			}
			break;
		case TennisScript.playerHitMethod.PLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH:
			rundes = desPosition - playerSituate.highPressureHigh;
			rundes.y = 0;
			playerCurrentRunMode = PlayerRunMode.PLAYER_MODE_HIGH_PRESSURE_HIGH;
			break;
		case TennisScript.playerHitMethod.PLAYER_HIT_METHOD_HIGH_PRESSURE_LOW:
			rundes = desPosition - playerSituate.highPressureLow;
			rundes.y = 0;
			playerCurrentRunMode = PlayerRunMode.PLAYER_MODE_HIGH_PRESSURE_LOW;
			break;
		// Any other hit method runs straight to the contact point as a reset, so no hit is
		// scheduled on arrival.
		default:
			rundes = desPosition;
			playerCurrentRunMode = PlayerRunMode.PLAYER_MODE_RESET;
			break;
		}

		// In training mode with tranningNum above 0, every after-land stroke, one- or two-handed,
		// becomes the backspin stroke of the same side.
		if(GameRule.currentGameMode == GameRule.GameMode.TRANNING
		   && GroundCollisionPlane001.tranningNum>0)
		{
			if(playerCurrentRunMode == PlayerRunMode.PLAYER_MODE_DOUBLE_LEFT_HAND_AFTER_LAND
			   ||playerCurrentRunMode == PlayerRunMode.PLAYER_MODE_LEFT_HAND_AFTER_LAND)
			{
				playerCurrentRunMode = PlayerRunMode.PLAYER_MODE_LEFT_HAND_BACKSPIN;
			}
			if(playerCurrentRunMode == PlayerRunMode.PLAYER_MODE_DOUBLE_RIGHT_HAND_AFTER_LAND
			   ||playerCurrentRunMode == PlayerRunMode.PLAYER_MODE_RIGHT_HAND_AFTER_LAND)
			{
				playerCurrentRunMode = PlayerRunMode.PLAYER_MODE_RIGHT_HAND_BACKSPIN;
			}
		}

		// The run-time estimate above used runSpeed unboosted, which matches setRunToDestination
		// adding no bonus to after-land runs.
		setRunToDestination(startPosition,rundes);

	}

	/// <summary>
	/// Picks a waiting spot from the opponent's expected hit position: x may move to a side
	/// position, the z band sets TennisSpace.playerCurrentStandPosition and may snap to the bottom
	/// or net spot, and a serve forces centre x; the run always uses RESET mode.
	/// </summary>
	public static void RunToResetPosition(Vector3 AIBestHitPosition,Vector3 srcPosition)
	{
		// Starts from the current position, so z and anything not changed below stay as they are.
		Vector3 resetDestination = srcPosition;
		float mid = TennisSpace.middleMiddle.x;
		
		//As we wish player at the left position wait the tennis,we run to (mid+x,_,double_far_away)
		//As we wish player at the right position wait the tennis,we run to (mid-x,_,double_far_away)
		//x's arrange is [leftFirstPosition,rightFirstPosition],we need a chose
		//distance: run_from[by leftFirstPosition] to [mid+x]->left_most
		//distance_2: run_from[by rightFirstPosition] to [mid-x]->left_most
		
		//double_far_away = playerRunToBottomZ,the player can run to a line close to bottom
		//we have point_close to bottom,can run to (_,_,playerAfterLandZ) if AI shot back to close bottom part
		if(srcPosition.x<=TennisSpace.leftFirstPosition
		   &&srcPosition.x>=TennisSpace.rightFirstPosition)
		{
			//at mid left or mid right
			if(srcPosition.x>mid)
			{
				//player on right place
				if(AIBestHitPosition.x>mid)
				{
					//from middle right to wait right
					resetDestination.x = TennisSpace.rightRunToPosition;
				}
				else
				{
					//do nothing if player at middle right and wish at middile left
				}
			}
			else
			{
				//player on left place
				if(AIBestHitPosition.x<mid)
				{
					//from middle left to wait left
					resetDestination.x = TennisSpace.leftRunToPosition;
				}
			}
		}
		else
		{
			//player not at mid left nor mid right;may be middle ,may be right wrong.
			if(AIBestHitPosition.x>mid)
			{
				// Outside the middle band the player always moves to the side matching the
				// opponent's expected x.
				resetDestination.x = TennisSpace.rightRunToPosition;
			}
			else
			{
				resetDestination.x = TennisSpace.leftRunToPosition;
			}
		}
		
		
		// Bands are tested from far to near and the first match wins, so reordering them changes
		// which stand position applies.
		if(resetDestination.z > TennisSpace.playerRunToBottomZ)
		{
			resetDestination.z = TennisSpace.PlayerBottomPosition.z;
			TennisSpace.playerCurrentStandPosition = TennisSpace.PlayerStandPosition.PLAYER_STAND_BOTTOM_USE_AFTER_LAND;
		}
		else if(resetDestination.z >= TennisSpace.playerAfterLandZ)
		{
			TennisSpace.playerCurrentStandPosition = TennisSpace.PlayerStandPosition.PLAYER_STAND_BOTTOM_USE_AFTER_LAND;
		}
		else if(resetDestination.z >= TennisSpace.playerAfterLandOrVolleyZ1)
		{
			TennisSpace.playerCurrentStandPosition 
					= TennisSpace.PlayerStandPosition.PLAYER_STAND_CLOSE_BOTTOM_USE_AFTER_LAND_OR_VOLLEY;
		}
		else if(resetDestination.z >= TennisSpace.playerAfterLandOrVolleyZ2)
		{
			// In this band a backspin shot or a volley sends the player forward to the net spot.
			if(Player.currentMethod==TennisScript.TennisFlyPattern.HIT_BACKSPIN
			   || TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_VOLLEY)
			{
				resetDestination.x = TennisSpace.PlayerCloseNetPosition.x;
				resetDestination.z = TennisSpace.PlayerCloseNetPosition.z;

				TennisSpace.playerCurrentStandPosition 
					= TennisSpace.PlayerStandPosition.PLAYER_STAND_CLOSE_NET_USE_VOLLEY_OR_BLOCK_OR_AFTER_LAND;
			}
			else
			{
				TennisSpace.playerCurrentStandPosition 
					= TennisSpace.PlayerStandPosition.PLAYER_STAND_FAR_FROM_BOTTOM_USE_VOLLEY_OR_AFTER_LAND;
			}
		}
		else if(resetDestination.z >= TennisSpace.playerVolleyZ)
			//优化当被打得左右横跑时的接球位置
		{
			TennisSpace.playerCurrentStandPosition 
				= TennisSpace.PlayerStandPosition.PLAYER_STAND_CLOSE_NET_USE_VOLLEY_OR_BLOCK_OR_AFTER_LAND;


			// The left side mirrors the net x about the centre: centre 0 and net x 1.5 give -1.5.
			if(AIBestHitPosition.x > TennisSpace.middleMiddle.x)
			{
				resetDestination.x = TennisSpace.PlayerCloseNetPosition.x;
			}
			else
			{
				resetDestination.x = TennisSpace.middleMiddle.x - (TennisSpace.PlayerCloseNetPosition.x - TennisSpace.middleMiddle.x);
			}

			resetDestination.z = TennisSpace.PlayerCloseNetPosition.z;
		}
		else if(resetDestination.z >= TennisSpace.PlayerCloseNetPosition.z)
		{
			// Between the net spot and the volley line the player moves to the net spot on the
			// opponent's side, set for blocks only.
			if(AIBestHitPosition.x > TennisSpace.middleMiddle.x)
			{
				resetDestination.x = TennisSpace.PlayerCloseNetPosition.x;
			}
			else
			{
				resetDestination.x = TennisSpace.middleMiddle.x - (TennisSpace.PlayerCloseNetPosition.x - TennisSpace.middleMiddle.x);
			}

			resetDestination.z = TennisSpace.PlayerCloseNetPosition.z;

			TennisSpace.playerCurrentStandPosition = TennisSpace.PlayerStandPosition.PLAYER_STAND_CLOSE_NET_USE_BLOCK;
		}
		else
		{
			// Nearer than the net spot the player stays put and blocks.
			TennisSpace.playerCurrentStandPosition = TennisSpace.PlayerStandPosition.PLAYER_STAND_CLOSE_NET_USE_BLOCK;
		}



		// After the player's own serve the x is overridden to centre, whatever the band chose.
		if(TennisState.currentState == TennisState.state.TENNIS_STATE_PLAYER_HAS_SERVE)
		{
			resetDestination.x = TennisSpace.middleMiddle.x;
		}

		// Must be set before the call so setRunToDestination applies reset speed rules and Update
		// skips the swing on arrival.
		playerCurrentRunMode = PlayerRunMode.PLAYER_MODE_RESET;
		setRunToDestination(srcPosition,resetDestination);
	}

	//当发球时，玩家球拍高度将要等于球的高度的时候调用，让玩家跳跃
	//从玩家球拍当前所在位置，到当球的高度等于球拍的高度时之间
	//球拍的位置就是t验证时的球员头部中心位置，从下面计算

	public static void LetPlayerReachTennisWhenServe()
	{
		// The head point uses a fixed absolute height of 2.8, not an offset from the player's y.
		Vector3 playerHead = GameLogic.player.transform.position;
		playerHead.y = 2.8f;

		// Predicts where the ball will be after the jump animation's duration; the jump only
		// happens if that point is above serveLowestHigh.
		Vector3 tennisReachPosition = 
			PhysicsCalculate.GetThePositionWithTimeAndVelocity(
				GameControl.Tennis.velocity,
				GameControl.Tennis.position,
				PlayerAnimationControl.jumpTime);

		if(TennisSpace.game_hit_fail_high.serveLowestHigh < tennisReachPosition.y)
		{

			jumpTime = PlayerAnimationControl.jumpTime;
			loadTime = PlayerAnimationControl.loadTime;

			// The whole body moves by the head-to-ball displacement during jumpTime, then returns
			// along the reverse during loadTime.
			Vector3 directionJump = tennisReachPosition - playerHead;

			jumpVelocity = directionJump / jumpTime;

			directionJump =  - directionJump;

			loadVelocity = directionJump / loadTime;

			playerCurrentMoveState = PlayerMoveState.PLAYER_REACH_TENNIS;
			reachRunTime = 0;
		}

	}

	/// <summary>
	/// Smash reach: skipped while the ball is more than 0.2 above highPressurePassNetHigh;
	/// otherwise it moves the smash contact point, the player plus highPressureHigh, to the
	/// predicted ball over the reach time, then back.
	/// </summary>
	public static void LetPlayerReachTennisWhenHitHighPressure()
	{
		if(GameControl.Tennis.position.y > TennisSpace.game_hit_fail_high.highPressurePassNetHigh+0.2f)
		{
			return;
		}

		Vector3 playerHand = GameLogic.player.transform.position+playerSituate.highPressureHigh;

		Vector3 tennisReachPosition = 
			PhysicsCalculate.GetThePositionWithTimeAndVelocity(
				GameControl.Tennis.velocity,
				GameControl.Tennis.position,
				PlayerAnimationControl.highPressureReachHitTime);

		// Only jumps if the ball will still be above highPressureLowest at the reach time.
		if(TennisSpace.game_hit_fail_high.highPressureLowest < tennisReachPosition.y)
		{
			
			jumpTime = PlayerAnimationControl.highPressureReachHitTime;
			loadTime = PlayerAnimationControl.highPressureAfterHitTime;
			
			Vector3 directionJump = tennisReachPosition - playerHand;
			
			jumpVelocity = directionJump / jumpTime;
			
			directionJump =  - directionJump;
			
			loadVelocity = directionJump / loadTime;
			
			playerCurrentMoveState = PlayerMoveState.PLAYER_REACH_TENNIS;
			reachRunTime = 0;
		}
	}

	/// <summary>
	/// Sets waitTimeConst to the seconds until the ball reaches PlayerRunToDestination.z; volleys,
	/// blocks and smashes use straight-line flight, after-land hits add a bounce with
	/// spin-dependent slowdown.
	/// </summary>
	private void setWaitTimeAndStart()
	{
		float realSituateZ = PlayerRunToDestination.z;
		
		// Bounce timing is needed only when the ball is hit after it lands.
		if(TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_AFTER_LAND)
		{
			// The ball has already bounced on the player's side, so one flat-speed leg remains.
			if(GroundCollisionPlane001.CollisionPlayerSide)
			{
				float tennisSpeedZ = GameControl.Tennis.velocity.z;
				//看悬浮球情况，解决过高足球估算时间问题
				if(Mathf.Abs(tennisSpeedZ-GroundCollisionPlane001.collisionTennisVelocity.z)<0.01f)
				{
					switch (TennisScript.currentTennisFlyPattern)
					{
					case TennisScript.TennisFlyPattern.HIT_TOPSPIN:
						tennisSpeedZ *= (1-GroundCollisionPlane001.topspinSubRadio);
						break;
					case TennisScript.TennisFlyPattern.HIT_BACKSPIN:
						tennisSpeedZ *= (1-GroundCollisionPlane001.backspinSubRadio);
						break;
					case TennisScript.TennisFlyPattern.HIT_ZHENGPAI:
						tennisSpeedZ *= (1-GroundCollisionPlane001.zhengpaiSubRadio);
						break;
					default:
						tennisSpeedZ *= (1-GroundCollisionPlane001.serveSubRadio);
						break;
					}
				}

				waitTimeConst = (realSituateZ
				             - GameControl.Tennis.position.z)
					/tennisSpeedZ;
			}
			else
			{
				Vector3 currentPosition = GameControl.Tennis.position;
				Vector3 currentVelocity = GameControl.Tennis.velocity;

				// At or below middleMiddle.z the landing point comes from TennisHitForce's
				// prediction; beyond it an analytic fall time is used.
				if(currentPosition.z <= TennisSpace.middleMiddle.z)
				{
					// Time to land plus time from the landing z to the target z at the reduced
					// post-bounce z speed.
					Vector3 landPosition = TennisHitForce.GetLandPositionWithVelocity(currentVelocity,currentPosition,true);

					waitTimeConst = ((landPosition.z-currentPosition.z)/currentVelocity.z);
					float sub;
					float subx;
					
					switch (TennisScript.currentTennisFlyPattern)
					{
					case TennisScript.TennisFlyPattern.HIT_TOPSPIN:
						sub = GroundCollisionPlane001.topspinSubRadio;
						subx = GroundCollisionPlane001.topspinSubRadioX;
						break;
					case TennisScript.TennisFlyPattern.HIT_BACKSPIN:
						sub = GroundCollisionPlane001.backspinSubRadio;
						subx = GroundCollisionPlane001.backspinSubRadioX;
						break;
					case TennisScript.TennisFlyPattern.HIT_ZHENGPAI:
						sub = GroundCollisionPlane001.zhengpaiSubRadio;
						subx = GroundCollisionPlane001.zhengpaiSubRadioX;
						break;
					default:
						sub = GroundCollisionPlane001.serveSubRadio;
						subx = GroundCollisionPlane001.serveSubRadioX;
						break;
					}
					
					// Only the reduced z component feeds the timing.
					currentVelocity.z *= (1-sub);
					currentVelocity.x *= (1-subx);
					
					waitTimeConst += ((realSituateZ
					                  - landPosition.z)
					                    /currentVelocity.z);
				}
				else
				{
					// Effective gravity is the gravity magnitude minus the spin force's y over the
					// ball's mass, for topspin and backspin only.
					float gravity = PhysicsCalculate.GravityMagnitude;
					if(TennisScript.currentTennisFlyPattern
					   == TennisScript.TennisFlyPattern.HIT_TOPSPIN)
					{
						gravity = PhysicsCalculate.GravityMagnitude - TennisScript.topspinAddforce.y/GameControl.Tennis.mass;
					}
					else if(TennisScript.currentTennisFlyPattern
					        == TennisScript.TennisFlyPattern.HIT_BACKSPIN)
					{
						gravity = PhysicsCalculate.GravityMagnitude - TennisScript.backspinAddforce.y/GameControl.Tennis.mass;
					}

					float timecal;

					// Landing time on the y = 0 ground while still rising: time to the apex plus
					// fall from the apex height y + 0.5·g·t1². Example vy 5, g 10, y 1: t1 0.5,
					// apex 2.25, fall 0.671, total 1.171 s.
					if(currentVelocity.y >= 0)
					{
						float t1 = currentVelocity.y/gravity;

						float t3 = Mathf.Sqrt(  ( ( 0.5f*t1*t1*gravity )+currentPosition.y )*2/gravity );
						timecal = t1+t3;
					}
					else
					{
						// Falling: the positive root of y + vy·t - 0.5·g·t² = 0. Example vy -2, g
						// 10, y 1: (√24 - 2)/10 ≈ 0.29 s.
						timecal = (Mathf.Sqrt(Mathf.Pow(currentVelocity.y,2)+2*gravity*currentPosition.y)+currentVelocity.y)/gravity;
					}

					// Landing z assumes constant z speed before the bounce.
					float TennisLandz = currentPosition.z+currentVelocity.z*timecal;

					float sub;
					float subx;
					
					switch (TennisScript.currentTennisFlyPattern)
					{
					case TennisScript.TennisFlyPattern.HIT_TOPSPIN:
						sub = GroundCollisionPlane001.topspinSubRadio;
						subx = GroundCollisionPlane001.topspinSubRadioX;
						break;
					case TennisScript.TennisFlyPattern.HIT_BACKSPIN:
						sub = GroundCollisionPlane001.backspinSubRadio;
						subx = GroundCollisionPlane001.backspinSubRadioX;
						break;
					case TennisScript.TennisFlyPattern.HIT_ZHENGPAI:
						sub = GroundCollisionPlane001.zhengpaiSubRadio;
						subx = GroundCollisionPlane001.zhengpaiSubRadioX;
						break;
					default:
						sub = GroundCollisionPlane001.serveSubRadio;
						subx = GroundCollisionPlane001.serveSubRadioX;
						break;
					}
					
					currentVelocity.z *= (1-sub);
					currentVelocity.x *= (1-subx);

					// Air time to the ground, then the post-bounce leg from the landing z to the
					// target.
					waitTimeConst = timecal;
					waitTimeConst += ((realSituateZ
				                  - TennisLandz)
					                    /currentVelocity.z);
				}
			}
		}
		else
		{
			// Without a bounce the time is just z distance over z speed, made positive.
			waitTimeConst = Mathf.Abs((realSituateZ - GameControl.Tennis.position.z) / GameControl.Tennis.velocity.z);
		}
	}

	/// <summary>
	/// Clears all run bookkeeping and sets GAME_OVER; the next Update then cancels coroutines and
	/// settles on NOT_MOVE.
	/// </summary>
	public static void stopMove()
	{
		runtime = 0.0f;
		allRuntime = 0.0f;
		PlayerRunToDestination = Vector3.zero;
		TennisReachPosition = Vector3.zero;
		playerCurrentMoveState = PlayerMoveState.PLAYER_GAME_OVER;
		PlayerAnimationController.StopAllPlayerAnimation();
		realVelocity = new Vector3(0,0,0);
	}
	//设置到初始角度时，调用这个函数
	public static void ResetPlayerAngle()
	{
		// Absolute, not relative: any earlier yaw is discarded and the body faces resetAngle about
		// world up.
		staticTransform.rotation = Quaternion.identity;
		staticTransform.Rotate(0,resetAngle,0,Space.World);
	}
	//不管在什么时候，每次set完新角度后，aroundangle=0！
	public static void SetPlayerAroundAngle()
	{
		// Absolute yaw is resetAngle plus aroundAngle, e.g. 180 + (-45) = 135.
		staticTransform.rotation = Quaternion.identity;
		staticTransform.Rotate(0,resetAngle,0,Space.World);
		staticTransform.Rotate(0,aroundAngle,0,Space.World);
		aroundAngle = 0.0f;
	}
	//表示准备进入击球状态的时间还剩多少
	private IEnumerator PlayReadyToHitAnimation()
	{
		// Wait is waitTimeConst minus the stroke's ready lead time, e.g. 1.2 - 0.5 = 0.7 s; if
		// zero or negative the ready pose plays at once.
		float waitTime = 0.0f;
		switch (playerCurrentRunMode)
		{
		case PlayerRunMode.PLAYER_MODE_RIGHT_HAND_BLOCK:
			waitTime = waitTimeConst - PlayerAnimationControl.forehandBlockToReadyTime;
			break;
		case PlayerRunMode.PLAYER_MODE_LEFT_HAND_BLOCK:
			waitTime = waitTimeConst - PlayerAnimationControl.backhandBlockToReadyTime;
			break;
		case PlayerRunMode.PLAYER_MODE_HIGH_PRESSURE_HIGH:
			waitTime = waitTimeConst - PlayerAnimationControl.highPressureToReadyTime;
			break;
		case PlayerRunMode.PLAYER_MODE_HIGH_PRESSURE_LOW:
			waitTime = waitTimeConst - PlayerAnimationControl.highPressureLowToReadyTime;
			break;
		case PlayerRunMode.PLAYER_MODE_LEFT_HAND_AFTER_LAND:
			waitTime = waitTimeConst - PlayerAnimationControl.backhandAfterLandToReadyTime;
			break;
		case PlayerRunMode.PLAYER_MODE_RIGHT_HAND_AFTER_LAND:
			waitTime = waitTimeConst - PlayerAnimationControl.forehandAfterLandToReadyTime;
			break;
		case PlayerRunMode.PLAYER_MODE_DOUBLE_LEFT_HAND_AFTER_LAND:
			waitTime = waitTimeConst - PlayerAnimationControl.backhandDoubleAfterLandToReadyTime;
			break;
		case PlayerRunMode.PLAYER_MODE_DOUBLE_RIGHT_HAND_AFTER_LAND:
			waitTime = waitTimeConst - PlayerAnimationControl.forehandDoubleAfterLandToReadyTime;
			break;
		case PlayerRunMode.PLAYER_MODE_LEFT_HAND_VOLLEY:
			waitTime = waitTimeConst - PlayerAnimationControl.leftHandVolleyToReadyTime;
			break;
		case PlayerRunMode.PLAYER_MODE_RIGHT_HAND_VOLLEY:
			waitTime = waitTimeConst - PlayerAnimationControl.rightHandVolleyToReadyTime;
			break;
		case PlayerRunMode.PLAYER_MODE_LEFT_HAND_BACKSPIN:
			waitTime = waitTimeConst - PlayerAnimationControl.leftHandBackspinToReadyTime;
			break;
		case PlayerRunMode.PLAYER_MODE_RIGHT_HAND_BACKSPIN:
			waitTime = waitTimeConst - PlayerAnimationControl.rightHandBackspinToReadyTime;
			break;
		}
		
		if(waitTime>0)
		{
			yield return new WaitForSeconds(waitTime);
		}

		// A finished or moving touch with a swipe longer than 10 that points to negative y turns
		// an after-land or block stroke into the backspin of the same side; volleys and smashes
		// are left as they are.
		if(GameLogic.currentFingerState == GameLogic.fingerState.FINGER_STATE_ENDED
		   || GameLogic.currentFingerState == GameLogic.fingerState.FINGER_STATE_MOVE)
		{
			Vector3 fingerDirection=GameLogic.touchMovedPosition-GameLogic.touchStartPosition;

			if(fingerDirection.magnitude > 10 && fingerDirection.y<0)
			{
				if(playerCurrentRunMode == PlayerRunMode.PLAYER_MODE_LEFT_HAND_AFTER_LAND
				   ||playerCurrentRunMode == PlayerRunMode.PLAYER_MODE_LEFT_HAND_BLOCK
				   ||playerCurrentRunMode == PlayerRunMode.PLAYER_MODE_DOUBLE_LEFT_HAND_AFTER_LAND)
				{
					// This writes the shared run mode, so PlayHitAnimation's later checks and
					// switches see backspin too.
					playerCurrentRunMode = PlayerRunMode.PLAYER_MODE_LEFT_HAND_BACKSPIN;
				}
				else if(playerCurrentRunMode == PlayerRunMode.PLAYER_MODE_RIGHT_HAND_AFTER_LAND
				        ||playerCurrentRunMode == PlayerRunMode.PLAYER_MODE_RIGHT_HAND_BLOCK
				        ||playerCurrentRunMode == PlayerRunMode.PLAYER_MODE_DOUBLE_RIGHT_HAND_AFTER_LAND)
				{
					playerCurrentRunMode = PlayerRunMode.PLAYER_MODE_RIGHT_HAND_BACKSPIN;
				}
			}
		}

		
		// Plays the ready pose for the mode as it stands after any swipe change.
		switch (playerCurrentRunMode)
		{
		case PlayerRunMode.PLAYER_MODE_RIGHT_HAND_BLOCK:
			PlayerAnimationController.PlayPlayerAnimation
				(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_FOREHAND_HIGH_BLOCK_READY);
			break;
		case PlayerRunMode.PLAYER_MODE_LEFT_HAND_BLOCK:
			PlayerAnimationController.PlayPlayerAnimation
				(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_BACKHAND_HIGH_BLOCK_READY);
			break;
		case PlayerRunMode.PLAYER_MODE_HIGH_PRESSURE_HIGH:
			PlayerAnimationController.PlayPlayerAnimation
				(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_HIGH_PRESSURE_HIGH_READY);
			break;
		case PlayerRunMode.PLAYER_MODE_HIGH_PRESSURE_LOW:
			PlayerAnimationController.PlayPlayerAnimation
				(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_HIGH_PRESSURE_LOW_READY);
			break;
		case PlayerRunMode.PLAYER_MODE_LEFT_HAND_AFTER_LAND:
			PlayerAnimationController.PlayPlayerAnimation
				(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_BACKHAND_LOW_AFTER_LAND_READY);
			break;
		case PlayerRunMode.PLAYER_MODE_RIGHT_HAND_AFTER_LAND:
			PlayerAnimationController.PlayPlayerAnimation
				(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_FOREHAND_LOW_AFTER_LAND_READY);
			break;
		case PlayerRunMode.PLAYER_MODE_DOUBLE_LEFT_HAND_AFTER_LAND:
			PlayerAnimationController.PlayPlayerAnimation
				(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_DOUBLE_BACKHAND_LOW_AFTER_LAND_READY);
			break;
		case PlayerRunMode.PLAYER_MODE_DOUBLE_RIGHT_HAND_AFTER_LAND:
			PlayerAnimationController.PlayPlayerAnimation
				(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_DOUBLE_FOREHAND_LOW_AFTER_LAND_READY);
			break;
		case PlayerRunMode.PLAYER_MODE_LEFT_HAND_VOLLEY:
			PlayerAnimationController.PlayPlayerAnimation
				(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_LEFT_HAND_VOLLEY_READY);
			break;
		case PlayerRunMode.PLAYER_MODE_RIGHT_HAND_VOLLEY:
			PlayerAnimationController.PlayPlayerAnimation
				(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_RIGHT_HAND_VOLLEY_READY);
			break;
		case PlayerRunMode.PLAYER_MODE_LEFT_HAND_BACKSPIN:
			PlayerAnimationController.PlayPlayerAnimation
				(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_LEFT_BACKSPIN_READY);
			break;
		case PlayerRunMode.PLAYER_MODE_RIGHT_HAND_BACKSPIN:
			PlayerAnimationController.PlayPlayerAnimation
				(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_RIGHT_BACKSPIN_READY);
			break;
		}
		yield break;
	}
	
	/// <summary>
	/// Waits for the hit lead time, rechecks the swipe, recomputes waitTimeConst from the ball's
	/// current state and waits again, then plays the hit. Example: 1.0 s with lead 0.3 waits 0.7;
	/// if the recomputed time is 0.3 and the stroke is unchanged the second wait is 0, but a switch
	/// to a backspin lead of 0.2 adds 0.1 s.
	/// </summary>
	private IEnumerator PlayHitAnimation()
	{
		// Modes without a case keep waitTime 0, so no wait and no hit animation.
		float waitTime = 0.0f;
		switch (playerCurrentRunMode)
		{
		case PlayerRunMode.PLAYER_MODE_RIGHT_HAND_BLOCK:
			waitTime = waitTimeConst - PlayerAnimationControl.forehandBlockReachHitTime;
			break;
		case PlayerRunMode.PLAYER_MODE_LEFT_HAND_BLOCK:
			waitTime = waitTimeConst - PlayerAnimationControl.backhandBlockReachHitTime;
			break;
		case PlayerRunMode.PLAYER_MODE_HIGH_PRESSURE_HIGH:
			waitTime = waitTimeConst - PlayerAnimationControl.highPressureReachHitTime;
			break;
		case PlayerRunMode.PLAYER_MODE_HIGH_PRESSURE_LOW:
			waitTime = waitTimeConst - PlayerAnimationControl.highPressureLowReachHitTime;
			break;
		case PlayerRunMode.PLAYER_MODE_LEFT_HAND_AFTER_LAND:
			waitTime = waitTimeConst - PlayerAnimationControl.backhandAfterLandReachHitTime;
			break;
		case PlayerRunMode.PLAYER_MODE_RIGHT_HAND_AFTER_LAND:
			waitTime = waitTimeConst - PlayerAnimationControl.forehandAfterLandReachHitTime;
			break;
		case PlayerRunMode.PLAYER_MODE_DOUBLE_LEFT_HAND_AFTER_LAND:
			waitTime = waitTimeConst - PlayerAnimationControl.backhandDoubleAfterLandReachHitTime;
			break;
		case PlayerRunMode.PLAYER_MODE_DOUBLE_RIGHT_HAND_AFTER_LAND:
			waitTime = waitTimeConst - PlayerAnimationControl.forehandDoubleAfterLandReachHitTime;
			break;
		case PlayerRunMode.PLAYER_MODE_LEFT_HAND_VOLLEY:
			waitTime = waitTimeConst - PlayerAnimationControl.leftHandVolleyReachHitTime;
			break;
		case PlayerRunMode.PLAYER_MODE_RIGHT_HAND_VOLLEY:
			waitTime = waitTimeConst - PlayerAnimationControl.rightHandVolleyReachHitTime;
			break;
		case PlayerRunMode.PLAYER_MODE_LEFT_HAND_BACKSPIN:
			waitTime = waitTimeConst - PlayerAnimationControl.leftHandBackspinReachHitTime;
			break;
		case PlayerRunMode.PLAYER_MODE_RIGHT_HAND_BACKSPIN:
			waitTime = waitTimeConst - PlayerAnimationControl.rightHandBackspinReachHitTime;
			break;
		}
		
		if(waitTime>0)
		{
			yield return new WaitForSeconds(waitTime);
		}
		
		
		if(GameLogic.currentFingerState == GameLogic.fingerState.FINGER_STATE_ENDED
		   || GameLogic.currentFingerState == GameLogic.fingerState.FINGER_STATE_MOVE)
		{
			Vector3 fingerDirection=GameLogic.touchMovedPosition-GameLogic.touchStartPosition;
			if(fingerDirection.magnitude > 10 && fingerDirection.y<0)
			{
				if(playerCurrentRunMode == PlayerRunMode.PLAYER_MODE_LEFT_HAND_AFTER_LAND
				   ||playerCurrentRunMode == PlayerRunMode.PLAYER_MODE_LEFT_HAND_BLOCK
				   ||playerCurrentRunMode == PlayerRunMode.PLAYER_MODE_DOUBLE_LEFT_HAND_AFTER_LAND)
				{
					playerCurrentRunMode = PlayerRunMode.PLAYER_MODE_LEFT_HAND_BACKSPIN;
				}
				else if(playerCurrentRunMode == PlayerRunMode.PLAYER_MODE_RIGHT_HAND_AFTER_LAND
				        ||playerCurrentRunMode == PlayerRunMode.PLAYER_MODE_RIGHT_HAND_BLOCK
				        ||playerCurrentRunMode == PlayerRunMode.PLAYER_MODE_DOUBLE_RIGHT_HAND_AFTER_LAND)
				{
					playerCurrentRunMode = PlayerRunMode.PLAYER_MODE_RIGHT_HAND_BACKSPIN;
				}
			}
		}
		// The ball's timing is recomputed here from its current position and speed, not reused
		// from arrival.
		setWaitTimeAndStart();
		switch (playerCurrentRunMode)
		{
		case PlayerRunMode.PLAYER_MODE_RIGHT_HAND_BLOCK:
			waitTime = waitTimeConst - PlayerAnimationControl.forehandBlockReachHitTime;
			break;
		case PlayerRunMode.PLAYER_MODE_LEFT_HAND_BLOCK:
			waitTime = waitTimeConst - PlayerAnimationControl.backhandBlockReachHitTime;
			break;
		case PlayerRunMode.PLAYER_MODE_HIGH_PRESSURE_HIGH:
			waitTime = waitTimeConst - PlayerAnimationControl.highPressureReachHitTime;
			break;
		case PlayerRunMode.PLAYER_MODE_HIGH_PRESSURE_LOW:
			waitTime = waitTimeConst - PlayerAnimationControl.highPressureLowReachHitTime;
			break;
		case PlayerRunMode.PLAYER_MODE_LEFT_HAND_AFTER_LAND:
			waitTime = waitTimeConst - PlayerAnimationControl.backhandAfterLandReachHitTime;
			break;
		case PlayerRunMode.PLAYER_MODE_RIGHT_HAND_AFTER_LAND:
			waitTime = waitTimeConst - PlayerAnimationControl.forehandAfterLandReachHitTime;
			break;
		case PlayerRunMode.PLAYER_MODE_DOUBLE_LEFT_HAND_AFTER_LAND:
			waitTime = waitTimeConst - PlayerAnimationControl.backhandDoubleAfterLandReachHitTime;
			break;
		case PlayerRunMode.PLAYER_MODE_DOUBLE_RIGHT_HAND_AFTER_LAND:
			waitTime = waitTimeConst - PlayerAnimationControl.forehandDoubleAfterLandReachHitTime;
			break;
		case PlayerRunMode.PLAYER_MODE_LEFT_HAND_VOLLEY:
			waitTime = waitTimeConst - PlayerAnimationControl.leftHandVolleyReachHitTime;
			break;
		case PlayerRunMode.PLAYER_MODE_RIGHT_HAND_VOLLEY:
			waitTime = waitTimeConst - PlayerAnimationControl.rightHandVolleyReachHitTime;
			break;
		case PlayerRunMode.PLAYER_MODE_LEFT_HAND_BACKSPIN:
			waitTime = waitTimeConst - PlayerAnimationControl.leftHandBackspinReachHitTime;
			break;
		case PlayerRunMode.PLAYER_MODE_RIGHT_HAND_BACKSPIN:
			waitTime = waitTimeConst - PlayerAnimationControl.rightHandBackspinReachHitTime;
			break;
		}
		
		// Usually near zero, since the first wait already spent most of the time.
		if(waitTime>0)
		{
			yield return new WaitForSeconds(waitTime);
		}
		
		
		// Last chance for a swipe to switch to backspin before the clip is chosen.
		if(GameLogic.currentFingerState == GameLogic.fingerState.FINGER_STATE_ENDED
		   || GameLogic.currentFingerState == GameLogic.fingerState.FINGER_STATE_MOVE)
		{
			Vector3 fingerDirection2=GameLogic.touchMovedPosition-GameLogic.touchStartPosition;
			if(fingerDirection2.magnitude > 10 && fingerDirection2.y<0)
			{
				if(playerCurrentRunMode == PlayerRunMode.PLAYER_MODE_LEFT_HAND_AFTER_LAND
				   ||playerCurrentRunMode == PlayerRunMode.PLAYER_MODE_LEFT_HAND_BLOCK
				   ||playerCurrentRunMode == PlayerRunMode.PLAYER_MODE_DOUBLE_LEFT_HAND_AFTER_LAND)
				{
					playerCurrentRunMode = PlayerRunMode.PLAYER_MODE_LEFT_HAND_BACKSPIN;
				}
				else if(playerCurrentRunMode == PlayerRunMode.PLAYER_MODE_RIGHT_HAND_AFTER_LAND
				        ||playerCurrentRunMode == PlayerRunMode.PLAYER_MODE_RIGHT_HAND_BLOCK
				        ||playerCurrentRunMode == PlayerRunMode.PLAYER_MODE_DOUBLE_RIGHT_HAND_AFTER_LAND)
				{
					playerCurrentRunMode = PlayerRunMode.PLAYER_MODE_RIGHT_HAND_BACKSPIN;
				}
			}
		}
		
		// The hit clip follows the final mode, so it can differ from the ready pose played
		// earlier.
		switch (playerCurrentRunMode)
		{
		case PlayerRunMode.PLAYER_MODE_RIGHT_HAND_BLOCK:
			PlayerAnimationController.PlayPlayerAnimation
				(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_FOREHAND_HIGH_BLOCK_HIT);
			break;
		case PlayerRunMode.PLAYER_MODE_LEFT_HAND_BLOCK:
			PlayerAnimationController.PlayPlayerAnimation
				(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_BACKHAND_HIGH_BLOCK_HIT);
			break;
		case PlayerRunMode.PLAYER_MODE_HIGH_PRESSURE_HIGH:
			PlayerAnimationController.PlayPlayerAnimation
				(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_HIGH_PRESSURE_HIGH_HIT);
			break;
		case PlayerRunMode.PLAYER_MODE_HIGH_PRESSURE_LOW:
			PlayerAnimationController.PlayPlayerAnimation
				(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_HIGH_PRESSURE_LOW_HIT);
			break;
		case PlayerRunMode.PLAYER_MODE_LEFT_HAND_AFTER_LAND:
			PlayerAnimationController.PlayPlayerAnimation
				(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_BACKHAND_LOW_AFTER_LAND_HIT);
			break;
		case PlayerRunMode.PLAYER_MODE_RIGHT_HAND_AFTER_LAND:
			PlayerAnimationController.PlayPlayerAnimation
				(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_FOREHAND_LOW_AFTER_LAND_HIT);
			break;
		case PlayerRunMode.PLAYER_MODE_DOUBLE_LEFT_HAND_AFTER_LAND:
			PlayerAnimationController.PlayPlayerAnimation
				(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_DOUBLE_BACKHAND_LOW_AFTER_LAND_HIT);
			break;
		case PlayerRunMode.PLAYER_MODE_DOUBLE_RIGHT_HAND_AFTER_LAND:
			PlayerAnimationController.PlayPlayerAnimation
				(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_DOUBLE_FOREHAND_LOW_AFTER_LAND_HIT);
			break;
		case PlayerRunMode.PLAYER_MODE_LEFT_HAND_VOLLEY:
			PlayerAnimationController.PlayPlayerAnimation
				(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_LEFT_HAND_VOLLEY_HIT);
			break;
		case PlayerRunMode.PLAYER_MODE_RIGHT_HAND_VOLLEY:
			PlayerAnimationController.PlayPlayerAnimation
				(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_RIGHT_HAND_VOLLEY_HIT);
			break;
		case PlayerRunMode.PLAYER_MODE_LEFT_HAND_BACKSPIN:
			PlayerAnimationController.PlayPlayerAnimation
				(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_LEFT_BACKSPIN_HIT);
			break;
		case PlayerRunMode.PLAYER_MODE_RIGHT_HAND_BACKSPIN:
			PlayerAnimationController.PlayPlayerAnimation
				(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_RIGHT_BACKSPIN_HIT);
			break;
			
		}
		yield break;
	}
	
	/// <summary>
	/// Sets GameLogic.canPlayerHitTennis after the given delay for after-land and block hits, and
	/// at once for the others.
	/// </summary>
	private IEnumerator LetPlayerHitTennis(float waittime)
	{
		if(TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_AFTER_LAND
		   || TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_BLOCK)
		{
			yield return new WaitForSeconds(waittime);
		}
		
		// Nothing here resets the flag; it stays true after this call.
		GameLogic.canPlayerHitTennis = true;
		yield break;
	}
}
