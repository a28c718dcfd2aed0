/*
 * Confirmation dialog: Yes resets the world-tour data in GameData and closes; No only closes.
 */
using UnityEngine;

public class UI_WithdrawData : MonoBehaviour
{
    public UI_Setting uiSetting;
    public UI_Control uiCtrl;

    public void OnClick_Yes()
    {
        GameData.ResetWorldTourGameData();
        Hide();
    }

    public void OnClick_No()
    {
        Hide();
    }

    public void Show()
    {
        gameObject.SetActiveRecursively(true);
    }

    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
    }
}
