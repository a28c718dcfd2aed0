/*
 * Runs the player-selection screen. Show records which flow opened it (quick play or world tour),
 * takes the gender from saved data and fills the list. The Male and Female buttons switch the
 * shared static flag and relabel the list. Next saves the gender, the "has chosen" flag and the
 * chosen AI, then sends control to the select-player screen or the tournament chooser, depending
 * on the recorded caller. Hide tears down the list, deactivates the screen and asks the parent
 * creator to hide.
 */
using UnityEngine;

public class UI_ChoosePlayer : MonoInstance<UI_ChoosePlayer>
{
    /// <summary>
    /// This is static, so it outlives the screen. OnClick_Next reads it to decide which gender is
    /// saved.
    /// </summary>
    public static bool showMale = true;

    public UI_WorldTour uiWorldTour;
    public UI_Select_Player_Creator uiSelectPlayer;
    public UI_ChoosePlayerList uiChoosePlayerList;
    private WhichCall whichCall;

    public enum WhichCall
    {
        QuickPlay,
        WorldTour
    }

    public void OnClick_Back()
    {
        Hide();
        uiWorldTour.uiCtrl.uiMainMenu.show();
    }
    public void OnClick_Female()
    {
        showMale = false;
        uiChoosePlayerList.ShowFemale();
    }
    public void OnClick_Male()
    {
        showMale = true;
        uiChoosePlayerList.ShowMale();
    }
    public void OnClick_Next()
    {
        if (showMale)
        {
            // Gender is stored as 1 for male and -1 for female.
            GameData.saveIsBoyPlaying(1);
        }
        else
        {
            GameData.saveIsBoyPlaying(-1);
        }

        GameData.saveHasChoosePlayer(1);

        // choosePlayerNumber stays -1 until a slot is chosen, and a negative value would index out
        // of range. The slot is mapped through the shuffled table: if slot 3 is chosen and
        // AI_rand[3] is 17, then 17 is saved.
        if( UI_ChoosePlayerList.choosePlayerNumber >= 0)
            GameData.saveChooseWhichPlayer( UI_ChoosePlayerList.AI_rand[UI_ChoosePlayerList.choosePlayerNumber]);
        switch (whichCall)
        { 
            case WhichCall.QuickPlay:
                uiSelectPlayer.Show();
                break;
            case WhichCall.WorldTour:
                uiWorldTour.uiChooseSet.Show();
                break;
        }
        Hide();
    }

    public void Show(WhichCall currentCall,UI_WorldTour uiWorldTour1,UI_Select_Player_Creator uiSelectPlayer1)
    {
        this.uiWorldTour = uiWorldTour1;
        this.uiSelectPlayer = uiSelectPlayer1;

        // Starting from the saved gender lets the screen reopen on the last choice.
        showMale = GameData.readIsBoyPlaying();
        whichCall = currentCall;
        gameObject.SetActiveRecursively(true);
        uiChoosePlayerList.Show();
    }

    public void Hide()
    { 
        uiChoosePlayerList.Hide();
        // After deactivating, Hide also calls hide on the UI_Choose_Player_Creator component of
        // the parent, so this object must sit directly under that creator.
        gameObject.SetActiveRecursively(false);

        (gameObject.transform.parent.gameObject.GetComponent("UI_Choose_Player_Creator") as UI_Choose_Player_Creator).hide();    
    }

}
