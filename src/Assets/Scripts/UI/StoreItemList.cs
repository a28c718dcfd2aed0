/*
 * Builds a scrollable store list for one equipment part (racket, clothes, cap or scarf) of the
 * current character and turns item clicks into previews, equips or purchase prompts. Show drives
 * setup in a fixed order. It destroys the previous items, sets setNumber from the per-character
 * count table, clones the template item that many times under the grid, and fills each clone's
 * cost, bonus text and texture. It then calls Init, which resets the scroll state, records the
 * first item positions and sets each item's display state from saved ownership and dress data.
 * Choosing an item dresses the model without saving anything. Buying an owned item writes the
 * saved dress array; buying an unowned one compares coins and opens either the buy-coin window or
 * the purchase window. The scroll helpers derive the 1-based leftmost index by comparing item x
 * positions with the first recorded slot position, and they publish it through static fields.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Every public method after Show works on storeItemList, setNumber and currentShowPart, so it must
/// be called only after Show has filled them.
/// </summary>
public class StoreItemList : MonoBehaviour
{
    /// <summary>
    /// Number of item slots treated as visible together. It sizes showPicturePos and sets the
    /// highest leftmost index, setNumber - showNumber + 1; for example, 7 items give 7 - 3 + 1 = 5.
    /// </summary>
    public const int showNumber = 3;

    /// <summary>
    /// The numeric values also serve as the column index into manClothesNumber and
    /// girlClothesNumber in Show, so the order must match those tables.
    /// </summary>
    public enum ShowPart
    {
        RACKET = 0,
        CLOTHES = 1,
        CAP = 2,
        SCARF = 3,
    }

    /// <summary>
    /// CreateSetItem sets this field. Every switch in the class reads it to choose cost arrays,
    /// equip lists, dress slots and model methods.
    /// </summary>
    public ShowPart currentShowPart = ShowPart.RACKET;
    public model_man modelMan;
    public model_girl modelGirl;

    /// <summary>
    /// Template cloned setNumber times by CreateSetItem on every Show.
    /// </summary>
    public StoreItem tempStoreItem;
    public ForBuyGoodWindow forBuyGoodWindow;
    public UI_Store uiStore;
    [HideInInspector]
    public UI_BuyCoin_Creator uiBuyCoin;
    /// <summary>
    /// 初始化时读入
    /// </summary>
    public GridLayoutGroup Itemparent;
    /// <summary>
    /// Item counts per part for the boy character, indexed by ShowPart; for example, CLOTHES (1)
    /// gives 6 items.
    /// </summary>
    private int[] manClothesNumber = new int[] { 7, 6, 7, 7 };
    /// <summary>
    /// Item counts per part for the girl character, indexed by ShowPart; for example, CLOTHES (1)
    /// gives 5 items.
    /// </summary>
    private int[] girlClothesNumber = new int[] { 7, 5, 7, 7 };
    /// <summary>
    /// CreateSetItem indexes these texture arrays by item position 0..setNumber-1, so each array
    /// needs at least as many entries as its part's count.
    /// </summary>
    public Texture[] racketTexture = new Texture[GlobalDefine.RACKET_NUMBER];
    public Texture[] capTexture = new Texture[GlobalDefine.CAP_NUMBER];
    public Texture[] scarfTexture = new Texture[GlobalDefine.SCARF_NUMBER];
    public Texture[] manClothesTexture = new Texture[GlobalDefine.MAN_CLOTHES_NUMBER];
    public Texture[] girlClothesTexture = new Texture[GlobalDefine.GIRL_CLOTHES_NUMBER];

    /// <summary>
    /// Count of live items in storeItemList. It bounds every item loop and is reassigned in Show
    /// only after the old items have been destroyed.
    /// </summary>
    public int setNumber = 0;

    /// <summary>
    /// Fixed capacity of 7, the largest count in the two tables. Only the first setNumber slots
    /// hold items.
    /// </summary>
    [HideInInspector]
    public StoreItem[] storeItemList = new StoreItem[7];
    public int chooseWorldTourNumber = 1;

    public bool isChoosingWorldTour = false;
    public bool isClickedBuy = false;

    public Color32 normalColor = new Color32(128, 128, 128, 128);
    public Color32 choosedColor = new Color32(75, 75, 75, 128);

    public static bool hasInit = false;
    /// <summary>
    /// Set by ClickedNextTexture when the leftmost index changes, and cleared by Init.
    /// </summary>
    private static bool beginUniformRunTrigger = false;
    private float accTime = 0;
    private float accCurrentTime = 0;
    /// <summary>
    /// Cached from GameData in Init. The equip branch of DealWithButtonDown, ShowChooseWhichGood
    /// and ShowCurrentItemState branch on this cache, while Show, CreateSetItem and the cost lookup
    /// read the sex from GameData again.
    /// </summary>
    public static bool isBoyPlaying = true;
    public static bool beginAccRunTrigger = false;
    public static float betweenTwoPictureLength = 0;
    /// <summary>
    /// The scroll helpers keep this value in the range 1..setNumber - showNumber + 1.
    /// </summary>
    public static int currentLeftNumber = 1;//当前最左1个picture的下标
    /// <summary>
    /// Scroll direction passed to ClickedNextTexture; NULL is the idle value that Init restores.
    /// </summary>
    public enum runObject
    {
        MOVE_LEFT = 0,
        MOVE_RIGHT = 1,
        NULL = 2
    }
    /// <summary>
    /// World positions of the first few items, captured in Init. Slot 0 is the reference x that
    /// both scroll helpers compare item positions against.
    /// </summary>
    private Vector3[] showPicturePos = new Vector3[showNumber];

    /// <summary>
    /// Speed magnitude for a scroll step; ClickedNextTexture gives it a negative sign for MOVE_LEFT
    /// and a positive sign for MOVE_RIGHT.
    /// </summary>
    private float runSlow = 0.8f;
    Vector3 runspeed = Vector3.zero;
    Vector3 accSpeed = Vector3.zero;
    Vector3 acc = new Vector3(2, 0, 0);
    public static runObject currentRunObject = runObject.NULL;
    private bool touchPictureArea = false;
    private Vector3 touchDeltaPosition = Vector3.zero;
    private Vector3 touchBeginPosition = Vector3.zero;
    private Vector3 touchEndPosition = Vector3.zero;
    private float touchTime = 0;

    private bool inputEnable = true;

    /// <summary>
    /// Called at the end of Show, after the items exist. It reads their transforms and sets their
    /// states, so it cannot run before CreateSetItem.
    /// </summary>
    private void Init()
    {
        // The sex is cached first because ShowCurrentItemState, called below, branches on it.
        isBoyPlaying = GameData.readIsBoyPlaying();

        beginUniformRunTrigger = false;
        beginAccRunTrigger = false;
        currentLeftNumber = 1;
        chooseWorldTourNumber = -1;
        currentRunObject = runObject.NULL;
        touchPictureArea = false;

        // Both bounds apply: at most showNumber positions are recorded, and fewer when the part
        // has fewer items than that.
        for (int i = 0; i < setNumber && i < showNumber; i++)
        {
            showPicturePos[i] = storeItemList[i].transform.position;
        }

        SetButtonDisable();
        ShowCurrentItemState();
    }
    public void OnClick_BuyCoin()
    { 
    }

    /// <summary>
    /// The item's current display state decides the path. Either EQUIP state counts as owned and
    /// leads to equipping; any other state leads to the purchase check.
    /// </summary>
    public void DealWithButtonDown(int itemIndex)
    {
        // 先测试是否玩家有该物品

        if (storeItemList[itemIndex].currentItemState == StoreItem.ItemState.EQUIP_NOT_EQUIP || storeItemList[itemIndex].currentItemState == StoreItem.ItemState.EQUIP_HAVE_EQUIP)
        {
            // 如果玩家有该物品，则穿上
            if (isBoyPlaying)
            {
                // Read-modify-write: the whole saved array is read, one or two slots are changed
                // for the current part, and the array is saved back below, so the other slots keep
                // their values.
                int[] playerCurrentDress = GameData.readBoyPlayerCurrentDress();

                switch (currentShowPart)
                {
                    case ShowPart.RACKET:

                        // For the boy, slot 10 holds the racket position. ShowCurrentItemState
                        // reads the same slot to mark the worn racket.
                        playerCurrentDress[10] = itemIndex;
                        modelMan.dressRacket(itemIndex);
                        break;
                    case ShowPart.CLOTHES:

                        // Positions 0 and 1 take their clothes id from the two-dimensional
                        // AI_Man_Clothes table, keyed by position and the value in slot 0, and set
                        // slot 3 to -1. Other positions use AI_Man_Picture_to_clothes and set slot
                        // 3 to 0. For example, position 3 stores AI_Man_Picture_to_clothes[3].
                        if (itemIndex <= 1)
                        {
                            playerCurrentDress[1] = Store.AI_Man_Clothes[itemIndex, playerCurrentDress[0]];
                            playerCurrentDress[3] = -1;
                        }
                        else
                        {
                            playerCurrentDress[1] = Store.AI_Man_Picture_to_clothes[itemIndex];
                            playerCurrentDress[3] = 0;
                        }

                        // The model is dressed with the picture position, not with the clothes id
                        // just stored in slot 1.
                        modelMan.dressClothes(itemIndex);
                        break;
                    case ShowPart.CAP:
                        playerCurrentDress[5] = itemIndex;
                        modelMan.dressCap(itemIndex);
                        break;
                    case ShowPart.SCARF:
                        playerCurrentDress[6] = itemIndex;
                        modelMan.dressScarf(itemIndex);
                        break;
                }

                GameData.saveBoyPlayerCurrentDress(playerCurrentDress);
            }
            else
            {
                // The girl array uses different slots from the boy's: 6 for the racket, 3 for the
                // cap and 4 for the scarf. These match the slots ShowCurrentItemState reads for
                // the girl.
                int[] playerCurrentDress = GameData.readGirlPlayerCurrentDress();

                switch (currentShowPart)
                {
                    case ShowPart.RACKET:
                        playerCurrentDress[6] = itemIndex;
                        modelGirl.dressRacket(itemIndex);
                        break;
                    case ShowPart.CLOTHES:
                        // Unlike the boy branch, every girl position maps through the
                        // two-dimensional table with slot 0 as the second key.
                        playerCurrentDress[1] = Store.AI_Girl_picture_to_clothes[itemIndex, playerCurrentDress[0]];
                        modelGirl.dressClothes(itemIndex);
                        break;
                    case ShowPart.CAP:
                        playerCurrentDress[3] = itemIndex;
                        modelGirl.dressCap(itemIndex);
                        break;
                    case ShowPart.SCARF:
                        playerCurrentDress[4] = itemIndex;
                        modelGirl.dressScarf(itemIndex);
                        break;
                }

                GameData.saveGirlPlayerCurrentDress(playerCurrentDress);
            }
            // Refreshes the whole row after an equip. The clicked item becomes NULL_HAVE_EQUIP,
            // any other item in a NULL state drops to EQUIP_NOT_EQUIP, and BUY_HAVE_EQUIP drops to
            // BUY_NOT_EQUIP. For example, if item 2 was worn and item 4 is clicked, item 4 becomes
            // NULL_HAVE_EQUIP and item 2 becomes EQUIP_NOT_EQUIP.
            for (int i = 0; i < setNumber; i++)
            {
                if (i == itemIndex)
                {
                    storeItemList[i].SetStateShow(StoreItem.ItemState.NULL_HAVE_EQUIP);
                }
                else if (storeItemList[i].currentItemState == StoreItem.ItemState.NULL_HAVE_EQUIP || storeItemList[i].currentItemState == StoreItem.ItemState.NULL_NOT_EQUIP)
                {
                    storeItemList[i].SetStateShow(StoreItem.ItemState.EQUIP_NOT_EQUIP);
                }
                else if (storeItemList[i].currentItemState == StoreItem.ItemState.BUY_HAVE_EQUIP)
                {
                    storeItemList[i].SetStateShow(StoreItem.ItemState.BUY_NOT_EQUIP);
                }
            }


        }
        else
        {// 如果玩家没有该物品
            // 购买该物品

            SetAllButtonEnable(false);

            // 判断是否金币够

            int cost = 0;
            // The sex is read from GameData again here rather than from the isBoyPlaying cache.
            bool isBoy = GameData.readIsBoyPlaying();
            // Racket, cap and scarf prices are shared by both characters; only clothes have a
            // separate price array per sex. If no case matches, cost stays 0.
            switch (currentShowPart)
            {
                case ShowPart.RACKET:
                    cost = Store.racketCost[itemIndex];
                    break;
                case ShowPart.CLOTHES:
                    if (isBoy)
                    {
                        cost = Store.manClothesCost[itemIndex];
                    }
                    else
                    {
                        cost = Store.girlClothesCost[itemIndex];
                    }
                    break;
                case ShowPart.CAP:
                    cost = Store.capCost[itemIndex];
                    break;
                case ShowPart.SCARF:
                    cost = Store.scarfCost[itemIndex];
                    break;
            }

            // 物品价格
            int playerSumCoin = GameData.readPlayerSumCoin();
            // The comparison is strict, so a balance equal to the price counts as enough; 500
            // coins against a cost of 500 opens the purchase window.
            if (playerSumCoin < cost)
            {// 如果玩家钱不够

                // The buy-coin window comes from the shared MonoInstance singleton, not from the
                // uiBuyCoin field.
                MonoInstance<UI_BuyCoin_Creator>.instance.Show();
            }
            else
            {// 玩家钱够
                // The purchase window receives the part, the item position and the buy-coin
                // creator stored by Show.
                this.forBuyGoodWindow.Show(this.currentShowPart, itemIndex, this.uiBuyCoin);
            }
        }
    }

    /// <summary>
    /// Highlights the item and previews it on the model; neither step writes GameData.
    /// </summary>
    public void OnClickItem_Choose(int index)
    {
        ShowChoosed(index);
        ShowChooseWhichGood(index);
    }

    /// <summary>
    /// Whether this equips or buys is decided inside DealWithButtonDown by the item's state.
    /// </summary>
    public void OnClickItem_Buy(int index)
    {
        DealWithButtonDown(index); 
    }

    /// <summary>
    /// Every item is cleared before the one item is marked, so at most one item ends up in the
    /// chosen state.
    /// </summary>
    private void ShowChoosed(int itemIndex)
    {
        for (int i = 0; i < setNumber; i++)
        {
            storeItemList[i].SetNotChooseNextState();
        }

        storeItemList[itemIndex].SetChoosedNextState();
    }


    /// <summary>
    /// 预览时，穿上摄像头对准的物品
    /// </summary>
    /// <param name="currentIndex">物品在setItem（数组中的下标）</param>
    public void ShowChooseWhichGood(int currentIndex)
    {
        // This method only calls the model's dress methods with the position; nothing is saved,
        // unlike the equip branch of DealWithButtonDown.
        if (isBoyPlaying)
        {
            switch (currentShowPart)
            {
                case ShowPart.RACKET:
                    modelMan.dressRacket(currentIndex);
                    break;
                case ShowPart.CLOTHES:
                    modelMan.dressClothes(currentIndex);
                    break;
                case ShowPart.CAP:
                    modelMan.dressCap(currentIndex);
                    break;
                case ShowPart.SCARF:
                    modelMan.dressScarf(currentIndex);
                    break;
            }
        }
        else
        {
            switch (currentShowPart)
            {
                case ShowPart.RACKET:
                    modelGirl.dressRacket(currentIndex);
                    break;
                case ShowPart.CLOTHES:
                    modelGirl.dressClothes(currentIndex);
                    break;
                case ShowPart.CAP:
                    modelGirl.dressCap(currentIndex);
                    break;
                case ShowPart.SCARF:
                    modelGirl.dressScarf(currentIndex);
                    break;
            }
        }
    }

    /// <summary>
    /// 显示当前物品的状态
    /// </summary>
    public void ShowCurrentItemState()
    {
        // 装备清单
        int[] equip = new int[0];
        // Both arrays are replaced in the sex branch. currentDress is the saved worn-item array,
        // and equip is the per-item ownership list for the current part.
        int[] currentDress = new int[0];

        if (isBoyPlaying)
        {
            currentDress = GameData.readBoyPlayerCurrentDress();

            switch (currentShowPart)
            {
                case ShowPart.RACKET:
                    equip = GameData.readManRacketEquip();
                    break;
                case ShowPart.CLOTHES:
                    equip = GameData.readManClothesEquip();
                    break;
                case ShowPart.CAP:
                    equip = GameData.readManCapEquip();
                    break;
                case ShowPart.SCARF:
                    equip = GameData.readManScarfEquip();
                    break;
            }

            modelMan.readDressAndOn();
        }
        else
        {
            currentDress = GameData.readGirlPlayerCurrentDress();

            switch (currentShowPart)
            {
                case ShowPart.RACKET:
                    equip = GameData.readGirlRacketEquip();
                    break;
                case ShowPart.CLOTHES:
                    equip = GameData.readGirlClothesEquip();
                    break;
                case ShowPart.CAP:
                    equip = GameData.readGirlCapEquip();
                    break;
                case ShowPart.SCARF:
                    equip = GameData.readGirlScarfEquip();
                    break;
            }

            modelGirl.readDressAndOn();
        }

        // First pass: each item shows its bonus image and text by default, and then takes a state
        // from equip[i]. A value of -1 gives BUY_NOT_EQUIP, 0 gives EQUIP_NOT_EQUIP with the bonus
        // hidden, 1 gives EQUIP_NOT_EQUIP, and 2 gives NULL_HAVE_EQUIP. Any other value leaves the
        // item's state unchanged.
        for (int i = 0; i < setNumber; i++)
        {
            storeItemList[i].imageAddForce.enabled = true;
            storeItemList[i].textAddForce.enabled = true;
            int equipState = equip[i];
            // Adding one shifts the range -1..2 onto the cases 0..3.
            switch (equipState + 1)
            {
                case 0://不能买
                    storeItemList[i].SetStateShow(StoreItem.ItemState.BUY_NOT_EQUIP);
                    break;
                case 1://可以买
                    storeItemList[i].SetStateShow(StoreItem.ItemState.EQUIP_NOT_EQUIP);
                    // Only an equip value of 0 hides the bonus image and text.
                    storeItemList[i].imageAddForce.enabled = false;
                    storeItemList[i].textAddForce.enabled = false;
                    break;
                case 2://可以换
                    storeItemList[i].SetStateShow(StoreItem.ItemState.EQUIP_NOT_EQUIP);
                    break;
                case 3://已经有
                    storeItemList[i].SetStateShow(StoreItem.ItemState.NULL_HAVE_EQUIP);
                    break;
                default:
                    break;
            }
        }

        // Second pass: it overrides the item currently worn in the saved dress. When
        // readHasChoosePlayer is true, that item becomes NULL_HAVE_EQUIP. Otherwise its state is
        // looked up in the GameData store arrays.
        if (GameData.readHasChoosePlayer())
        {
            if (isBoyPlaying)
            {
                switch (currentShowPart)
                {
                    case ShowPart.RACKET:
                        // A negative slot value means nothing is worn for this part, and the
                        // override is skipped.
                        if (currentDress[10] >= 0)
                        {
                            storeItemList[currentDress[10]].SetStateShow(StoreItem.ItemState.NULL_HAVE_EQUIP);
                        }

                        break;
                    case ShowPart.CLOTHES:
                        if (currentDress[1] >= 0)
                        {
                            // Slot 1 holds a clothes id, so it is turned back into a picture
                            // position with AI_Man_clothes_to_Picture before indexing the item
                            // list.
                            storeItemList[Store.AI_Man_clothes_to_Picture[currentDress[1]]].SetStateShow(StoreItem.ItemState.NULL_HAVE_EQUIP);
                        }

                        break;
                    case ShowPart.CAP:
                        if (currentDress[5] >= 0)
                        {
                            storeItemList[currentDress[5]].SetStateShow(StoreItem.ItemState.NULL_HAVE_EQUIP);
                        }

                        break;
                    case ShowPart.SCARF:
                        if (currentDress[6] >= 0)
                        {
                            storeItemList[currentDress[6]].SetStateShow(StoreItem.ItemState.NULL_HAVE_EQUIP);
                        }

                        break;
                }
            }
            else
            {
                switch (currentShowPart)
                {
                    case ShowPart.RACKET:
                        if (currentDress[6] >= 0)
                        {
                            storeItemList[currentDress[6]].SetStateShow(StoreItem.ItemState.NULL_HAVE_EQUIP);
                        }

                        break;
                    case ShowPart.CLOTHES:
                        if (currentDress[1] >= 0)
                        {
                            storeItemList[Store.AI_Girl_clothes_to_picture[currentDress[1]]].SetStateShow(StoreItem.ItemState.NULL_HAVE_EQUIP);
                        }

                        break;
                    case ShowPart.CAP:
                        if (currentDress[3] >= 0)
                        {
                            storeItemList[currentDress[3]].SetStateShow(StoreItem.ItemState.NULL_HAVE_EQUIP);
                        }

                        break;
                    case ShowPart.SCARF:
                        if (currentDress[4] >= 0)
                        {
                            storeItemList[currentDress[4]].SetStateShow(StoreItem.ItemState.NULL_HAVE_EQUIP);
                        }

                        break;
                }
            }
        }
        else
        {
            // In this branch the worn item gets EQUIP_HAVE_EQUIP when its store value is 1, and
            // BUY_HAVE_EQUIP when the value is -1, 0 or 2. Other values leave it unchanged.
            if (isBoyPlaying)
            {
                switch (currentShowPart)
                {
                    case ShowPart.RACKET:
                        if (currentDress[10] >= 0)
                        {
                            int state = GameData.man_store_racket[currentDress[10]];
                            // Worked case: a store value of 1 becomes case 2, which gives
                            // EQUIP_HAVE_EQUIP; a value of -1 becomes case 0, which falls through
                            // to BUY_HAVE_EQUIP.
                            switch (state + 1)
                            {
                                case 0://可以购买
                                case 1://可以选择(试戴)
                                    storeItemList[currentDress[10]].SetStateShow(StoreItem.ItemState.BUY_HAVE_EQUIP);
                                    break;
                                case 2://正在穿戴
                                    storeItemList[currentDress[10]].SetStateShow(StoreItem.ItemState.EQUIP_HAVE_EQUIP);
                                    break;
                                case 3://已经购买(-1)
                                    storeItemList[currentDress[10]].SetStateShow(StoreItem.ItemState.BUY_HAVE_EQUIP);
                                    break;
                                default:
                                    break;
                            }
                        }

                        break;
                    case ShowPart.CLOTHES:
                        if (currentDress[1] >= 0)
                        {
                            // The store array is indexed by the converted picture position, the
                            // same index used for storeItemList.
                            int state = GameData.man_store_clothes[Store.AI_Man_clothes_to_Picture[currentDress[1]]];
                            switch (state + 1)
                            {
                                case 0://可以购买
                                case 1://可以选择(试戴)
                                    storeItemList[Store.AI_Man_clothes_to_Picture[currentDress[1]]].SetStateShow(StoreItem.ItemState.BUY_HAVE_EQUIP);
                                    break;
                                case 2://正在穿戴
                                    storeItemList[Store.AI_Man_clothes_to_Picture[currentDress[1]]].SetStateShow(StoreItem.ItemState.EQUIP_HAVE_EQUIP);
                                    break;
                                case 3://已经购买(-1)
                                    storeItemList[Store.AI_Man_clothes_to_Picture[currentDress[1]]].SetStateShow(StoreItem.ItemState.BUY_HAVE_EQUIP);
                                    break;
                                default:
                                    break;
                            }
                        }

                        break;
                    case ShowPart.CAP:
                        if (currentDress[5] >= 0)
                        {
                            int state = GameData.man_store_cap[currentDress[5]];
                            switch (state + 1)
                            {
                                case 0://可以购买
                                case 1://可以选择(试戴)
                                    storeItemList[currentDress[5]].SetStateShow(StoreItem.ItemState.BUY_HAVE_EQUIP);
                                    break;
                                case 2://正在穿戴
                                    storeItemList[currentDress[5]].SetStateShow(StoreItem.ItemState.EQUIP_HAVE_EQUIP);
                                    break;
                                case 3://已经购买(-1)
                                    storeItemList[currentDress[5]].SetStateShow(StoreItem.ItemState.BUY_HAVE_EQUIP);
                                    break;
                                default:
                                    break;
                            }
                        }

                        break;
                    case ShowPart.SCARF:
                        if (currentDress[6] >= 0)
                        {
                            int state = GameData.man_store_scarf[currentDress[6]];
                            switch (state + 1)
                            {
                                case 0://可以购买
                                case 1://可以选择(试戴)
                                    storeItemList[currentDress[6]].SetStateShow(StoreItem.ItemState.BUY_HAVE_EQUIP);
                                    break;
                                case 2://正在穿戴
                                    storeItemList[currentDress[6]].SetStateShow(StoreItem.ItemState.EQUIP_HAVE_EQUIP);
                                    break;
                                case 3://已经购买(-1)
                                    storeItemList[currentDress[6]].SetStateShow(StoreItem.ItemState.BUY_HAVE_EQUIP);
                                    break;
                                default:
                                    break;
                            }
                        }

                        break;
                }
            }
            else
            {
                switch (currentShowPart)
                {
                    case ShowPart.RACKET:
                        if (currentDress[6] >= 0)
                        {
                            // Same mapping as the boy branch, read from the girl store arrays
                            // through the girl dress slots.
                            int state = GameData.girl_store_racket[currentDress[6]];
                            switch (state + 1)
                            {
                                case 0:
                                case 1:
                                    storeItemList[currentDress[6]].SetStateShow(StoreItem.ItemState.BUY_HAVE_EQUIP);
                                    break;
                                case 2:
                                    storeItemList[currentDress[6]].SetStateShow(StoreItem.ItemState.EQUIP_HAVE_EQUIP);
                                    break;
                                case 3:
                                    storeItemList[currentDress[6]].SetStateShow(StoreItem.ItemState.BUY_HAVE_EQUIP);
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case ShowPart.CLOTHES:
                        if (currentDress[1] >= 0)
                        {
                            // The girl clothes id in slot 1 is converted with
                            // AI_Girl_clothes_to_picture, and that position indexes both the store
                            // array and the item list.
                            int state = GameData.girl_store_clothes[Store.AI_Girl_clothes_to_picture[currentDress[1]]];
                            switch (state + 1)
                            {
                                case 0:
                                case 1:
                                    storeItemList[Store.AI_Girl_clothes_to_picture[currentDress[1]]].SetStateShow(StoreItem.ItemState.BUY_HAVE_EQUIP);
                                    break;
                                case 2:
                                    storeItemList[Store.AI_Girl_clothes_to_picture[currentDress[1]]].SetStateShow(StoreItem.ItemState.EQUIP_HAVE_EQUIP);
                                    break;
                                case 3:
                                    storeItemList[Store.AI_Girl_clothes_to_picture[currentDress[1]]].SetStateShow(StoreItem.ItemState.BUY_HAVE_EQUIP);
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case ShowPart.CAP:
                        if (currentDress[3] >= 0)
                        {
                            int state = GameData.girl_store_cap[currentDress[3]];
                            switch (state + 1)
                            {
                                case 0:
                                case 1:
                                    storeItemList[currentDress[3]].SetStateShow(StoreItem.ItemState.BUY_HAVE_EQUIP);
                                    break;
                                case 2:
                                    storeItemList[currentDress[3]].SetStateShow(StoreItem.ItemState.EQUIP_HAVE_EQUIP);
                                    break;
                                case 3:
                                    storeItemList[currentDress[3]].SetStateShow(StoreItem.ItemState.BUY_HAVE_EQUIP);
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case ShowPart.SCARF:
                        if (currentDress[4] >= 0)
                        {
                            int state = GameData.girl_store_scarf[currentDress[4]];
                            switch (state + 1)
                            {
                                case 0:
                                case 1:
                                    storeItemList[currentDress[4]].SetStateShow(StoreItem.ItemState.BUY_HAVE_EQUIP);
                                    break;
                                case 2:
                                    storeItemList[currentDress[4]].SetStateShow(StoreItem.ItemState.EQUIP_HAVE_EQUIP);
                                    break;
                                case 3:
                                    storeItemList[currentDress[4]].SetStateShow(StoreItem.ItemState.BUY_HAVE_EQUIP);
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                }
            }
        }
    }
    /// <summary>
    /// 更新批量商店界面
    /// </summary>
    public void ReflashStore()
    {
        // Refreshes only the coin total label, from the saved balance.
        uiStore.guiTextSumCoin.text = GameRule.GetCoinString(GameData.readPlayerSumCoin());
    }

    public void SetButtonDisable()
    {
    }
    /// <summary>
    /// 点击右按钮，显示右边一个物品的模型
    /// </summary>

    public void ClickedNextTexture(runObject runMode)
    {
        // For MOVE_LEFT and MOVE_RIGHT the target comes from the matching scroll helper, and
        // runspeed gets the sign of the direction.
        int targetLeftNumber = 0;
        switch (runMode)
        {
            case runObject.MOVE_LEFT:
                targetLeftNumber = GetLeftMoveObject();//向右走
                runspeed = new Vector3(-runSlow, 0, 0);
                break;
            case runObject.MOVE_RIGHT:
                targetLeftNumber = GetRigntMoveObject();//向左走
                runspeed = new Vector3(runSlow, 0, 0);
                break;
        }

        // The shared scroll state changes only when the target differs from the current leftmost
        // index. Otherwise only runspeed has been reassigned.
        if (targetLeftNumber != currentLeftNumber)
        {
            currentLeftNumber = targetLeftNumber;

            beginUniformRunTrigger = true;
            beginAccRunTrigger = false;
            currentRunObject = runMode;
        }
        SetButtonDisable();
    }

    /// <summary>
    /// 自动先返回最近的物品位置
    /// 往左边跑，一共跑了多少个位置
    /// </summary>
    public int GetLeftMoveObject()
    {
        // Scans upward from 1 while item index-1 lies at or left of the reference x, with a 0.01
        // tolerance. It stops at the first item to the right. For example, with items 0 and 1 left
        // of slot 0 and item 2 to its right, the result is 3.
        int index = 1;//设要移动到的是下标为1的物品，其他物品相对下标为1的物品移动

        while (index <= setNumber - showNumber + 1)
        {
            if (storeItemList[index - 1].transform.position.x < showPicturePos[0].x + 0.01f)
            {
                index++;
            }
            else
            {
                break;
            }
        }

        int result = index;

        if (result < 1)
        {
            result = 1;
        }

        // The loop can leave index one past the highest leftmost value, so the result is clamped
        // to setNumber - showNumber + 1; with 7 items, a 6 becomes 5.
        if (result > setNumber - showNumber + 1)
        {
            result = setNumber - showNumber + 1;
        }

        return result;
    }
    /// <summary>
    /// 获取向右走的下标
    /// </summary>
    public int GetRigntMoveObject()
    {
        // Scans downward from the highest leftmost index while item index-1 lies at or right of
        // the reference x, minus 0.01. For example, with 7 items and only item 1 left of slot 0,
        // checks run on items 4, 3, 2 and 1, and the scan returns 2.
        int index = setNumber - showNumber + 1;

        while (index >= 1)
        {
            if (storeItemList[index - 1].transform.position.x > showPicturePos[0].x - 0.01f)//当前坐标大于位移时下标
            {
                index--;
            }
            else
            {
                break;
            }
        }

        // If every checked item is right of the reference, the loop ends at 0, and the value is
        // clamped back to 1.
        if (index < 1)
        {
            index = 1;
        }

        return index;
    }

    private void MoveAll(float dx, float dy, float dz)
    {
        // Translating this object's own transform moves every child item with it.
        this.transform.Translate(new Vector3(dx, dy, dz));
    }


    /// <summary>
    /// 创建
    /// </summary>
    private void CreateSetItem(ShowPart currentShow)
    {

        // The part is stored before the items are built, so later calls such as Init and the click
        // handlers use the same part.
        currentShowPart = currentShow;

        for (int i = 0; i < setNumber; i++)
        {
            // Each clone is placed under the grid and given a local scale of one after
            // reparenting. Its position is stored in the clone's index field.
            storeItemList[i] = Instantiate(tempStoreItem) as StoreItem;
            storeItemList[i].transform.parent = Itemparent.transform;
            storeItemList[i].transform.localScale = Vector3.one;
            storeItemList[i].index = i;
            storeItemList[i].objectChoosed.active = false;
        }

        // For each part, exactly one of the five image components is enabled. Cost, bonus text and
        // texture all come from arrays indexed by the item position i.
        switch (currentShow)
        {//不同的设置模式，设置价格和纹理
            case ShowPart.RACKET://底层全部是一样的，上层是人而已
                for (int i = 0; i < setNumber; i++)
                {
                    storeItemList[i].objectRacket.enabled = true;
                    storeItemList[i].objectCap.enabled = false;
                    storeItemList[i].objectClothes_girl.enabled = false;
                    storeItemList[i].objectClothes_man.enabled = false;
                    storeItemList[i].objectScarf.enabled = false;
                    storeItemList[i].textCost.text = GameRule.GetCoinString(Store.racketCost[i]);//价格string
                    storeItemList[i].textAddForce.text = Store.racketAddForceStr[i];//球拍属性加成
                    storeItemList[i].objectRacket.texture = racketTexture[i];//图片UITexture
                }
                // The racket and clothes parts start the walk animation on the model; the cap and
                // scarf parts leave the animation as it is.
                if (GameData.readIsBoyPlaying())
                {
                    modelMan.playAnimation(model_man.manAni.ANI_WALK);
                }
                else
                {
                    modelGirl.playAnimation(model_girl.girlAni.ANI_WALK);
                }
                break;
            case ShowPart.CLOTHES:
                if (GameData.readIsBoyPlaying())
                {
                    for (int i = 0; i < setNumber; i++)
                    {
                        storeItemList[i].objectRacket.enabled = false;
                        storeItemList[i].objectCap.enabled = false;
                        storeItemList[i].objectClothes_girl.enabled = false;
                        storeItemList[i].objectClothes_man.enabled = true;
                        storeItemList[i].objectScarf.enabled = false;
                        storeItemList[i].textCost.text = GameRule.GetCoinString(Store.manClothesCost[i]);
                        storeItemList[i].textAddForce.text = Store.manAddSpeedStr[i];
                        storeItemList[i].objectClothes_man.texture = manClothesTexture[i];
                    }
                    modelMan.playAnimation(model_man.manAni.ANI_WALK);
                }
                else
                {
                    for (int i = 0; i < setNumber; i++)
                    {
                        storeItemList[i].objectRacket.enabled = false;
                        storeItemList[i].objectCap.enabled = false;
                        storeItemList[i].objectClothes_girl.enabled = true;
                        storeItemList[i].objectClothes_man.enabled = false;
                        storeItemList[i].objectScarf.enabled = false;
                        storeItemList[i].textCost.text = GameRule.GetCoinString(Store.girlClothesCost[i]);
                        storeItemList[i].textAddForce.text = Store.girlAddSpeedStr[i];
                        print("Store.girlAddSpeedStr[l];===" + Store.girlAddSpeedStr[i]);
                        storeItemList[i].objectClothes_girl.texture = girlClothesTexture[i];
                    }
                    modelGirl.playAnimation(model_girl.girlAni.ANI_WALK);
                }
                break;
            case ShowPart.CAP:
                for (int i = 0; i < setNumber; i++)
                {
                    storeItemList[i].objectRacket.enabled = false;
                    storeItemList[i].objectCap.enabled = true;
                    storeItemList[i].objectClothes_girl.enabled = false;
                    storeItemList[i].objectClothes_man.enabled = false;
                    storeItemList[i].objectScarf.enabled = false;
                    storeItemList[i].textCost.text = GameRule.GetCoinString(Store.capCost[i]);
                    storeItemList[i].textAddForce.text = Store.capAddForceStr[i];
                    storeItemList[i].objectCap.texture = capTexture[i];
                }
                break;
            case ShowPart.SCARF:
                for (int i = 0; i < setNumber; i++)
                {
                    storeItemList[i].objectRacket.enabled = false;
                    storeItemList[i].objectCap.enabled = false;
                    storeItemList[i].objectClothes_girl.enabled = false;
                    storeItemList[i].objectClothes_man.enabled = false;
                    storeItemList[i].objectScarf.enabled = true;
                    storeItemList[i].textCost.text = GameRule.GetCoinString(Store.scarfCost[i]);
                    storeItemList[i].textAddForce.text = Store.scarfAddSpeedStr[i];
                    storeItemList[i].objectScarf.texture = scarfTexture[i];
                }
                break;
        }
    }
    /// <summary>
    /// 转换模式时，删除原来创建的setItem
    /// </summary>
    private void DestroySetItem()
    {
        for (int i = 0; i < setNumber; i++)
        {
            // The Unity object check skips slots that are empty, as on the first Show, or whose
            // object is already destroyed.
            if (storeItemList[i])
            {
                Destroy(storeItemList[i].gameObject);
                storeItemList[i] = null;
            }
        }
    }

    /// <summary>
    /// state的商店模式
    /// </summary>
    /// <param name="currentShow">选中内容,0是racket,1是clothes,2是cap,3是scarf</param>
    public void Show(ShowPart currentShow, UI_BuyCoin_Creator uiBuy)
    {
        // Kept so that DealWithButtonDown can pass it on to the purchase window.
        this.uiBuyCoin = uiBuy;
        // This must run before setNumber is reassigned below, because its loop uses the old count
        // to reach every item created by the previous Show.
        DestroySetItem();
        bool isBoy = GameData.readIsBoyPlaying();
        // The count comes from the character's table at the part's column; for example, a girl
        // with CLOTHES gets girlClothesNumber[1] = 5 items.
        switch (currentShow)
        {
            case ShowPart.RACKET:
                if (isBoy)
                {
                    setNumber = manClothesNumber[0];
                }
                else
                {
                    setNumber = girlClothesNumber[0];
                }
                break;
            case ShowPart.CLOTHES:
                if (isBoy)
                {
                    setNumber = manClothesNumber[1];
                }
                else
                {
                    setNumber = girlClothesNumber[1];
                }
                break;
            case ShowPart.CAP:
                if (isBoy)
                {
                    setNumber = manClothesNumber[2];
                }
                else
                {
                    setNumber = girlClothesNumber[2];
                }
                break;
            case ShowPart.SCARF:
                if (isBoy)
                {
                    setNumber = manClothesNumber[3];
                }
                else
                {
                    setNumber = girlClothesNumber[3];
                }
                break;
        }
        // Items are created first because Init reads their positions and sets their states.
        CreateSetItem(currentShow);
        Init();
    }

    public void SetAllButtonEnable(bool enable)
    {
    }
}
