/*
 * Runs the loading scene. Start loads the next scene named by the static currentLoadScene. For the
 * court it switches to training mode if training has not been done, and sets the game state to
 * start. On pause it saves GameData and stores tour progress when a tour match is running, or when
 * training was entered from a tour mode. SaveCurrentMatchInfo checks the per-tournament save
 * state: 1 returns at once, and -1 is set to 0 before continuing. It then stores the current match
 * number from the counter for that mode, the entry at playerVsAI[0,1], and all 16 pairings.
 */
using UnityEngine;

public class UI_Loading : MonoBehaviour {
    public enum LoadScene
    { 
        mainMenu,
        hardcourt
    }

    public static LoadScene currentLoadScene;

    void Start()
    {
        gameObject.SetActiveRecursively(true);
        switch (currentLoadScene)
        { 
            case LoadScene.mainMenu:
                Application.LoadLevel("main_start_UI");
                break;
            case LoadScene.hardcourt:
                // Until training has been completed, going to the court starts training mode
                // instead of the saved mode.
                if (!GameData.readHasTranning())
                {
                    GameRule.SaveGameMode(GameRule.GameMode.TRANNING);
                }
                GameState.SetGameState(GameState.gameState.GAME_START);
                Application.LoadLevel("hardcourt");
                break;

        }
    }
	
	void OnApplicationPause (bool pauseStatus) {
        GameData.Save();
        if (GameRule.currentGameMode == GameRule.GameMode.GRAND_SLIM || GameRule.currentGameMode == GameRule.GameMode.WT_1000 )
        {
            SaveCurrentMatchInfo();
        }
        if (GameRule.currentGameMode == GameRule.GameMode.TRANNING )
        {
            // Pausing during training still saves the tour it interrupted.
            if (GameRule.lastGameMode == GameRule.GameMode.GRAND_SLIM || GameRule.lastGameMode == GameRule.GameMode.WT_1000)
            {
                SaveCurrentMatchInfo();
            }
        }
    }

    public void SaveCurrentMatchInfo()
    {
        int currentWT = GameData.readWorldTourMode();
        // A saved state of 1 leaves the stored data untouched. Any state other than 1 continues.
        if (GameData.readWorldTourSaveState(currentWT) == 1)
        {
            return;
        }
        if (GameData.readWorldTourSaveState(currentWT) == -1 )
        {
            GameData.saveWorldTourSaveState(currentWT, 0);
           
        }

        // Each mode keeps its own counter, so the number saved comes from the one that matches the
        // tournament's mode.
        if (GameRule.WorldTourMode[currentWT])   // WT_1000
        {
            GameData.saveWorldTourSaveCurrentMatchNumber( currentWT, GameRule.WT1000CurrentMatch);
        }
        else
        {
            GameData.saveWorldTourSaveCurrentMatchNumber( currentWT,  GameRule.GSCurrentMatch);
        }

        GameData.saveWorldTourSaveAINumber( currentWT, UI_TourInfo.playerVsAI[0, 1]);

        for (int j = 0; j < 16; j++)
        {
            // The 16 pairs are flattened into 32 slots. Pair j's first entry goes to slot j and
            // its second to slot j+16, so pair 3 fills slots 3 and 19.
            GameData.worldTourSaveAIPLayers[currentWT, j] = UI_TourInfo.playerVsAI[j, 0];
            GameData.worldTourSaveAIPLayers[currentWT, j + 16] = UI_TourInfo.playerVsAI[j, 1];
        }

        // The array is filled first and then written out for this tournament in one call.
        GameData.saveWorldTourSaveAIPlayers( currentWT);
    }
}
