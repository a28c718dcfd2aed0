/*
 * Static entry point that passes player animation requests to one PlayerAnimationControl and keeps
 * its static currentPlayerState matching the last request; PlayPlayerAnimation finds the component
 * by the "Player" tag when init was never called.
 */
using UnityEngine;

using UnityEngine.UI;
using DG.Tweening;

public class PlayerAnimationController
{
    public static PlayerAnimationControl playerAnCtrl;
    public PlayerAnimationController()
    {
       
    }

    /// <summary>
    /// PlayerによるAnimation処理初期化
    /// </summary>
    /// <param name="_playerAnCtrl"></param>
    public static void init(PlayerAnimationControl _playerAnCtrl) {
        playerAnCtrl = _playerAnCtrl;

    }

    /// <summary>
    /// Playerアニメーション再生の更新
    /// </summary>
    /// <param name="currentAnimation"></param>
    public static void PlayPlayerAnimation(PlayerAnimationControl.PlayerAnimationState currentAnimation) {
        // Unity's bool check is also false for a destroyed component, so a stale reference
        // triggers a fresh lookup.
        if (!playerAnCtrl) {
            GameObject player = GameObject.FindWithTag("Player");
            if (player) playerAnCtrl = player.GetComponent<PlayerAnimationControl>();
        }
        if (playerAnCtrl) {
            playerAnCtrl.PlayPlayerAnimation(currentAnimation);
            // The state is updated only when a component was found; otherwise the previous state
            // stays.
            PlayerAnimationControl.currentPlayerState = currentAnimation;
        }
    }

    /// <summary>
    /// Playerアニメーション全部を止めることを再生の更新
    /// </summary>
    public static void StopAllPlayerAnimation() {
        if (playerAnCtrl) {
            playerAnCtrl.StopAllPlayerAnimation();
        }
        // The state is reset even when no component exists.
        PlayerAnimationControl.currentPlayerState =  PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_STATE_NULL;
    }
}
