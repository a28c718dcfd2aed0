using UnityEngine;

// What the Store's two preview models share: the outfit on their body-part renderers, a tried-on item, the walk.
public abstract class model_base : MonoBehaviour {

	//one renderer per outfit slot, in the order of the saved outfit
	public Renderer[] body_limb;

	protected int[] dress;

	//the saved outfit, and the texture that a slot's value stands for
	protected abstract int[] SavedDress();
	protected abstract string TexturePath(int slot);

	public void readDressAndOn()
	{
		dress = (int[])SavedDress().Clone();
		for (int i = 0; i < body_limb.Length; i++)
		{
			ShowPart(i);
		}
	}

	protected void Walk()
	{
		animation["walk"].wrapMode = WrapMode.Loop;
		animation.CrossFade("walk", 0.1f);
	}

	protected void SetPart(int slot, int index)
	{
		if (dress == null)
			readDressAndOn();
		dress[slot] = index;
		ShowPart(slot);
	}

	//-1 hides the part
	protected void ShowPart(int slot)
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
}
