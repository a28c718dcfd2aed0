/*
 * Lays out 14 tournament cards in a horizontal strip spaced xSpace apart. It fills each card from
 * GameRule and saved data: names, court texture, buy-in, a cup chosen by mode and by whether that
 * tournament was won, and the lock state. It highlights the saved choice and records where the
 * first visible slots are. Show runs CreateSetItem and then Init, which resets the static scroll
 * state. The left and right handlers work out a new leftmost card from card positions relative to
 * visible slot 0 and set a speed and trigger flags. ShowChoosed moves the highlight and sets the
 * number that UI_ChooseSet.OnClick_Next saves.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UI_ChooseSetList : MonoBehaviour
{
	public const int SETNUMBER = 14;
    public const int showNumber = 4;
    public const int setNumber = 14;

    public UI_ChooseSetItem[] setItemList = new UI_ChooseSetItem[setNumber];
    public Texture[] ground = new Texture[setNumber];
    public Sprite[] cup = new Sprite[2];
    public Sprite[] winCup = new Sprite[2];
    /// <summary>
    /// This is the horizontal world distance between neighbouring cards.
    /// </summary>
    private float xSpace = 0.25f;
    public Transform itemParent;

    public Color32 normalColor = new Color32(128, 128, 128, 128);
    public Color32 choosedColor = new Color32(75, 75, 75 , 128);

    public UI_ChooseSet uiChooseSet;
   public  UI_ChooseSetItem setItemTemp;
    /// <summary>
    /// currentLeftNumber is the 1-based number of the leftmost visible card. Its range is 1 to 11,
    /// since 14 - 4 + 1 = 11 keeps four cards in view.
    /// </summary>
    public static int currentLeftNumber = 1;
    public static runObject currentRunObject = runObject.NULL;
    /// <summary>
    /// These are the world positions of the visible slots, captured in CreateSetItem. Slot 0 is the
    /// reference for every scroll calculation.
    /// </summary>
    Vector3[] showPicturePos = new Vector3[showNumber];

    float runSlow = 0.6f;
    Vector3 runspeed = Vector3.zero;
    Vector3 accSpeed = Vector3.zero;
    Vector3 acc = new Vector3(2, 0, 0);
    public int chooseWorldTourNumber;
    public bool isChoosingWorldTour;
    public static bool hasInit = false;
    static bool beginUniformRunTrigger = false;
    float accTime = 0;
    float accCurrentTime = 0;

    public static bool beginAccRunTrigger = false;

    bool touchPictureArea = false;
    Vector3 touchDeltaPosition = Vector3.zero;
    Vector3 touchBeginPosition = Vector3.zero;
    Vector3 touchEndPosition = Vector3.zero;
    float touchTime = 0;
    public static float betweenTwoPictureLength = 0;
    bool inputEnable = false;

    public enum runObject
    { 
        MOVE_LEFT,
        MOVE_RIGHT,
        NULL
    }
    IEnumerator BeginMatch(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
    }

    public void SetGroundInRightPos()
    {
        for (int i = 0; i < setNumber; i++)
        {
            // Card i is placed at slot 0's x plus (i+1-currentLeftNumber)*xSpace. With
            // currentLeftNumber 3, card index 2 sits on slot 0 and card index 0 sits 0.5 to its
            // left.
            setItemList[i].transform.position = new Vector3( showPicturePos[0].x+(i+1-currentLeftNumber) * xSpace, showPicturePos[0].y, showPicturePos[0].z);
        }
    }

    void Init()
    {
        // These fields are static and would otherwise carry one showing's scroll state into the
        // next.
        beginUniformRunTrigger = false;
        beginAccRunTrigger = false;
        currentLeftNumber = 1;
        currentRunObject = runObject.NULL;
         touchPictureArea = false;


        SetButtonDisable();
    }


    public void SetButtonDisable()
    {
        int currentLeft = currentLeftNumber-1;
    }

    public void OnClick_Left()
    {
        ClickedNextTexture(runObject.MOVE_LEFT);
    }

    public void OnClick_Right()
    {
		ClickedNextTexture(runObject.MOVE_RIGHT);

    }
    public void ClickedNextTexture(runObject runMode)
    {
        int currentLeft = 0;
        switch(runMode)
        { 
            case runObject.MOVE_LEFT:
                currentLeft = GetLeftMoveObject();
                if (currentLeftNumber != currentLeft)
                {
                    runspeed =new Vector3(-runSlow, 0, 0);
                }
                break;
            case runObject.MOVE_RIGHT:
				currentLeft = GetRigntMoveObject();
                if( currentLeftNumber != currentLeft)
                {
                    runspeed =  new Vector3(runSlow, 0, 0);
                }
                break;
        }
        // State only changes when the computed leftmost card differs from the current one. A press
        // at either end therefore sets no trigger.
        if (currentLeft != currentLeftNumber)
        {
            currentLeftNumber = currentLeft;
            beginUniformRunTrigger = true;
            beginAccRunTrigger = false;
            currentRunObject = runMode;
        }
        SetButtonDisable();
 
    }

    public int GetLeftMoveObject()
    {
        int currentLeft = 1;
        while (currentLeft <= 11)
        {

            // The scan moves right past every card at or left of slot 0, with a 0.01 tolerance, so
            // it returns the card after the one on slot 0. If card 2 sits on slot 0, cards 1 and 2
            // are skipped and 3 is returned, clamped to the range 1 to 11.
            if (setItemList[currentLeft - 1].transform.position.x <
                showPicturePos[0].x + 0.01f)
                currentLeft++;
            else
                break;
        }
        int returnValue = currentLeft;
        if (returnValue < 1)
            returnValue = 1;
        if (returnValue > 11)
            returnValue = 11;
        return returnValue;
    }

    public int  GetRigntMoveObject()
    {
        int currentLeft = 11;
        while (currentLeft >= 1)
        {
            // The scan walks left from card 11 while cards lie at or right of slot 0, and stops at
            // the first card strictly left of it. If card 3 sits on slot 0, it stops at card 2 and
            // returns 2, never less than 1.
            if (setItemList[currentLeft - 1].transform.position.x >
                showPicturePos[0].x - 0.01f)
                currentLeft--;
            else
                break;
        }
        if (currentLeft < 1)
            currentLeft = 1;
        return currentLeft;
    }

    private void MoveAll(float dx, float dy,float dz)
    { 
        transform.Translate(new Vector3(dx,dy,dz));
    }

    private void CreateSetItem()
    {
        int[] WorldTourLock = GameData.readWorldTourLock();
        int[] scoresPoint = GameData.readWorldTourWinChampion();
        int WT_Choose = GameData.readWorldTourMode();

        // A saved choice that is now locked is reset to tournament 0, and that reset is also
        // saved.
        if ( WorldTourLock[WT_Choose] > 0)
        {
            WT_Choose = 0;
            GameData.saveWorldTourMode(0);
        }
        chooseWorldTourNumber = WT_Choose;
        int currentWt = WT_Choose;

        // currentWt is the first card shown. Choices 0 to 3 show from card 0, 4 to 10 show the
        // choice first, and 11 to 13 show from card 10 so the last four cards fill the view. For
        // example, a choice of 12 gives 10.
        if (currentWt > 10)
            currentWt = 10;
        if (currentWt < 4)
            currentWt = 0;
        for (int i = 0; i < setNumber; i++)
        {
            
            setItemList[i].transform.parent = itemParent;
            // Each card is shifted by its distance in cards from the first shown card, so that
            // card keeps its current position.
            setItemList[i].transform.position = new Vector3(
                setItemList[i].transform.position.x + (xSpace) * (i - currentWt),
                setItemList[i].transform.position.y,
                setItemList[i].transform.position.z);
            setItemList[i].prizeCost.text = i.ToString();
            setItemList[i].textureGround.texture = ground[i];
			setItemList[i].prizeCost.text = GameRule.GetCoinString(GameRule.WorldTourBuyIn[i]);
            // Index 1 of the cup arrays is for WT 1000 and index 0 for the Grand Slam. A win
            // record of -1 means not won and shows the plain cup. Any other value shows the winner
            // cup.
            if (GameRule.WorldTourMode[i])//wt_1000
            {
                if (scoresPoint[i] == -1)
                {
                    setItemList[i].SetCup(cup[1]);
                }
                else
                {
                    setItemList[i].SetCup(winCup[1]);
                }
            }
            else //gsm
            {
                if (scoresPoint[i] == -1)
                {
                    setItemList[i].SetCup(cup[0]);
                }
                else
                {
                    setItemList[i].SetCup(winCup[0]);
                }
            }

            // Only a lock value of 1 shows the lock here, while the earlier reset treats any
            // positive value as locked.
            if (WorldTourLock[i] == 1)
            {
                setItemList[i].SetButtonLock(true);
            }
            else
            {
                setItemList[i].SetButtonLock(false);
            }

            if (WT_Choose == i)
            {
                setItemList[i].Choosed(true);
            }
            else
            {
                setItemList[i].Choosed(false);
            }
            setItemList[i].gameName_Top.text = GameRule.WorldTourNameFirstPart[i];
            setItemList[i].gameName_Down.text = GameRule.WorldTourNameSecondPart[i];
        }


        // The visible positions are recorded. With currentWt 10, cards 10 to 13 fill slots 0 to 3.
        // The setNumber bound keeps the index inside the array.
        for (int i = currentWt; (i < setNumber)&&(i < currentWt+showNumber); i++)
        {
            showPicturePos[i - currentWt] = setItemList[i].transform.position;
        }

    }

    public void ShowChoosed(int chooseWorldTourNumber)
    {
        // The parameter shadows the field. It must be in the range 0 to 13, since it indexes the
        // card array directly.
        this.chooseWorldTourNumber = chooseWorldTourNumber;
        for (int i = 0; i < setNumber; i++)
        {
            setItemList[i].Choosed(false);
        }

        setItemList[chooseWorldTourNumber].Choosed(true);
    }

    private void DestroySetItem()
    {

    }

    public void Show()
    {
        // The cards are built first. Init then resets the scroll state, including
        // currentLeftNumber back to 1.
        CreateSetItem();
        Init();
    }

    public void Hide()
    {
        DestroySetItem();
	}

	public void SetButtonEnable( bool enable)
	{
        if (enable)
            inputEnable = true;
        else
            inputEnable = false;
	}
}
