/*
 * Main menu screen that turns button clicks into a delayed switch to another screen. Each OnClick
 * handler stores its target in the static next_show_UI and calls ShowNext. ShowNext starts a
 * coroutine that waits briefly for some targets, shows the target through UI_Control or the store
 * creator, and then hides the menu for most targets. show() reactivates the menu and resets the
 * target to NULL.
 */
using UnityEngine;
using System.Collections;

public class UI_MainMenu : MonoBehaviour {

	public static NextShowUI next_show_UI ;
	public UI_Control uiCtrl;
	
	public UI_Store_Creator uiStoreCreator ;
    public UI_Background uiBackground;
	
    private float time;
	
	public enum NextShowUI
	{
		NEXT_SHOW_UI_NULL = 0,
		NEXT_SHOW_UI_WORLD_TOUR,
		NEXT_SHOW_UI_QUICK_PLAY,
		NEXT_SHOW_UI_MORE_GAMES,
		NEXT_SHOW_UI_SETTINGS,
		NEXT_SHOW_UI_RATE,
		NEXT_SHOW_UI_STORE,
		NEXT_SHOW_UI_ACHIEVEMENT,
		NEXT_SHOW_UI_QUITGAME
	};

    // Use this for initialization
    void Start() 
    {
        GlobalDefine.Init();
        // Menu music plays only when the music setting is on and the UI audio controller exists.
        if ( GameData.readMusic() && AudioControllerUI.instance != null )
        {
            AudioControllerUI.instance.PlaySound(AudioNameUI.MainMenu);
        }
		
        time = Time.realtimeSinceStartup;
    }
	
	public void OnClick_QuickPlay()
	{
		next_show_UI = NextShowUI.NEXT_SHOW_UI_QUICK_PLAY;
		ShowNext();
		
    }
	public void OnClick_WorldTour()
	{
		next_show_UI = NextShowUI.NEXT_SHOW_UI_WORLD_TOUR;
		ShowNext();
    }
	public void OnClick_Setting()
	{
		next_show_UI= NextShowUI.NEXT_SHOW_UI_SETTINGS;
		ShowNext();
    }
    public void OnClick_Store()
    {
        next_show_UI = NextShowUI.NEXT_SHOW_UI_STORE;
        ShowNext();
    }
    public void show()
    {
        gameObject.SetActiveRecursively(true);
        uiBackground.Show(UI_Background.ShowStyle.showNarrowTop);
        next_show_UI = NextShowUI.NEXT_SHOW_UI_NULL;
    }
	public void ShowNext()
	{
		// The current target is passed by value, so a later change to next_show_UI does not affect
		// this run.
		StartCoroutine(startNextUIWaitTime(0.2f, next_show_UI));
	}

	public void hide()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	private IEnumerator startNextUIWaitTime(float time, NextShowUI next_show_UI)
	{
		// Only world tour, quick play and more games get the 0.2 s wait. The others run straight
		// through to ShowNextUI in the same frame the coroutine starts.
		switch(next_show_UI)
		{
		case NextShowUI.NEXT_SHOW_UI_WORLD_TOUR:
		case NextShowUI.NEXT_SHOW_UI_QUICK_PLAY:
		case NextShowUI.NEXT_SHOW_UI_MORE_GAMES:
			yield return new WaitForSeconds(time);
			break;
		}

		ShowNextUI(next_show_UI);

		// More games, rate and quit keep the menu visible; every other value, NULL included, hides
		// it.
		switch(next_show_UI)
		{
		case NextShowUI.NEXT_SHOW_UI_MORE_GAMES:
		case NextShowUI.NEXT_SHOW_UI_RATE:
			break;
		case NextShowUI.NEXT_SHOW_UI_QUITGAME:
			break;
		default:
			hide();
			break;
		}
	}
	
	private void ShowNextUI(NextShowUI nextShowUI)
	{
		switch(nextShowUI)
		{
		case NextShowUI.NEXT_SHOW_UI_WORLD_TOUR:
			uiCtrl.uiWorldTour.Show();
			break;
		case NextShowUI.NEXT_SHOW_UI_QUICK_PLAY:
			uiCtrl.uiQuickPlay.Show();
			break;
		case NextShowUI.NEXT_SHOW_UI_MORE_GAMES:
			break;
		case NextShowUI.NEXT_SHOW_UI_SETTINGS:
			uiCtrl.uiSetting.Show();
			break;
		case NextShowUI.NEXT_SHOW_UI_RATE:
			break;
        case NextShowUI.NEXT_SHOW_UI_STORE:
            uiStoreCreator.Show(UI_Store_Creator.WhichCall.MAIN_MEANU);
            break;
		}
		
	}
}
