/*
 * Shows or hides the whole object and its children; Show ignores showStyle, so every style gives
 * the same result.
 */
using UnityEngine;

public class UI_Background : MonoBehaviour {

	public enum ShowStyle
	{
		showWideTop = 0,
		showNarrowTop,
		showWithoutTopSides
	}

	void Start () {
	
	}
	
	void Update () {
	
	}


	public void Show(ShowStyle showStyle)
	{
		gameObject.SetActiveRecursively(true);
	}
	
	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}

}
