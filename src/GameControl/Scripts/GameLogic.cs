/*
 * Runs the rally loop of a tennis match against an AI opponent. Each frame, Update turns touch
 * input, or the "Play" button, into static flags, then switches on TennisState.currentState to
 * start coroutines that place both players, toss and hit serves, and return the ball. A player
 * swing sums a racket support force and an optional anti-missile force from TennisHitForce and
 * adds it to the ball. It then predicts where the AI should stand and, after a short delay, sends
 * the AI running there; AI hits mirror this toward the player. Shared state lives in public static
 * fields, and input stays off until LetAIAndPlayerGoToTherePlace has placed both players.
 */
using UnityEngine;
using Tennis;
using System.Collections;

public class GameLogic : MonoBehaviour
{

	private const float serveAngle = 0f;

	public UI_Tranning_Creator uiTrainning;
	/// <summary>
	/// Not assigned in this class. The setup coroutine moves and rotates it, and the player hit
	/// window compares it with PlayerMove.PlayerRunToDestination.
	/// </summary>
	public static Transform player;
	public static fingerState currentFingerState;
	/// <summary>
	/// Screen positions of the touch that began the swipe and of its latest move. SetFingerPara
	/// turns their difference into the swing direction.
	/// </summary>
	public static Vector3 touchStartPosition;
	public static Vector3 touchMovedPosition;
	/// <summary>
	/// touchBegin and touchEnd are latched by input and cleared by whichever state handler or hit
	/// routine acts on them, so one tap triggers one action.
	/// </summary>
	public static bool touchBegin;
	public static bool touchEnd;
	/// <summary>
	/// Grows only on Moved frames, so a finger held still adds no swing time. It is reset to 0 when
	/// a touch begins or the "Play" button is used.
	/// </summary>
	public static float fingerTouchTime;
	/// <summary>
	/// Filled by SetFingerPara at the moment of a serve or hit, not while the finger moves.
	/// </summary>
	public static fingerPara finger_para;
	public Material lowSpeedMaterial;
	public Material highSpeedMaterial;
	/// <summary>
	/// Must be true for Update to start a player return. Player_JustGiveTheTennisForceLetItFly
	/// clears it before waiting for the ball, so the same approach does not start a second swing.
	/// </summary>
	public static bool canPlayerHitTennis;
	public static bool canAIHitTennis;
	public static bool playHitAnimationTrigger;
	public static bool hitAnimationIsReady;
	/// <summary>
	/// Delays between a serve or hit and the opponent starting to run, applied in WaitAIActionTime
	/// and WaitPlayerActionTime.
	/// </summary>
	public static float serveActiveTime = 0.14f;
	public static float hitTennisActiveTime = 0.16f;
	/// <summary>
	/// Signed timing offset of the player's swing. Values within
	/// ±PhysicsCalculate.bestHitTimeSeperate count as well timed, below -0.9 as early and above 0.9
	/// as late. The hit routines set it to 1 when no release was seen.
	/// </summary>
	public static float bestHitTime;
	/// <summary>
	/// Half-depth in z of the player's hit window around the run destination. hitLengthNotServe and
	/// hitLengthForServe hold alternative values that this class does not switch in.
	/// </summary>
	public static float hitLength = 0.7f;
	public static float hitLengthNotServe = 0.7f;
	public static float hitLengthForServe = 0.1f;
	public static Transform playerHandTransform;
	public static Transform AIplayerHandTransform;
	public static Transform AIplayer;
	/// <summary>
	/// Half-depth in z of the AI hit window. Update shrinks its far edge by 0.5.
	/// </summary>
	public static float AI_hitLength = 0.9f;
	public static bool AI_hitAnimationIsReady;
	/// <summary>
	/// Upward toss velocities given to the ball when it leaves the server's hand. The AI toss also
	/// drifts 0.5 in x.
	/// </summary>
	private Vector3 Player_serveUpVelocity = new Vector3 (0, 5, 0);
	private Vector3 AI_serveUpVelocity = new Vector3 (0.5f, 5.5f, 0);
	/// <summary>
	/// Upper bound on the z speed taken from the AI's net-clearance calculation in
	/// AI_DoHitTennisToPlayer.
	/// </summary>
	public static float AI_largestZSpeed = 35f;
	/// <summary>
	/// Starts false. It becomes true only at the end of LetAIAndPlayerGoToTherePlace, so no input
	/// is read before both players are in position.
	/// </summary>
	public static bool inputEnable = false;

	void Start ()
	{
		// Clears leftover swipe data so the first SetFingerPara call does not reuse stale
		// positions or time.
		touchStartPosition = Vector3.zero;
		touchMovedPosition = Vector3.zero;
		fingerTouchTime = 0;
	}

	void Update ()
	{
		// Input is read only while the game is neither paused nor waiting for a serve, and only
		// after positioning has enabled it. Otherwise the flags keep their last values.
		if (GameState.currentGameState != GameState.gameState.GAME_PAUSE && inputEnable && GameState.currentGameState != GameState.gameState.GAME_WAITING_SERVE) {
			if (Input.touchCount > 0) {
				if (Input.GetTouch (0).phase == TouchPhase.Moved) {
					touchMovedPosition = Input.GetTouch (0).position;
					fingerTouchTime += Time.deltaTime;
				} else if (Input.GetTouch (0).phase == TouchPhase.Began) {
					touchBegin = true;
					fingerTouchTime = 0;
					currentFingerState = fingerState.FINGER_STATE_START;
					currentFingerState = fingerState.FINGER_STATE_MOVE;
					touchStartPosition = Input.GetTouch (0).position;
					touchMovedPosition = Input.GetTouch (0).position;
				} else if (Input.GetTouch (0).phase == TouchPhase.Ended) {
					// The best-hit timing ratio is computed at release, before touchEnd is raised,
					// so the hit routine that reacts to touchEnd can use it.
					PhysicsCalculate.SetPlayerBestHitTimeRadio ();
					currentFingerState = fingerState.FINGER_STATE_ENDED;
					touchEnd = true;
				}
			} else {
				// With no touches present, releasing the "Play" button acts as an instant tap. It
				// raises begin and end together, with zero swing time, and also sets the timing
				// ratio.
				if (Input.GetButtonUp ("Play")) {
					touchBegin = true;
					touchEnd = true;
					fingerTouchTime = 0;
					PhysicsCalculate.SetPlayerBestHitTimeRadio ();
				}
			}
		}
		// Dispatches on the rally state. Every branch either waits for a condition or hands work
		// to a coroutine that moves the state on.
		switch (TennisState.currentState) {
		case TennisState.state.TENNIS_STATE_GO_TO_YOUR_POSITION:
			// The coroutine sets the state to NULL before its first yield, so it is started only
			// once and not again on the next frame.
			StartCoroutine (LetAIAndPlayerGoToTherePlace ());
			break;
		case TennisState.state.TENNIS_STATE_PLAYER_HAS_NOT_SERVE:
			// In the serve-waiting state, the first tap starts the toss by moving the serve
			// sub-state to IDLE.
			if (touchBegin) {
				TennisState.SetPlayerServeState (TennisState.playerServeState.SERVE_STATE_IDLE);
				TennisState.SetCurrentState (TennisState.state.TENNIS_STATE_PLAYER_IS_SERVING);
				touchBegin = false;
			}
			break;
		case TennisState.state.TENNIS_STATE_PLAYER_IS_SERVING:
			TennisState.playerServeState thePlayerServeState = TennisState.serve_state;
			switch (thePlayerServeState) {
			// Player_startThrowTennis sets the serve sub-state to NULL synchronously, so this IDLE
			// branch runs once. After 0.54 s the toss sets KEEPTHROWPOSE.
			case TennisState.playerServeState.SERVE_STATE_IDLE:
				GameControl.Tennis.rigidbody.velocity = Vector3.zero;
				PlayerAnimationController.PlayPlayerAnimation (PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_THROWTENNIS);
				StartCoroutine (Player_startThrowTennis (0.54f));
				break;
			case TennisState.playerServeState.SERVE_STATE_KEEPTHROWPOSE:
				// A second tap while the toss is in the air strikes the serve. Setting
				// FINISH_SERVE stops this branch from starting a second hit.
				if (touchBegin) {
					StartCoroutine (Player_startHitTennis (Time.fixedDeltaTime));
					TennisState.SetPlayerServeState (TennisState.playerServeState.SERVE_STATE_FINISH_SERVE);
					touchBegin = false;
				}
				break;
			}
			break;
		// The AI starts its serve at once, with no input.
		case TennisState.state.TENNIS_STATE_AIPLAYER_HAS_NOT_SERVE:
			TennisState.SetAIPlayerServeState (TennisState.AIplayerServeState.AI_SERVE_STATE_IDLE);
			TennisState.SetCurrentState (TennisState.state.TENNIS_STATE_AIPLAYER_IS_SERVING);
			break;
		case TennisState.state.TENNIS_STATE_AIPLAYER_IS_SERVING:
			TennisState.AIplayerServeState theAIplayerServeState = TennisState.AI_serve_state;
			switch (theAIplayerServeState) {
			case TennisState.AIplayerServeState.AI_SERVE_STATE_IDLE:
				AIPlayerAnimationController.PlayAIAnimation (AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_THROWTENNIS);
				// The sub-state goes to NULL so this branch does not repeat. AI_startThrowTennis
				// later sets KEEPTHROWPOSE, 0.7 s after the swing animation starts.
				TennisState.SetAIPlayerServeState (TennisState.AIplayerServeState.AI_SERVE_STATE_NULL);
				StartCoroutine (AI_startThrowTennis (0.7f));
				break;
			case TennisState.AIplayerServeState.AI_SERVE_STATE_KEEPTHROWPOSE:
				AIPlayerAnimationController.PlayAIAnimation (AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_THROWTENNIS_TO_BEGINHIT);
				TennisState.SetAIPlayerServeState (TennisState.AIplayerServeState.AI_SERVE_STATE_FINISH_SERVE);
				// The AI strikes 0.3 s after its swing animation begins. touchBegin is cleared so
				// an early tap is not carried into the return.
				StartCoroutine (AI_startHitTennis (0.3f, Time.fixedDeltaTime));
				touchBegin = false;
				break;
			}
			break;
		case TennisState.state.TENNIS_STATE_PLAYER_HAS_SERVE:
		case TennisState.state.TENNIS_STATE_IS_RUNNING_TO_AI:
			if (canAIHitTennis) {
				// AI hit window. With an AI destination z of -10 and AI_hitLength 0.9, the ball
				// must lie between z -10.9 and -10.4.
				if (GameControl.Tennis.transform.position.z <= AIPlayerMove.AIPlayerRunToDestination.z + AI_hitLength - 0.5f) {
					if (GameControl.Tennis.transform.position.z >= AIPlayerMove.AIPlayerRunToDestination.z - AI_hitLength) {
						if (!GameControl.gameOver) {
							// The AI must also stand within 0.5 of its run destination. In
							// addition, the ball must have bounced on the AI side, or its
							// predicted landing must not be too far out, or the AI must be
							// blocking or volleying.
							if ((AIplayer.position - AIPlayerMove.AIPlayerRunToDestination).magnitude < 0.5f) {
								if (GroundCollisionPlane001.CollisionAIPlayerSide || !TennisSpace.ifTennisLandTooOut (PhysicsCalculate.PredictTennisLandPosition (GameControl.Tennis.position, GameControl.Tennis.velocity))
								    || TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_BLOCK || TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_VOLLEY) {
									StartCoroutine (AI_DoHitTennisToPlayer (Time.fixedDeltaTime));
								}
							}
						}
					}
				}
			}
			break;
		case TennisState.state.TENNIS_STATE_AIPLAYER_HAS_SERVE:
			// After an AI serve, any tap or release arms the player's return.
			if (touchBegin || touchEnd) {
				TennisState.SetCurrentState (TennisState.state.TENNIS_STATE_PLAYER_READY_TO_HIT_TENNIE);
				touchBegin = false;
				touchEnd = false;
			}
			// Once the ball has crossed the middle of the court and passed beyond the player's
			// reach, a LATE rating is shown and the return is armed anyway. With a destination z
			// of 11, that means z above 11.7.
			if (GameControl.Tennis.transform.position.z > TennisSpace.middleMiddle.z) {
				if (GameControl.Tennis.transform.position.z > PlayerMove.PlayerRunToDestination.z + hitLength) {
					Playing_UI.hit_occasion = Playing_UI.HitOccasion.LATE;
					if (Playing_UI.uiPlayingInstance) {
						Playing_UI.uiPlayingInstance.ShowHitOccasion ();
					}
					TennisState.SetCurrentState (TennisState.state.TENNIS_STATE_PLAYER_READY_TO_HIT_TENNIE);
				}
			}
			break;
		case TennisState.state.TENNIS_STATE_IS_RUNNING_TO_ME:
			// During a rally, a fresh tap arms the player's return. The late-ball check below does
			// the same without input.
			if (touchBegin) {
				TennisState.SetCurrentState (TennisState.state.TENNIS_STATE_PLAYER_READY_TO_HIT_TENNIE);
				touchBegin = false;
			}
			if (GameControl.Tennis.transform.position.z > TennisSpace.middleMiddle.z) {
				if (GameControl.Tennis.transform.position.z > PlayerMove.PlayerRunToDestination.z + hitLength) {
					Playing_UI.hit_occasion = Playing_UI.HitOccasion.LATE;
					if (Playing_UI.uiPlayingInstance) {
						Playing_UI.uiPlayingInstance.ShowHitOccasion ();
					}
					TennisState.SetCurrentState (TennisState.state.TENNIS_STATE_PLAYER_READY_TO_HIT_TENNIE);
				}
			}
			break;
		case TennisState.state.TENNIS_STATE_PLAYER_READY_TO_HIT_TENNIE:
			if (canPlayerHitTennis) {
				// Player hit window. With a destination z of 11 and hitLength 0.7, the ball must
				// lie between z 10.7 and 11.5.
				if (GameControl.Tennis.transform.position.z >= PlayerMove.PlayerRunToDestination.z - hitLength + 0.4f) {
					if (GameControl.Tennis.transform.position.z <= PlayerMove.PlayerRunToDestination.z + hitLength - 0.2f) {
						if (!GameControl.gameOver) {
							// Same extra conditions as the AI window: the player within 0.5 of the
							// destination, plus a bounce on the player side, an in-bounds
							// prediction, or a block or volley.
							if ((player.position - PlayerMove.PlayerRunToDestination).magnitude < 0.5f) {
								if (GroundCollisionPlane001.CollisionPlayerSide || !TennisSpace.ifTennisLandTooOut (PhysicsCalculate.PredictTennisLandPosition (GameControl.Tennis.position, GameControl.Tennis.velocity))
								    || TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_BLOCK || TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_VOLLEY) {
									StartCoroutine (Player_JustGiveTheTennisForceLetItFly (Time.fixedDeltaTime));
								}
							}
						}
					}
				}
			}
			break;
		case TennisState.state.TENNIS_STATE_GAME_OVER:
			// Game over halts every running coroutine, including pending runs and hits, then parks
			// the state so this branch runs once.
			StopAllCoroutines ();
			TennisState.SetCurrentState (TennisState.state.TENNIS_STATE_NULL);
			break;
		}
	}

	IEnumerator LetAIAndPlayerGoToTherePlace ()
	{
		// In training mode, while GroundCollisionPlane001.tranningNum is below 1, the tutorial
		// advances to the serve-toss step.
		if (GameRule.currentGameMode == GameRule.GameMode.TRANNING && GroundCollisionPlane001.tranningNum < 1) {
			uiTrainning.StopLastStep ();
			uiTrainning.StartCurrentStep (Trainning_UI.TranningStep.step3_Serve_ThrowTennis);
		}

		// The state is cleared before anything else, so Update does not start this coroutine again
		// on the frames spent waiting below.
		TennisState.SetCurrentState (TennisState.state.TENNIS_STATE_NULL);
		InitializeTennis ();
		player.transform.rotation = Quaternion.identity;
		AIplayer.transform.rotation = Quaternion.identity;
		// The physics ball is parked away from play while InitializeTennis keeps it hidden until
		// the toss.
		GameControl.Tennis.transform.position = new Vector3 (0, 10, 30);
        float playerWaitTime = 0.5f;
        float AIWaitTime = 0.7f;
		// Places 1 and 2 are AI serves and places 3 and 4 are player serves. The server's side
		// decides the positions, the animation, the next state and the ball direction flag set
		// through GameControl.
		switch (GameRule.serve_place) {
		case GameRule.servePlace.SERVE_PLACE_1_RIGHT:
			Debug.Log ("进入AI_SERVE_PLACE_1_RIGHT");
			player.transform.position = TennisSpace.PlayerServePosition1;
			AIplayer.transform.position = TennisSpace.AIPlayerServePosition1;
			// The rotation was reset to identity above, so this Rotate gives an absolute serve
			// angle rather than adding to the last one.
			AIplayer.transform.Rotate (0, AIPlayerMove.serveAngle, 0);
			PlayerAnimationController.StopAllPlayerAnimation ();
			AIPlayerAnimationController.PlayAIAnimation (AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FORM_IDLE_TO_SERVEIDLE);
			yield return new WaitForSeconds (AIWaitTime);
			TennisState.SetCurrentState (TennisState.state.TENNIS_STATE_AIPLAYER_HAS_NOT_SERVE);
			GameControl.SetTennisIsRunningToPlayer ();
			break;
		case GameRule.servePlace.SERVE_PLACE_2_LEFT:
			Debug.Log ("进入AI_SERVE_PLACE_2_LEFT");
			player.transform.position = TennisSpace.PlayerServePosition2;
			AIplayer.transform.position = TennisSpace.AIPlayerServePosition2;
			AIplayer.transform.Rotate (0, AIPlayerMove.serveAngle, 0);
			PlayerAnimationController.StopAllPlayerAnimation ();
			AIPlayerAnimationController.PlayAIAnimation (AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FORM_IDLE_TO_SERVEIDLE);
			yield return new WaitForSeconds (AIWaitTime);
			TennisState.SetCurrentState (TennisState.state.TENNIS_STATE_AIPLAYER_HAS_NOT_SERVE);
			GameControl.SetTennisIsRunningToPlayer ();
			break;
		case GameRule.servePlace.SERVE_PLACE_3_LEFT:
			Debug.Log ("进入PLAYER_SERVE_PLACE_3_LEFT");
			player.transform.position = TennisSpace.PlayerServePosition3;
			AIplayer.transform.position = TennisSpace.AIPlayerServePosition3;
			player.transform.Rotate (0, PlayerMove.serveAngle, 0);
			// The bounce animation is started only if it is not already playing, so it does not
			// restart from its first frame.
			if (PlayerAnimationControl.currentPlayerState != PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FORM_IDLE_TO_BOUNCE) {
				PlayerAnimationController.PlayPlayerAnimation (PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FORM_IDLE_TO_BOUNCE);
			}
			AIPlayerAnimationController.StopAllAIAnimation ();
			yield return new WaitForSeconds (playerWaitTime);
			TennisState.SetCurrentState (TennisState.state.TENNIS_STATE_PLAYER_HAS_NOT_SERVE);
			GameControl.SetTennisIsRunningToAIPlayer ();
			break;
		case GameRule.servePlace.SERVE_PLACE_4_RIGHT:
			Debug.Log ("进入PLAYER_SERVE_PLACE_4_RIGHT");
			player.transform.position = TennisSpace.PlayerServePosition4;
			AIplayer.transform.position = TennisSpace.AIPlayerServePosition4;
			player.transform.Rotate (0, PlayerMove.serveAngle, 0);
			if (PlayerAnimationControl.currentPlayerState != PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FORM_IDLE_TO_BOUNCE) {
				PlayerAnimationController.PlayPlayerAnimation (PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FORM_IDLE_TO_BOUNCE);
			}
			AIPlayerAnimationController.StopAllAIAnimation ();
			yield return new WaitForSeconds (playerWaitTime);
			TennisState.SetCurrentState (TennisState.state.TENNIS_STATE_PLAYER_HAS_NOT_SERVE);
			GameControl.SetTennisIsRunningToAIPlayer ();
			break;
		}
		// These steps run after whichever branch was taken: the camera starts following the player
		// and input is enabled.
		MainCamera.main_carema_state = MainCamera.mainCameraState.CAMERA_STATE_START_FOLLOW_PLAYER;
		inputEnable = true;
		yield break;
	}

	/// <summary>
	/// Zeroes the ball's velocity, shows the ball held by whichever side serves and hides the
	/// physics ball until the toss. It then copies the ball collider's bounciness into
	/// PhysicsCalculate.
	/// </summary>
	void InitializeTennis ()
	{
		GameControl.Tennis.rigidbody.velocity = Vector3.zero;
		switch (GameRule.serve_place) {
		case GameRule.servePlace.SERVE_PLACE_1_RIGHT:
		case GameRule.servePlace.SERVE_PLACE_2_LEFT:
            AIPlayerMove.objectTennis_AI.active = true;
			GameControl.Tennis.gameObject.SetActive (false);
			break;
		case GameRule.servePlace.SERVE_PLACE_3_LEFT:
		case GameRule.servePlace.SERVE_PLACE_4_RIGHT:
            PlayerMove.objectTennis_player.active = true;
			GameControl.Tennis.gameObject.SetActive (false);
			break;
		}		
		PhysicsCalculate.tennisMaterialBounce = GameControl.Tennis.collider.material.bounciness;
	}
	/// <summary>
	/// Records the ball speed in km/h, via PhysicsCalculate.GetKMperHour on the magnitude of the
	/// vector passed in, and picks the trail material. Player hits need good timing plus speed over
	/// speedHitForTrail for the high-speed trail, while AI hits need 20 more than that. On serves
	/// the player needs bestHitTime within ±0.25 and speed over speedServeForTrail, while the AI
	/// needs 30 more.
	/// </summary>
	void SetTennisTrailRenderer (Vector3 tennisVelocity, bool isHit, bool isAI)
	{
		float tennisSpeed = tennisVelocity.magnitude;
		TennisScript.currentTennisSpeed = PhysicsCalculate.GetKMperHour (tennisSpeed);
		if (isHit) {
			if (!isAI) {
				if (bestHitTime < PhysicsCalculate.bestHitTimeSeperate && bestHitTime >= -PhysicsCalculate.bestHitTimeSeperate && TennisScript.currentTennisSpeed > TennisScript.speedHitForTrail) {
					TennisScript.tr.material = highSpeedMaterial;
				} else {
					TennisScript.tr.material = lowSpeedMaterial;
				}
			} else {
				if (TennisScript.currentTennisSpeed > TennisScript.speedHitForTrail + 20) {
					TennisScript.tr.material = highSpeedMaterial;
				} else {
					TennisScript.tr.material = lowSpeedMaterial;
				}
			}
		} else {
			// On serves, the speed readout is shown only when the z component exceeds 1 in either
			// direction.
			if (tennisVelocity.z < -1 || tennisVelocity.z > 1) {
				if (Playing_UI.uiPlayingInstance) {
					Playing_UI.uiPlayingInstance.ShowTennisSpeed ();
				}
			}
			if (!isAI) {
				if (bestHitTime < 0.25f && bestHitTime >= -0.25f && TennisScript.currentTennisSpeed > TennisScript.speedServeForTrail) {
					TennisScript.tr.material = highSpeedMaterial;
				} else {					
					TennisScript.tr.material = lowSpeedMaterial;
				}
			} else {
				if (TennisScript.currentTennisSpeed > TennisScript.speedServeForTrail + 30) {
					TennisScript.tr.material = highSpeedMaterial;
				} else {
					TennisScript.tr.material = lowSpeedMaterial;
				}
			}
		}
	}

	#region player action
	/// <summary>
	/// Clears the ground-collision flags so the new point starts with no bounce recorded. The
	/// sub-state goes to NULL before waiting, which keeps Update from re-entering the IDLE branch.
	/// </summary>
	IEnumerator Player_startThrowTennis (float time)
	{
		GroundCollisionPlane001.collisionEnbale = true;
		GroundCollisionPlane001.CollisionAIPlayerSide = false;
		GroundCollisionPlane001.CollisionPlayerSide = false;
		TennisState.SetPlayerServeState (TennisState.playerServeState.SERVE_STATE_NULL);
		if (time > 0) {
			yield return new WaitForSeconds (time);
		}
		TennisState.SetPlayerServeState (TennisState.playerServeState.SERVE_STATE_KEEPTHROWPOSE);
		// After the wait, the physics ball appears at the held ball's x and z at a fixed toss
		// height. Gravity is switched on and the held ball is hidden.
		GameControl.Tennis.transform.position = new Vector3 (PlayerMove.objectTennis_player.transform.position.x, 2.071669f, PlayerMove.objectTennis_player.transform.position.z);
		GameControl.Tennis.rigidbody.useGravity = true;
        PlayerMove.objectTennis_player.active = false;
		GameControl.Tennis.gameObject.SetActive (true);

		GameControl.Tennis.rigidbody.velocity = Player_serveUpVelocity;
		yield break;
	}

	/// <summary>
	/// Strikes the player's serve after the jump animation time. The serve counters are incremented
	/// together, and the swipe recorded by then decides spin and direction.
	/// </summary>
	IEnumerator Player_startHitTennis (float deltatime)
	{
		touchBegin = false;
		touchEnd = false;
		float time = PlayerAnimationControl.jumpTime;
		PlayerAnimationController.PlayPlayerAnimation (PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_THROWTENNIS_TO_BEGINHIT);
		GameInning.firstServeSum_player++;
		GameInning.firstServeSuccess_player++;
		if (!touchEnd) {
			bestHitTime = 1;
		}
		TennisState.SetPlayerServeState (TennisState.playerServeState.SERVE_STATE_NULL);
		if (time > 0) {
			yield return new WaitForSeconds (time);
		}
		// The swipe is sampled after the wait, so movement made during the jump still counts.
		finger_para.SetFingerPara (touchStartPosition, touchMovedPosition, fingerTouchTime);
		// If the ball has dropped below serveHitNetLowestHigh by the time of the swing, the serve
		// is abandoned. The AI stops and the state goes to NULL, so no force is applied.
		if (GameControl.Tennis.position.y < TennisSpace.game_hit_fail_high.serveHitNetLowestHigh) {
			AIPlayerMove.stopMove ();
			TennisState.SetCurrentState (TennisState.state.TENNIS_STATE_NULL);
			yield break;
		}
		Vector3 destination = GameRule.GetDestinationPoint ();
		destination.z += 0.5f;
		TennisScript.SetCurrentHitMethod (TennisScript.TennisFlyPattern.HIT_SERVE_ZHENGPAI);
		// Swipe angles are limited to ±70 degrees. The outer side narrows to 60 at the left-court
		// place 3 and the right-court place 4.
		float leftMaxAngle = -70;
		float rightMaxAngle = 70;
		switch (GameRule.serve_place) {
		case GameRule.servePlace.SERVE_PLACE_3_LEFT:
			leftMaxAngle = -60;
			break;
		case GameRule.servePlace.SERVE_PLACE_4_RIGHT:
			rightMaxAngle = 60;
			break;
		}
		// Only a swipe longer than 0.1 in DPI-scaled units changes the default target. A downward
		// swipe, where fingerTouchUp is false, turns the serve into backspin.
		if (finger_para.actualLength > 0.1f) {
			if (!finger_para.fingerTouchUp) {
				TennisScript.SetCurrentHitMethod (TennisScript.TennisFlyPattern.HIT_SERVE_BACKSPIN);
			}
			destination = PhysicsCalculate.PlayerGetServePosition (leftMaxAngle, rightMaxAngle, finger_para.direction, GameControl.Tennis.position, destination);
		}

		// The racket is computed from this component's own transform position, not from the player
		// transform.
		TennisHitForce.GetPlayerRacketVelocityAndAngle (this.transform.position, GameControl.Tennis.position, GameControl.Tennis.velocity, GameControl.Tennis.mass
		                                                , TennisScript.currentTennisFlyPattern, 1f, deltatime, destination);
		TennisScript.tr.time = TennisScript.trTime;

		TennisState.SetCurrentState (TennisState.state.TENNIS_STATE_PLAYER_HAS_SERVE);

		Vector3 racketVelocity = TennisHitForce.playerRacketHitVelocity;
		float racketAngle = TennisHitForce.playerRacketAngle;
		Vector3 AntimissileForce = Vector3.zero;
		// The anti-missile term, computed with a 0.3 factor, is added only for a real swing with
		// racket angle above 1. Otherwise only the support force acts.
		if (TennisHitForce.playerRacketAngle > 1.0f) {
			AntimissileForce = TennisHitForce.PlayerSimulateTheTennisAntimissileWithLossingEnergyAndCancelXaxisVelocity (GameControl.Tennis.velocity, GameControl.Tennis.mass, deltatime, racketAngle, 0.3f);
		}
		Vector3 hitForce = TennisHitForce.GetForceByMassAndVelocity (racketVelocity, 1f, deltatime);
		Vector3 SupportForce = TennisHitForce.GetTheSupportForceFromPlayerHitForce (hitForce, racketAngle, 1f);
		Vector3 force = SupportForce + AntimissileForce;
		GameControl.Tennis.AddForce (force);
		// Impulse plus current momentum is divided by deltatime to give the force value that the
		// stand-point prediction for the AI expects.
		Vector3 lastVelocity = force * deltatime + GameControl.Tennis.mass * GameControl.Tennis.velocity;
		Vector3 lastForce = lastVelocity / deltatime;
		Vector3 hitBestPositin = TennisHitForce.GetAIPlayerBestStandPositionAndSetHitMethod (lastForce, GameControl.Tennis.mass, deltatime, GameControl.Tennis.position, Player.currentMethod);
		SetTennisTrailRenderer (lastVelocity, false, false);
		TennisState.SetPlayerServeState (TennisState.playerServeState.SERVE_STATE_FINISH_SERVE);
		// The AI begins running to its predicted stand point only after serveActiveTime. Its hit
		// method is then chosen from a zero vector.
		yield return new WaitForSeconds (serveActiveTime);
		AIPlayerMove.NewRunToTheBestPlaceToHitTennis (GameLogic.AIplayer.position, hitBestPositin, lastVelocity);
		AIPlayerMove.AIplayerHitMethod = AIPlayerDifficulty.GetAIPlayerHitMethod (Vector3.zero);
		GameControl.SetTennisIsRunningToAIPlayer ();
		if (racketAngle > 1) {
			AudioController.instance.PlaySound (AudioName.HitTennis);
		}
		yield break;
	}

	/// <summary>
	/// Returns the ball once Update has found it inside the player's window. It may first wait for
	/// the ball to reach the player's z before applying the hit force.
	/// </summary>
	IEnumerator Player_JustGiveTheTennisForceLetItFly (float deltaTime)
	{
		finger_para.SetFingerPara (touchStartPosition, touchMovedPosition, fingerTouchTime);
		// Without a recorded release, bestHitTime is set to 1, which is past the 0.9 late
		// threshold in WaitAIActionTime.
		if (!touchEnd) {
			bestHitTime = 1;
		}
		if (GameControl.Tennis.position.z < PlayerMove.PlayerRunToDestination.z && TennisScript.playerCurrentHitMethod != TennisScript.playerHitMethod.PLAYER_HIT_METHOD_BLOCK && TennisScript.playerCurrentHitMethod != TennisScript.playerHitMethod.PLAYER_HIT_METHOD_VOLLEY) {				
			// Wait time is remaining distance over z speed. With a destination z of 11, ball z
			// 10.7 and z speed 15, it waits 0.02 s. A zero or negative result skips the wait.
			float time = (PlayerMove.PlayerRunToDestination.z - GameControl.Tennis.position.z) / GameControl.Tennis.velocity.z;
			canPlayerHitTennis = false;
			if (time > 0) {
				yield return new WaitForSeconds (time);
			}
		}
		if (!GameControl.gameOver) {
			// The fly pattern is then narrowed. Volleys and blocks lose topspin, a left-hand
			// volley becomes backspin, and a bounce nearer than middleSecondBottom also loses
			// topspin. These overrides run in this order, so later ones win.
			Player.currentMethod = TennisHitForce.GetTennisFlyPattern ();
			if (TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_VOLLEY) {
				if (Player.currentMethod == TennisScript.TennisFlyPattern.HIT_TOPSPIN) {
					Player.currentMethod = TennisScript.TennisFlyPattern.HIT_ZHENGPAI;
				}
			}
			if (PlayerMove.playerCurrentRunMode == PlayerMove.PlayerRunMode.PLAYER_MODE_LEFT_HAND_VOLLEY) {
				Player.currentMethod = TennisScript.TennisFlyPattern.HIT_BACKSPIN;
			}
			if (TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_BLOCK) {
				if (Player.currentMethod == TennisScript.TennisFlyPattern.HIT_TOPSPIN) {
					Player.currentMethod = TennisScript.TennisFlyPattern.HIT_ZHENGPAI;
				}
			}
			if (GroundCollisionPlane001.collisionPoint.z < TennisSpace.middleSecondBottom.z) {
				if (Player.currentMethod == TennisScript.TennisFlyPattern.HIT_TOPSPIN) {
					Player.currentMethod = TennisScript.TennisFlyPattern.HIT_ZHENGPAI;
				}
			}
			// The topspin indicator is shown only for non-overhead strokes, and only when a UI
			// instance exists.
			if (TennisScript.playerCurrentHitMethod != TennisScript.playerHitMethod.PLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH && TennisScript.playerCurrentHitMethod != TennisScript.playerHitMethod.PLAYER_HIT_METHOD_HIGH_PRESSURE_LOW) {
				if (Player.currentMethod == TennisScript.TennisFlyPattern.HIT_TOPSPIN && Playing_UI.uiPlayingInstance) {
					Playing_UI.uiPlayingInstance.ShowBackspinOrTopspin (true);
				}
			}
			TennisScript.SetCurrentHitMethod (Player.currentMethod);
			TennisHitForce.GetPlayerRacketVelocityAndAngle (this.transform.position, GameControl.Tennis.position, GameControl.Tennis.velocity, GameControl.Tennis.mass, Player.currentMethod
			                                                , 1f, deltaTime, Vector3.zero);
			Player_ServeAndHitTennisDoTheSameThing (deltaTime, true);
			TennisState.SetCurrentState (TennisState.state.TENNIS_STATE_IS_RUNNING_TO_AI);
		}
		yield break;
	}

	/// <summary>
	/// Applies a player hit or serve force and schedules both players' follow-up movement.
	/// touchBegin and touchEnd are cleared first so input from this swing is not read as the next
	/// action.
	/// </summary>
	void Player_ServeAndHitTennisDoTheSameThing (float deltatime, bool IsHit)
	{
		touchBegin = false;
		touchEnd = false;
		
		Vector3 racketVelocity = TennisHitForce.playerRacketHitVelocity;
		float racketAngle = TennisHitForce.playerRacketAngle;
		// A volley taken after a bounce on the player side zeroes the local racket angle. That
		// weakens the support force and mutes the hit sound. The anti-missile test reads
		// TennisHitForce.playerRacketAngle directly.
		if (TennisScript.playerCurrentHitMethod == TennisScript.playerHitMethod.PLAYER_HIT_METHOD_VOLLEY) {
			if (GroundCollisionPlane001.CollisionPlayerSide) {
				racketAngle = 0f;
			}
		}
		Vector3 AntimissileForce = Vector3.zero;
		if (TennisHitForce.playerRacketAngle > 1.0f) {
			AntimissileForce = TennisHitForce.PlayerSimulateTheTennisAntimissileWithLossingEnergyAndCancelXaxisVelocity (GameControl.Tennis.velocity, GameControl.Tennis.mass, deltatime, racketAngle, 0.3f);
		}
		Vector3 hitForce = TennisHitForce.GetForceByMassAndVelocity (racketVelocity, 1f, deltatime);
		Vector3 SupportForce = TennisHitForce.GetTheSupportForceFromPlayerHitForce (hitForce, racketAngle, 1f);
		Vector3 force = SupportForce + AntimissileForce;

		// In match modes, backspin or a well-timed hit replaces the ball's resulting velocity with
		// PhysicsCalculate's net-clearance velocity. A result of 0.1 or less in magnitude keeps
		// the original force.
		if (IsHit && GameRule.currentGameMode != GameRule.GameMode.TRANNING) {
			if (TennisScript.currentTennisFlyPattern == TennisScript.TennisFlyPattern.HIT_BACKSPIN || Mathf.Abs (bestHitTime) <= PhysicsCalculate.bestHitTimeSeperate) {
				Vector3 tennisLastVelocity = (force * deltatime + GameControl.Tennis.velocity * GameControl.Tennis.mass) / GameControl.Tennis.mass;
				Vector3 speed = PhysicsCalculate.UseBestHitTimeToDecidePassNetHigh (bestHitTime, GameControl.Tennis.position, TennisHitForce.longestPosition, tennisLastVelocity);
				if (speed.magnitude > 0.1f) {
					force = (speed - GameControl.Tennis.velocity) * GameControl.Tennis.mass / deltatime;
				}
			}
		}
		Vector3 lastVelocity = force * deltatime + GameControl.Tennis.mass * GameControl.Tennis.velocity;
		// Caps the outgoing shot. A z speed beyond -40 is clamped, and x and y are solved so the
		// ball reaches longestPosition. For a ball at z 10 and height 1, with longestPosition z
		// -12 and g 9.8: t = 0.55 and y = (9.8·0.55²/2 − 1)/0.55 ≈ 0.877.
		if (lastVelocity.z < -40f || lastVelocity.y > 8f) {
			if (lastVelocity.z < -40f) {
				lastVelocity.z = -40;
				float time = Mathf.Abs ((TennisHitForce.longestPosition.z - GameControl.Tennis.position.z) / lastVelocity.z);
				lastVelocity.x = (TennisHitForce.longestPosition.x - GameControl.Tennis.position.x) / time;
				lastVelocity.y = -(GameControl.Tennis.position.y - PhysicsCalculate.GravityMagnitude * Mathf.Pow (time, 2) / 2) / time;
				force = (lastVelocity - GameControl.Tennis.velocity) * GameControl.Tennis.mass / deltatime;
			} else {
				// If the upward component exceeds 8, it is clamped to 8. t1 is the rise time at
				// that speed, t2 adds 2·(g·t1²/2 + height)/g to it, and x and z are spread over t2
				// so the ball heads for longestPosition.
				lastVelocity.y = 8;
				float t1 = Mathf.Abs (lastVelocity.y / PhysicsCalculate.GravityMagnitude);
				float t2 = t1 + Mathf.Abs ((PhysicsCalculate.GravityMagnitude * Mathf.Pow (t1, 2) / 2 + GameControl.Tennis.position.y) * 2 / PhysicsCalculate.GravityMagnitude);
				lastVelocity.x = (TennisHitForce.longestPosition.x - GameControl.Tennis.position.x) / t2;
				lastVelocity.z = (TennisHitForce.longestPosition.z - GameControl.Tennis.position.z) / t2;
				force = (lastVelocity - GameControl.Tennis.velocity) * GameControl.Tennis.mass / deltatime;
			}
		}
		Vector3 lastForce = lastVelocity / deltatime;
		GameControl.Tennis.AddForce (force);
		// The AI's best stand point is predicted from the final force and fly pattern. The AI
		// starts running after the delay in WaitAIActionTime, and after a return the player heads
		// back once the swing animation ends.
		Vector3 AIBestHitPlace = TennisHitForce.GetAIPlayerBestStandPositionAndSetHitMethod (lastForce, GameControl.Tennis.mass, deltatime, GameControl.Tennis.position, Player.currentMethod);
		StartCoroutine (WaitAIActionTime (AIBestHitPlace, lastVelocity, IsHit));
		if (IsHit) {
			StartCoroutine (Player_WaitFinishHitAnimation (AIBestHitPlace));
		}
		GameControl.SetTennisIsRunningToAIPlayer ();
		if (racketAngle > 1) {
			AudioController.instance.PlaySound (AudioName.HitTennis);
		}
	}

	IEnumerator WaitAIActionTime (Vector3 hitBestPositin, Vector3 lastVelocity, bool isHit)
	{
		// Sets the trail and shows a timing rating, only for real swings that are not overheads. A
		// bestHitTime within ±bestHitTimeSeperate rates GOOD, below -0.9 EARLY and above 0.9 LATE,
		// and values between those bands show nothing.
		SetTennisTrailRenderer (lastVelocity, isHit, false);
		if (TennisHitForce.playerRacketAngle > 1.0f && TennisScript.playerCurrentHitMethod != TennisScript.playerHitMethod.PLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH && TennisScript.playerCurrentHitMethod != TennisScript.playerHitMethod.PLAYER_HIT_METHOD_HIGH_PRESSURE_LOW) {
			if (bestHitTime <= PhysicsCalculate.bestHitTimeSeperate && bestHitTime >= -PhysicsCalculate.bestHitTimeSeperate) {
				Playing_UI.hit_occasion = Playing_UI.HitOccasion.GOOD;
				if (Playing_UI.uiPlayingInstance) {
					Playing_UI.uiPlayingInstance.ShowHitOccasion ();
				}
			} else {
				if (bestHitTime < -0.9f) {
					Playing_UI.hit_occasion = Playing_UI.HitOccasion.EARLY;
					if (Playing_UI.uiPlayingInstance) {
						Playing_UI.uiPlayingInstance.ShowHitOccasion ();
					}
				} else if (bestHitTime > 0.9f) {
					Playing_UI.hit_occasion = Playing_UI.HitOccasion.LATE;
					if (Playing_UI.uiPlayingInstance) {
						Playing_UI.uiPlayingInstance.ShowHitOccasion ();
					}
				}
			}
		}
		// Hits delay the AI by hitTennisActiveTime, except blocks, which send it at once. Serves
		// delay it by serveActiveTime.
		if (isHit) {
			if (TennisScript.playerCurrentHitMethod != TennisScript.playerHitMethod.PLAYER_HIT_METHOD_BLOCK) {
				yield return new WaitForSeconds (hitTennisActiveTime);
			}
		} else {
			yield return new WaitForSeconds (serveActiveTime);
		}
		AIPlayerMove.NewRunToTheBestPlaceToHitTennis (GameLogic.AIplayer.position, hitBestPositin, lastVelocity);
		AIPlayerMove.AIplayerHitMethod = AIPlayerDifficulty.GetAIPlayerHitMethod (lastVelocity);
		yield break;
	}

	/// <summary>
	/// Waits for the after-hit time of the player's current run mode, then sends the player back.
	/// Run modes without a case keep a time of 0 and skip the wait.
	/// </summary>
	IEnumerator Player_WaitFinishHitAnimation (Vector3 AIBestHitPlace)
	{
		float time = 0;
		switch (PlayerMove.playerCurrentRunMode) {
		case PlayerMove.PlayerRunMode.PLAYER_MODE_RIGHT_HAND_BLOCK:
			time = PlayerAnimationControl.forehandBlockAfterHitTime;
			break;
		case PlayerMove.PlayerRunMode.PLAYER_MODE_LEFT_HAND_BLOCK:
			time = PlayerAnimationControl.backhandBlockAfterHitTime;
			break;
		case PlayerMove.PlayerRunMode.PLAYER_MODE_HIGH_PRESSURE_HIGH:
			time = PlayerAnimationControl.highPressureAfterHitTime;
			break;
		case PlayerMove.PlayerRunMode.PLAYER_MODE_HIGH_PRESSURE_LOW:
			time = PlayerAnimationControl.highPressureLowAfterHitTime;
			break;
		case PlayerMove.PlayerRunMode.PLAYER_MODE_LEFT_HAND_AFTER_LAND:
			time = PlayerAnimationControl.backhandAfterLandAfterHitTime;
			break;
		case PlayerMove.PlayerRunMode.PLAYER_MODE_RIGHT_HAND_AFTER_LAND:
			time = PlayerAnimationControl.forehandAfterLandAfterHitTime;
			break;
		case PlayerMove.PlayerRunMode.PLAYER_MODE_DOUBLE_LEFT_HAND_AFTER_LAND:
			time = PlayerAnimationControl.backhandDoubleAfterLandAfterHitTime;
			break;
		case PlayerMove.PlayerRunMode.PLAYER_MODE_DOUBLE_RIGHT_HAND_AFTER_LAND:
			time = PlayerAnimationControl.forehandDoubleAfterLandAfterHitTime;
			break;
		case PlayerMove.PlayerRunMode.PLAYER_MODE_LEFT_HAND_VOLLEY:
			time = PlayerAnimationControl.leftHandVolleyAfterHitTime;
			break;
		case PlayerMove.PlayerRunMode.PLAYER_MODE_RIGHT_HAND_VOLLEY:
			time = PlayerAnimationControl.rightHandVolleyAfterHitTime;
			break;
		case PlayerMove.PlayerRunMode.PLAYER_MODE_LEFT_HAND_BACKSPIN:
			time = PlayerAnimationControl.leftHandBackspinAfterHitTime;
			break;
		case PlayerMove.PlayerRunMode.PLAYER_MODE_RIGHT_HAND_BACKSPIN:
			time = PlayerAnimationControl.rightHandBackspinAfterHitTime;
			break;
		}
		if (time > 0) {
			yield return new WaitForSeconds (time);
		}
		// The player goes back only if the game continues and the ball is still heading away. That
		// way a quick AI return does not pull the player off a new run.
		if (!GameControl.gameOver && !GameControl.tennisRunningToPlayer) {
			PlayerMove.RunToResetPosition (AIBestHitPlace, player.transform.position);
		}
		yield break;
	}

	#endregion

	#region AI player action
	IEnumerator AI_startThrowTennis (float time)
	{
		// The collision flags are cleared immediately, but the toss waits (0.7 s from Update). If
		// GameControl.Tennis is missing, the sub-state stays NULL and the serve does not go on.
		GroundCollisionPlane001.collisionEnbale = true;
		GroundCollisionPlane001.CollisionAIPlayerSide = false;
		GroundCollisionPlane001.CollisionPlayerSide = false;
		if (time > 0) {
			yield return new WaitForSeconds (time);
		}
		if (GameControl.Tennis) {
			GameControl.Tennis.transform.position = new Vector3 (AIPlayerMove.objectTennis_AI.transform.position.x, 2.071669f, AIPlayerMove.objectTennis_AI.transform.position.z);
			GameControl.Tennis.rigidbody.useGravity = true;
            AIPlayerMove.objectTennis_AI.active = false;
			GameControl.Tennis.gameObject.SetActive (true);
			GameControl.Tennis.rigidbody.velocity = AI_serveUpVelocity;
			// KEEPTHROWPOSE is set last, once the ball is in the air, so Update's next pass starts
			// the AI swing.
			TennisState.SetAIPlayerServeState (TennisState.AIplayerServeState.AI_SERVE_STATE_KEEPTHROWPOSE);
		}
		yield break;
	}

	/// <summary>
	/// Strikes the AI serve after the given delay. If the pattern is HIT_FAQIU0, no force is added
	/// and the state stays unchanged, but the direction flag, trail time and hit sound are still
	/// set.
	/// </summary>
	IEnumerator AI_startHitTennis (float time, float deltatime)
	{
		GameInning.firstServeSum_AI++;
		GameInning.firstServeSuccess_AI++;
		if (time > 0) {
			yield return new WaitForSeconds (time);
		}
		TennisScript.TennisFlyPattern speedDegree = AIPlayerDifficulty.GetAIServeHitMethod ();
		if (speedDegree != TennisScript.TennisFlyPattern.HIT_FAQIU0) {
			Vector3 destination = AIPlayerDifficulty.GetAIPlayerServePlace ();
			Vector3 force = TennisHitForce.getForceToArriveDes (GameControl.Tennis, destination, speedDegree, deltatime);//最终合力
			GameControl.Tennis.rigidbody.AddForce (force);
			TennisState.SetCurrentState (TennisState.state.TENNIS_STATE_AIPLAYER_HAS_SERVE);
			Vector3 lastVelocity = force * deltatime + GameControl.Tennis.mass * GameControl.Tennis.velocity;
			Vector3 lastForce = lastVelocity / deltatime;
			// The player's best stand point is predicted from the served ball.
			// WaitPlayerActionTime delays the player's run by serveActiveTime.
			Vector3 PlayerBestHitPlace = TennisHitForce.GetPlayerBestStandPositionAndSetHitMethod (lastForce, GameControl.Tennis.mass, deltatime, GameControl.Tennis.position, speedDegree);
			StartCoroutine (WaitPlayerActionTime (PlayerBestHitPlace, lastVelocity, false));
		}
		AI_ServeAndHitTennisDoTheSameThing ();

		TennisScript.tr.time = TennisScript.trTime;
		AudioController.instance.PlaySound (AudioName.HitTennis);
		yield break;
	}

	IEnumerator AI_DoHitTennisToPlayer (float deltaTime)
	{
		Debug.Log ("**********************AI_DoHitTennisToPlayer*************************");
		// In match modes, a groundstroke taken while the ball is still beyond the AI's destination
		// z waits until the ball arrives, for |distance / z speed| seconds. canAIHitTennis is
		// cleared first so Update does not start this again.
		if (GameControl.Tennis.position.z > AIPlayerMove.AIPlayerRunToDestination.z) {
			if (TennisScript.AIplayerCurrentHitMethod != TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_VOLLEY
			    && TennisScript.AIplayerCurrentHitMethod != TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_BLOCK) {
				if (GameRule.currentGameMode != GameRule.GameMode.TRANNING) {
					float time = Mathf.Abs ((GameControl.Tennis.position.z - AIPlayerMove.AIPlayerRunToDestination.z) / GameControl.Tennis.velocity.z);
					canAIHitTennis = false;
					yield return new WaitForSeconds (time);
				}
			}
		}
		if (!GameControl.gameOver) {
			// Blocks and overheads are forced to ZHENGPAI, volleys lose topspin and a left-hand
			// volley becomes backspin. The left-hand volley rule runs last.
			if (TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_BLOCK || TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH || TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_HIGH_PRESSURE_LOW) {
				AIPlayerMove.AIplayerHitMethod = TennisScript.TennisFlyPattern.HIT_ZHENGPAI;
			}
			if (TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_VOLLEY) {
				if (AIPlayerMove.AIplayerHitMethod == TennisScript.TennisFlyPattern.HIT_TOPSPIN) {
					AIPlayerMove.AIplayerHitMethod = TennisScript.TennisFlyPattern.HIT_ZHENGPAI;
				}
			}
			if (AIPlayerMove.AIplayerCurrentRunMode == AIPlayerMove.AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_VOLLEY) {
				AIPlayerMove.AIplayerHitMethod = TennisScript.TennisFlyPattern.HIT_BACKSPIN;
			}

			TennisScript.SetCurrentHitMethod (AIPlayerMove.AIplayerHitMethod);
			Vector3 landPosition = Vector3.zero;
			// In training, the AI always aims 3.5 beyond middleSecondBottom in z. Otherwise the
			// difficulty settings pick a target from the hit method and incoming velocity.
			if (GameRule.currentGameMode == GameRule.GameMode.TRANNING) {
				landPosition = TennisSpace.middleSecondBottom;
				landPosition.z += 3.5f;
			} else {
				landPosition = AIPlayerDifficulty.GetAIPlayerLandPositionDepandHitMethod (AIPlayerMove.AIplayerHitMethod, GameControl.Tennis.velocity);
			}
			TennisHitForce.GetAIPlayerRacketVelocityAndAngle (landPosition, GameControl.Tennis.position, GameControl.Tennis.velocity, GameControl.Tennis.mass, AIPlayerMove.AIplayerHitMethod, 1f, deltaTime);
			Vector3 racketVelocity = TennisHitForce.AIPlayerRacketHitVelocity;
			float racketAngle = TennisHitForce.AIPlayerRacketAngle;
			Debug.Log ("racketAngle:" + racketAngle);
			Debug.Log ("racketVelocity:" + racketVelocity);
			if (TennisScript.AIplayerCurrentHitMethod == TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_VOLLEY) {
				if (GroundCollisionPlane001.CollisionAIPlayerSide) {
					racketAngle = 0f;
				}
			}
			// Only a racket angle above 1 produces a return. Otherwise no force is added and the
			// state is left unchanged.
			if (racketAngle > 1.0f) {
				Vector3 AntimissileForce = Vector3.zero;
				AntimissileForce = TennisHitForce.AIPlayerSimulateTheTennisAntimissileWithLossingEnergyAndCancelXaxisVelocity (GameControl.Tennis.velocity, GameControl.Tennis.mass, deltaTime, racketAngle, 0.25f);
				Vector3 hitForce = TennisHitForce.GetForceByMassAndVelocity (racketVelocity, 1f, deltaTime);
				Vector3 SupportForce = TennisHitForce.GetTheSupportForceFromAIPlayerHitForce (hitForce, racketAngle, 1f);
				Vector3 force = SupportForce + AntimissileForce;
				Vector3 currentTestVelocity = (force * deltaTime + GameControl.Tennis.velocity * GameControl.Tennis.mass) / GameControl.Tennis.mass;
				Vector3 currentLandPosition = TennisHitForce.GetLandPositionWithVelocity (currentTestVelocity, GameControl.Tennis.position, true);
				float Gnow = PhysicsCalculate.GravityMagnitude;
				if (TennisScript.currentTennisFlyPattern == TennisScript.TennisFlyPattern.HIT_BACKSPIN) {
					Gnow = PhysicsCalculate.GravityMagnitude - TennisScript.backspinAddforce.y / GameControl.Tennis.mass;
				}
				// Flight time is the positive root of y + vy·t − g·t²/2 = 0. For backspin, g is
				// reduced by the upward backspin force divided by mass.
				float flightTime = (currentTestVelocity.y + Mathf.Sqrt (Mathf.Pow (currentTestVelocity.y, 2) + 2 * Gnow * GameControl.Tennis.position.y)) / Gnow;
				Vector3 subVelocity = Vector3.zero;
				// Shifts x and z by the landing miss divided by flight time. A predicted landing z
				// of -9 against a target of -10 with t = 1 gives a z correction of -1.
				subVelocity.z = -(currentLandPosition.z - landPosition.z) / flightTime;
				subVelocity.x = -(currentLandPosition.x - landPosition.x) / flightTime;
				force = force + subVelocity / deltaTime;
				Vector3 currentTestVelocity2 = (force * deltaTime + GameControl.Tennis.velocity * GameControl.Tennis.mass) / GameControl.Tennis.mass;
				Vector3 currentLandPosition2 = TennisHitForce.GetLandPositionWithVelocity (currentTestVelocity2, GameControl.Tennis.position, true);
				// In match modes, normal groundstrokes take their velocity from
				// AIplayerDecideThePastNetHigh, with z capped at AI_largestZSpeed (35). A result
				// of 0.1 or less keeps the corrected force.
				if (racketAngle > 1.0f && TennisScript.AIplayerCurrentHitMethod != TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH && TennisScript.AIplayerCurrentHitMethod != TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_HIGH_PRESSURE_LOW && TennisSpace.AIplayerCurrentStandPosition != TennisSpace.AIPlayerStandPosition.AIPLAYER_STAND_FAR_FROM_BOTTOM_USE_VOLLEY_OR_AFTER_LAND) {
					if (GameRule.currentGameMode != GameRule.GameMode.TRANNING) {
						Vector3 tennisLastVelocity = (force * deltaTime + GameControl.Tennis.velocity * GameControl.Tennis.mass) / GameControl.Tennis.mass;
						Vector3 speed = PhysicsCalculate.AIplayerDecideThePastNetHigh (GameControl.Tennis.position, landPosition, tennisLastVelocity);
						if (speed.z > AI_largestZSpeed) {
							speed.z = AI_largestZSpeed;
						}
						if (speed.magnitude > 0.1f) {
							force = (speed - GameControl.Tennis.velocity) * GameControl.Tennis.mass / deltaTime;
						}
					}
				}
				Vector3 lastVelocity = force * deltaTime + GameControl.Tennis.mass * GameControl.Tennis.velocity;
				// Mirrors the player caps toward the player's side. z is limited to 37 and y to 8,
				// and the ball is re-aimed at landPosition using the same time formulas.
				if (lastVelocity.z > 37 || lastVelocity.y > 8) {
					if (lastVelocity.z > 37) {
						lastVelocity.z = 37;
						float t = Mathf.Abs ((landPosition.z - GameControl.Tennis.position.z) / lastVelocity.z);
						lastVelocity.x = (landPosition.x - GameControl.Tennis.position.x) / t;
						lastVelocity.y = -(GameControl.Tennis.position.y - PhysicsCalculate.GravityMagnitude * Mathf.Pow (t, 2) / 2) / t;
						force = (lastVelocity - GameControl.Tennis.velocity) * GameControl.Tennis.mass / deltaTime;
					} else {
						lastVelocity.y = 8;
						float t1 = Mathf.Abs (lastVelocity.y / PhysicsCalculate.GravityMagnitude);
						float t2 = t1 + Mathf.Abs ((PhysicsCalculate.GravityMagnitude * Mathf.Pow (t1, 2) / 2 + GameControl.Tennis.position.y) * 2 / PhysicsCalculate.GravityMagnitude);
						lastVelocity.x = (landPosition.x - GameControl.Tennis.position.x) / t2;
						lastVelocity.z = (landPosition.z - GameControl.Tennis.position.z) / t2;
						force = (lastVelocity - GameControl.Tennis.velocity) * GameControl.Tennis.mass / deltaTime;
					}
				}
				Vector3 lastForce = lastVelocity / deltaTime;
				GameControl.Tennis.AddForce (force);
				TennisState.SetCurrentState (TennisState.state.TENNIS_STATE_IS_RUNNING_TO_ME);
				// The player's stand point is predicted from the return. The player runs after
				// hitTennisActiveTime (none for blocks), and the AI resets once its swing
				// animation ends.
				Vector3 PlayerBestHitPlace = TennisHitForce.GetPlayerBestStandPositionAndSetHitMethod (lastForce, GameControl.Tennis.mass, deltaTime, GameControl.Tennis.position, AIPlayerMove.AIplayerHitMethod);
				StartCoroutine (WaitPlayerActionTime (PlayerBestHitPlace, lastVelocity, true));
				StartCoroutine (AI_WaitFinishHitAnimation (PlayerBestHitPlace));
				AI_ServeAndHitTennisDoTheSameThing ();
				TennisState.SetCurrentState (TennisState.state.TENNIS_STATE_IS_RUNNING_TO_ME);
				if (racketAngle > 1) {
					AudioController.instance.PlaySound (AudioName.HitTennis);
				}
			}
		}
		yield break;
	}

	/// <summary>
	/// Marks the ball as heading toward the player. Both the AI serve and the AI return end here.
	/// </summary>
	void AI_ServeAndHitTennisDoTheSameThing ()
	{		
		GameControl.SetTennisIsRunningToPlayer ();
	}

	/// <summary>
	/// Sets the trail with AI thresholds, waits like WaitAIActionTime, then sends the player toward
	/// the predicted stand point unless the game has ended.
	/// </summary>
	IEnumerator WaitPlayerActionTime (Vector3 hitBestPositin, Vector3 lastVelocity, bool isHit)
	{
		SetTennisTrailRenderer (lastVelocity, isHit, true);
		if (isHit) {
			if (TennisScript.AIplayerCurrentHitMethod != TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_BLOCK) {
				yield return new WaitForSeconds (hitTennisActiveTime);
			}
		} else {
			yield return new WaitForSeconds (serveActiveTime);
		}
		if (!GameControl.gameOver) {
			PlayerMove.NewRunToTheBestPlaceToHitTennis (GameLogic.player.position, hitBestPositin, lastVelocity);
		}
		yield break;
	}

	/// <summary>
	/// Uses the same after-hit timings from PlayerAnimationControl for the matching AI run modes.
	/// Unlisted modes skip the wait.
	/// </summary>
	IEnumerator AI_WaitFinishHitAnimation (Vector3 playerBestHitPosition)
	{
		float time = 0;
		switch (AIPlayerMove.AIplayerCurrentRunMode) {
		case AIPlayerMove.AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_BLOCK:
			time = PlayerAnimationControl.forehandBlockAfterHitTime;
			break;
		case AIPlayerMove.AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_BLOCK:
			time = PlayerAnimationControl.backhandBlockAfterHitTime;
			break;
		case AIPlayerMove.AIPlayerRunMode.AIPLAYER_MODE_HIGH_PRESSURE_HIGH:
			time = PlayerAnimationControl.highPressureAfterHitTime;
			break;
		case AIPlayerMove.AIPlayerRunMode.AIPLAYER_MODE_HIGH_PRESSURE_LOW:
			time = PlayerAnimationControl.highPressureLowAfterHitTime;
			break;
		case AIPlayerMove.AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_AFTER_LAND:
			time = PlayerAnimationControl.backhandAfterLandAfterHitTime;
			break;
		case AIPlayerMove.AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_AFTER_LAND:
			time = PlayerAnimationControl.forehandAfterLandAfterHitTime;
			break;
		case AIPlayerMove.AIPlayerRunMode.AIPLAYER_MODE_DOUBLE_LEFT_HAND_AFTER_LAND:
			time = PlayerAnimationControl.backhandDoubleAfterLandAfterHitTime;
			break;
		case AIPlayerMove.AIPlayerRunMode.AIPLAYER_MODE_DOUBLE_RIGHT_HAND_AFTER_LAND:
			time = PlayerAnimationControl.forehandDoubleAfterLandAfterHitTime;
			break;
		case AIPlayerMove.AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_VOLLEY:
			time = PlayerAnimationControl.leftHandVolleyAfterHitTime;
			break;
		case AIPlayerMove.AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_VOLLEY:
			time = PlayerAnimationControl.rightHandVolleyAfterHitTime;
			break;
		case AIPlayerMove.AIPlayerRunMode.AIPLAYER_MODE_LEFT_HAND_BACKSPIN:
			time = PlayerAnimationControl.leftHandBackspinAfterHitTime;
			break;
		case AIPlayerMove.AIPlayerRunMode.AIPLAYER_MODE_RIGHT_HAND_BACKSPIN:
			time = PlayerAnimationControl.rightHandBackspinAfterHitTime;
			break;
		}
		if (time > 0) {
			yield return new WaitForSeconds (time);
		}
		// The AI goes back only while the ball is still heading to the player.
		if (!GameControl.gameOver && GameControl.tennisRunningToPlayer) {
			AIPlayerMove.RunToResetPosition (playerBestHitPosition, AIplayer.transform.position);
		}
		yield break;
	}

	#endregion

	public enum fingerState
	{
		FINGER_STATE_NULL,
		FINGER_STATE_START,
		FINGER_STATE_MOVE,
		FINGER_STATE_ENDED
	}

	/// <summary>
	/// Swipe data taken at hit time, read by Player_startHitTennis for serve direction and spin.
	/// </summary>
	public struct fingerPara
	{
		public Vector3 direction;
		public float actualLength;
		public float touchTime;
		public bool fingerTouchUp;
		public float speed;
		public void SetFingerPara (Vector3 fingerStart, Vector3 fingerEnd, float fingerTouchTime)
		{
			// Direction is the on-screen swipe vector. A downward swipe clears fingerTouchUp and
			// has its y flipped, so direction always points up and spin is carried by the flag.
			direction = fingerEnd - fingerStart;
			touchTime = fingerTouchTime;
			if (direction.y < 0) {
				fingerTouchUp = false;
				direction.y = -direction.y;
			} else {
				fingerTouchUp = true;
			}
			// Length is the pixel distance divided by GlobalDefine.GetDPI. A 200-pixel swipe at
			// 400 DPI gives 0.5, and over 0.25 s a speed of 2.
			actualLength = direction.magnitude / GlobalDefine.GetDPI ();
			// Very short or very quick swipes, below 0.01 in either length or time, get speed 0,
			// which also avoids dividing by a near-zero time.
			if (actualLength < 0.01f || touchTime < 0.01f) {
				speed = 0;
			} else {
				speed = actualLength / touchTime;
			}
		}
	}
}
