/*
 * A yes/no prompt, polled every frame in Update, that asks whether to leave the current world
 * tour. Show stores in the static currentWhoShowMe which screen opened it, and that value picks
 * the branch each button runs. UI_SERVE_CHOOSE is the only case. Yes recalculates the left scores,
 * hides this panel and the serve panel, and shows tour info. No and Escape just close the prompt
 * and reactivate the serve panel's coin.
 */
using UnityEngine;

public class UI_CancelWorldTour : MonoBehaviour {
		
	public enum WhoShowMe
	{
		UI_SERVE_CHOOSE = 0,
	}

	public UI_TourInfo uiTourInfo;
	public UI_WorldTour uiWorldTour;
	public UI_ServeReady uiServe;
	
	public MyButton btYes;
	public MyButton btNo;

	public static UI_CancelWorldTour.WhoShowMe currentWhoShowMe;
	
	void Update () {
		if (btYes.isClicked) {
			GameRule.CalculateLeftScores ();
			switch (currentWhoShowMe)
			{
			case WhoShowMe.UI_SERVE_CHOOSE:
				Time.timeScale = GlobalDefine.timeScaleSpeed;
				Hide ();
				
				uiServe.Hide();
				uiWorldTour.uiTourInfo.Show();
				
				break;
			}
			// Clearing the flag after handling makes one click act once instead of on every
			// following frame.
			btYes.isClicked = false;
		}
		
		if (btNo.isClicked) {
			
			switch (currentWhoShowMe)
			{
			case WhoShowMe.UI_SERVE_CHOOSE:
				Hide ();
				Time.timeScale = GlobalDefine.timeScaleSpeed;
				uiServe.coin.active = true;
				break;
			}
			
			btNo.isClicked = false;
		}
		
		if (Input.GetKeyDown(KeyCode.Escape)) {
			switch (currentWhoShowMe)
			{
			case WhoShowMe.UI_SERVE_CHOOSE:
				Hide ();
				Time.timeScale = GlobalDefine.timeScaleSpeed;
				uiServe.coin.active= true;
				break;
			}
		}
	}
	
	public void Show(WhoShowMe whoShowMe)
	{
		currentWhoShowMe = whoShowMe;
		gameObject.SetActiveRecursively(true);
		SetButtonEnable(true);
	}
	
	public void Hide()
	{
		SetButtonEnable(false);
		gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Hide disables both buttons before deactivating, and Show enables them again.
	/// </summary>
	private void SetButtonEnable(bool enable)
	{
		if(enable)
		{
			btYes.button_state = MyButton.ButtonState.NORMAL;
			btNo.button_state = MyButton.ButtonState.NORMAL;
		}
		else
		{
			btYes.button_state = MyButton.ButtonState.DISABLE;
			btNo.button_state = MyButton.ButtonState.DISABLE;
		}
	}
	
	
	
}
