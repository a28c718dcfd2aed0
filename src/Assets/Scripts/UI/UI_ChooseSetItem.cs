/*
 * One tournament card. SetButtonLock shows or hides the lock overlay and the choose-button object
 * together. A click reports the card's index through the UI_ChooseSet singleton to the list, which
 * moves the highlight and records the choice. SetCup swaps the cup sprite.
 */
using UnityEngine;
 using UnityEngine.UI;

public class UI_ChooseSetItem : MonoBehaviour
{  
    public int index;
    public Image  textureLeftTopCup;  
    public Text gameName_Top;
    public Text gameName_Down;
    public RawImage textureGround;
    public Text prizeCost;
    public GameObject textureChoosed;  
    public GameObject objectLock;
    public GameObject objectBtChoose;
  

    void Start()
    {      
    }
	
    void Update()
    {
    }

    public void SetButtonLock(bool isLock)
    {
        if (isLock)
        {
            objectBtChoose.SetActive(true);
            objectLock.SetActive(true);
        }
        else
        {
            objectBtChoose.SetActive(false);
            objectLock.SetActive(false);
        }
    }

    public void OnChooseClick()
    {
       // This goes through the singleton, so a UI_ChooseSet instance must exist when a card is
       // clicked.
       MonoInstance<UI_ChooseSet>.instance.chooseSetList.ShowChoosed(index);
    }

    public void Choosed(bool isChoosed)
    {
        if (isChoosed)
        {
            textureChoosed.SetActive(true);
        }
        else
        {
            textureChoosed.SetActive(false);
        }
    }

    public void SetCup(Sprite cupSprite)
    {
        textureLeftTopCup.sprite = cupSprite;
        // Resizing to the sprite's own size lets the plain and winner cups show at their natural
        // sizes.
        textureLeftTopCup.SetNativeSize();
    }
}
