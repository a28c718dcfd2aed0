/*
 * Creates the buy-coin UI and a shared background on demand, then shows that UI for the set-over
 * case. A static instance gives other code access to this creator. hide destroys what Show created
 * only when creator.willDestroy has been set elsewhere, and then asks the playing controller to
 * show game over.
 */
using UnityEngine;

public class UI_SetBuyCoin_Creator : MonoBehaviour {
		public static UI_SetBuyCoin_Creator instance;

		public GameObject objectBackground;
		public UICreator creator = new UICreator();

		
		public void Awake()
		{
				instance = this;
		}

		public void Show()
		{
				// Show always resets willDestroy, so a later hide keeps the UI unless something
				// sets the flag again.
				creator.willDestroy = false;
				
				// The prefab is loaded only when no UI_buyCoin instance exists, and the background
				// is instantiated only when none is held.
				if(MonoInstance<UI_buyCoin>.instance == null)
				{
						creator.createUI(transform, "UI/UI_BuyCoin");
						
						if(objectBackground == null)
						{
								objectBackground = Instantiate(Resources.Load("UI/Background")) as GameObject;
						}
						objectBackground.SetActiveRecursively(true);
				}
				
				// This relies on createUI having registered the MonoInstance<UI_buyCoin> instance.
				MonoInstance<UI_buyCoin>.instance.Show (UI_buyCoin.WhichCall.UI_ONE_SET_OVER, null, null, null, null, null);

		}
		
		public void hide()
		{
				if(creator.willDestroy)
				{
						creator.desdroyUI();
						objectBackground.SetActiveRecursively(false);
						Destroy(objectBackground);
						// The reference is cleared so the next Show instantiates a fresh
						// background.
						objectBackground = null;
				}

				if(UI_Playing_Controller.instance != null)
				{
						UI_Playing_Controller.instance.ShowGameOver();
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
