/*
 * One slot in the player list. It holds its slot index, name and photo, turns its highlight on or
 * off, and on click reports its index to the list reached through the UI_ChoosePlayer singleton.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ChoosePlayerItem : MonoBehaviour
{
    [HideInInspector]
    public int index;
    public Text playerName;
    public RawImage  AIPhoto;
    public Image textureChoosed;

    public void Choosed(bool isChoosed)
    {
        if (isChoosed)
        {
            this.textureChoosed.enabled = true;
        }
        else
        {
            this.textureChoosed.enabled = false;
        }
    }

    public void OnClick_btn()
    {
        MonoInstance<UI_ChoosePlayer>.instance.uiChoosePlayerList.OnClick_Choose(index);

    }
}
