using UnityEngine;

// The boy shown in the Store: wears the saved outfit, and tries on an item (preview only, nothing is saved).
public class model_man : MonoBehaviour {

	public enum manAni
	{
		ANI_WALK
	}

	//slots as GameControl.LoadResources: 0 arms and legs, 1 clothes, 2 sleeve, 3 neck, 4 face,
	//5 cap, 6 scarf (Cap2), 7-9 hair, 10 racket
	public Renderer[] body_limb = new Renderer[GlobalDefine.MAN_LIMB];

	int[] dress;

	public void readDressAndOn()
	{
		// Works on a copy, so a try-on never writes into the array the saved dress was read from.
		dress = (int[])GameData.readBoyPlayerCurrentDress().Clone();
		for (int i = 0; i < body_limb.Length; i++)
		{
			ShowPart(i);
		}
	}

	public void dressRacket(int index)
	{
		SetPart(10, index);
	}

	//index is the picture in the store; clothes depend on the skin (slot 0), as StoreItemList saves them
	public void dressClothes(int index)
	{
		// A try-on before any read first loads the saved outfit, so the other slots are not left
		// empty.
		if (dress == null)
			readDressAndOn();
		// Pictures 0 and 1 take their clothes by skin from AI_Man_Clothes and hide the neck; any
		// other picture maps straight to clothes and shows it.
		if (index <= 1)
		{
			dress[1] = Store.AI_Man_Clothes[index, dress[0]];
			dress[3] = Store.NOT;
		}
		else
		{
			dress[1] = Store.AI_Man_Picture_to_clothes[index];
			dress[3] = 0;
		}
		ShowPart(1);
		ShowPart(2);
		ShowPart(3);
	}

	public void dressCap(int index)
	{
		SetPart(5, index);
	}

	public void dressScarf(int index)
	{
		SetPart(6, index);
	}

	public void playAnimation(manAni ani)
	{
		switch (ani)
		{
			case manAni.ANI_WALK:
				animation["walk"].wrapMode = WrapMode.Loop;
				animation.CrossFade("walk", 0.1f);
				break;
		}
	}

	void SetPart(int slot, int index)
	{
		if (dress == null)
			readDressAndOn();
		dress[slot] = index;
		ShowPart(slot);
	}

	//-1 hides the part
	void ShowPart(int slot)
	{
		// Slots without a renderer are skipped, so body_limb may leave parts unset.
		Renderer part = body_limb[slot];
		if (part == null)
			return;
		if (dress[slot] == Store.NOT)
		{
			part.gameObject.active = false;
			return;
		}
		part.gameObject.active = true;
		part.material.mainTexture = Resources.Load(TexturePath(slot)) as Texture2D;
	}

	string TexturePath(int slot)
	{
		switch (slot)
		{
			case 0:
				return Store.armsAndLegs[dress[0]];
			case 1:
			case 2:
			case 3:
				//sleeve and neck wear the clothes' texture
				return Store.clothes[dress[1]];
			case 4:
				return Store.faces[dress[4]];
			case 5:
			case 6:
				// Cap and scarf both index the cap table.
				return Store.cap[dress[slot]];
			case 10:
				return Store.racket[dress[10]];
			default:
				return Store.hair[dress[slot]];
		}
	}
}
