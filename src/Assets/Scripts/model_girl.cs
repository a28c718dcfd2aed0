using UnityEngine;

// The girl shown in the Store: wears the saved outfit, and tries on an item (preview only, nothing is saved).
public class model_girl : MonoBehaviour {

	public enum girlAni
	{
		ANI_WALK
	}

	//slots as GameControl.LoadResources: 0 arms and legs, 1 clothes, 2 hair (braid), 3 cap, 4 scarf (Cap2), 5 face, 6 racket
	public Renderer[] body_limb = new Renderer[GlobalDefine.GIRL_LIMB];

	/// <summary>
	/// This is a working copy of the saved outfit with one entry per slot, and it stays null until
	/// first read.
	/// </summary>
	int[] dress;

	public void readDressAndOn()
	{
		// The array is cloned so try-ons change only this copy, not the saved outfit.
		dress = (int[])GameData.readGirlPlayerCurrentDress().Clone();
		for (int i = 0; i < body_limb.Length; i++)
		{
			ShowPart(i);
		}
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
		// The lookup needs the skin in dress[0], so the outfit is loaded before it.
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
				return Store.girlArmsAndLegs[dress[0]];
			case 1:
				return Store.girlClothes[dress[1]];
			case 2:
				return Store.girl_hair[dress[2]];
			case 3:
			// Cap and scarf share the Store.cap table, and slots 6 and above fall through to
			// racket.
			case 4:
				return Store.cap[dress[slot]];
			case 5:
				return Store.girlFace[dress[5]];
			default:
				return Store.racket[dress[6]];
		}
	}
}
