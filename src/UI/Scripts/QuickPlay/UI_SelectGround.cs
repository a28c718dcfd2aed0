/*
 * Lets the player choose a court and a set count for quick play, then starts the match. The ground
 * ids 0, 3 and 7 are saved as the world tour mode. Playing saves the mode, the difficulty and the
 * ground, shows the loading screen and loads the hard-court scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_SelectGround : MonoBehaviour {

		public UI_QuickPlay uiQuickPlay;
		public UI_Control uiCtrl;
		public UI_Store_Creator uiStoreCreator;

		public Image[] objectChoose;

		public int groundNumber;



	// Use this for initialization
		void Awake()
		{
				// Awake selects ground 0 so that one highlight is showing from the start.
				OnClick_Ground1();
		}

		public void OnClick_Back()
		{
				// UI_QuickPlay.Hide reopens a player screen and deactivates the quick-play panel.
				uiQuickPlay.Hide ();
		}
		
		public void OnClick_Store()
		{
				uiQuickPlay.Hide2 ();
				// Passing QUICKPLAY_SELECT_GROUND makes the store's hide call Show on this screen
				// again.
				uiStoreCreator.Show (UI_Store_Creator.WhichCall.QUICKPLAY_SELECT_GROUND);
		}
		
		public void OnClick_Play()
		{
	 			GameRule.SaveGameMode(GameRule.GameMode.QUICK_PLAYER);
				Store.SetPlayerDifficulty();
				SaveParameter();
				
				hide();
				uiCtrl.uiGameLoading.Show();
				// Unused assets are released and garbage is collected before the next scene loads.
				Resources.UnloadUnusedAssets();
				System.GC.Collect();
		
				GameControl.LoadCurrentApplication(UI_Loading.LoadScene.hardcourt);
		}


		public void OnClick_Ground1()
		{
				groundNumber = 0;
				SetChoosed();
		}

		public void OnClick_Ground2()
		{
				groundNumber = 3;
				SetChoosed();
		}

		public void OnClick_Ground3()
		{
				groundNumber = 7;
				SetChoosed();
		}

		/// <summary>
		/// The three game buttons set 1, 3 or 5 sets.
		/// </summary>
		public void OnClick_Game1()
		{
				GameRule.quickPlayerSetNumber = 1;
		}

		public void OnClick_Game2()
		{
				GameRule.quickPlayerSetNumber = 3;
		}

		public void OnClick_Game3()
		{
				GameRule.quickPlayerSetNumber = 5;
		}


		public void Show()
		{
				// Every Show resets the choice to ground 0 and 1 set.
				groundNumber = 0;
				SetChoosed();
				gameObject.SetActiveRecursively (true);
				GameRule.quickPlayerSetNumber = 1;
		}

		public void SetChoosed()
		{
				// Ground ids 0, 3 and 7 map to highlight images 0, 1 and 2. Any other value leaves
				// the highlights unchanged.
				switch (groundNumber)
				{
				case 0:
						objectChoose[0].enabled = true;
						objectChoose[1].enabled = false;
						objectChoose[2].enabled = false;
						break;
				case 3:
						objectChoose[0].enabled = false;
						objectChoose[1].enabled = true;
						objectChoose[2].enabled = false;
						break;
				case 7:
						objectChoose[0].enabled = false;
						objectChoose[1].enabled = false;
						objectChoose[2].enabled = true;
						break;
				}
		}

		void hide()
		{
				gameObject.SetActiveRecursively(false);
		}

		void SaveParameter()
		{
				GameData.saveWorldTourMode(groundNumber);
		}
}
