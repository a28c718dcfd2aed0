/*
 * Activates its object and forwards Show and Hide to the static Playing_UI.uiPlayingInstance. Show
 * needs that instance set, while Hide accepts null. DestroyObject destroys through UICreator only
 * when willDestroy is set, and it always clears the instance.
 */
using UnityEngine;

public class UI_Playing_Creator : MonoBehaviour {

    public UICreator creator = new UICreator();

    public void Show(UI_Playing_Controller uiPlayCtrl)
    {
        gameObject.SetActive(true);
        creator.willDestroy = false;

        Playing_UI.uiPlayingInstance.Show(uiPlayCtrl);
    }

    public void Hide()
    {
        if (Playing_UI.uiPlayingInstance != null)
        {
            Playing_UI.uiPlayingInstance.Hide();
        }
    }

    public void DestroyObject()
    {
        if (creator.willDestroy)
        {
            creator.desdroyUI();
        }
        Playing_UI.uiPlayingInstance = null;
    }

}
