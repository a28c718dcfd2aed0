/*
 * Builds the game-over panel under this object the first time it is needed and forwards Show to
 * it. The panel's static MonoInstance slot is the test for whether the panel already exists, so
 * DestroyObject clears that slot and the next Show takes the creation branch again.
 */
using UnityEngine;

public class UI_GameOver_UI_Creator : MonoBehaviour
{
	public UI_Playing_Controller uiPlayingCtrl;

    public UICreator creator = new UICreator();
    public void Show(UI_Playing_Controller uiPlayCtrl)
    {
		gameObject.SetActive(true);
        // Show resets the flag, so DestroyObject only tears the panel down if something sets
        // willDestroy to true between the two calls.
        creator.willDestroy = false;
        if (MonoInstance<GameOver_UI>.instance == null)
        {
            GameObject gameOverUI = creator.createUI(transform, "ui/GameOver_UI_NEW");

            // The created panel is reset to the parent's origin at unit scale.
            gameOverUI.transform.localPosition = Vector3.zero;
            gameOverUI.transform.localScale = Vector3.one;
        }
        MonoInstance<GameOver_UI>.instance.Show( uiPlayCtrl );        
    }

    public void DestroyObject()
    {
        if( creator.willDestroy )
        {
            creator.desdroyUI();
        }
        // The slot is cleared even when nothing was destroyed, so the next Show builds a new
        // panel.
        MonoInstance<GameOver_UI>.instance = null;
    }
}
