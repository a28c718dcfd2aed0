/*
 * Opens the world-tour set chooser. Show puts up the loading screen, clears willDestroy and starts
 * a coroutine. The coroutine removes the loading screen, waits 0.35 seconds and passes this
 * creator's references to the existing UI_ChooseSet instance.
 */
using UnityEngine;
using System.Collections;

public class UI_Set_Creator : MonoBehaviour {

		public UI_WorldTour uiWorldTour;
		public UI_Ranking uiRanking;
		public UI_Store_Creator uiStoreCreator;
		public UI_BuyCoin_Creator uiBuyCoin;
		public UI_GameLoading uiGameLoading;

		public GameObject objectBackground;
		public UICreator creator = new UICreator();

		public void Show()
		{
				uiGameLoading.Show ();
				
				gameObject.SetActiveRecursively(true);
				creator.willDestroy = false;
				StartCoroutine(WaitShow());
		}
		
		IEnumerator WaitShow()
		{

				// Unlike the other creators, this coroutine removes the loading screen without
				// waiting a frame.
				uiGameLoading.Hide ();
				
				yield return new WaitForSeconds (0.35f);
				
				// This creator never builds UI_ChooseSet, so an instance must already exist.
				MonoInstance<UI_ChooseSet>.instance.Show(uiWorldTour, uiRanking, uiStoreCreator, uiBuyCoin);

		}
		
		public void hide()
		{
				// The UI is destroyed only if something set willDestroy after Show cleared it.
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
				if(MonoInstance<UI_ChooseSet>.instance != null)
				{
				}
		}
		
		#region Touch State
		
		public void enableButtons() {
				if(MonoInstance<UI_ChooseSet>.instance!=null)
				{
				}
		}
		
		public void disableButtons() {
				if(MonoInstance<UI_ChooseSet>.instance!=null)
				{
				}
		}

		#endregion
}
