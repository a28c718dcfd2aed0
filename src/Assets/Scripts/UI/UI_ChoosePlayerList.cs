/*
 * Builds 32 player slots from a template and gives each one an AI through the static shuffled
 * table AI_rand. The selected slot is tracked in the static choosePlayerNumber. Show runs at most
 * once per Hide because of hadCreated: it shuffles, creates the slots, then selects slot 0. Hide
 * destroys the slots and clears the guard. ShowMale and ShowFemale relabel the existing slots from
 * the same table, so switching gender keeps the same AI order.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ChoosePlayerList : MonoBehaviour
{
    private const int SETNUMBER = 32;
    private const int setNumber = 32;
    
    [HideInInspector]
    public UI_ChoosePlayerItem[] setItemList = new UI_ChoosePlayerItem[setNumber];

    public Texture[] manTexture = new Texture[GlobalDefine.AI_NUMBER];
    public Texture[] girlTexture = new Texture[GlobalDefine.AI_NUMBER];
    /// <summary>
    /// AI_rand maps a slot to an AI index into the texture and name tables. It is static so
    /// UI_ChoosePlayer can read it when saving.
    /// </summary>
    public static int[] AI_rand = new int[SETNUMBER];

    /// <summary>
    /// -1 means no slot chosen. Only OnClick_Choose sets it.
    /// </summary>
    public static int choosePlayerNumber=-1;
    public Transform itemParent;

    public UI_Control uiCtrl;
    public UI_ChoosePlayerItem setItemTemp;
    bool hadCreated = false;

    ChoosePlayerItem choosePlayerItem;

    public void OnClick_Choose(int index)
    {
        choosePlayerNumber = index;
        ShowChoosed(choosePlayerNumber);
    }

    private void ShowChoosed(int playerNumber)
    {
        // Every highlight is cleared before one is set. This needs the slots to have been created,
        // and playerNumber must be in the range 0 to 31.
        for (int i = 0; i < setNumber; i++)
        {
            setItemList[i].Choosed(false);
        }

        setItemList[playerNumber].Choosed(true);
    }
    private void DestroySetItem()
    { 
        for (int i = 0; i < setNumber; i++ )
        {
            Destroy(setItemList[i].gameObject);
        }
    }

    private void CreateSetItem()
    {
        bool isBoy = GameData.readIsBoyPlaying();
        for (int i = 0; i < setNumber; i++)
        {
            setItemList[i] = Instantiate(setItemTemp) as UI_ChoosePlayerItem;
            setItemList[i].transform.parent = itemParent;
            setItemList[i].transform.localScale = Vector3.one;
            setItemList[i].index = i;

            // The ChoosePlayerItem component on the same object also gets the slot number.
            choosePlayerItem = setItemList[i].gameObject.GetComponent("ChoosePlayerItem") as ChoosePlayerItem;
            choosePlayerItem.textureIndex = i;

            if (isBoy)
            {
                setItemList[i].AIPhoto.texture = manTexture[AI_rand[i]];
                setItemList[i].playerName.text = AIPlayerInfo.AI_Man_Name[AI_rand[i]];
            }
            else
            { 
                setItemList[i].AIPhoto.texture = girlTexture[AI_rand[i]];
                setItemList[i].playerName.text = AIPlayerInfo.AI_Girl_Name[AI_rand[i]];
            }
        }
        // Slot 0 is preselected, so choosePlayerNumber is 0 or higher once Show has run.
        OnClick_Choose(0);
    }

    public void ShowMale()
    {
        for (int i = 0; i < setNumber; i++)
        {
            setItemList[i].AIPhoto.texture = manTexture[AI_rand[i]];
            setItemList[i].playerName.text = AIPlayerInfo.AI_Man_Name[AI_rand[i]];
        }
    }

    public void ShowFemale()
    {
        for (int i = 0; i < setNumber; i++)  
        {
            setItemList[i].AIPhoto.texture = girlTexture[AI_rand[i]];
            setItemList[i].playerName.text = AIPlayerInfo.AI_Girl_Name[AI_rand[i]];
        }
    }
    public void Show()
    {
        if (hadCreated)
            return;
        hadCreated = true;
        RandAI();
        CreateSetItem();
    }
    public void Hide()
    {
        hadCreated = false;
        DestroySetItem();
    }

    void RandAI()
    {
        // order is the pool of AI indices not yet assigned.
        int[] order = { 0, 1, 2, 3, 4, 5, 6, 7, 8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,27,28,29,30,31};

      // The seed comes from the clock ticks, cut down to an int, so each Show gives a new order.
      Random.seed = (int)System.DateTime.Now.Ticks;
      // The table is filled from the back. Each step takes a pool entry below i and moves order[i]
      // into the spot it leaves. For example, at i = 31 with rand = 5, AI_rand[31] becomes 5 and
      // order[5] becomes 31.
      for (int i = 31; i >= 0; i--)
      {

          int rand = Random.Range(0, i);

          AI_rand[i] = order[rand];
          order[rand] = order[i];
        }
    }
}
