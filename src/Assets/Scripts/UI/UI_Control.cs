/*
 * Acts as the root of the menu scene's UI. Awake stores the static instance and restores normal
 * time scale. It deactivates all children but keeps itself active, and sets up GameData and, once,
 * GlobalDefine. It then opens the first screen named by the static loadMainFirstUI, each with its
 * background style. It also creates the UI audio prefab from Resources when
 * AudioController.instance is null, and starts the menu music if music is enabled.
 */
using UnityEngine;
using DG.Tweening;
public class UI_Control : MonoBehaviour {

    public UI_MainMenu uiMainMenu;
    public UI_ServeReady uiServeReady;
    public UI_QuickPlay uiQuickPlay;

    public UI_WorldTour uiWorldTour;
    public UI_Setting uiSetting;
    public UI_GameLoading uiGameLoading;
    public UI_Background uiBackground;
    public enum loadFirstUI
    {
        FIRST_UI_MAIN_MENU ,
        FIRST_UI_QUICK_PLAY,
        FIRST_UI_WORLD_TOUR ,
        FIRST_UI_WORLD_TOUR_CONTINUE_NEXT_MATCH
    }

    public static loadFirstUI loadMainFirstUI;
    public static UI_Control instance;
    void Awake()
    {
        instance = this;
        Time.timeScale = 1f;
        // Deactivating the whole tree and then reactivating only this object leaves every child
        // screen hidden, so only the screen picked below is shown.
        gameObject.SetActiveRecursively(false);
        gameObject.SetActive(true);
        GameData.Init();
        if (!GlobalDefine.initPara)
        {
            GlobalDefine.Init();
        }
	    
        // An unset static enum is FIRST_UI_MAIN_MENU, its first value, so the main menu opens by
        // default.
        switch (loadMainFirstUI)
        {
            case UI_Control.loadFirstUI.FIRST_UI_MAIN_MENU:
                uiBackground.Show(UI_Background.ShowStyle.showNarrowTop);
                uiMainMenu.show();
                
                break;
            case UI_Control.loadFirstUI.FIRST_UI_QUICK_PLAY:
                uiBackground.Show(UI_Background.ShowStyle.showWideTop);
                uiQuickPlay.Show();
                break;
            case UI_Control.loadFirstUI.FIRST_UI_WORLD_TOUR:
                uiBackground.Show(UI_Background.ShowStyle.showWideTop);
                uiWorldTour.Show();
                break;
            // Continuing a tour skips the world tour screen and opens the tour info directly.
            case UI_Control.loadFirstUI.FIRST_UI_WORLD_TOUR_CONTINUE_NEXT_MATCH:
                uiBackground.Show(UI_Background.ShowStyle.showWideTop);
                uiWorldTour.uiTourInfo.Show();
                break;
        }

        if (AudioController.instance == null)
        {
            Instantiate(Resources.Load("AudioControllerUI"));
        }

        // Music starts only when it is enabled and the UI audio instance exists.
        if (GameData.readMusic() && AudioControllerUI.instance != null)
        {
            AudioControllerUI.instance.PlaySound(AudioNameUI.MainMenu);
        }
    }
    public void OnClickFM()
    { 
    }
    // Use this for initialization
    void Start()
    {
      

    }
	
}
