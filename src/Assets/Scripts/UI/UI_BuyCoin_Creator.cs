/*
 * Offers coins for watching a video ad. Yes starts the ad with OnVedioFinished as its callback and
 * closes the panel at once; no just closes it.
 */
using UnityEngine;

public class UI_BuyCoin_Creator : MonoInstance<UI_BuyCoin_Creator> {

	public UI_Store_Creator uiStore;
	public UI_TourInfo uiTourInfo;
	public UI_Select_Player_Creator uiSelectPlayer;
	public UI_SelectGround uiSelectGround;
	public UI_Set_Creator uiChooseSet;
	
	public UICreator creator = new UICreator ();
	
	private const int GETCOIN_VEDIO = 15000;
	
	public void OnClickYes()
	{
		CytarenSdk.ShowVideoAd(OnVedioFinished); 	
		
		hide();
	
	}
	
	
	/// <summary>
	/// Adds 15000 to the saved total, so 2000 becomes 17000, and raises the coinChange flags so the
	/// store and tour info show the new amount.
	/// </summary>
	private void OnVedioFinished(){
		int coin = GameData.readPlayerSumCoin ();
		coin += GETCOIN_VEDIO;
		GameData.savePlayerSumCoin (coin);
		
		UI_Store.coinChange = true;
		UI_TourInfo.coinChange = true;
	}
	
	public void Show()
	{
		gameObject.SetActiveRecursively(true);

	}
	
	public void OnClickNo()
	{
		hide();
	}
	
	public void hide()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public bool isShowing(){
		return gameObject.active;
	}
	
	public void SetButtonEnable(bool enable)
	{
		if(MonoInstance<UI_ChooseSet>.instance != null)
		{
		}
	}
	
	public void enableButtons()
	{
		if(MonoInstance<UI_ChooseSet>.instance != null)
		{
		}
	}
	
	public void disableButtons()
	{
		if(MonoInstance<UI_ChooseSet>.instance != null)
		{
		}
	}
}
