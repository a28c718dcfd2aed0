/*
 * Runs the settings panel. Each on/off pair holds the "on" object at index 0 and the "off" object
 * at index 1. Show activates the panel and Init syncs the pairs and toggles to the saved settings.
 * Each click handler flips the saved value, swaps the pair and, for music or sound, switches the
 * UI audio controller. Settings are saved as 1 for on and -1 for off. The games buttons save 1 for
 * 4V4 and -1 for 0V0, and the sets buttons save 1 for three sets and -1 for five.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ChooseSetObject : MonoBehaviour
{
    public GameObject[] music_on_off;
    public GameObject[] sound_on_off;
    public GameObject[] break_on_off;
    public Toggle[] NumberOfGamesToggles;
    public Toggle[] sets;
    void Init()
    {
        // The object at index 0 is shown while the setting is on, and index 1 while it is off.
        music_on_off[0].SetActive(GameData.readMusic());
        music_on_off[1].SetActive(!GameData.readMusic());

        sound_on_off[0].SetActive(GameData.readSound());
        sound_on_off[1].SetActive(!GameData.readSound());

        break_on_off[0].SetActive(GameData.readIsTieBreak());
        break_on_off[1].SetActive(!GameData.readIsTieBreak());

        // Toggle 0 is on when readNumberOfGames is true, and toggle 1 otherwise. Sets follow the
        // same pattern.
        NumberOfGamesToggles[0].isOn = GameData.readNumberOfGames();
        NumberOfGamesToggles[1].isOn = !GameData.readNumberOfGames();

        sets[0].isOn = GameData.readNumberOfSets();
        sets[1].isOn = !GameData.readNumberOfSets();
    }

    public void OnClickMusic()
    {
       
        // The current saved value decides which way the setting flips.
        if (!GameData.readMusic())
        {
            music_on_off[0].SetActive(true);
            music_on_off[1].SetActive(false);

            GameData.saveMusic( 1);
            AudioControllerUI.instance.TurnOnMusic();
            // Turning music on starts the main-menu track at once.
            AudioControllerUI.instance.PlaySound(AudioNameUI.MainMenu);
        }
        else
        {
            music_on_off[1].SetActive(true);
            music_on_off[0].SetActive(false);

            GameData.saveMusic(-1);
            AudioControllerUI.instance.TurnOffMusic();
        }
        
    }

    public void OnClickBreak()
    {
        if (!GameData.readIsTieBreak())
        {
            break_on_off[0].SetActive(true);
            break_on_off[1].SetActive(false);
            GameData.saveIsTieBreak(1);           
        }
        else
        {
            break_on_off[1].SetActive(true);
            break_on_off[0].SetActive(false);
            GameData.saveIsTieBreak(-1);
        }
    }

    public void OnClickSound()
    {
        if (!GameData.readSound())
        {
            sound_on_off[0].SetActive(true);
            sound_on_off[1].SetActive(false);

            GameData.saveSound( 1);
            AudioControllerUI.instance.TurnOnEffect();
        }
        else
        {
            sound_on_off[1].SetActive(true);
            sound_on_off[0].SetActive(false);

            GameData.saveSound(-1);
            AudioControllerUI.instance.TurnOffEffect();
        }    
    }

    public void OnClick_0V0()
    {
        // This handler saves only. The toggles are synced again the next time Init runs.
        GameData.saveNumberOfGames(-1);
    }
    public void OnClick_4V4()
    {
        GameData.saveNumberOfGames(1);
    }
    public void OnClick_Sets3()
    {
        GameData.saveNumberOfSets( 1);
    }
    public void OnClick_Sets5()
    {
        GameData.saveNumberOfSets(-1);
    }

    public void Show()
    {
        gameObject.SetActiveRecursively(true);
        // Init runs after activation, so the indicators match saved data each time the panel
        // opens.
        Init();
    }

    public void Hide()
    { 
        gameObject.SetActiveRecursively(false);
    }
}
