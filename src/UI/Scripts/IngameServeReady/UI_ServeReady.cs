/*
 * Runs the pre-match serve screen. Show marks the current tour's save state as -1 and loads the
 * portraits of the AI opponent and the player. SaveCurrentMatchInfo turns that -1 into 0 and saves
 * the match number and the bracket of player-versus-AI pairs. It runs when the player goes back
 * and when the application is paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ServeReady : MonoBehaviour {
		public UI_Control uiCtrl;

		public RawImage TextureAI;
		public RawImage TexturePlayer;
		public Text playerName;

		public UI_TourInfo uiTourInfo;

		public GameObject coin;
		public GameObject objectServe;               //发球

		public CoinRotate coinRotate;
		public GameObject toss_btn;

		public void OnClick_Back()
		{
				SaveCurrentMatchInfo();
				uiTourInfo.Show ();
				Hide ();
		}

		public void OnClick_Reay()
		{
				// The toss button is hidden so the coin can only be started once; Hide stops the
				// spin.
				toss_btn.SetActive(false);
				coinRotate.LetCoinRotate ();
		}


		public void Show()
		{
				gameObject.SetActiveRecursively(true);
				objectServe.active = false;


				// -1 is checked later by SaveCurrentMatchInfo and replaced with 0.
				GameData.saveWorldTourSaveState(GameData.readWorldTourMode(), -1);

				int index = GameData.readCurrentAINumber();
				int currentPlayer =  GameData.readChooseWhichPlayer();
				if(GameData.readIsBoyPlaying())
				{
						// Portraits are picked by index from the world tour's choose-player list,
						// using the man textures or the girl textures.
						TextureAI.texture = uiCtrl.uiWorldTour.uiChoosePlayer.choosePlayer.uiChoosePlayerList.manTexture[index];
						playerName.text = AIPlayerInfo.AI_Man_Name[index];
						TexturePlayer.texture = uiCtrl.uiWorldTour.uiChoosePlayer.choosePlayer.uiChoosePlayerList.manTexture[currentPlayer];
				}
				else
				{
						TextureAI.texture = uiCtrl.uiWorldTour.uiChoosePlayer.choosePlayer.uiChoosePlayerList.girlTexture[index];
						playerName.text = AIPlayerInfo.AI_Girl_Name[index];
						TexturePlayer.texture = uiCtrl.uiWorldTour.uiChoosePlayer.choosePlayer.uiChoosePlayerList.girlTexture[currentPlayer];
				}
		}
		
		public void Hide()
		{
				coinRotate.Stop ();
				gameObject.SetActiveRecursively(false);
		}
		
		void OnApplicationPause( bool pauseStatus )
		{
				GameData.Save ();
				SaveCurrentMatchInfo();
		}
		
		public void SaveCurrentMatchInfo()
		{
				int tourMode = GameData.readWorldTourMode();
				
				if(GameData.readWorldTourSaveState(tourMode) == -1)
				{
						GameData.saveWorldTourSaveState(tourMode, 0);
				}
				
				// The WorldTourMode flag for this mode chooses which current-match counter is
				// saved.
				if(GameRule.WorldTourMode[tourMode]){
						GameData.saveWorldTourSaveCurrentMatchNumber(tourMode, GameRule.WT1000CurrentMatch);
				}else{
						GameData.saveWorldTourSaveCurrentMatchNumber(tourMode, GameRule.GSCurrentMatch);
				}
				
				// playerVsAI[0, 1] is saved as this tour's AI number.
				GameData.saveWorldTourSaveAINumber(tourMode, UI_TourInfo.playerVsAI[0, 1]);
				
				// The 16×2 bracket is flattened into 32 slots: column 0 goes to slots 0–15 and
				// column 1 to slots 16–31. For example, playerVsAI[3, 1] goes to slot 19.
				for(int i=0; i<16; i++)
				{
						GameData.worldTourSaveAIPLayers[tourMode, i]  = UI_TourInfo.playerVsAI[i,0]; 
						GameData.worldTourSaveAIPLayers[tourMode, i+16]  = UI_TourInfo.playerVsAI[i,1];
				}
				
				GameData.saveWorldTourSaveAIPlayers(tourMode);
		}
}
