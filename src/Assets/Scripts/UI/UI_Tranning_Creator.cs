/*
 * Passes the playing controller and itself to the Trainning_UI instance and forwards step start
 * and stop calls to it. Its UICreator is destroyed on Hide only when flagged.
 */
using UnityEngine;

public class UI_Tranning_Creator : MonoBehaviour
{
    public UICreator creator = new UICreator();

    public void Show(UI_Playing_Controller uiPlayCtrl)//引用tranning
    {
        base.gameObject.SetActiveRecursively(true);
        // Because Show clears willDestroy, a later Hide does nothing unless something sets the
        // flag again.
        this.creator.willDestroy = false;//不再销毁
        MonoInstance<Trainning_UI>.instance.Show(uiPlayCtrl, this);
    }

    public void Hide()
    {
        if (this.creator.willDestroy)//销毁自身
        {
            this.creator.desdroyUI();
        }
    }

    public bool isShowing()
    {
        return base.gameObject.active;
    }

    public void StopLastStep()
    {
        MonoInstance<Trainning_UI>.instance.StopLastStep();//停止上一步
    }

    public void StartCurrentStep(Trainning_UI.TranningStep currentStep)
    {
        MonoInstance<Trainning_UI>.instance.StartCurrentStep(currentStep);//开始当前步骤
    }
}
