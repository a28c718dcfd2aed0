/*
 * Opens the store and returns to the screen that opened it. Show records the caller in whichCall
 * and starts a coroutine that creates the store prefab if needed, drops the loading screen and
 * shows the store after 0.35 seconds. hide frees the UI only when willDestroy is set, then reopens
 * the caller's screen.
 */
using UnityEngine;
using System.Collections;

public class UI_Store_Creator : MonoBehaviour {
		public enum WhichCall{
				QUICKPLAY_SELECT_PLAYER, QUICKPLAY_SELECT_GROUND, WORLDTOUR, MAIN_MEANU
		}
		
		public UI_Select_Player_Creator uiSelectPlayer;
		public UI_SelectGround uiSelectGround;
		public UI_Set_Creator uiChooseSet;
		public UI_MainMenu uiMainMenu;
		public UI_GameLoading uiGameLoading;
		public UI_BuyCoin_Creator uiBuyCoin;
		
		public GameObject objectBackground;
		public WhichCall whichCall;

		public UI_Store store;
		
		public UICreator creator = new UICreator();
		
		public void Show(WhichCall currentCall)
		{
				uiGameLoading.Show ();
				
				gameObject.SetActive(true);
				// The serialized store reference is activated here before the coroutine runs.
				store.gameObject.SetActiveRecursively(true);
				
				whichCall = currentCall;
				StartCoroutine(WaitShow());
		}

		IEnumerator WaitShow()
		{
				print("1111");
				// The one-frame wait lets the activation take effect before the instance is
				// checked.
				yield return null;
				
				//创建UI
				creator.willDestroy = false;
				
				if(MonoInstance<UI_Store>.instance == null)
				{
						creator.createUI(transform, "UI/UI_Store");
						// A newly created store starts hidden, so its Show is the only thing that
						// activates it.
						MonoInstance<UI_Store>.instance.gameObject.SetActiveRecursively(false);
				}
				
				uiGameLoading.Hide ();
				
				yield return new WaitForSeconds (0.35f);
				
				objectBackground.SetActiveRecursively(true);
				// uiBuyCoin is passed through so the store and its item list can reach the
				// buy-coin UI.
				MonoInstance<UI_Store>.instance.Show (uiBuyCoin);
		}

		
		public void hide()
		{
				//释放UI，
				if(creator.willDestroy)
				{
						creator.desdroyUI();	
				}
				
				// whichCall is the value recorded by the last Show, so the caller set there is the
				// screen reopened here.
				switch (whichCall) {
				case WhichCall.QUICKPLAY_SELECT_PLAYER:
						uiSelectPlayer.Show();
						break;
				case WhichCall.QUICKPLAY_SELECT_GROUND:
						uiSelectGround.Show();
						break;
				case WhichCall.WORLDTOUR:
						uiChooseSet.Show();
						break;
				case WhichCall.MAIN_MEANU:
						uiMainMenu.show();
						break;
				}
		}

		/// <summary>
		/// Frees the UI like hide but opens no other screen.
		/// </summary>
		public void HideNotReturn()
		{
				//释放UI，
				if(creator.willDestroy)
				{
						creator.desdroyUI();	
				}
		}
		
		public bool isShowing()
		{
				return gameObject.active;
		}
		
		public void SetButtonEnable(bool enable)
		{
				if(MonoInstance<UI_Store>.instance != null)
				{
						MonoInstance<UI_Store>.instance.storeItemList.SetAllButtonEnable(enable);
				}
		}
		
}
