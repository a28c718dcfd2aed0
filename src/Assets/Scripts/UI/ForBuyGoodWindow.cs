/*
 * Confirmation dialog for buying one store item. Show records which part and index are on offer,
 * shows only the matching preview image with its price, and caches the cost. Yes runs the
 * purchase, refreshes the store list and hides the dialog; No only hides it. The gender read in
 * Show decides both which clothes preview appears and which set of saved equipment the purchase
 * writes to, so Show must run before OnClick_Yes.
 */
using UnityEngine;

public class ForBuyGoodWindow : MonoBehaviour
{
	public StoreItemList storeItemList;
	
	[HideInInspector]
	public UI_BuyCoin_Creator uiBuyCoin;
	
	public UnityEngine.UI.Text textCost;
	
	public GameObject objectCap;
	public GameObject objectGirlClothes;
	public GameObject objectManClothes;
	public GameObject objectRacket;
	public GameObject objectScarf;
	
	/// <summary>
	/// Read in Show rather than at purchase time, so the purchase goes to the same character the
	/// preview showed.
	/// </summary>
	private bool isBoy = true;
	
	/// <summary>
	/// Price taken in Show from the Store cost array for the shown part and index; DealWithBuy
	/// compares it against the saved coins.
	/// </summary>
	private int costCoin;
	
	private StoreItemList.ShowPart ShowPart;
	
	private int currentIndex;
	
	public void OnClick_Yes()
	{
		// The refresh and hide still happen when DealWithBuy bought nothing for lack of coins.
		DealWithBuy();
		
		storeItemList.ReflashStore();
		Hide();
	}
	
	public void OnClick_No()
	{
		Hide();
	}
	
	public void Show(StoreItemList.ShowPart currentShowPart,int index,UI_BuyCoin_Creator uiBuyCoin1)
	{
		uiBuyCoin = uiBuyCoin1;
		
		isBoy = GameData.readIsBoyPlaying();
		
		ShowPart = currentShowPart;
		
		currentIndex = index;
		
		gameObject.SetActiveRecursively(true);
		
		// Reset on every Show so the new price is not appended to the previous item's text.
		textCost.text = "Prize: ";
		
		switch(currentShowPart)
		{
			case StoreItemList.ShowPart.RACKET:
			objectCap			.active = false;
			objectGirlClothes	.active = false;
			objectScarf			.active = false;
			objectManClothes	.active = false;
			objectRacket		.active = true;
			
			objectRacket.GetComponent<UnityEngine.UI.RawImage>().texture = storeItemList.racketTexture[index];
				textCost.text += GameRule.GetCoinString(Store.racketCost[index]);
				costCoin = Store.racketCost[index];
				
				break;
				
			case StoreItemList.ShowPart.CLOTHES:
			objectRacket.active = false;
			objectCap.active = false;
			objectGirlClothes	.active = false;
			objectScarf			.active = false;
			objectManClothes	.active = false;
				// Clothes are the only part with separate boy and girl art and prices; the other
				// cases use one shared texture array and cost array.
				if(isBoy)
				{
					objectManClothes.active = true;
					objectGirlClothes.active = false;
					
					objectManClothes.GetComponent<UnityEngine.UI.RawImage>().texture = storeItemList.manClothesTexture[index];
					textCost.text += GameRule.GetCoinString(Store.manClothesCost[index]);
					costCoin = Store.manClothesCost[index];
				}
				else
				{
					objectGirlClothes.active = true;
					objectManClothes.active = false;
					objectGirlClothes.GetComponent<UnityEngine.UI.RawImage>().texture = storeItemList.girlClothesTexture[index];
					textCost.text += GameRule.GetCoinString(Store.girlClothesCost[index]);
					costCoin = Store.girlClothesCost[index];
				}
				
				break;
				
			case StoreItemList.ShowPart.CAP:
			objectCap.active = true;
			objectGirlClothes	.active = false;
			objectScarf			.active = false;
			objectManClothes	.active = false;
			objectRacket		.active = false;
				
				objectCap.GetComponent<UnityEngine.UI.RawImage>().texture = storeItemList.capTexture[index];
				textCost.text += GameRule.GetCoinString(Store.capCost[index]);
				costCoin = Store.capCost[index];
				
				break;
				
			case StoreItemList.ShowPart.SCARF:
			objectCap.active = false;
			objectGirlClothes.active = false;
			objectScarf.active = true;
			objectManClothes.active = false;
			objectRacket.active = false;
			
			objectScarf.GetComponent<UnityEngine.UI.RawImage>().texture = storeItemList.scarfTexture[index];
				textCost.text += GameRule.GetCoinString(Store.scarfCost[index]);
				costCoin = Store.scarfCost[index];
				
				break;
		}
	}
	
	private void DealWithBuy()
	{
		// With 500 saved coins and a cost of 300, 200 is saved and the item is recorded; with a
		// cost of 600 the method returns and nothing changes.
		int currentCoin = GameData.readPlayerSumCoin();
		if(currentCoin < costCoin)
		{
			return;
		}
		else
		{
			currentCoin -= costCoin;
			GameData.savePlayerSumCoin(currentCoin);
			
			if(isBoy)
			{
				switch(ShowPart)
				{
					case StoreItemList.ShowPart.RACKET:
						// Writes 1 for currentIndex under the boy's record of this part; the girl
						// branch below mirrors it.
						GameData.saveManRacketEquip(currentIndex,1);
						break;
						
					case StoreItemList.ShowPart.CLOTHES:
						GameData.saveManClothesEquip(currentIndex,1);
						break;
						
					case StoreItemList.ShowPart.CAP:
						GameData.saveManCapEquip(currentIndex,1);
						break;
						
					case StoreItemList.ShowPart.SCARF:
						GameData.saveManScarfEquip(currentIndex,1);
						break;
				}
			}
			else
			{
				switch(ShowPart)
				{
					case StoreItemList.ShowPart.RACKET:
						GameData.saveGirlRacketEquip(currentIndex,1);
						break;
						
					case StoreItemList.ShowPart.CLOTHES:
						GameData.saveGirlClothesEquip(currentIndex,1);
						break;
						
					case StoreItemList.ShowPart.CAP:
						GameData.saveGirlCapEquip(currentIndex,1);
						break;
						
					case StoreItemList.ShowPart.SCARF:
						GameData.saveGirlScarfEquip(currentIndex,1);
						break;
				}
			}
			
			
			
			// Moves the list entry at the same index from a buy state to the matching equip state,
			// keeping its equipped or not-equipped half; other states are left unchanged.
			if( storeItemList.storeItemList[currentIndex].currentItemState == StoreItem.ItemState.BUY_HAVE_EQUIP )
			{
				storeItemList.storeItemList[currentIndex].SetStateShow( StoreItem.ItemState.EQUIP_HAVE_EQUIP );
			}
			else if( storeItemList.storeItemList[currentIndex].currentItemState == StoreItem.ItemState.BUY_NOT_EQUIP )
			{
				storeItemList.storeItemList[currentIndex].SetStateShow( StoreItem.ItemState.EQUIP_NOT_EQUIP );
			}
			
			// Reached only after a successful purchase.
			storeItemList.SetAllButtonEnable(true);
		}
	}
	public void Hide()
	{
		// Deactivates the whole window hierarchy; Show reactivates it.
		gameObject.SetActiveRecursively(false);
	}
}
