/*
 * Runs a purchase confirmation popup, polled each frame through the isClicked flags on its
 * MyButtons. No or Escape hides it and re-enables the buy-coin buttons. Yes runs the action for
 * the current purchase, which for buy1500 saves GameData, and then does the same. Show stores the
 * purchase, activates the popup, enables its buttons and sets the prompt. Hide disables the
 * buttons before deactivating.
 */
using UnityEngine;

public class UI_EnsureWindow : MonoBehaviour
{
    public MyButton btYes;
    public MyButton btNo;
    public GUIText coinNumber;

    public enum HowMuch
    {
        buy1500

    }
    HowMuch currentBuy;

    public UI_buyCoin uiBuyCoin;
	
	void Update()
    {
        if (btNo.isClicked || Input.GetKeyDown(KeyCode.Escape))
        {
            // The flag is cleared so the same click is not handled again on the next frame.
            btNo.isClicked = false;
            Hide();
            uiBuyCoin.SetButtonEnable(true);
        }

        if (btYes.isClicked)
        {
            switch (currentBuy)
            {
                case HowMuch.buy1500:
                    GameData.Save();
                    break;
            }
            Hide();
			uiBuyCoin.SetButtonEnable(true);
            // The Yes flag is cleared only after Hide, and it is cleared even though the buttons
            // are already disabled.
            btYes.isClicked = false;
        }
	}

    public void Show(HowMuch buyHowMuch)
    {
        currentBuy = buyHowMuch;
        gameObject.SetActiveRecursively(true);
        SetButtonEnable(true);
        switch (currentBuy)
        { 
            case HowMuch.buy1500:
                coinNumber.text = "1500 bucks?";
                break;
        }
    }

    public void Hide()
    {
        SetButtonEnable(false);
        gameObject.SetActiveRecursively(false);
    }

    public void SetButtonEnable( bool enable)
    {
		if( enable )
		{
			btYes.button_state = MyButton.ButtonState.NORMAL;
        	btNo.button_state = MyButton.ButtonState.NORMAL;
		}
		else
		{
			btYes.button_state = MyButton.ButtonState.DISABLE;
        	btNo.button_state = MyButton.ButtonState.DISABLE;
		}

    }
}
