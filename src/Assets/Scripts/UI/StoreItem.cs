/*
 * Controls one store card. Its state decides which of the buy, equip and equipped markers are
 * visible and whether the selection highlight is on. Clicks forward the card's index to the item
 * list held by the UI_Store instance.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class StoreItem : MonoBehaviour
{
	/// <summary>
	/// Each state pairs an action with whether the card is chosen. NULL is the starting value and
	/// matches no case in SetStateShow.
	/// </summary>
	public enum ItemState
	{
		BUY_NOT_EQUIP, BUY_HAVE_EQUIP, 
		EQUIP_NOT_EQUIP, EQUIP_HAVE_EQUIP, 
		NULL_NOT_EQUIP, NULL_HAVE_EQUIP, NULL
	}
	[HideInInspector]
	public int index;
	public ItemState currentItemState = ItemState.NULL;
	public GameObject objectBuyButton;
	public Image imageAddForce;
	public Text textAddForce;
	public Text textCost;
	public RawImage objectCap;
	public RawImage objectRacket;
	public RawImage objectClothes_man;
	public RawImage objectClothes_girl;
	public RawImage objectScarf;
	public GameObject objectChoosed;

	public GameObject equiped;
	public GameObject buy;
	public GameObject equip;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// The HAVE_EQUIP and NOT_EQUIP variants of a state differ only in objectChoosed. The NULL_
	/// states hide the buy button and show the equiped object. Passing NULL stores it but changes
	/// no objects.
	/// </summary>
	public void SetStateShow(ItemState currentState)
	{
		currentItemState = currentState;
		
		switch (currentState)
		{
		case ItemState.BUY_NOT_EQUIP:
		{
			objectBuyButton.active = true;
			buy.SetActive(true);
			equip.SetActive(false);
			equiped.SetActive(false);
			objectChoosed.active = false;
		}
			break;
			
		case ItemState.BUY_HAVE_EQUIP:
		{
			objectBuyButton.active = true;
			buy.SetActive(true);
			equip.SetActive(false);
			equiped.SetActive(false);
			objectChoosed.active = true;
		}
			break;
			
		case ItemState.EQUIP_NOT_EQUIP:
		{
			objectBuyButton.active = true;
			buy.SetActive(false);
			equip.SetActive(true);
			equiped.SetActive(false);
			objectChoosed.active = false;
		}
			break;
			
		case ItemState.EQUIP_HAVE_EQUIP:
		{
			objectBuyButton.active = true;
			buy.SetActive(false);
			equip.SetActive(true);
			equiped.SetActive(false);
			objectChoosed.active = true;
		}
			break;
			
		case ItemState.NULL_NOT_EQUIP:
		{
			objectBuyButton.active = false;
			buy.SetActive(false);
			equip.SetActive(false);
			equiped.SetActive(true);
			objectChoosed.active = false;
		}
			break;
			
		case ItemState.NULL_HAVE_EQUIP:
		{
			objectBuyButton.active = false;
			buy.SetActive(false);
			equip.SetActive(false);
			equiped.SetActive(true);
			objectChoosed.active = true;
		}
			break;
		}
	}

	/// <summary>
	/// Clears the chosen flag and keeps the action, so EQUIP_HAVE_EQUIP becomes EQUIP_NOT_EQUIP.
	/// States without the flag are kept and simply redrawn.
	/// </summary>
	public void SetNotChooseNextState()
	{
		switch (currentItemState)
		{
			case ItemState.BUY_HAVE_EQUIP:
			{
				currentItemState = ItemState.BUY_NOT_EQUIP;
			}
				break;

			case ItemState.EQUIP_HAVE_EQUIP:
			{
				currentItemState = ItemState.EQUIP_NOT_EQUIP;
			}
				break;

			case ItemState.NULL_HAVE_EQUIP:
			{
				currentItemState = ItemState.NULL_NOT_EQUIP;
			}
				break;
		}
		
		SetStateShow(currentItemState);
	}

	/// <summary>
	/// Mirror of SetNotChooseNextState: BUY_NOT_EQUIP becomes BUY_HAVE_EQUIP, and states already
	/// chosen, or NULL, stay as they are.
	/// </summary>
	public void SetChoosedNextState()
	{
		switch (currentItemState)
		{
			case ItemState.BUY_NOT_EQUIP:
			{
				currentItemState = ItemState.BUY_HAVE_EQUIP;
			}
				break;
			
			case ItemState.EQUIP_NOT_EQUIP:
			{
				currentItemState = ItemState.EQUIP_HAVE_EQUIP;
			}
				break;
			
			case ItemState.NULL_NOT_EQUIP:
			{
				currentItemState = ItemState.NULL_HAVE_EQUIP;
			}
				break;
		}
		
		SetStateShow(currentItemState);
	}

	public void OnClick_Choose()
	{
		// The store list decides what a click does; this card only supplies its index.
		MonoInstance<UI_Store>.instance.storeItemList.OnClickItem_Choose(index);
	}
	
	public void OnClick_Buy()
	{
		MonoInstance<UI_Store>.instance.storeItemList.OnClickItem_Buy(index);
	}
}
