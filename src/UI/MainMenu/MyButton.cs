using UnityEngine;

// A legacy GUITexture button: a click sets isClicked, which the panel polls and resets.
public class MyButton : MonoBehaviour
{
	public enum ButtonState
	{
		NORMAL,
		DISABLE,
	}

	public ButtonState button_state = ButtonState.NORMAL;
	public bool isClicked;

	void OnMouseUpAsButton ()
	{
		if (button_state == ButtonState.NORMAL) {
			isClicked = true;
		}
	}
}
