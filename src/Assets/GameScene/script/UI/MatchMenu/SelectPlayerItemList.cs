/*
 * Builds a horizontally scrolling row of 31 opponent cards, ordered by a fresh random shuffle of
 * every player id except the one the user picked. Show shuffles the ids, copies the template card
 * once per slot under the grid, and then resets the scroll index and fills in pictures from the
 * man or girl texture set, depending on the saved gender. ClickedNextTexture sets a target one
 * step away and Update moves the grid there. Hide destroys the cards that Show created.
 */
using UnityEngine;

using System;
using UnityEngine.UI;
using DG.Tweening;

public class SelectPlayerItemList : MonoBehaviour
{
	public enum runObject
	{
		MOVE_LEFT, MOVE_RIGHT, NULL
	}
	
	public Transform uiGrid;
	public float step = 280;
	public float moveSpeed = 5;
	/// <summary>
	/// True while a step is in progress. Clicks are ignored until Update clears it.
	/// </summary>
	private bool canMove = false;
	private Vector3 targetPos;
	private runObject curMode = runObject.NULL;
	public UI_Control uiCtrl;
	public RawImage youTexture;

	[HideInInspector]
	public SelectPlayerItem[] playerItemList = new SelectPlayerItem[31];
	private SelectPlayerItem selectPlayerItem;
	/// <summary>
	/// Shuffled player ids, one per card slot, shared by every instance of this class.
	/// </summary>
	public static int[] AI_rand = new int[31];
	/// <summary>
	/// Index of the card at the left edge, kept within 0 to 30.
	/// </summary>
	public static int currentLeftNumber = 0;

	public SelectPlayerItem currentItem;

	public void ClickedNextTexture(runObject runMode)
	{
		if (canMove)
		{
			return;
		}
		
		curMode = runMode;
		
		if (runMode == runObject.MOVE_LEFT)
		{
			// At index 30, a left move would make 31; the index is clamped back to 30 and the
			// click is dropped without moving. Otherwise the target lies one step to the left, so
			// with the default step of 280 an x of 0 becomes -280.
			currentLeftNumber++;
			if (currentLeftNumber > 30)
			{
				currentLeftNumber = 30;
				return;
			}
			
			targetPos = new Vector3 (uiGrid.localPosition.x - step, uiGrid.localPosition.y, uiGrid.localPosition.z);
		}
		else if (runMode == runObject.MOVE_RIGHT)
		{
			currentLeftNumber--;
			if (currentLeftNumber < 0)
			{
				currentLeftNumber = 0;
				return;
			}
			
			targetPos = new Vector3 (uiGrid.localPosition.x + step, uiGrid.localPosition.y, uiGrid.localPosition.z);
		}
		
		
		canMove = true;
	}
	
	// Update is called once per frame
	public void Update()
	{
		// The grid is placed at targetPos in one frame. On the next frame the reached check passes
		// and canMove is cleared, so every step completes in two frames.
		if (!canMove)
		{
			return;
		}
		
		if (curMode == runObject.MOVE_LEFT)
		{
			if (uiGrid.localPosition.x <= targetPos.x)
			{
				uiGrid.localPosition = targetPos;
				canMove = false;
				return;
			}
		}
		else if (curMode == runObject.MOVE_RIGHT)
		{
			if (uiGrid.localPosition.x >= targetPos.x)
			{
				uiGrid.localPosition = targetPos;
				canMove = false;
				return;
			}
		}
		
		uiGrid.localPosition = targetPos;
	}

	public void Show()
	{
		RandAI();

		if (GameData.readIsBoyPlaying() == true)
		{
			youTexture.texture = uiCtrl.uiWorldTour.uiChoosePlayer.choosePlayer.uiChoosePlayerList.manTexture[GameData.readChooseWhichPlayer()];

			for (int i = 0; i < 31; i++)
			{
				// Each card is a copy of currentItem placed under the grid. Its scale is reset to
				// one after it is reparented.
				playerItemList[i] = Instantiate(currentItem) as SelectPlayerItem;
				playerItemList[i].transform.parent = uiGrid;
				playerItemList[i].transform.localScale = Vector3.one;

				playerItemList[i].playerName.text = AIPlayerInfo.AI_Man_Name[AI_rand[i]];

				selectPlayerItem = playerItemList[i].gameObject.GetComponent("SelectPlayerItem") as SelectPlayerItem;

				selectPlayerItem.textureIndex = AI_rand[i];
				selectPlayerItem.isBoy = true;
			}
		}
		else
		{

			youTexture.texture = uiCtrl.uiWorldTour.uiChoosePlayer.choosePlayer.uiChoosePlayerList.girlTexture[GameData.readChooseWhichPlayer()];

			for (int i = 0; i < 31; i++)
			{
				playerItemList[i] = Instantiate(currentItem) as SelectPlayerItem;
				playerItemList[i].transform.parent = uiGrid;
				playerItemList[i].transform.localScale = Vector3.one;

				playerItemList[i].playerName.text = AIPlayerInfo.AI_Girl_Name[AI_rand[i]];

				selectPlayerItem = playerItemList[i].gameObject.GetComponent("SelectPlayerItem") as SelectPlayerItem;

				selectPlayerItem.textureIndex = AI_rand[i];
				selectPlayerItem.isBoy = false;
			}
		}
		
		Init();
	}

	/// <summary>
	/// Expects Show to have filled all 31 slots, because every entry is dereferenced.
	/// </summary>
	public void DestroyPlayerItem()
	{
		for (int i = 0; i < 31; i++)
		{
			Destroy(playerItemList[i].gameObject);
		}
	}
	
	public void Hide()
	{
		DestroyPlayerItem();
	}

	private void RandAI()
	{
		// Holds 32 ids, 0 to 31. After the chosen id's entry is overwritten with 31, indices 0 to
		// 30 hold every id except the chosen one, provided the chosen id is 30 or less.
		int[] playerId = new int[]{0,1,2,3,4,5,6,7,8,9,10,
			11,12,13,14,15,16,17,18,19,20,21,
			22,23,24,25,26,27,28,29,30,31};
		
		int choosePlayer = GameData.readChooseWhichPlayer();
		playerId[choosePlayer] = playerId[31];
		
		UnityEngine.Random.seed = (int)DateTime.Now.Ticks;
		// Works from the top slot down. Each pass picks an index below curNumber (the integer
		// Range excludes its max), stores that id, and moves the top value into the gap. AI_rand
		// therefore ends up as a permutation of the 31 remaining ids, and at curNumber 0 the range
		// returns 0.
		for (int curNumber = 30; curNumber >= 0; curNumber--)
		{
			int randNum = UnityEngine.Random.Range(0, curNumber);
			AI_rand[(curNumber)] = playerId[randNum];
			playerId[randNum] = playerId[curNumber];
		}
	}

	private void Init()
	{
		// Puts the scroll index back at the first card, matching a freshly built grid.
		currentLeftNumber = 0;
		
		InitCurrentTexture();
	}
	
	private void InitCurrentTexture()
	{
		if (GameData.readIsBoyPlaying() == true)
		{
			for (int i = 1; i <= 31; i++)
			{

				playerItemList[i-1].playerPicture.texture = uiCtrl.uiWorldTour.uiChoosePlayer.choosePlayer.uiChoosePlayerList.manTexture[AI_rand[i-1]];

			}
		}
		else
		{
			for (int i = 1; i <= 31; i++)
			{

				playerItemList[i-1].playerPicture.texture = uiCtrl.uiWorldTour.uiChoosePlayer.choosePlayer.uiChoosePlayerList.girlTexture[AI_rand[i-1]];

			}
		
			
		}
	}
}
