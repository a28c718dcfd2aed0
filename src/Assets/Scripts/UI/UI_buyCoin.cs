/*
 * Coin shop panel. Start fills six price and coin labels, and Update polls the buy and back
 * buttons while input is enabled, starting a billing call for the first clicked buy button. Show
 * records which screen opened the shop along with the screens it may return to. Hide disables the
 * buttons, reopens the recorded caller and hides the creator object on the parent.
 */
using UnityEngine;

public class UI_buyCoin : MonoInstance<UI_buyCoin>
{
    /// <summary>
    /// Tells Hide which screen to reopen. MONEY_IS_NOT_ENOUGH has no case in Hide, so closing from
    /// it only hides the shop.
    /// </summary>
    public enum WhichCall
    {
        UI_STORE,
        UI_QUICKPLAY_SELECT_PLAYER,
        UI_QUICKPALY_SELECT_SET,
        UI_TOUR_INFO,
        UI_WORLD_TOUR_SET_CHOOSE,
        MONEY_IS_NOT_ENOUGH,
        UI_ONE_SET_OVER
    }

    public MyButton[] btBuys;
    public GUIText[] moneys;
    public GUIText[] coins;
    public GUITexture[] AdFrees;
    public MyButton btBack;
    public GUIText SumCoin;
    public UI_Store_Creator uiStore;
    public UI_TourInfo uiTourInfo;
    public UI_Select_Player_Creator uiSelectPlayer;
    public UI_SelectGround uiSelectGround;
    public UI_Set_Creator uiChooseSet;
    private UI_buyCoin.WhichCall whichCall;
    private bool inputEnable;
    public static bool coinChange;
	private float LastUpdateTime;
    private float TimeUpdate = 1.0f;

    public GameObject ObjectButton;
    public MyButton btMovie;
    public GUITexture guiMovie;
    public Texture[] MovieTextures;

    private void Start()
    {
        // Index i pairs btBuys, moneys and coins with BillingManager's GOODS_PRICE and COINS_ADD,
        // so each needs at least six entries.
        for (int i = 0; i < 6; i++)
        {
            this.moneys[i].text = "$" + BillingManager.GOODS_PRICE[i] + " USD";//与美元单位配合
            this.coins[i].text = GameRule.GetCoinString(BillingManager.COINS_ADD[i]) + " bucks";//bucks代表coins单位
        }
        this.SumCoin.text = GameRule.GetCoinString(GameData.readPlayerSumCoin());
    }

    void addCoins()
    {
        this.SumCoin.text = GameRule.GetCoinString(GameData.readPlayerSumCoin());
    }
    private void Update()
    {
       
		// While ObjectButton is active, UpdateMovieState runs at most once per TimeUpdate seconds
		// of real time, whatever the time scale.
		if (this.ObjectButton.active && Time.realtimeSinceStartup - this.LastUpdateTime >= this.TimeUpdate)
        {
            this.LastUpdateTime = Time.realtimeSinceStartup;
            UpdateMovieState();
        }
        // The movie button's click flag is cleared with no other action.
        if (this.btMovie.isClicked)
        {
            this.btMovie.isClicked = false;
        }
        // While inputEnable is false, buy and back clicks are not read, so their flags stay set
        // until input is enabled again.
        if (this.inputEnable)//可以点击，如果点击BACK就会退到原来的方向
        {
            for (int i = 0; i < 6; i++)
            {
                if (this.btBuys[i].isClicked)
                {
                    this.btBuys[i].isClicked = false;
                    // The break starts at most one purchase per frame; later clicked buttons keep
                    // their flags for the next frame.
                    BillingManager.instance.callBilling(i);//触发购买系统的消耗
                    break;
                }
            }
            if ((this.btBack.isClicked || Input.GetKeyDown(KeyCode.Escape)))//点击该退出；手机键盘Echs也算是一种退出
            {
                this.btBack.isClicked = false;
                this.Hide();
            }
        }
        // This flag belongs to this class and is separate from UI_TourInfo.coinChange.
        if (coinChange)
        {
            this.SumCoin.text = GameRule.GetCoinString(GameData.readPlayerSumCoin());
            coinChange = false;
        }
    }

    /// <summary>
    /// Only the screen matching currentCall is used later by Hide.
    /// </summary>
    public void Show(UI_buyCoin.WhichCall currentCall, UI_Store_Creator uiStore1, UI_TourInfo uiTourInfo1, UI_Select_Player_Creator uiSelectPlayer1, UI_SelectGround uiSelectGround1, UI_Set_Creator uiChooseSet1)
    {
        whichCall = currentCall;
        this.uiStore = uiStore1;
        this.uiTourInfo = uiTourInfo1;
        this.uiSelectPlayer = uiSelectPlayer1;
        this.uiSelectGround = uiSelectGround1;
        this.uiChooseSet = uiChooseSet1;
        base.gameObject.SetActiveRecursively(true);
        this.SetButtonEnable(true);
    }

    public void Hide()
    {
        this.SetButtonEnable(false);
        base.gameObject.SetActiveRecursively(false);
        // Each case reopens its caller and then hides the creator component found on the parent by
        // type name. UI_ONE_SET_OVER instead hides UI_SetBuyCoin_Creator and shows game over only
        // if UI_Playing_Controller.instance exists.
        switch (whichCall)
        {
            case UI_buyCoin.WhichCall.UI_STORE:
                this.uiStore.Show(this.uiStore.whichCall);
                (base.gameObject.transform.parent.gameObject.GetComponent("UI_BuyCoin_Creator") as UI_BuyCoin_Creator).hide();
                break;
            case UI_buyCoin.WhichCall.UI_QUICKPLAY_SELECT_PLAYER:
                this.uiSelectPlayer.Show();
                (base.gameObject.transform.parent.gameObject.GetComponent("UI_BuyCoin_Creator") as UI_BuyCoin_Creator).hide();
                break;
            case UI_buyCoin.WhichCall.UI_QUICKPALY_SELECT_SET:
                this.uiSelectGround.Show();
                (base.gameObject.transform.parent.gameObject.GetComponent("UI_BuyCoin_Creator") as UI_BuyCoin_Creator).hide();
                break;
            case UI_buyCoin.WhichCall.UI_TOUR_INFO:
                this.uiTourInfo.Show();
                (base.gameObject.transform.parent.gameObject.GetComponent("UI_BuyCoin_Creator") as UI_BuyCoin_Creator).hide();
                break;
            case UI_buyCoin.WhichCall.UI_WORLD_TOUR_SET_CHOOSE:
                this.uiChooseSet.Show();
                // The set chooser's buttons are switched on explicitly after its Show.
                this.uiChooseSet.SetButtonEnable(true);
                (base.gameObject.transform.parent.gameObject.GetComponent("UI_BuyCoin_Creator") as UI_BuyCoin_Creator).hide();
                break;
            case UI_buyCoin.WhichCall.UI_ONE_SET_OVER:
                if (UI_Playing_Controller.instance != null)
                {
                    GameOver_UI.currentGameOverMode = GameOver_UI.ShowGameOverMode.SINGLE_GAME_OVER;//单局比赛结束
                    UI_Playing_Controller.instance.ShowGameOver();
                }
                (base.gameObject.transform.parent.gameObject.GetComponent("UI_SetBuyCoin_Creator") as UI_SetBuyCoin_Creator).hide();
                break;
        }
    }

    /// <summary>
    /// Enabling refreshes the balance, sets the buy and back buttons to NORMAL, turns input on and
    /// calls UpdateMovieState. btMovie is changed only when disabling.
    /// </summary>
    public void SetButtonEnable(bool enable)
    {
        if (enable)
        {
            this.SumCoin.text = GameRule.GetCoinString(GameData.readPlayerSumCoin());
            for (int i = 0; i < 6; i++)
            {
                this.btBuys[i].button_state = MyButton.ButtonState.NORMAL;
            }
            this.inputEnable = true;
            this.btBack.button_state = MyButton.ButtonState.NORMAL;
            UpdateMovieState();//设置状态
        }
        else
        {
            this.inputEnable = false;
            for (int i = 0; i < 6; i++)
            {
                this.btBuys[i].button_state = MyButton.ButtonState.DISABLE;
            }
            this.btBack.button_state = MyButton.ButtonState.DISABLE;
            this.btMovie.button_state = MyButton.ButtonState.DISABLE;
        }
    }

    private void UpdateMovieState()
    {
    }
}
