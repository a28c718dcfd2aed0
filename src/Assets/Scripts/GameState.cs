/*
 * Runs a match as a state machine that is polled every frame. Update reads the static
 * currentGameState and either starts a coroutine or does one-shot work, and every change goes
 * through SetGameState. Start-up waits a few seconds before the first serve unless a tap or the
 * Play button cuts it short. GroundCollisionPlane001 ends a point by setting GAME_OVER, which
 * scores it outside training, plays the winner animation, then serves again or shows the game-over
 * screen.
 */
using UnityEngine;
using Tennis;
using System.Collections;

public class GameState : MonoBehaviour {
	public enum gameState {
		GAME_START,
		GAME_WAITING_SERVE,
		GAME_BEGIN_SERVE,
		GAME_RUNNING,
		GAME_PAUSE,
		GAME_RESUME,
		GAME_OVER,
		GAME_BEFORE_FINISH,
		GAME_FINISH,
        GAME_NULL,
		};
	public GameControl gameCtrl;
	public UI_Playing_Controller uiPlayCtrl;
	/// <summary>
	/// Static so other scripts can read and set it without a reference; Awake resets it because
	/// static fields keep their values across scene loads.
	/// </summary>
	public static gameState currentGameState;
	public static gameState lastGameState = gameState.GAME_NULL;
	
	// Use this for initialization
	void Awake () {
		currentGameState = gameState.GAME_START;
		GameLogic.inputEnable = false;
		AIPlayerDifficulty.hasInit = false;
		TennisState.SetCurrentState(TennisState.state.TENNIS_STATE_NULL);
	}
	
	// Update is called once per frame
	void Update () {
		switch (currentGameState) {
		case gameState.GAME_START:
			// DoStartGameWork runs synchronously up to its first yield, where it has already set
			// GAME_NULL, so this case starts it only once.
			StartCoroutine(DoStartGameWork());
			break;
		case gameState.GAME_WAITING_SERVE:
			if(Input.touchCount > 0){
				if(Input.GetTouch(0).phase == TouchPhase.Ended){
					DoStopWalking();
				}
			}
			if(Input.GetButtonUp("Play")){
				DoStopWalking();
			}

			break;
		case gameState.GAME_BEGIN_SERVE:
			DoServeWork();
			SetGameState(gameState.GAME_RUNNING);
			break;

		case gameState.GAME_OVER:
				StartCoroutine(DoGameOverWork());
			break;
		case gameState.GAME_BEFORE_FINISH:
			GameControl.gameOverSetPara();
			SetGameState(gameState.GAME_FINISH);
			break;
		}

	}
	/// <summary>
	/// Loads parameters and resources, then sits in GAME_NULL for 1 s, waits in GAME_WAITING_SERVE
	/// for 4 s and starts the serve; DoStopWalking can cancel the remaining wait.
	/// </summary>
	IEnumerator  DoStartGameWork(){
		//init AI parameter
		AIPlayerDifficulty.InitAICapacity();
		
		GlobalDefine.Init();
		GameControl.InitGameParameter();
        gameCtrl.LoadResources();
		if(Playing_UI.uiPlayingInstance)
			Playing_UI.uiPlayingInstance.ChangeServeGUIPlace();
		SetGameState(gameState.GAME_NULL);
		yield return new  WaitForSeconds(1.0f);
		SetGameState(gameState.GAME_WAITING_SERVE);
		yield return new WaitForSeconds(4);
		SetGameState(gameState.GAME_BEGIN_SERVE);
	}
	
	void  DoStopWalking(){
		// Cancels the pending DoStartGameWork waits so its own switch to GAME_BEGIN_SERVE does not
		// trigger a second serve later.
		StopAllCoroutines();
		AIPlayerMove.stopMove();
		PlayerMove.stopMove();
		MainCamera.main_carema_state = MainCamera.mainCameraState.CAMERA_STATE_INIT_POSITION;
		SetGameState(gameState.GAME_BEGIN_SERVE);
	}
	
	void  DoServeWork(){
		GameControl.ResetServePara();
		
		TennisState.SetCurrentState(TennisState.state.TENNIS_STATE_GO_TO_YOUR_POSITION);
		MainCamera.main_carema_state = MainCamera.mainCameraState.CAMERA_STATE_INIT_POSITION;
		// After a failed serve the score banners are skipped; the flag is set in
		// GroundCollisionPlane001 and cleared at the end of this method.
		if(!GroundCollisionPlane001.isServeFail){
			if(GameInning.player_scores!= 0 || GameInning.AI_player_scores !=0){
				// With scores 3 and 3 the banner is DEUCE, with 3 and 4 either way ADVANTAGE,
				// otherwise SCORES; a non-zero score is needed, and isSetDetermineVictory
				// suppresses the first two.
				if(GameInning.player_scores ==3 && GameInning.AI_player_scores == 3 && !GameRule.isSetDetermineVictory ){
					if(Playing_UI.uiPlayingInstance)
						Playing_UI.uiPlayingInstance.ShowMiddle(Playing_UI.middleGUITextState.DEUCE);
				}
				else if(((GameInning.player_scores ==3 && GameInning.AI_player_scores ==4)||(GameInning.player_scores == 4 && GameInning.AI_player_scores == 3))&& !GameRule.isSetDetermineVictory ){
					if(Playing_UI.uiPlayingInstance)
						Playing_UI.uiPlayingInstance.ShowMiddle(Playing_UI.middleGUITextState.ADVANTAGE);
				}else{
					if(Playing_UI.uiPlayingInstance)
						Playing_UI.uiPlayingInstance.ShowMiddle(Playing_UI.middleGUITextState.SCORES);
				}
			}
			// The SET banner appears at 0–0 points when games stand at 4–4 if readNumberOfGames is
			// true, or at 0–0 games otherwise.
			if(GameData.readNumberOfGames()){
				if(GameInning.AI_player_scores ==0 && GameInning.player_scores ==0
				   && GameInning.AIPlayerWinSmallInningNum == 4 && GameInning.PlayerWinSmallInningNum ==4  ){
					if(Playing_UI.uiPlayingInstance)
						Playing_UI.uiPlayingInstance.ShowMiddle(Playing_UI.middleGUITextState.SET);
				}
			}else
				if(GameInning.AI_player_scores ==0 
				   && GameInning.player_scores ==0
				   && GameInning.AIPlayerWinSmallInningNum == 0 
				   && GameInning.PlayerWinSmallInningNum ==0  ){
					if(Playing_UI.uiPlayingInstance)
						Playing_UI.uiPlayingInstance.ShowMiddle(Playing_UI.middleGUITextState.SET);
				}

			if(GameData.readIsTieBreak()){
				if(GameInning.AI_player_scores ==0 && GameInning.player_scores ==0
				   && GameInning.AIPlayerWinSmallInningNum == 6 && GameInning.PlayerWinSmallInningNum ==6  ){
					if(Playing_UI.uiPlayingInstance)
						Playing_UI.uiPlayingInstance.ShowMiddle(Playing_UI.middleGUITextState.TIEBREAK);
				}
			}
		}
        GroundCollisionPlane001.isServeFail = false;
	}
	
	IEnumerator  DoGameOverWork(){
		GameRule.currentServeFailNum = 0;
		GameControl.gameOverSetPara();
		if(GameRule.currentGameMode != GameRule.GameMode.TRANNING){

			if(GameRule.currentGameMode != GameRule.GameMode.TRANNING){
				GameRule.CountPlayerAndAIplayerScores();
				GameRule.SetServePlace();
			}
			
			SetGameState(gameState.GAME_NULL);
			// The game-over mode is captured before the waits and written back just before
			// ShowGameOver, so that screen uses the value from this moment.
			GameOver_UI.ShowGameOverMode tempGameOverMode = GameOver_UI.currentGameOverMode;
			yield return new  WaitForSeconds(0.04f);
			// fail_Player names who lost the point, so the other side's win animation plays; the
			// WINSCORES variant is used when both scores are 0.
			switch (GameRule.fail_Player) {
			case GameRule.failPlayer.AI_PLAYER:
				PlayerAnimationControl.animationTrigger = true;
				if(GameInning.player_scores == 0 && GameInning.AI_player_scores == 0)
					PlayerAnimationController.PlayPlayerAnimation(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_WINSCORES);
				else
					PlayerAnimationController.PlayPlayerAnimation(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FROM_IDLE_TO_WIN);
				break;
			case GameRule.failPlayer.PLAYER:
				AIPlayerAnimationControl.animationTrigger = true;
				if(GameRule.currentGameMode != GameRule.GameMode.TRANNING){
					if(GameInning.player_scores == 0 && GameInning.AI_player_scores == 0)
						AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_WINSCORES);
					else
						AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FROM_IDLE_TO_WIN);
				}
				break;
			}
			
			yield return new  WaitForSeconds(1.1f);
			// Both scores at 0 here freeze time with timeScale 0 and show the game-over screen;
			// any other score goes on to the next serve.
			if(GameInning.player_scores == 0 && GameInning.AI_player_scores == 0){
				Time.timeScale = 0;
				GameOver_UI.currentGameOverMode = tempGameOverMode;
				uiPlayCtrl.ShowGameOver();
				SetGameState(gameState.GAME_NULL);
			}else
				SetGameState(gameState.GAME_BEGIN_SERVE);
		}
		
	}
	
	public static void SetGameState(gameState setGameState){
		lastGameState = currentGameState;
		currentGameState = setGameState;
	}
}
