using UnityEngine;

// The girl shown in the Store: wears the saved outfit, and tries on an item (preview only, nothing is saved).
public class model_girl : model_base {

	public enum girlAni
	{
		ANI_WALK
	}

	//slots as GameControl.LoadResources: 0 arms and legs, 1 clothes, 2 hair (braid), 3 cap, 4 scarf (Cap2), 5 face, 6 racket
	protected override int[] SavedDress()
	{
		return GameData.readGirlPlayerCurrentDress();
	}

	public void dressRacket(int index)
	{
		SetPart(6, index);
	}

	//index is the picture in the store; clothes depend on the skin (slot 0), as StoreItemList saves them
	public void dressClothes(int index)
	{
		if (dress == null)
			readDressAndOn();
		SetPart(1, Store.AI_Girl_picture_to_clothes[index, dress[0]]);
	}

	public void dressCap(int index)
	{
		SetPart(3, index);
	}

	public void dressScarf(int index)
	{
		SetPart(4, index);
	}

	public void playAnimation(girlAni ani)
	{
		switch (ani)
		{
			case girlAni.ANI_WALK:
				Walk();
				break;
		}
	}

	protected override string TexturePath(int slot)
	{
		switch (slot)
		{
			case 0:
				return Store.girlArmsAndLegs[dress[0]];
			case 1:
				return Store.girlClothes[dress[1]];
			case 2:
				return Store.girl_hair[dress[2]];
			case 3:
			case 4:
				return Store.cap[dress[slot]];
			case 5:
				return Store.girlFace[dress[5]];
			default:
				return Store.racket[dress[6]];
		}
	}
}
