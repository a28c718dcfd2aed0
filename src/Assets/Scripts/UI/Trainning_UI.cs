/*
 * Runs a step-by-step touch tutorial whose current step lives in the static currentState.
 * StartCurrentStep sets that state and runs the matching StepN, which sets the prompt from words,
 * toggles the hint objects and starts Tranning_Ani hints; from the hit prompt on, the game is
 * frozen with Time.timeScale = 0. Update polls the first touch, or the "Play" button, for the
 * gesture the state expects. On success it raises the GameLogic touch flags, sets the state to
 * NULL so the gesture counts once, and restores game speed. The final tap, or
 * GameControl.gameOver, ends training through DealWithTrainningOver.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Trainning_UI : MonoInstance<Trainning_UI>  {
	
	private const int stepNumber = 7;
	public UI_Playing_Controller uiPlayCtrl;
	public UI_Tranning_Creator uiTranning;
	public Image objectBackground;
	public Text showWords;
	public GameObject objectMoveDown;
	public GameObject objectFingerUp_serve;
	public GameObject objectFingerUp_Hit;
	public GameObject objectFingerDown;
	public GameObject objectMoveUp_serve;
	public GameObject objectMoveUp_hit;
	public GameObject objectTouch;
	
	
	private Vector3 fingerUpServeStartPos=Vector3.zero;
	private Vector3 fingerUpServeEndPos=Vector3.zero;
	private Vector3 fingerUpHitStartPos=Vector3.zero;
	private Vector3 fingerUpHitEndPos=Vector3.zero;
	private Vector3 fingerDownStartPos=Vector3.zero;
	private Vector3 fingerDownEndPos=Vector3.zero;
	
	
	public enum TranningStep 
	{
		step1_ShowStopWords =  0,
		step2_StopWalking,
		step3_Serve_ThrowTennis,
		step4_Serve_HitTennis,
		step5_MoveUp,
		step6_MoveDown,
		step7_Finish,
		NULL
	}
	
	/// <summary>
	/// Indexed by (int)TranningStep, so the order must follow the enum: index 2 is the toss prompt
	/// for step3_Serve_ThrowTennis and index 6 is the last. NULL (7) has no entry and would be out
	/// of range.
	/// </summary>
	string[] words = {
		string.Empty,
		"You can tap anywhere to stop camera move.",
		"Step 1 of Serve: Tap anywhere to toss the ball",
		"Step 2 of Serve: Flick towards the direction you want to hit the ball.",
		"Flick up to Flat Strike the ball.",
		"Flick down to Slice the ball.",
		"Tap anywhere to begin match."
	};
	
	/// <summary>
	/// Static, so it outlives this object; while it is NULL, no case in Update matches and no
	/// gesture is awaited.
	/// </summary>
	public static TranningStep currentState;

	/// <summary>
	/// Training begins at step 2, whose prompt appears only after the 0.5 s delay inside the Step2
	/// coroutine.
	/// </summary>
	void Start () {
		StartCurrentStep(TranningStep.step2_StopWalking);
		
		// Each end position is its start shifted: the serve finger 0.1 left, the hit finger 0.15
		// right, and the down finger 0.25 lower, in world units.
		fingerUpServeStartPos = objectFingerUp_serve.transform.position;
		fingerUpServeEndPos = fingerUpServeStartPos;
		fingerUpServeEndPos.x -= 0.1f;
		
		fingerUpHitStartPos = objectFingerUp_Hit.transform.position;
		fingerUpHitEndPos = fingerUpHitStartPos;
		fingerUpHitEndPos.x += 0.15f;
		
		fingerDownStartPos = objectFingerDown.transform.position;
		fingerDownEndPos = fingerDownStartPos;
		fingerDownEndPos.y -= 0.25f;
	}
	
	private bool touchEnd = false;
	private Vector3 touchStartPosition = Vector3.zero;
	private Vector3 touchEndPosition = Vector3.zero;
	void Update () {
		if (GameControl.gameOver) {
			DealWithTrainningOver();
		}
		// The start point is recorded in every state, so a flick that began before its step's
		// Ended frame still has a start to compare against.
		if (Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
				touchStartPosition = Input.GetTouch(0).position;
		}
		switch (currentState)
		{
		// Any tap ends the toss step; its direction is not checked.
		case TranningStep.step3_Serve_ThrowTennis:
			touchEnd = false;
			if (Input.touchCount > 0)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					touchEndPosition = Input.GetTouch(0).position;
					touchEnd = true;
				}
			}
			// The "Play" button stands in for a touch and zeroes both points.
			if (Input.GetButtonUp("Play"))
			{
				touchEnd = true;
				touchStartPosition = Vector3.zero;
				touchEndPosition = Vector3.zero;
			}
			if (touchEnd)
			{
				GameLogic.touchBegin = true;
				GameLogic.touchEnd = true;
				// Setting NULL before starting the coroutine stops later frames from firing the
				// toss again during the 0.5 s wait.
				currentState = TranningStep.NULL;
				StartCoroutine(Step3ToStep4());
			}
			break;

		// Needs an upward flick, meaning end y minus start y is above zero. A touch from (300,
		// 200) to (310, 450) gives 250 and passes; one ending at y 150 gives -50, and the step
		// keeps waiting.
		case TranningStep.step4_Serve_HitTennis:
			touchEnd = false;
			if (Input.touchCount > 0)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					touchEndPosition = Input.GetTouch(0).position;
					touchEnd = true;
				}
			}
			if (Input.GetButtonUp("Play"))
			{
				touchEnd = true;
				touchStartPosition = Vector3.zero;
				// Vector3.up against a zero start gives a difference of 1, so the button always
				// counts as an upward flick.
				touchEndPosition = Vector3.up;
			}
			if (touchEnd && touchEndPosition.y - touchStartPosition.y > 0)
			{
				GameLogic.touchBegin = true;
				GameLogic.touchEnd = true;
				currentState = TranningStep.NULL;
				// Undoes the pause set in Step3ToStep4 so the served ball moves again.
				Time.timeScale = GlobalDefine.timeScaleSpeed;
				HideChildren();
			}
			break;
			
		// Uses the same upward test as step 4, this time for a flat strike during the rally.
		case TranningStep.step5_MoveUp:
			touchEnd = false;
			if (Input.touchCount > 0)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					touchEndPosition = Input.GetTouch(0).position;
					touchEnd = true;
				}
			}
			if (Input.GetButtonUp("Play"))
			{
				touchEnd = true;
				touchStartPosition = Vector3.zero;
				touchEndPosition = Vector3.up;
			}
			if (touchEnd && touchEndPosition.y - touchStartPosition.y > 0)
			{
				GameLogic.touchBegin = true;
				GameLogic.touchEnd = true;
				currentState = TranningStep.NULL;
				Time.timeScale = GlobalDefine.timeScaleSpeed;
				HideChildren();
			}
			break;
			
		// The down test also accepts zero, so the "Play" button, which zeroes both points, passes
		// it.
		case TranningStep.step6_MoveDown:
			touchEnd = false;
			if (Input.touchCount > 0)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					touchEndPosition = Input.GetTouch(0).position;
					touchEnd = true;
				}
			}
			if (Input.GetButtonUp("Play"))
			{
				touchEnd = true;
				touchStartPosition = Vector3.zero;
				touchEndPosition = Vector3.zero;
			}
			if (touchEnd && touchEndPosition.y - touchStartPosition.y <= 0)
			{
				// Besides the flags, the slice passes the whole gesture to GameLogic with a fixed
				// touch time of 1.
				GameLogic.fingerTouchTime = 1f;
				GameLogic.touchMovedPosition = touchEndPosition;
				GameLogic.touchStartPosition = touchStartPosition;
				GameLogic.touchBegin = true;
				GameLogic.touchEnd = true;
				currentState = TranningStep.NULL;
				Time.timeScale = GlobalDefine.timeScaleSpeed;
				HideChildren();
			}
			break;
			
		// Any tap on the closing prompt ends training.
		case TranningStep.step7_Finish:
			touchEnd = false;
			if (Input.touchCount > 0)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					touchEndPosition = Input.GetTouch(0).position;
					touchEnd = true;
				}
			}
			if (Input.GetButtonUp("Play"))
			{
				touchEnd = true;
				touchStartPosition = Vector3.zero;
				touchEndPosition = Vector3.zero;
			}
			if (touchEnd)
			{
				DealWithTrainningOver();
			}
			break;
		}
		
	}
	
	/// <summary>
	/// step1 and NULL have no case, so for them only the state changes.
	/// </summary>
	public void StartCurrentStep(TranningStep currentStep)
	{
		currentState = currentStep;
		switch (currentStep)
		{
		case TranningStep.step2_StopWalking: 
			StartCoroutine(Step2());
			break;
		case TranningStep.step3_Serve_ThrowTennis:
			Step3();
			break;
		case TranningStep.step4_Serve_HitTennis:
			Step4();
			break;
		case TranningStep.step5_MoveUp:
			Step5();
			break;
		case TranningStep.step6_MoveDown:
			Step6 ();
			break;
		case TranningStep.step7_Finish:
			Step7 ();
			break;
		}
	}
	
	private void Step1()
	{
	}
	
	/// <summary>
	/// Update has no case for step2, so this class never advances past it by itself;
	/// StartCurrentStep must be called again from elsewhere.
	/// </summary>
	private IEnumerator Step2()
	{
		yield return new WaitForSeconds(0.5f);
		showWords.text = words[(int)TranningStep.step2_StopWalking];
		objectTouch.SetActiveRecursively(true);
		objectMoveUp_serve.SetActiveRecursively(false);
		objectMoveUp_hit.SetActiveRecursively(false);
		objectMoveDown.SetActiveRecursively(false);
		// AniInstance is set in Tranning_Ani.Awake; the check skips the hints when no such object
		// has woken.
		if (Tranning_Ani.AniInstance)
		{
			Tranning_Ani.AniInstance.PlayAnimation(Tranning_Ani.TranningAni.FingerTouch);
			Tranning_Ani.AniInstance.PlayAnimation(Tranning_Ani.TranningAni.FingerRingAni);
		}
		yield break;
	}
	
	private void Step3()
	{
		showWords.gameObject.active = true;
		showWords.text = words[(int)TranningStep.step3_Serve_ThrowTennis];
		objectTouch.SetActiveRecursively(true);
		objectMoveUp_serve.SetActiveRecursively(false);
		objectMoveUp_hit.SetActiveRecursively(false);
		objectMoveDown.SetActiveRecursively(false);
		if (Tranning_Ani.AniInstance)
		{
			Tranning_Ani.AniInstance.PlayAnimation(Tranning_Ani.TranningAni.FingerTouch);
			Tranning_Ani.AniInstance.PlayAnimation(Tranning_Ani.TranningAni.FingerRingAni);
		}
	}
	
	private void Step4()
	{
		showWords.gameObject.active = true;
		showWords.text = words[(int)TranningStep.step4_Serve_HitTennis];
		objectTouch.SetActiveRecursively(false);
		objectMoveUp_serve.SetActiveRecursively(true);
		objectMoveUp_hit.SetActiveRecursively(false);
		objectMoveDown.SetActiveRecursively(false);
		if (Tranning_Ani.AniInstance)
		{
			Tranning_Ani.AniInstance.PlayAnimStep4();
		}
	}
	
	private void Step5()
	{
		showWords.gameObject.active = true;
		showWords.text = words[(int)TranningStep.step5_MoveUp];
		objectTouch.SetActiveRecursively(false);
		objectMoveUp_serve.SetActiveRecursively(false);
		objectMoveUp_hit.SetActiveRecursively(true);
		objectMoveDown.SetActiveRecursively(false);
		// Freezes the game until the flick. The Tranning_Ani tweens ignore time scale, so the hint
		// keeps moving.
		Time.timeScale = 0;
		if (Tranning_Ani.AniInstance)
		{
			Tranning_Ani.AniInstance.PlayAnimStepUp_Right();
		}
	}
	
	private void Step6()
	{
		showWords.gameObject.active = true;
		showWords.text = words[(int)TranningStep.step6_MoveDown];
		objectTouch.SetActiveRecursively(false);
		objectMoveUp_serve.SetActiveRecursively(false);
		objectMoveUp_hit.SetActiveRecursively(false);
		objectMoveDown.SetActiveRecursively(true);
		Time.timeScale = 0;
		if (Tranning_Ani.AniInstance)
		{
			Tranning_Ani.AniInstance.PlayAnimStepDown();
		}
	}
	
	private void Step7()
	{
		showWords.gameObject.active = true;
		showWords.text = words[(int)TranningStep.step7_Finish];
		objectTouch.SetActiveRecursively(false);
		objectMoveUp_serve.SetActiveRecursively(false);
		objectMoveUp_hit.SetActiveRecursively(false);
		objectMoveDown.SetActiveRecursively(false);
		// Freezes with every hint object off, leaving only the text prompt.
		Time.timeScale = 0;
	}
	
	/// <summary>
	/// WaitForSeconds counts scaled time, so the toss plays for 0.5 s of game time before the game
	/// freezes at the hit prompt.
	/// </summary>
	private IEnumerator Step3ToStep4()
	{
		yield return new WaitForSeconds(0.5f);
		StartCurrentStep(TranningStep.step4_Serve_HitTennis);
		Time.timeScale = 0;
	}
	
	
	/// <summary>
	/// Stopping coroutines keeps a pending Step2 or Step3ToStep4 from reopening a prompt
	/// afterwards.
	/// </summary>
	public void StopLastStep()
	{
		gameObject.SetActiveRecursively(false);
		Show (uiPlayCtrl, uiTranning);
		StopAllCoroutines();
	}
	
	/// <summary>
	/// Turning everything off and then the root and background back on hides the prompt and hints.
	/// It also keeps this component alive, so Update still checks gameOver.
	/// </summary>
	public void HideChildren()
	{
		gameObject.SetActiveRecursively(false);
		gameObject.active = true;
		objectBackground.gameObject.active = true;
	}
	
	public void Show(UI_Playing_Controller ctrl,UI_Tranning_Creator creator)
	{
		uiPlayCtrl = ctrl;
		uiTranning = creator;
		gameObject.SetActiveRecursively(false);
		gameObject.active = true;
		objectBackground.gameObject.active = true;
		showWords.gameObject.active = true;
	}
	
	public void Hide()
	{
		// Destroy is deferred to the end of the frame, so the creator's Hide below still runs.
		GameObject.DestroyObject(gameObject);
		uiTranning.Hide();
	}

	/// <summary>
	/// The steps run in order. Coroutines stop and speed returns first. The training flag and game
	/// mode are then saved, parameters reset and the state set to serve. Only after that does this
	/// UI go and the playing UI appear. uiPlayCtrl must already be set through Show.
	/// </summary>
	public void DealWithTrainningOver()
	{
		StopAllCoroutines();
		Time.timeScale = GlobalDefine.timeScaleSpeed;
		GameData.saveHasTrainning(true);
		GameRule.SaveGameMode(GameRule.lastGameMode);
		GameControl.InitGameParameter();
		GameState.SetGameState(GameState.gameState.GAME_BEGIN_SERVE);
		Hide();
		uiPlayCtrl.uiPlaying.Show(uiPlayCtrl);
	}
}
