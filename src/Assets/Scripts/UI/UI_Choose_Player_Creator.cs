/*
 * Opens the player-selection screen. It shows the loading overlay and activates itself, then a
 * coroutine waits one frame. The coroutine creates the ChoosePlayer prefab if its singleton is
 * empty and deactivates it, hides the overlay, waits 0.35 s and calls Show with the caller and
 * sibling screens. hide destroys the created UI only when willDestroy is set.
 */
using UnityEngine;
using System.Collections;

public class UI_Choose_Player_Creator : MonoBehaviour
{
	public UI_ChoosePlayer choosePlayer;

    public GameObject objectBackground;
    public UICreator creator = new UICreator();
    public UI_WorldTour uiWorldTour;
    public UI_Select_Player_Creator uiSelectPlayer;
    public UI_GameLoading uiGameLoading;

    public void Show(UI_ChoosePlayer.WhichCall currentCall)
    {
        uiGameLoading.Show();
        gameObject.SetActiveRecursively(true);
        creator.willDestroy = false;
        StartCoroutine(WaitShow(currentCall));
    }
    IEnumerator WaitShow(UI_ChoosePlayer.WhichCall currentCall)
    {

        // Waiting one frame lets the loading overlay appear before the prefab is loaded.
        yield return null;
        if (MonoInstance<UI_ChoosePlayer>.instance == null)
        {
            creator.createUI(transform, "UI/ChoosePlayer");
            // The new screen stays inactive until its own Show activates it.
            MonoInstance<UI_ChoosePlayer>.instance.gameObject.SetActiveRecursively(false);
        }
        uiGameLoading.Hide();

        yield return new WaitForSeconds(0.35f);
        MonoInstance<UI_ChoosePlayer>.instance.Show(currentCall, uiWorldTour, uiSelectPlayer);

    }

    public void hide()
    {
        if (creator.willDestroy)
        {
            creator.desdroyUI();
        }
    }
    public bool isShowing()
    {
        // This uses the legacy active property of the GameObject.
        return gameObject.active;
    }
}
