/*
 * Runs the quick-play opponent picker inside its creator. Show stores the references the creator
 * passes in and shows the item list. Next saves the AI dress of the current item and brings back
 * the quick-play panel. Hide also hides the parent creator.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UI_SelectPlayer : MonoInstance<UI_SelectPlayer> {
		public UI_QuickPlay uiQuickPlay;
		public UI_Store_Creator uiStoreCreator;
		public UI_BuyCoin_Creator uiBuyCoin;
		public SelectPlayerItemList uiSelectPlayerItemList;

		public void onClick_Next()
		{
				// The current item index is mapped through AI_rand to get the dress number that is
				// saved.
				GameData.saveCurrentAIDressNumber(SelectPlayerItemList.AI_rand[SelectPlayerItemList.currentLeftNumber]);
				uiQuickPlay.Show2();
				Hide ();
		}
		
		public void OnClick_Left()
		{
				uiSelectPlayerItemList.ClickedNextTexture(SelectPlayerItemList.runObject.MOVE_LEFT);
		}
		
		public void OnClick_Right()
		{	
				uiSelectPlayerItemList.ClickedNextTexture(SelectPlayerItemList.runObject.MOVE_RIGHT);
		}

		public void OnClick_Store()
		{
				Hide();
				// QUICKPLAY_SELECT_PLAYER makes the store return here when it closes.
				uiStoreCreator.Show (UI_Store_Creator.WhichCall.QUICKPLAY_SELECT_PLAYER);
		}
		
		public void GoBack()
		{
				Hide();
				uiQuickPlay.backShow();
		}

		/// <summary>
		/// The references are set on every Show because the instance gets them from its creator.
		/// </summary>
		public void Show(UI_QuickPlay uiQuick, UI_Store_Creator uiStore, UI_BuyCoin_Creator uiBuy)
		{
				uiQuickPlay = uiQuick;
				uiStoreCreator = uiStore;
				uiBuyCoin = uiBuy;
				gameObject.SetActiveRecursively(true);
				uiSelectPlayerItemList.Show ();	
		}
		
		/// <summary>
		/// The GetComponent cast needs this object's parent to carry a UI_Select_Player_Creator.
		/// </summary>
		void Hide()
		{
				uiSelectPlayerItemList.Hide ();
				gameObject.SetActiveRecursively (false);
				((UI_Select_Player_Creator)gameObject.transform.parent.gameObject.GetComponent("UI_Select_Player_Creator")).hide ();
		}

}
