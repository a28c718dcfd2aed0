/*
 * Gives other scripts a static way to drive the single AI player's AIPlayerAnimationControl, also
 * tracking the last requested state.
 */
using UnityEngine;

public class AIPlayerAnimationController {
	public static AIPlayerAnimationControl AIAnCtrl;
	
	public static void init(AIPlayerAnimationControl _AIAnCtrl){
		AIAnCtrl = _AIAnCtrl;
	}

	public static void PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState currentAnimation){
		// When no reference is held, it is looked up from the object tagged "AIPlayer"; the state
		// is recorded only once a component is found.
		if (!AIAnCtrl) {
			GameObject AIPlayer = GameObject.FindWithTag ("AIPlayer");
			if (AIPlayer) AIAnCtrl = AIPlayer.GetComponent<AIPlayerAnimationControl> ();
		}
		if (AIAnCtrl) {
			AIAnCtrl.PlayAIAnimation(currentAnimation);
			AIPlayerAnimationControl.currentAIState = currentAnimation;
		}
	}
	
	public static void StopAllAIAnimation(){
		if(AIAnCtrl){
			AIAnCtrl.StopAllAIAnimation();
		}
		AIPlayerAnimationControl.currentAIState = AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_STATE_NULL;
	}
}
