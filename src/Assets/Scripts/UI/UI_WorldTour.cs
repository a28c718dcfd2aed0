/*
 * Entry screen of the world tour: it opens character choice when none is chosen yet, otherwise set
 * choice, and shows the wide-top background.
 */
using UnityEngine;

public class UI_WorldTour : MonoBehaviour
{
    public UI_Control uiCtrl;
    public UI_Choose_Player_Creator uiChoosePlayer;
    public UI_Set_Creator uiChooseSet;
    public UI_TourInfo uiTourInfo;
    public UI_Background uiBackground;

    public void Show()
    {
        gameObject.SetActive(true);

        if (!GameData.readHasChoosePlayer())//判断是否已经选择了player character
        {
            uiChoosePlayer.Show(UI_ChoosePlayer.WhichCall.WorldTour);
        }
        else
        {
            uiChooseSet.Show();
        }
        uiBackground.Show(UI_Background.ShowStyle.showWideTop);
    }

    public void Hide()
    {
        // Show activates only this object and relies on the sub-screen's own Show, while Hide
        // deactivates all children as well.
        gameObject.SetActiveRecursively(false);
    }
}
