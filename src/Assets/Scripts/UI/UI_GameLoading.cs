/*
 * Runs the loading overlay. Show activates it at once, while Hide deactivates it two seconds later
 * through Invoke.
 */
using UnityEngine;
using DG.Tweening;

public class UI_GameLoading : MonoBehaviour
{
    void Update()
    {

    }

    public void Show()
    {
        gameObject.SetActiveRecursively(true);
    }
    public void Hide()
    {

        Invoke("InvokeHide", 2);

    }

    void InvokeHide()
    {
        gameObject.SetActiveRecursively(false);
    }
}
