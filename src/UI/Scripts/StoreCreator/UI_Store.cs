/*
 * Runs the store screen: the item tabs, the coin display and a video ad that pays coins. The
 * static coinChange flag links the coin code to the display: the ad callback adds coins and sets
 * the flag, and Update redraws the total on the next frame and clears the flag. Hide and
 * HideNotReturn both go through the parent UI_Store_Creator; Hide also returns to the screen that
 * opened the store.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Store : MonoInstance<UI_Store> {
		/// <summary>
		/// Each finished video adds 300 coins.
		/// </summary>
		private const int GETCOIN_VEDIO = 300;
		public Camera_model cameraModel;
		public enum WhichButton {
				clothes, racket, cap, scarf
		}
		
		//设置一个静态来判读金币是否更改
		public static bool coinChange;
		
		public StoreItemList storeItemList;
		
		[HideInInspector] public UI_BuyCoin_Creator uiBUY;

		public Text guiTextSumCoin;	// 手中现有金钱
		
		public ForBuyGoodWindow forBuyGoodWindow;
		private float LastUpdateTime;
		private float TimeUpdate = 1;

		public Text vedioGetCoin;
		public UnityEngine.UI.Image[] selectArr;

		public void OnClickVedio()
		{
				CytarenSdk.ShowVideoAd(OnVedioFinished);
		}

		/// <summary>
		/// The saved total is read, increased and written back before the display is flagged.
		/// </summary>
		private void OnVedioFinished() {
				int sumcoin = GameData.readPlayerSumCoin();
				sumcoin += GETCOIN_VEDIO;
				GameData.savePlayerSumCoin(sumcoin);
				coinChange = true;
		}

		public void OnClick_Back()
		{
				Hide ();
		}
		
		public void OnClick_BuyCoin()
		{		
		}
		
		/// <summary>
		/// Tab index map for SetActiveDis: racket 0, clothes 1, cap 2, scarf 3.
		/// </summary>
		public void OnClick_Cloth(bool isOn)
		{
				SetActiveDis(1);
				showItemList(UI_Store.WhichButton.clothes);
		}
		
		public void OnClick_Racket(bool isOn)
		{
				SetActiveDis(0);
				showItemList(UI_Store.WhichButton.racket);
		}
		
		public void OnClick_Scarf(bool isOn)
		{
				SetActiveDis(3);
				showItemList(UI_Store.WhichButton.scarf);
		}
		
		public void OnClick_Cap(bool isOn)
		{
				SetActiveDis(2);

				// Only the cap tab checks isOn; the other tab handlers ignore it.
				if (isOn) {
						showItemList(UI_Store.WhichButton.cap);
				}
		}
		
		void Update()
		{
				vedioGetCoin.text = "+" + GETCOIN_VEDIO;
				if (coinChange) {
						guiTextSumCoin.text = GameRule.GetCoinString(GameData.readPlayerSumCoin());
						coinChange = false;
				} 
		}
		
		void addCoins()
		{
				guiTextSumCoin.text = GameRule.GetCoinString(GameData.readPlayerSumCoin());
		}
		
		public void Show(UI_BuyCoin_Creator uiBuy)
		{
				// uiBUY is set first because showItemList passes it on to the item list.
				uiBUY = uiBuy;
				gameObject.SetActiveRecursively(true);
				cameraModel.Show ();
				SetActiveDis(0);
				showItemList (UI_Store.WhichButton.racket);
				storeItemList.Show(StoreItemList.ShowPart.RACKET ,uiBuy);
				guiTextSumCoin.text = GameRule.GetCoinString(GameData.readPlayerSumCoin());
				forBuyGoodWindow.gameObject.SetActiveRecursively(false);
				storeItemList.uiBuyCoin = uiBuy;
		}
		
		public void Hide()
		{
				// Needs the parent to carry UI_Store_Creator; its hide opens the caller's screen.
				gameObject.SetActiveRecursively (false);
				((UI_Store_Creator)gameObject.transform.parent.gameObject.GetComponent("UI_Store_Creator")).hide ();
		}

		public void HideNotReturn()
		{
				gameObject.SetActiveRecursively (false);
				((UI_Store_Creator)  gameObject.transform.parent.gameObject.GetComponent("UI_Store_Creator")).HideNotReturn ();
		}
		
		private void showItemList(WhichButton whichButton) {
				switch (whichButton)
				{
				case WhichButton.clothes:

						storeItemList.Show(StoreItemList.ShowPart.CLOTHES, uiBUY);
					
						break;
				case WhichButton.racket:

						storeItemList.Show(StoreItemList.ShowPart.RACKET, uiBUY);
						break;
				case WhichButton.cap:
						
						storeItemList.Show(StoreItemList.ShowPart.CAP, uiBUY);
						break;
				case WhichButton.scarf:
						
						storeItemList.Show(StoreItemList.ShowPart.SCARF, uiBUY);
						break;
				}
		}

		private void SetActiveDis(int index) {
				for (int i = 0; i < selectArr.Length; i++) {
						// Exactly one highlight stays on; an index outside the array turns them
						// all off.
						selectArr[i].enabled = (i == index);
				}
		}
}
