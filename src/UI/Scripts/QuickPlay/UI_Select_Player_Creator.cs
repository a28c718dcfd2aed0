/*
 * Opens the quick-play opponent picker. Show puts up the loading screen and starts a coroutine.
 * The coroutine waits one frame, hides any picker instance that is still active and removes the
 * loading screen. After 0.35 seconds it shows the picker and passes in this creator's references.
 */
using UnityEngine;
using System.Collections;

public class UI_Select_Player_Creator : MonoBehaviour {
		
		public UI_SelectPlayer player;
		public UI_QuickPlay uiQuickPlay;
		public UI_Store_Creator uiStoreCreator;
		public UI_BuyCoin_Creator uiBuyCoin;
		public UI_GameLoading uiGameLoading;
		
		public GameObject objectBackground;
		
		public void Show()
		{
				uiGameLoading.Show ();
				
				gameObject.SetActiveRecursively(true);
				StartCoroutine(WaitShow());
		}
		
		IEnumerator WaitShow()
		{
				// The one-frame wait lets the activation above take effect before the instance is
				// checked.
				yield return null;
				if(MonoInstance<UI_SelectPlayer>.instance != null)
				{
						MonoInstance<UI_SelectPlayer>.instance.gameObject.SetActiveRecursively (false);
				}
				uiGameLoading.Hide ();
				
				yield return new WaitForSeconds (0.35f);
				
				// Unlike the check above, this call needs the instance to exist by now.
				MonoInstance<UI_SelectPlayer>.instance.Show (uiQuickPlay, uiStoreCreator, uiBuyCoin);
		}
		
		public void hide()
		{
				gameObject.SetActiveRecursively(false);
		}
		
		public bool isShowing()
		{
				return gameObject.active;
		}
		
		public void OnClick_Back()
		{
				player.GoBack();
		}
		
}
