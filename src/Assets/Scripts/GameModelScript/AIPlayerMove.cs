/*
 * Moves the computer-controlled tennis player and times its strokes; almost all state is static,
 * so the static entry points called from other scripts act on the one instance registered in
 * Start. NewRunToTheBestPlaceToHitTennis picks a stroke mode from the current hit method and
 * shifts the ball target by a per-stroke body offset, and RunToResetPosition picks a court
 * position by zones; both hand the result to setRunToDestination. setRunToDestination computes
 * velocity, run duration, facing and start animation, then parks the state in AIPLAYER_BEFORE_MOVE
 * so the next Update stops old coroutines before the run begins. Update translates the body each
 * frame until the run time elapses, then (unless returning to position) estimates when the ball
 * arrives and starts the ready, hit and hit-permission coroutines. A separate jump-and-return
 * phase, started by the two reach methods, ends by sending the player back to a reset position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A second instance would overwrite the shared transform in its Start, and Update on every
/// instance would then step the same static run.
/// </summary>
public class AIPlayerMove : MonoBehaviour {

	/// <summary>
	/// Looked up by tag in Start and switched off there; nothing else in this class touches it
	/// afterwards.
	/// </summary>
	public static GameObject objectTennis_AI;

	//AIPlayer的运动方法
	/*--------------------------------------------------------------------------*/

	public enum AIPlayerMoveState
	{
		/// <summary>
		/// Update handles the first four values by name; every value from 4 up falls into its
		/// default branch and moves by realVelocity, so the direction values only matter when
		/// setRunToDestination chooses a start animation.
		/// </summary>
		AIPLAYER_NOT_MOVE = 0,
		AIPLAYER_REACH_TENNIS = 1,
		AIPLAYER_BEFORE_MOVE = 2,
		AIPLAYER_GAME_OVER = 3,

		AIPLAYER_TOWARDS_FORWARD = 4,  //向前
		AIPLAYER_TOWARDS_BACKWARD = 5, //向后
		AIPLAYER_TOWARDS_LEFT = 6, //向左
		AIPLAYER_TOWARDS_RIGHT = 7, //向右

		AIPLAYER_TOWARDS_LEFT_FORWARD = 8,  //向左前
		AIPLAYER_TOWARDS_LEFT_BACKWARD = 9, //向左后
		AIPLAYER_TOWARDS_RIGHT_BACKWARD = 10, //向右后
		AIPLAYER_TOWARDS_RIGHT_FORWARD = 11, //向右前

		/// <summary>
		/// Chosen for the long sideways run where the body is turned 90 degrees; it has no start
		/// animation of its own and gets the general run animation.
		/// </summary>
		AIPLAYER_TOWARDS_LETF_OR_RIGHT_OR_BACKWORD = 12  //向左或者向右或者向后
	}

	/// <summary>
	/// Assigned in the Inspector and published to GameLogic in Start.
	/// </summary>
	public Transform hand;

	/// <summary>
	/// Read by Update every frame; written by setRunToDestination, stopMove, the two reach methods
	/// and Update itself.
	/// </summary>
	public static AIPlayerMoveState AIplayerCurrentMoveState = AIPlayerMoveState.AIPLAYER_NOT_MOVE;       //当前AIPlayer的运动状态
	/// <summary>
	/// Holds the computed direction state while the current state sits in AIPLAYER_BEFORE_MOVE;
	/// Update copies it back one frame later.
	/// </summary>
	public static AIPlayerMoveState saveAIplayerCurrentMoveState = AIPlayerMoveState.AIPLAYER_NOT_MOVE;       //之前AIPlayer的运动状态的备份

	public static Vector3 towardsForward = Vector3.forward;          //向前的向量
	public static Vector3 towardsBackward = -Vector3.forward;        //向后的向量
	public static Vector3 towardsLeft = Vector3.left;               //向左的向量
	/// <summary>
	/// Negating Vector3.left gives (1, 0, 0), the same as Vector3.right.
	/// </summary>
	public static Vector3 towardsRight = -Vector3.left;              //向右的向量
	/// <summary>
	/// The diagonals are not unit length; setRunToDestination only takes their x and z signs,
	/// multiplying each component separately by Xspeed or Zspeed.
	/// </summary>
	public static Vector3 towardsRightForward = new Vector3(1, 0, 1);  //向右前的向量
	public static Vector3 towardsRightBackward = new Vector3(1, 0, -1);  //向右后的向量
	public static Vector3 towardsLeftForward = new Vector3(-1, 0, 1);   //向左前的向量
	public static Vector3 towardsLeftBackward = new Vector3(-1, 0, -1);  //向左后的向量

	/// <summary>
	/// Scratch speed components written by setRunToDestination while it picks a direction; the
	/// result that matters is realVelocity.
	/// </summary>
	public static float Xspeed = 0.0f;           //AIPlayer在X方向上的速度
	public static float Zspeed = 0.0f;     //AIPlayer在Z方向上的速度
	/// <summary>
	/// These three amounts are added to AIPlayerDifficulty.runSpeed in setRunToDestination when
	/// their conditions hold, and can stack.
	/// </summary>
	public static float highPressureAddSpeed = 0.8f;   //高压时增加的速度
	public static float velloyAddspeed = 0.3f;         //截击时增加的速度
	public static float runToNetSpeed = 0.4f;          //提升的网前速度

	/// <summary>
	/// World-space units per second that Update's default branch applies with Translate each frame.
	/// </summary>
	public static Vector3 realVelocity = Vector3.zero;   //实际的移动速度
	/// <summary>
	/// A run ends on the first frame where runtime reaches allRuntime; both are zeroed on arrival
	/// and in stopMove.
	/// </summary>
	private static float runtime = 0.0f;       //记录当前移动过的时间
	private static float allRuntime = 0.0f;    //需要移动的总的时间

	/// <summary>
	/// Destination of the current run with y forced to 0; its z is the line setWaitTimeAndStart
	/// measures the ball's arrival against.
	/// </summary>
	public static Vector3 AIPlayerRunToDestination = Vector3.zero;  //AIPlayer后续跑动的目标位置
	/// <summary>
	/// Holds the uncorrected target passed to NewRunToTheBestPlaceToHitTennis, before the stroke
	/// offset is subtracted; stopMove zeroes it.
	/// </summary>
	public static Vector3 TennisReachPosition = Vector3.zero;  //最终的网球到达的地方(当速度视角启动的时候)

	//AIPlayer接网球动画控制
	/*--------------------------------------------------------------------------*/
	public static Vector3 jumpVelocity = Vector3.zero;        //跳到目标位置的速度
	/// <summary>
	/// The jump displacement negated and divided by loadTime, so the return phase undoes the
	/// outward phase.
	/// </summary>
	public static Vector3 loadVelocity = Vector3.zero;       //再返回向量
	/// <summary>
	/// Seconds spent so far in AIPLAYER_REACH_TENNIS; compared against jumpTime and jumpTime +
	/// loadTime, and reset to 0 when the phase starts and ends.
	/// </summary>
	public static float reachRunTime = 0.0f;         //跳到目标位置的时长

	/// <summary>
	/// Length of the outward phase; the reach methods copy it from PlayerAnimationControl before
	/// setting the velocities.
	/// </summary>
	public static float jumpTime = 0.0f;           //跳到目标位置的时长
	public static float loadTime = 0.0f;           //再返回用到的时间

	/// <summary>
	/// Estimated seconds until the ball reaches the destination z, written by setWaitTimeAndStart
	/// and read by both animation coroutines to schedule the ready pose and the swing.
	/// </summary>
	public static float waitTimeConst = 0.0f;     //等待时间

	public static bool touchNetReviewHitAnimation = false;    //AIPlayer回场动画播放期间是否碰到了球网

	//Define
	/*--------------------------------------------------------------------------*/
	public enum AIPlayerRunMode
	{
		/// <summary>
		/// The NULL value is only the initial one; RESET marks a return-to-position run, after
		/// which Update starts no stroke coroutines.
		/// </summary>
		AIPLAYER_MODE_NULL = 0,  //没有效果
		AIPLAYER_MODE_RESET = 1, //回中场
		AIPLAYER_MODE_RIGHT_HAND_BLOCK = 2, //正手拦高球
		AIPLAYER_MODE_LEFT_HAND_BLOCK = 3,  //反手拦高球
		AIPLAYER_MODE_HIGH_PRESSURE_HIGH = 4, //正手高压
		AIPLAYER_MODE_HIGH_PRESSURE_LOW = 5,  //反手高压
		AIPLAYER_MODE_LEFT_HAND_AFTER_LAND = 6,  //击落地反手球
		AIPLAYER_MODE_RIGHT_HAND_AFTER_LAND = 7,  //击落地正手球
		AIPLAYER_MODE_DOUBLE_LEFT_HAND_AFTER_LAND = 8,  //双反
		AIPLAYER_MODE_DOUBLE_RIGHT_HAND_AFTER_LAND = 9, //双正
		AIPLAYER_MODE_LEFT_HAND_VOLLEY = 10, //反截
		AIPLAYER_MODE_RIGHT_HAND_VOLLEY = 11, //正截
		/// <summary>
		/// The two backspin modes are never chosen when the run is planned; PlayReadyToHitAnimation
		/// converts after-land and block modes into them.
		/// </summary>
		AIPLAYER_MODE_LEFT_HAND_BACKSPIN = 12, //反手对付大角度来球
		AIPLAYER_MODE_RIGHT_HAND_BACKSPIN = 13 //正手对付大角度来球
	}

	/// <summary>
	/// Offsets from the body position to the point where the ball is met for each stroke;
	/// NewRunToTheBestPlaceToHitTennis subtracts one from the ball target to get where the body
	/// must stand, and negative x belongs to the backhand side.
	/// </summary>
	public struct RPsituate
	{
		public Vector3 highPressureHigh;	//AI高压高球的准备击球位置
		public Vector3 highPressureLow; //AI高压低球的准备击球位置

		public Vector3 backhandHighBlock;   //反手拦高球的准备击球位置
		public Vector3 backhandLowAfterLand;    //反手击落地球的准备击球位置

		public Vector3 forehandHighBlock;    //正手拦高球的准备击球位置
		public Vector3 forehandLowAfterLand; //正手击落地球的准备击球位置

		public Vector3 lefthandVolley;     //反手截击的准备击球位置
		public Vector3 rightVolley;    //正手截击的准备击球位置
	}

	/// <summary>
	/// Set by NewRunToTheBestPlaceToHitTennis or RunToResetPosition before setRunToDestination
	/// reads it; it picks the speed bonuses, the coroutine timings and the animations.
	/// </summary>
	public static AIPlayerRunMode AIplayerCurrentRunMode = AIPlayerRunMode.AIPLAYER_MODE_NULL;

	public static Transform staticTransform = null;

	/// <summary>
	/// Degrees about the y axis; positive values turn the facing from +z toward +x.
	/// SetPlayerAroundAngle applies it and then sets it back to 0.
	/// </summary>
	public static float aroundAngle = 0.0f;  //玩家移动完毕之后左右转过的角度
	public static float serveAngle = 20.0f;  //玩家发球时转过的角度
	/// <summary>
	/// Copied once when the type initialises; setRunToDestination lowers any destination z above it
	/// to this value.
	/// </summary>
	public static float closetPosition = TennisSpace.closetHitZPosition_AIplayer;
	/// <summary>
	/// Filled with fixed offsets in Start, so the run planners depend on Start having run.
	/// </summary>
	public static AIPlayerMove.RPsituate AIplayerSituate;
	/// <summary>
	/// Compared with the HIT_BACKSPIN fly pattern to switch to the backspin stroke modes and to
	/// send the player to the net after a reset.
	/// </summary>
	public static TennisScript.TennisFlyPattern AIplayerHitMethod;
	// Use this for initialization
	void Start () {
		// Publishes the hand and body transforms to GameLogic so other scripts can reach this
		// player.
		GameLogic.AIplayerHandTransform = hand;
		GameLogic.AIplayer = this.transform;
		// FindWithTag only returns an active object, so the tagged ball must be active when this
		// Start runs; it is hidden straight after.
		objectTennis_AI = GameObject.FindWithTag ("tennis_AI");
		objectTennis_AI.SetActive (false);

		// Every offset has z 0, and the planner zeroes y after subtracting, so only x moves the
		// run target: a forehand after-land ball at x = 3 puts the body at x = 1.9.
		AIplayerSituate.highPressureHigh = new Vector3 (-0.2f, 3.3f, 0);
		AIplayerSituate.highPressureLow = new Vector3 (0.2f, 2.6f, 0);

		AIplayerSituate.backhandHighBlock = new Vector3 (-1.2f, 1.5f, 0);
		AIplayerSituate.backhandLowAfterLand = new Vector3 (-1.1f, 1.3f, 0);

		AIplayerSituate.forehandHighBlock = new Vector3 (1.1f, 1.6f, 0);
		AIplayerSituate.forehandLowAfterLand = new Vector3 (1.1f, 1.3f, 0);

		AIplayerSituate.lefthandVolley = new Vector3 (-1.15f, 1.3f, 0);
		AIplayerSituate.rightVolley = new Vector3 (1.1f, 1.3f, 0);

		// Set last; the static methods all move or rotate this transform, so they need this Start
		// to have run first.
		staticTransform = this.transform;
	}
	
	// Update is called once per frame
	void Update () {
		// One state machine step per frame; the run itself is planned outside Update by the static
		// methods.
		switch (AIplayerCurrentMoveState)
		{
		case AIPlayerMoveState.AIPLAYER_NOT_MOVE:
			break;
		// Jump-and-return phase. With jumpTime 0.3 and loadTime 0.2 the body moves by jumpVelocity
		// for the first 0.3 s, by loadVelocity until 0.5 s, and on the next frame lands, idles and
		// starts a return run.
		case AIPlayerMoveState.AIPLAYER_REACH_TENNIS:
			reachRunTime += Time.deltaTime;
			//AIPlayer先向前跳
			if (reachRunTime < jumpTime)
			{
				// Translation is per frame, so the summed movement only approximates jumpVelocity
				// × jumpTime depending on frame length.
				staticTransform.Translate(jumpVelocity * Time.deltaTime, Space.World);
			}//之后再返回去
			else if (reachRunTime < (jumpTime + loadTime))
			{
				staticTransform.Translate (loadVelocity * Time.deltaTime, Space.World);
			}
			else
			{
				//离开地面的话，就让其回到地面上
				if (staticTransform.position.y != 0)
				{
					staticTransform.position = new Vector3 (staticTransform.position.x, 0, staticTransform.position.z);
				}
				AIPlayerAnimationController.PlayAIAnimation (AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_TO_IDLE);
				// Cleared before RunToResetPosition, whose call to setRunToDestination replaces it
				// with AIPLAYER_BEFORE_MOVE; the zero vector as best hit position only feeds the
				// side comparisons against middle x.
				AIplayerCurrentMoveState = AIPlayerMoveState.AIPLAYER_NOT_MOVE;
				RunToResetPosition (Vector3.zero,staticTransform.position);
				reachRunTime = 0.0f;
			}
			break;
		// One-frame pause: coroutines from an earlier run are stopped here because the static
		// planner cannot call StopAllCoroutines, and the saved direction is restored so movement
		// starts next frame.
		case AIPlayerMoveState.AIPLAYER_BEFORE_MOVE:
			StopAllCoroutines ();
			AIplayerCurrentMoveState = saveAIplayerCurrentMoveState;
			break;
		// stopMove sets this state for the same reason: cancelling the coroutines needs this
		// instance, so it happens on the next frame.
		case AIPlayerMoveState.AIPLAYER_GAME_OVER:
			StopAllCoroutines ();
			AIplayerCurrentMoveState = AIPlayerMoveState.AIPLAYER_NOT_MOVE;
			break;
		// Every direction state runs here, moving at the constant realVelocity.
		default:
			runtime += Time.deltaTime;
			staticTransform.Translate (realVelocity * Time.deltaTime, Space.World);
			// Arrival is judged by elapsed time, not by position, so the last frame can carry the
			// body up to one frame's movement past the destination.
			if (runtime >= allRuntime)//到达位置
			{
				runtime = 0.0f;
				allRuntime = 0.0f;
				realVelocity = new Vector3(0,0,0);
				AIplayerCurrentMoveState = AIPlayerMoveState.AIPLAYER_NOT_MOVE;
				AIPlayerAnimationController.StopAllAIAnimation();
				ResetPlayerAngle ();
				// A return-to-position run ends here; only runs toward the ball go on to the
				// stroke.
				if (AIplayerCurrentRunMode != AIPlayerRunMode.AIPLAYER_MODE_RESET) 
				{
					// Must come before the coroutines: each one reads waitTimeConst and the run
					// mode in its first part, which runs at once inside StartCoroutine before any
					// yield.
					setWaitTimeAndStart();
					StartCoroutine (PlayReadyToHitAnimation ());
					StartCoroutine (PlayHitAnimation ());
					StartCoroutine (LetAIHitTennis (AIPlayerDifficulty.actionTime));
				}//回中场不起作用
			}
			break;
		}
	}
	/*
	 * --------------------------------------------------------------------------
	 * function:随球AIPlayer相应的方法
	 * time:2013/11/12
	 * input:1.startPosition:跑动开始时所在的位置
	 * input:2.desPosition:期望到达达达到的位置
	 * --------------------------------------------------------------------------
	*/
	public static void setRunToDestination(Vector3 srcPostion,Vector3 desPosition)
	{
		// Base speed plus bonuses. For example a high-pressure stroke toward the ball gets
		// runSpeed + 0.8; a reset run only gains runToNetSpeed, and only when the stand position
		// is the close-net one.
		float tempSpeed = AIPlayerDifficulty.runSpeed; //开始跑时的跑速
		if (TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_HIGH_PRESSURE_LOW || TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH) //当AIPlayer遇到高压的时候，速度应该变得更快
		{
			if (AIplayerCurrentRunMode != AIPlayerRunMode.AIPLAYER_MODE_RESET) //对于回中场的AIPlayer就不做这样的处理了
			{
				tempSpeed += highPressureAddSpeed;
			}
		}
		if (TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_VOLLEY) //截击的时候跑的速度要快一些
		{
			if (AIplayerCurrentRunMode != AIPlayerRunMode.AIPLAYER_MODE_RESET) //对于回中场的AIPlayer就不做这样的处理了
			{
				tempSpeed += velloyAddspeed;
			}
		}
		if (AIplayerCurrentRunMode == AIPlayerRunMode.AIPLAYER_MODE_RESET)//回中场的跑速变得比平常快，而且拦高球也比平常快
		{
			if (TennisSpace.AIplayerCurrentStandPosition == TennisSpace.AIPlayerStandPosition.AIPLAYER_STAND_CLOSE_NET_USE_VOLLEY_OR_BLOCK_OR_AFTER_LAND)
			{
				tempSpeed += runToNetSpeed;
			}
		}
		else
		{
			if (TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_BLOCK) //拦高球跑的速变得比平常快
			{
				if (TennisSpace.AIplayerCurrentStandPosition == TennisSpace.AIPlayerStandPosition.AIPLAYER_STAND_CLOSE_NET_USE_VOLLEY_OR_BLOCK_OR_AFTER_LAND)
				{
					tempSpeed += runToNetSpeed;
				}
			}
		}
		// Only the destination is capped; a start position beyond the cap is left as it is.
		if (desPosition.z > closetPosition)
		{
			desPosition.z = closetPosition;
		}
		// Per-run values start from zero so nothing from the previous run leaks into this one.
		aroundAngle = 0;//玩家移动完毕之后左右转过的角度
		runtime = 0;//最开始移动过的时间为0
		realVelocity = Vector3.zero;//实际光场移动的向量
		Vector3 diff = desPosition - srcPostion;
		// Height is ignored, so distances and run times are measured on the court plane.
		diff.y = 0;
		// Under 0.3 units the body does not move: realVelocity stays zero, and the forward state
		// only lives 0.06 s so the arrival branch in Update still starts the stroke. This path
		// returns before the save and the AIPLAYER_BEFORE_MOVE step.
		if (diff.magnitude < 0.3f)//距离很小的话，就让其向前面移动
		{
			allRuntime = 0.06f;
			AIplayerCurrentMoveState = AIPlayerMoveState.AIPLAYER_TOWARDS_FORWARD;
			AIPlayerRunToDestination = desPosition;
			AIPlayerRunToDestination.y = 0;
			AIPlayerAnimationController.StopAllAIAnimation ();
			SetPlayerAroundAngle ();
			return;
		}

		//在这里来确定朝向
		else if (Mathf.Abs(diff.x) < 0.3f)//x方向的量很小，说明方向是朝前或者是朝后
		{ 
			Xspeed = 0;
			Zspeed = tempSpeed;
			if (diff.z > 0)//朝前，
			{
				aroundAngle = 0;//朝前的方向
				AIplayerCurrentMoveState = AIPlayerMoveState.AIPLAYER_TOWARDS_FORWARD;
				realVelocity = Zspeed * towardsForward;
			}
			else//朝后
			{
				aroundAngle = 0;//朝后的方向
				AIplayerCurrentMoveState = AIPlayerMoveState.AIPLAYER_TOWARDS_BACKWARD;
				// Backward runs use their own speed from AIPlayerDifficulty rather than the
				// boosted tempSpeed.
				realVelocity = AIPlayerDifficulty.runBackSpeed * towardsBackward;
				//用于精确向其返回位置跑动
				if (diff.z < -0.1f)
				{
					// Makes x arrive together with z. With runBackSpeed 2 and diff (0.2, 0, -1)
					// the z run takes 0.5 s, so x speed is 0.4; allRuntime later comes out as 0.5
					// s too.
					realVelocity.x = (diff.x) / (diff.z / realVelocity.z);
				}
			}
		}//朝前或者朝后
		else
		{ 
			// A ratio above 2 means the path is steeper than about 63 degrees from the x axis;
			// |diff.x| is at least 0.3 here, so the division is defined.
			if (diff.z < 0 && (diff.z / diff.x > 2 || diff.z / diff.x < -2))//向后退
			{
				aroundAngle = 0;//朝后的方向
				AIplayerCurrentMoveState = AIPlayerMoveState.AIPLAYER_TOWARDS_BACKWARD;
				realVelocity = AIPlayerDifficulty.runBackSpeed * towardsBackward;
				// Same x correction as the straight backward case, so the whole path is covered at
				// the back-run z speed.
				realVelocity.x = diff.x / (diff.z/realVelocity.z);
			}
			else if (Mathf.Abs (diff.z) < 0.2f) //横向滑步
			{
				Zspeed = 0;
				Xspeed = tempSpeed;
			
				if (diff.x > 0) //向右滑步
				{
					// Past TennisSpace.toRunNotMove the body turns 90 degrees and runs at
					// tempSpeed; closer moves shuffle sideways facing forward at
					// runLeftOrRightSpeed.
					if (Mathf.Abs(diff.x) > TennisSpace.toRunNotMove) //大动作
					{
						aroundAngle = 90;//向右的方向
						AIplayerCurrentMoveState = AIPlayerMoveState.AIPLAYER_TOWARDS_LETF_OR_RIGHT_OR_BACKWORD;
						realVelocity = Xspeed * towardsRight;
						realVelocity.z = diff.z / (diff.x / realVelocity.x);
					}
					else
					{
						AIplayerCurrentMoveState = AIPlayerMoveState.AIPLAYER_TOWARDS_RIGHT;
						realVelocity = AIPlayerDifficulty.runLeftOrRightSpeed * towardsRight;
						realVelocity.z = diff.z / (diff.x / realVelocity.x);
					}
				}
				else//向左滑步
				{
					if (Mathf.Abs(diff.x) > TennisSpace.toRunNotMove) //大动作
					{
						aroundAngle = -90;//向左的方向
						AIplayerCurrentMoveState = AIPlayerMoveState.AIPLAYER_TOWARDS_LETF_OR_RIGHT_OR_BACKWORD;
						realVelocity = Xspeed * towardsLeft;
						realVelocity.z = diff.z / (diff.x / realVelocity.x);
					}
					else
					{
						AIplayerCurrentMoveState = AIPlayerMoveState.AIPLAYER_TOWARDS_LEFT;
						realVelocity = AIPlayerDifficulty.runLeftOrRightSpeed * towardsLeft;
						realVelocity.z = diff.z / (diff.x / realVelocity.x);
					}
				}
			}//向左或者向右
			else//45度角的速度跑动
			{ 
				if (diff.x > 0)
				{
					// 57.29578 converts radians to degrees. diff (1, 0, 1) gives 90 − 45 = 45,
					// diff (−1, 0, 1) gives −45, and diff (1, 0, −1) gives 135, a turn facing back
					// and to the right.
					aroundAngle = 90 - 57.29578f * Mathf.Atan(diff.z / diff.x);
				}
				else
				{
					aroundAngle = -57.29578f * Mathf.Atan(diff.z / diff.x) - 90;
				}

				// Splitting tempSpeed by cos and sin of the path angle keeps the total speed at
				// tempSpeed and the direction on the line to the target; the diagonal vectors only
				// add the signs.
				float angleRadian = Mathf.Atan(Mathf.Abs(diff.z / diff.x));
				Xspeed = tempSpeed * Mathf.Cos(angleRadian);
				Zspeed = tempSpeed * Mathf.Sin(angleRadian);
				if (diff.z > 0)//在x前向右跑
				{
					if (diff.x > 0)
					{
						AIplayerCurrentMoveState = AIPlayerMoveState.AIPLAYER_TOWARDS_RIGHT_FORWARD;
						realVelocity.x = Xspeed * towardsRightForward.x;
						realVelocity.z = Zspeed * towardsRightForward.z;
					}
					else//在x前向左跑
					{
						AIplayerCurrentMoveState = AIPlayerMoveState.AIPLAYER_TOWARDS_LEFT_FORWARD;
						realVelocity.x = Xspeed * towardsLeftForward.x;
						realVelocity.z = Zspeed * towardsLeftForward.z;
					}
				}
				else //在x后向右跑
				{
					if (diff.x > 0)
					{
						AIplayerCurrentMoveState = AIPlayerMoveState.AIPLAYER_TOWARDS_RIGHT_BACKWARD;
						realVelocity.x = Xspeed * towardsRightBackward.x;
						realVelocity.z = Zspeed * towardsRightBackward.z;
					}
					//在x后向左跑
					else
					{
						AIplayerCurrentMoveState = AIPlayerMoveState.AIPLAYER_TOWARDS_LEFT_BACKWARD;
						realVelocity.x = Xspeed * towardsLeftBackward.x;
						realVelocity.z = Zspeed * towardsLeftBackward.z;
					}
				}
			}//向左右跑
		}//大于45度跑

		// Run time is distance over speed; for example 4 units at 5 units per second gives 0.8 s.
		allRuntime = diff.magnitude / realVelocity.magnitude;

		AIPlayerRunToDestination = desPosition;
		AIPlayerRunToDestination.y = 0;
		AIPlayerAnimationController.StopAllAIAnimation ();
		// The start animation is only played for run times between 0 and 8 s; outside that range
		// the body still moves, with all animations stopped.
		if (allRuntime > 0 && allRuntime < 8)
		{
			switch (AIplayerCurrentMoveState)
			{
			case AIPlayerMoveState.AIPLAYER_TOWARDS_BACKWARD:
				AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_RUN_BACK);
				break;
			case AIPlayerMoveState.AIPLAYER_TOWARDS_LEFT:
				AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_MOVE_LEFT);
				break;
			case AIPlayerMoveState.AIPLAYER_TOWARDS_RIGHT:
				AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_MOVE_RIGHT);
				break;
			// Forward, diagonal and long sideways runs share one run animation, with a faster pace
			// only for a high-pressure run toward the ball.
			default:
				if ((TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_HIGH_PRESSURE_LOW || TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH) //高压
					&& AIplayerCurrentRunMode != AIPlayerRunMode.AIPLAYER_MODE_RESET)//对于回中场的AIPlayer就不做这样的处理了
				{
					PlayerAnimationControl.runspeed = PlayerAnimationControl.runQuick;
				}
				else
				{
					PlayerAnimationControl.runspeed = PlayerAnimationControl.runSlow;
				}
				AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_RUN);
				break;
			}
		}
		// The facing is set at once, even though movement begins a frame later.
		SetPlayerAroundAngle ();
		saveAIplayerCurrentMoveState = AIplayerCurrentMoveState;
		// Update turns this back into the saved direction on the next frame, after stopping any
		// coroutines left from the last run.
		AIplayerCurrentMoveState = AIPlayerMoveState.AIPLAYER_BEFORE_MOVE;
	}//setRunToDestination

	/*
	 * -------------------------------------------------------------------------
	 * function:玩家跑到最佳击球位置(由网球的最终落点决定)
	 * time:2014/1/2
	 * input:1.startPosition:玩家开始跑动的位置
	 * input:2.desPosition:玩家最终到达的位置
	 * input:3.tennisVelocity:网球击打出去之后的速度
	 * -------------------------------------------------------------------------
	*/
	public static void NewRunToTheBestPlaceToHitTennis(Vector3 startPosition,Vector3 desPosition, Vector3 tennisVelocity)
	{
		// Only used for the two-handed estimate below; setRunToDestination computes the actual run
		// speed itself.
		float tempSpeed = AIPlayerDifficulty.runSpeed; //开始跑时的跑速
		Vector3 tempDesPosition = desPosition; //跑到最终位置
		TennisReachPosition = desPosition;
		switch (TennisScript.AIplayerCurrentHitMethod)
		{
		case TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_AFTER_LAND:  //击落地球
			// The player's current x compared with the ball target picks the side; backhand
			// offsets have negative x, so subtracting puts the body on the larger-x side of the
			// ball.
			if(GameLogic.AIplayer.position.x > tempDesPosition.x)//反手击落地球
			{
				//最终的目标位置
				tempDesPosition = desPosition - AIplayerSituate.backhandLowAfterLand;
				tempDesPosition.y = 0;
				//最好击球的位置
				//判断击球的方式(如果是双反的话，有击球的规则)
				float tennisReachWaitTime = Mathf.Abs((GameControl.Tennis.position.z - tempDesPosition.z) / tennisVelocity.z);
				//到达最佳击球点的时间
				float AIplayerRunTime = (tempDesPosition - startPosition).magnitude/tempSpeed;
				//双反
				if(tennisReachWaitTime - AIplayerRunTime > PlayerMove.useDoubleLeftHandsTime)
				{
					AIplayerCurrentRunMode = AIPlayerRunMode.AIPLAYER_MODE_DOUBLE_LEFT_HAND_AFTER_LAND;
				}
				else
				{
					AIplayerCurrentRunMode = AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_AFTER_LAND;
				}
			}
			else//正手击落地球
			{
				tempDesPosition = desPosition - AIplayerSituate.forehandLowAfterLand;
				tempDesPosition.y = 0;
				//判断击球的方式(如果是双反的话，有击球的规则)
				float tennisReachWaitTime = Mathf.Abs((GameControl.Tennis.position.z - tempDesPosition.z) / tennisVelocity.z);
				float AIplayerRunTime = (tempDesPosition - startPosition).magnitude/tempSpeed;
				//双反
				if(tennisReachWaitTime - AIplayerRunTime > PlayerMove.useDoubleLeftHandsTime)
				{
					AIplayerCurrentRunMode = AIPlayerRunMode.AIPLAYER_MODE_DOUBLE_RIGHT_HAND_AFTER_LAND;
				}
				else
				{
					AIplayerCurrentRunMode = AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_AFTER_LAND;
				}
			}
			break;
		// Block and volley choose the side the same way but keep a single stroke for each side.
		case TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_BLOCK: //拦截高球
			if(GameLogic.AIplayer.position.x > tempDesPosition.x)//反手
			{
				tempDesPosition = desPosition - AIplayerSituate.backhandHighBlock;
				tempDesPosition.y = 0;
				AIplayerCurrentRunMode = AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_BLOCK;
			}
			else//正手
			{
				tempDesPosition = desPosition - AIplayerSituate.forehandHighBlock;
				tempDesPosition.y = 0;
				AIplayerCurrentRunMode = AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_BLOCK;
			}
			break;
		case TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_VOLLEY://截击
			if (GameLogic.AIplayer.position.x > tempDesPosition.x)//反截
			{
				tempDesPosition = desPosition - AIplayerSituate.lefthandVolley;
				tempDesPosition.y = 0;
				AIplayerCurrentRunMode = AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_VOLLEY;
			}
			else//正截
			{
				tempDesPosition = desPosition - AIplayerSituate.rightVolley;
				tempDesPosition.y = 0;
				AIplayerCurrentRunMode = AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_VOLLEY;
			}
			break;
		// High-pressure strokes have no side choice; the hit method alone fixes the offset.
		case TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH://高压高球状态(正手)
			tempDesPosition = desPosition - AIplayerSituate.highPressureHigh;
			tempDesPosition.y = 0;
			AIplayerCurrentRunMode = AIPlayerRunMode.AIPLAYER_MODE_HIGH_PRESSURE_HIGH;
			break;
		case TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_HIGH_PRESSURE_LOW: //高压低球状态(反手)
			tempDesPosition = desPosition - AIplayerSituate.highPressureLow;
			tempDesPosition.y = 0;
			AIplayerCurrentRunMode = AIPlayerRunMode.AIPLAYER_MODE_HIGH_PRESSURE_LOW;
			break;
		// Any other hit method runs straight to the given point in RESET mode, so reaching it
		// starts no stroke coroutines.
		default:
			tempDesPosition = desPosition;
			AIplayerCurrentRunMode = AIPlayerRunMode.AIPLAYER_MODE_RESET;
			break;
		}
		// setRunToDestination reads the run mode set just above for its speed bonuses.
		setRunToDestination(startPosition,tempDesPosition);
	}

	/*
	 *
	 * function:控制玩家回中场
	 * time:2012/12/8
	 * input:1.playerBestHitPosition球员期望最佳击球位置 2.srcPosition玩家当前动的位置
	 * output:None
	 *
	 */
	public static void RunToResetPosition(Vector3 playerBestHitPosition ,Vector3 srcPosition)
	{
		// Starts from the current spot and changes x and z by zone rules, leaving them as they are
		// when no rule applies.
		Vector3 rePosition = srcPosition;
		float middleX = TennisSpace.middleMiddle.x;
		// Inside the band between the two first positions, x only changes when the player and the
		// best hit point are on the same side of middle x; outside the band x always moves to the
		// run-to position on the hit point's side.
		if (srcPosition.x <= TennisSpace.leftFirstPosition && srcPosition.x >= TennisSpace.rightFirstPosition)
		{
			if (srcPosition.x > middleX)
			{
				if (playerBestHitPosition.x > middleX)
				{
					rePosition.x = TennisSpace.rightRunToPosition;
				}
			}
			else
			{
				if (playerBestHitPosition.x < middleX)
				{
					rePosition.x = TennisSpace.leftRunToPosition;
				}
			}
		}
		else
		{
			if (playerBestHitPosition.x > middleX)
			{
				rePosition.x = TennisSpace.rightRunToPosition;
			}
			else
			{
				rePosition.x = TennisSpace.leftRunToPosition;
			}
		}
		//从落点跑到底线的情况
		if (rePosition.z < TennisSpace.AIRunToBottomZ)
		{
			rePosition.z = TennisSpace.AIPlayerBottomPosition.z;
			TennisSpace.AIplayerCurrentStandPosition = TennisSpace.AIPlayerStandPosition.AIPLAYER_STAND_BOTTOM_USE_AFTER_LAND;
		}
		else
		{
			//从落点跑到1/3底线的情况
			if (rePosition.z <= TennisSpace.AIplayerAfterLandZ)
			{
				TennisSpace.AIplayerCurrentStandPosition = TennisSpace.AIPlayerStandPosition.AIPLAYER_STAND_BOTTOM_USE_AFTER_LAND;
			}//从落点跑到2/3底线的情况
			else if (rePosition.z <= TennisSpace.AIplayerAfterLandOrVolleyZ1)
			{
				TennisSpace.AIplayerCurrentStandPosition = TennisSpace.AIPlayerStandPosition.AIPLAYER_STAND_CLOSE_BOTTOM_USE_AFTER_LAND_OR_VOLLEY;
			}//从落点跑到中场的情况
			else if (rePosition.z <= TennisSpace.AIplayerAfterLandOrVolleyZ2)
			{
				// After a backspin hit or a volley the player moves forward to the close-net
				// position instead of staying in this band.
				if (AIplayerHitMethod == TennisScript.TennisFlyPattern.HIT_BACKSPIN || TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_VOLLEY)//截击或者是击反弹球
				{
					rePosition.x = TennisSpace.AIPlayerCloseNetPosition.x;
					rePosition.z = TennisSpace.AIPlayerCloseNetPosition.z;
					TennisSpace.AIplayerCurrentStandPosition = TennisSpace.AIPlayerStandPosition.AIPLAYER_STAND_CLOSE_NET_USE_VOLLEY_OR_BLOCK_OR_AFTER_LAND;
				} //回到反弹球站位
				else
				{
					TennisSpace.AIplayerCurrentStandPosition = TennisSpace.AIPlayerStandPosition.AIPLAYER_STAND_FAR_FROM_BOTTOM_USE_VOLLEY_OR_AFTER_LAND;
				}
			}//从落点跑到拦网的情况
			else if (rePosition.z <= TennisSpace.AIplayerVolleyZ)
			{
				TennisSpace.AIplayerCurrentStandPosition = TennisSpace.AIPlayerStandPosition.AIPLAYER_STAND_CLOSE_NET_USE_VOLLEY_OR_BLOCK_OR_AFTER_LAND;
				if (playerBestHitPosition.x > TennisSpace.middleMiddle.x)
				{
					// Mirrors the close-net x across middle x: with middle 0 and close-net x −1.5
					// the player goes to 1.5.
					rePosition.x = TennisSpace.middleMiddle.x + (TennisSpace.middleMiddle.x - TennisSpace.AIPlayerCloseNetPosition.x);
				}
				else
				{
					rePosition.x = TennisSpace.AIPlayerCloseNetPosition.x;
				}
				rePosition.z = TennisSpace.AIPlayerCloseNetPosition.z;
			}
			else if (rePosition.z <= TennisSpace.AIPlayerCloseNetPosition.z)
			{
				if (playerBestHitPosition.x > TennisSpace.middleMiddle.x)
				{
					rePosition.x = TennisSpace.middleMiddle.x + (TennisSpace.middleMiddle.x - TennisSpace.AIPlayerCloseNetPosition.x);
				}
				else
				{
					rePosition.x = TennisSpace.AIPlayerCloseNetPosition.x;
				}
				
				rePosition.z = TennisSpace.AIPlayerCloseNetPosition.z;
				TennisSpace.AIplayerCurrentStandPosition = TennisSpace.AIPlayerStandPosition.AIPLAYER_STAND_CLOSE_NET_USE_BLOCK;
			}
			else
			{
				// Beyond the close-net z only the stand position changes; the player keeps its
				// spot.
				TennisSpace.AIplayerCurrentStandPosition = TennisSpace.AIPlayerStandPosition.AIPLAYER_STAND_CLOSE_NET_USE_BLOCK;
			}
		}
		// Set before the run is planned, so hit speed bonuses are skipped and arrival starts no
		// stroke.
		AIplayerCurrentRunMode = AIPlayerRunMode.AIPLAYER_MODE_RESET;
		//如果是发球的话，不往左右
		if (TennisState.currentState == TennisState.state.TENNIS_STATE_AIPLAYER_HAS_SERVE || TennisState.lastCurrentState == TennisState.state.TENNIS_STATE_AIPLAYER_HAS_SERVE)
		{
			rePosition.x = TennisSpace.middleMiddle.x;
		}
		setRunToDestination(srcPosition,rePosition);
	}//RunToResetPosition

	/*
	 * -------------------------------------------------------------------
	 * function:让球员去接球
	 * time:2013/09/18
	 * input:None
	 * output:None
	 * -------------------------------------------------------------------
	*/
	public static void LetPlayerReachTennisWhenServe()
	{
		// The hand is taken as 2.8 units straight above the body, ignoring the hand transform.
		Vector3 handPosition = GameLogic.AIplayer.transform.position;
		handPosition.y = 2.8f;//手离地面的高度
		//到达接球的确定位置
		Vector3 touchPlace = PhysicsCalculate.GetThePositionWithTimeAndVelocity (GameControl.Tennis.velocity, GameControl.Tennis.position, PlayerAnimationControl.jumpTime);
		// A ball predicted below the lowest serve height leaves the state untouched and no jump
		// happens.
		if (TennisSpace.game_hit_fail_high.serveLowestHigh < touchPlace.y)//向上
		{
			jumpTime = PlayerAnimationControl.jumpTime; //跳跃时间
			loadTime = PlayerAnimationControl.loadTime; //返回时间
			//计算出跳跃的方向
			Vector3 distance = touchPlace - handPosition; //从当前位置至接球点的位置
			// Moving the whole body by this displacement brings the estimated hand point to the
			// touch point. With distance (0.5, 0.4, 0.2) and jumpTime 0.25 this is (2, 1.6, 0.8).
			jumpVelocity = distance / jumpTime; //跳跃方向
			distance = -distance;
			loadVelocity = distance / loadTime;//返回方向
			// Entered directly, without the AIPLAYER_BEFORE_MOVE step, so coroutines already
			// running are not stopped.
			AIplayerCurrentMoveState = AIPlayerMoveState.AIPLAYER_REACH_TENNIS;
			reachRunTime = 0;
		}
	}

	public static void LetAIPlayerReachTennisWhenHitHighPressure()
	{
		// A ball above the high-pressure pass-net height plus 0.2 gets no jump.
		if (GameControl.Tennis.position.y > TennisSpace.game_hit_fail_high.highPressurePassNetHigh + 0.2f) {
			return;
		}

		// The contact point is the body plus the high-pressure high offset, so this path uses a
		// 3.3 reach height instead of the serve's 2.8.
		Vector3 curPosition = GameLogic.AIplayer.position + AIplayerSituate.highPressureHigh;
		//到达接球的确定位置
		Vector3 touchPlace = PhysicsCalculate.GetThePositionWithTimeAndVelocity (GameControl.Tennis.velocity, GameControl.Tennis.position, PlayerAnimationControl.highPressureReachHitTime);
		if (TennisSpace.game_hit_fail_high.highPressureLowest < touchPlace.y)//向上
		{
			jumpTime = PlayerAnimationControl.highPressureReachHitTime; //跳跃时间
			loadTime = PlayerAnimationControl.highPressureAfterHitTime; //返回时间
			//计算出跳跃的方向
			Vector3 distance = touchPlace - curPosition; //从当前位置至接球点的位置
			jumpVelocity = distance / jumpTime; //跳跃方向
			distance = -distance;
			loadVelocity = distance / loadTime;//返回方向
			AIplayerCurrentMoveState = AIPlayerMoveState.AIPLAYER_REACH_TENNIS;
			reachRunTime = 0;
		}
	}

	/*
	 * -------------------------------------------------------------------
	 * function:设置等待时间，然后开始等待
	 * time:2013/2/17
	 * input:None
	 * output:None
	 * -------------------------------------------------------------------
	*/
	void setWaitTimeAndStart()
	{
		//从Player的最后位置z值
		float AIPlayerDestinationZ = AIPlayerRunToDestination.z;
		if (TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_AFTER_LAND)
		{
			// Ball already bounced on this side: use its current z speed, or, if that still equals
			// the speed recorded at the bounce within 0.01, apply the bounce slowdown for the fly
			// pattern first.
			if (GroundCollisionPlane001.CollisionAIPlayerSide)
			{
				float nowVelocityZ = GameControl.Tennis.velocity.z;
				if(Mathf.Abs(nowVelocityZ - GroundCollisionPlane001.collisionTennisVelocity.z) < 0.01f) //速度的变化第一次
				{
					switch (TennisScript.currentTennisFlyPattern)
					{
					case TennisScript.TennisFlyPattern.HIT_TOPSPIN: //上旋状态
						nowVelocityZ *= (1 - GroundCollisionPlane001.topspinSubRadio);
						break;
					case TennisScript.TennisFlyPattern.HIT_BACKSPIN: //下旋状态
						nowVelocityZ *= (1 - GroundCollisionPlane001.backspinSubRadio);
						break;
					case TennisScript.TennisFlyPattern.HIT_ZHENGPAI: //正拍状态
						nowVelocityZ *= (1 - GroundCollisionPlane001.zhengpaiSubRadio);
						break;
					default://发球状态
						nowVelocityZ *= (1 - GroundCollisionPlane001.serveSubRadio);
						break;
					}
				}
				// Not passed through Mathf.Abs, unlike the non-bounce case at the end, so the sign
				// depends on the direction of travel.
				waitTimeConst = (AIPlayerDestinationZ-GameControl.Tennis.position.z)/nowVelocityZ;
			}
			else
			{
				Vector3 tennisCurrentPosition = GameControl.Tennis.position;
				Vector3 tennisCurrentVelocity = GameControl.Tennis.velocity;
				// Ball not yet bounced and at or past middle z: time to the predicted landing
				// point plus time from there to the destination at the slowed post-bounce z speed.
				if(tennisCurrentPosition.z >= TennisSpace.middleMiddle.z) //网球的位置大于等于0
				{
					Vector3 collisionPosition = TennisHitForce.GetLandPositionWithVelocity(tennisCurrentVelocity,tennisCurrentPosition,true); //时间点
					waitTimeConst = (collisionPosition.z-tennisCurrentPosition.z)/tennisCurrentVelocity.z;
					//守御的网球与地面碰撞的时间
					Vector3 subRadioVelocity = Vector3.zero; //减速的速度
					float nowSubRadio = 0.0f;
					float nowSubRadioX = 0.0f;
					switch (TennisScript.currentTennisFlyPattern)
					{
					case TennisScript.TennisFlyPattern.HIT_TOPSPIN: //上旋状态
						nowSubRadio = GroundCollisionPlane001.topspinSubRadio;       //纵向上的减速比
						nowSubRadioX = GroundCollisionPlane001.topspinSubRadioX;     //横向上的减速比
						break;
					case TennisScript.TennisFlyPattern.HIT_BACKSPIN: //下旋状态
						nowSubRadio = GroundCollisionPlane001.backspinSubRadio;       //纵向上的减速比
						nowSubRadioX = GroundCollisionPlane001.backspinSubRadioX;     //横向上的减速比
						break;
					case TennisScript.TennisFlyPattern.HIT_ZHENGPAI: //正拍状态
						nowSubRadio = GroundCollisionPlane001.zhengpaiSubRadio;       //纵向上的减速比
						nowSubRadioX = GroundCollisionPlane001.zhengpaiSubRadioX;     //横向上的减速比
						break;
					default://发球状态
						nowSubRadio = GroundCollisionPlane001.serveSubRadio;       //纵向上的减速比
						nowSubRadioX = GroundCollisionPlane001.serveSubRadioX;     //横向上的减速比
						break;
					}
					subRadioVelocity.z = tennisCurrentVelocity.z*(1-nowSubRadio);//纵向上的减速速度
					subRadioVelocity.x = tennisCurrentVelocity.x*(1-nowSubRadioX);//横向上的减速速度
					// Example: 0.6 s to land, 4 units left after the bounce at a slowed speed of 8
					// gives 0.6 + 0.5 = 1.1 s.
					waitTimeConst += (AIPlayerDestinationZ-collisionPosition.z)/subRadioVelocity.z;
				}
				else  //网球的位置小于0
				{
					// Ball short of middle z: the fall time is solved by hand, with gravity
					// changed by the spin force's y divided by the ball's mass, so a force with
					// negative y makes the ball fall faster.
					float g = PhysicsCalculate.GravityMagnitude; //重力加速度
					if (TennisScript.currentTennisFlyPattern == TennisScript.TennisFlyPattern.HIT_TOPSPIN) //上旋加速
					{
						g = PhysicsCalculate.GravityMagnitude - TennisScript.topspinAddforce.y / GameControl.Tennis.mass;
					} else if (TennisScript.currentTennisFlyPattern == TennisScript.TennisFlyPattern.HIT_BACKSPIN)//向后加速
					{
						g = PhysicsCalculate.GravityMagnitude - TennisScript.backspinAddforce.y / GameControl.Tennis.mass;
					}
					//网球从最高点到落地的时间
					float timeToDrop;
					if(tennisCurrentVelocity.y >= 0) //网球的速度向上
					{
						// Rising ball: time to the top plus the fall from a height of y + vy²/2g.
						// With vy 4.9, y 0 and g 9.8 that is 0.5 + 0.5 = 1 s.
						float timeUp = tennisCurrentVelocity.y / g;
						float timeDown = Mathf.Sqrt((0.5f*timeUp*timeUp*g+tennisCurrentPosition.y)*2/g);
						timeToDrop = timeUp + timeDown;
					}
					else  //网球的速度向下
					{
						// Falling ball: the positive root of y + vy·t − g·t²/2 = 0. With vy 0, y
						// 4.9 and g 9.8 this gives 1 s.
						timeToDrop = (Mathf.Sqrt(Mathf.Pow(tennisCurrentVelocity.y,2)+2*g*tennisCurrentPosition.y)+tennisCurrentVelocity.y)/g;
					}
					float positionZ = tennisCurrentPosition.z + tennisCurrentVelocity.z*timeToDrop;
					//守御的网球与地面碰撞的时间
					Vector3 subRadioVelocity = Vector3.zero; //减速的速度
					float nowSubRadio = 0.0f;
					float nowSubRadioX = 0.0f;
					switch (TennisScript.currentTennisFlyPattern)
					{
					case TennisScript.TennisFlyPattern.HIT_TOPSPIN: //上旋状态
						nowSubRadio = GroundCollisionPlane001.topspinSubRadio;       //纵向上的减速比
						nowSubRadioX = GroundCollisionPlane001.topspinSubRadioX;     //横向上的减速比
						break;
					case TennisScript.TennisFlyPattern.HIT_BACKSPIN: //下旋状态
						nowSubRadio = GroundCollisionPlane001.backspinSubRadio;       //纵向上的减速比
						nowSubRadioX = GroundCollisionPlane001.backspinSubRadioX;     //横向上的减速比
						break;
					case TennisScript.TennisFlyPattern.HIT_ZHENGPAI: //正拍状态
						nowSubRadio = GroundCollisionPlane001.zhengpaiSubRadio;       //纵向上的减速比
						nowSubRadioX = GroundCollisionPlane001.zhengpaiSubRadioX;     //横向上的减速比
						break;
					default://发球状态
						nowSubRadio = GroundCollisionPlane001.serveSubRadio;       //纵向上的减速比
						nowSubRadioX = GroundCollisionPlane001.serveSubRadioX;     //横向上的减速比
						break;
					}
					subRadioVelocity.z = tennisCurrentVelocity.z*(1-nowSubRadio);//纵向上的减速速度
					subRadioVelocity.x = tennisCurrentVelocity.x*(1-nowSubRadioX);//横向上的减速速度
					waitTimeConst = timeToDrop;
					waitTimeConst += (AIPlayerDestinationZ-positionZ)/subRadioVelocity.z;
				}//网球的位置小于0
			}
		}//AIPLAYER_HIT_METHOD_AFTER_LAND
		else
		{
			// For strokes taken in the air only straight-line z travel counts: the z gap over the
			// z speed, both made positive.
			waitTimeConst = Mathf.Abs((AIPlayerDestinationZ-GameControl.Tennis.position.z)/GameControl.Tennis.velocity.z);
		}
	}//setWaitTimeAndStart

	/*
	 * -------------------------------------------------------------------
	 * function:AIPlayer停止所有的跑动
	 * time:2013/10/22
	 * input:None
	 * output:None
	 * -------------------------------------------------------------------
	*/
	public static void stopMove()
	{
		// Clears the run and sets GAME_OVER so the next Update stops this instance's coroutines
		// and returns to NOT_MOVE.
		runtime = 0;
		allRuntime = 0;
		AIPlayerRunToDestination = Vector3.zero;
		TennisReachPosition = Vector3.zero;
		AIplayerCurrentMoveState = AIPlayerMoveState.AIPLAYER_GAME_OVER;
		AIPlayerAnimationController.StopAllAIAnimation ();
		realVelocity = new Vector3 (0, 0, 0);
	}
	/*
	 * -------------------------------------------------------------------
	 * function:启动等待打网球的动画
	 * time:2013/1/27
	 * input:None
	 * output:None
	 * -------------------------------------------------------------------
	*/
	IEnumerator PlayReadyToHitAnimation()
	{
		// A backspin ball turns after-land and block modes into the matching backspin mode. This
		// runs before the first yield, so PlayHitAnimation, started right after, already sees the
		// new mode.
		if (AIplayerHitMethod == TennisScript.TennisFlyPattern.HIT_BACKSPIN) {
			if (AIplayerCurrentRunMode == AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_AFTER_LAND || AIplayerCurrentRunMode == AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_BLOCK || AIplayerCurrentRunMode == AIPlayerRunMode.AIPLAYER_MODE_DOUBLE_LEFT_HAND_AFTER_LAND) {
				AIplayerCurrentRunMode = AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_BACKSPIN;
			} else if (AIplayerCurrentRunMode == AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_AFTER_LAND || AIplayerCurrentRunMode == AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_BLOCK || AIplayerCurrentRunMode == AIPlayerRunMode.AIPLAYER_MODE_DOUBLE_RIGHT_HAND_AFTER_LAND) {
				AIplayerCurrentRunMode = AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_BACKSPIN;
			}
		}
		// Starts the ready pose its lead time before the ball arrives: an estimate of 1.2 s and a
		// 0.5 s lead wait 0.7 s. Modes not listed keep 0, do not wait and play nothing below.
		float waitTime = 0;
		switch (AIplayerCurrentRunMode)
		{
		case AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_BLOCK:
			waitTime = waitTimeConst - PlayerAnimationControl.forehandBlockToReadyTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_BLOCK:
			waitTime = waitTimeConst - PlayerAnimationControl.backhandBlockToReadyTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_HIGH_PRESSURE_HIGH:
			waitTime = waitTimeConst - PlayerAnimationControl.highPressureToReadyTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_HIGH_PRESSURE_LOW:
			waitTime = waitTimeConst - PlayerAnimationControl.highPressureLowToReadyTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_AFTER_LAND:
			waitTime = waitTimeConst - PlayerAnimationControl.backhandAfterLandToReadyTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_AFTER_LAND:
			waitTime = waitTimeConst - PlayerAnimationControl.forehandAfterLandToReadyTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_DOUBLE_LEFT_HAND_AFTER_LAND:
			waitTime = waitTimeConst - PlayerAnimationControl.backhandDoubleAfterLandToReadyTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_DOUBLE_RIGHT_HAND_AFTER_LAND:
			waitTime = waitTimeConst - PlayerAnimationControl.forehandDoubleAfterLandToReadyTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_VOLLEY:
			waitTime = waitTimeConst - PlayerAnimationControl.leftHandVolleyToReadyTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_VOLLEY:
			waitTime = waitTimeConst - PlayerAnimationControl.rightHandVolleyToReadyTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_BACKSPIN:
			waitTime = waitTimeConst - PlayerAnimationControl.leftHandBackspinToReadyTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_BACKSPIN:
			waitTime = waitTimeConst - PlayerAnimationControl.rightHandBackspinToReadyTime;
			break;
		}
		if (waitTime > 0) //等待
		{
			// WaitForSeconds follows scaled game time, so a change to Time.timeScale stretches or
			// shrinks the wait.
			yield return new WaitForSeconds(waitTime);
		}
		switch (AIplayerCurrentRunMode)
		{
		case AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_BLOCK:
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_FOREHAND_HIGH_BLOCK_READY);
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_BLOCK:
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_BACKHAND_HIGH_BLOCK_READY);
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_HIGH_PRESSURE_HIGH:
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_HIGH_PRESSURE_HIGH_READY);
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_HIGH_PRESSURE_LOW:
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_HIGH_PRESSURE_LOW_READY);
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_AFTER_LAND:
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_BACKHAND_LOW_AFTER_LAND_READY);
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_AFTER_LAND:
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_FOREHAND_LOW_AFTER_LAND_READY);
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_DOUBLE_LEFT_HAND_AFTER_LAND:
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_DOUBLE_BACKHAND_LOW_AFTER_LAND_READY);
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_DOUBLE_RIGHT_HAND_AFTER_LAND:
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_DOUBLE_FOREHAND_LOW_AFTER_LAND_READY);
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_VOLLEY:
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_LEFT_HAND_VOLLEY_READY);
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_VOLLEY:
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_RIGHT_HAND_VOLLEY_READY);
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_BACKSPIN:
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_LEFT_BACKSPIN_READY);
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_BACKSPIN:
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_RIGHT_BACKSPIN_READY);
			break;
		}
		yield break;
	}//PlayReadyToHitAnimation

	/*
	 * -------------------------------------------------------------------
	 * function:启动打网球的动画
	 * time:2013/1/27
	 * input:None
	 * output:None
	 * -------------------------------------------------------------------
	*/
	IEnumerator PlayHitAnimation()
	{
		// First wait uses the estimate made on arrival, minus the time the swing needs to reach
		// the hit.
		float waitTime = 0;
		switch (AIplayerCurrentRunMode)
		{
		case AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_BLOCK:
			waitTime = waitTimeConst - PlayerAnimationControl.forehandBlockReachHitTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_BLOCK:
			waitTime = waitTimeConst - PlayerAnimationControl.backhandBlockReachHitTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_HIGH_PRESSURE_HIGH:
			waitTime = waitTimeConst - PlayerAnimationControl.highPressureReachHitTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_HIGH_PRESSURE_LOW:
			waitTime = waitTimeConst - PlayerAnimationControl.highPressureLowReachHitTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_AFTER_LAND:
			waitTime = waitTimeConst - PlayerAnimationControl.backhandAfterLandReachHitTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_AFTER_LAND:
			waitTime = waitTimeConst - PlayerAnimationControl.forehandAfterLandReachHitTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_DOUBLE_LEFT_HAND_AFTER_LAND:
			waitTime = waitTimeConst - PlayerAnimationControl.backhandDoubleAfterLandReachHitTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_DOUBLE_RIGHT_HAND_AFTER_LAND:
			waitTime = waitTimeConst - PlayerAnimationControl.forehandDoubleAfterLandReachHitTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_VOLLEY:
			waitTime = waitTimeConst - PlayerAnimationControl.leftHandVolleyReachHitTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_VOLLEY:
			waitTime = waitTimeConst - PlayerAnimationControl.rightHandVolleyReachHitTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_BACKSPIN:
			waitTime = waitTimeConst - PlayerAnimationControl.leftHandBackspinReachHitTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_BACKSPIN:
			waitTime = waitTimeConst - PlayerAnimationControl.rightHandBackspinReachHitTime;
			break;
		}
		if (waitTime > 0) //等待
		{
			yield return new WaitForSeconds(waitTime);
		}
		//重新计算时间点，开始等待
		setWaitTimeAndStart();
		// Same table as before, now against the new estimate; if the swing is already late the
		// wait is skipped and the hit plays at once.
		switch (AIplayerCurrentRunMode)
		{
		case AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_BLOCK:
			waitTime = waitTimeConst - PlayerAnimationControl.forehandBlockReachHitTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_BLOCK:
			waitTime = waitTimeConst - PlayerAnimationControl.backhandBlockReachHitTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_HIGH_PRESSURE_HIGH:
			waitTime = waitTimeConst - PlayerAnimationControl.highPressureReachHitTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_HIGH_PRESSURE_LOW:
			waitTime = waitTimeConst - PlayerAnimationControl.highPressureLowReachHitTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_AFTER_LAND:
			waitTime = waitTimeConst - PlayerAnimationControl.backhandAfterLandReachHitTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_AFTER_LAND:
			waitTime = waitTimeConst - PlayerAnimationControl.forehandAfterLandReachHitTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_DOUBLE_LEFT_HAND_AFTER_LAND:
			waitTime = waitTimeConst - PlayerAnimationControl.backhandDoubleAfterLandReachHitTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_DOUBLE_RIGHT_HAND_AFTER_LAND:
			waitTime = waitTimeConst - PlayerAnimationControl.forehandDoubleAfterLandReachHitTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_VOLLEY:
			waitTime = waitTimeConst - PlayerAnimationControl.leftHandVolleyReachHitTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_VOLLEY:
			waitTime = waitTimeConst - PlayerAnimationControl.rightHandVolleyReachHitTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_BACKSPIN:
			waitTime = waitTimeConst - PlayerAnimationControl.leftHandBackspinReachHitTime;
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_BACKSPIN:
			waitTime = waitTimeConst - PlayerAnimationControl.rightHandBackspinReachHitTime;
			break;
		}
		if (waitTime > 0) //等待
		{
			yield return new WaitForSeconds(waitTime);
		}
		// Swing animation for the mode; a mode outside these cases plays nothing.
		switch (AIplayerCurrentRunMode)
		{
		case AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_BLOCK:
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_FOREHAND_HIGH_BLOCK_HIT);
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_BLOCK:
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_BACKHAND_HIGH_BLOCK_HIT);
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_HIGH_PRESSURE_HIGH:
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_HIGH_PRESSURE_HIGH_HIT);
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_HIGH_PRESSURE_LOW:
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_HIGH_PRESSURE_LOW_HIT);
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_AFTER_LAND:
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_BACKHAND_LOW_AFTER_LAND_HIT);
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_AFTER_LAND:
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_FOREHAND_LOW_AFTER_LAND_HIT);
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_DOUBLE_LEFT_HAND_AFTER_LAND:
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_DOUBLE_BACKHAND_LOW_AFTER_LAND_HIT);
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_DOUBLE_RIGHT_HAND_AFTER_LAND:
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_DOUBLE_FOREHAND_LOW_AFTER_LAND_HIT);
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_VOLLEY:
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_LEFT_HAND_VOLLEY_HIT);
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_VOLLEY:
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_RIGHT_HAND_VOLLEY_HIT);
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_BACKSPIN:
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_LEFT_BACKSPIN_HIT);
			break;
		case AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_BACKSPIN:
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_RIGHT_BACKSPIN_HIT);
			break;
		}
		yield break;
	}//PlayHitAnimation

	/*
	 * -------------------------------------------------------------------
	 * function:玩家的角度还原
	 * time:2013/10/21
	 * input:None
	 * output:None
	 * -------------------------------------------------------------------
	*/
	public static void ResetPlayerAngle() {
		// Identity rotation faces the body along +z; Update calls this on arrival so the stroke
		// starts square to the court.
		staticTransform.rotation = UnityEngine.Quaternion.identity;
	}//ResetPlayerAngle

	/*
	 * -------------------------------------------------------------------
	 * function:设置玩家的角度
	 * time:2013/10/21
	 * input:None
	 * output:None
	 * -------------------------------------------------------------------
	*/
	public static void SetPlayerAroundAngle()
	{
		// Sets an absolute facing rather than adding to the current one, then uses up aroundAngle
		// so a later call without a new angle faces +z.
		staticTransform.rotation = UnityEngine.Quaternion.identity;
		staticTransform.Rotate(0, aroundAngle, 0);
		aroundAngle = 0;
	}//SetPlayerAroundAngle

	/*
	 * -------------------------------------------------------------------
	 * function:主要用于控制AI打球的时机
	 * time:2014/2/24
	 * input:
	 * 1.waittime:从开始跑到准备击球的时间(最佳击球位置)
	 * output:None
	 * -------------------------------------------------------------------
	*/
	IEnumerator LetAIHitTennis(float waittime)
	{
		// After-land and block strokes only allow the hit after the difficulty action time passes;
		// every other stroke sets the flag at once on arrival.
		if (TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_AFTER_LAND || TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_BLOCK)
		{
			yield return new WaitForSeconds(waittime);
		}//否则的话，可以马上击球
		// GameLogic reads this flag; this coroutine sets it to true and never back to false.
		GameLogic.canAIHitTennis = true;
		yield break;
	}
}
