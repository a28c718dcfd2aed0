/*
 * Sends the quick-play flow to one of two player screens. Show and Hide both put up the wide-top
 * background, then open the choose-player screen if GameData says no player has been chosen yet,
 * and the select-player screen otherwise. The panel stays hidden while those screens run, and
 * Show2 brings it back.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UI_QuickPlay : MonoBehaviour {
		
		public UI_Select_Player_Creator uiSelectPlayer;
		public UI_Choose_Player_Creator uiChoosePlayer;
		public UI_Background uiBackground;

		public UI_Control uiCtrl;

	public void Show()
	{
			// The panel deactivates itself before opening a child screen, so only the child screen
			// is visible.
			gameObject.SetActiveRecursively (false);

			uiBackground.Show (UI_Background.ShowStyle.showWideTop);
			if(!GameData.readHasChoosePlayer())
			{
					uiChoosePlayer.Show(UI_ChoosePlayer.WhichCall.QuickPlay);
			}
			else
			{
			 		uiSelectPlayer.Show();
			}
	}

	public void backShow()
	{
		gameObject.SetActive (false);
		uiCtrl.uiMainMenu.show ();
	}

	public void Hide()
	{
			uiBackground.Show (UI_Background.ShowStyle.showWideTop);
			if(!GameData.readHasChoosePlayer())
			{
					uiChoosePlayer.Show(UI_ChoosePlayer.WhichCall.QuickPlay);
			}
			else
			{
			  	uiSelectPlayer.Show();	
			}						
			// The child screen is opened first, then this panel is deactivated.
			Hide2 ();
	}

	public void Hide2()
	{
			gameObject.SetActiveRecursively (false);
	}

	public void Show2()
	{
			gameObject.SetActiveRecursively (true);
	}					
}
