using UnityEngine;

public class TennisState : MonoBehaviour
{
	public static float timeSpace 			= 0.02f;
	//==============================current game state==========================
	public enum state
	{
		TENNIS_STATE_NULL 								= 0,
		TENNIS_STATE_GO_TO_YOUR_POSITION 				= 1,
		TENNIS_STATE_PLAYER_HAS_NOT_SERVE				= 2,
		TENNIS_STATE_PLAYER_IS_SERVING					= 3,
		TENNIS_STATE_AIPLAYER_HAS_NOT_SERVE 			= 4,
		TENNIS_STATE_AIPLAYER_IS_SERVING 				= 5,
		TENNIS_STATE_PLAYER_HAS_SERVE					= 6,
		TENNIS_STATE_AIPLAYER_HAS_SERVE 				= 7,
		TENNIS_STATE_IS_RUNNING_TO_AI					= 8,
		TENNIS_STATE_IS_RUNNING_TO_ME					= 9,
		TENNIS_STATE_PLAYER_READY_TO_HIT_TENNIE 		= 10,
        TENNIS_STATE_GAME_OVER 							= 11,
	}
	public static state currentState;
	public static void SetCurrentState(state state){
		currentState = state;
	}
	//==============================player serve state==========================
	public enum playerServeState
	{
		SERVE_STATE_NULL					= 0,
		SERVE_STATE_IDLE					= 1,
		SERVE_STATE_KEEPTHROWPOSE			= 2,
		SERVE_STATE_FINISH_SERVE			= 3
	}
	public static playerServeState serve_state;
	public static void SetPlayerServeState(playerServeState state){
		serve_state = state;
	}
	//==============================AI player serve state==========================
	public enum AIplayerServeState
	{
		AI_SERVE_STATE_NULL					= 0,
		AI_SERVE_STATE_IDLE					= 1,
		AI_SERVE_STATE_KEEPTHROWPOSE		= 2,
		AI_SERVE_STATE_FINISH_SERVE			= 3
	}
	public static AIplayerServeState AI_serve_state;
	public static void SetAIPlayerServeState(AIplayerServeState state){
		AI_serve_state = state;
	}
}
