/*
 * Runs the settings panel. Show plays an interstitial ad, hides the reset dialog and shows the
 * set-chooser object. Reset opens the reset dialog, and Back hides the panel and returns to the
 * main menu.
 */
using UnityEngine;

public class UI_Setting : MonoBehaviour {

		public UI_ChooseSetObject uiChooseSetObject;

		[HideInInspector]
		public UI_Background uiBackground;

		public UI_Control uiCtrl;

		public UI_WithdrawData uiWithdata;

		bool inputEnable;

		public void OnClick_Back()
		{
	 			Hide();	
				uiCtrl.uiMainMenu.show ();
		}
		
		public void OnClick_Reset()
		{
				uiWithdata.Show ();
		}
		
		public void Show()
		{
				CytarenSdk.Instance.ShowInterstitial();

				gameObject.SetActiveRecursively(true);
			
				uiWithdata.Hide ();
				uiChooseSetObject.Show();
		}

		public void Hide()
		{
				uiChooseSetObject.Hide ();
				gameObject.SetActiveRecursively(false);
				// Hide itself reopens the main menu, so OnClick_Back calls the main menu's show
				// twice.
				uiCtrl.uiMainMenu.show ();
		}
}
