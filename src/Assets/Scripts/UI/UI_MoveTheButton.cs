/*
 * Slide switch for one stored setting: tie-break, music or sound, chosen by currentType. While
 * input is enabled, Update tracks the first touch. A touch that begins on guiMyButton can drag the
 * guiTextureDes knob between minXvalue and maxXvalue. When the touch ends, the stored setting is
 * flipped, audio is switched to match, and the knob glides to the matching end before the on or
 * off texture is shown. Init sets the knob and textures from the stored setting without animation.
 */
using UnityEngine;

public class UI_MoveTheButton:MonoBehaviour 
{
	public enum buttonType
	{
		NULL = 0,
		TheBreak,
		TheMusic,
		TheSound,
	};
	
	public enum buttonState
	{
		NULL = 0,
		TouchBegin,
		TouchMove,
		TouchEnd,
	};
	
	private float runToDes = 0.0f;
	private bool runTrigger = false;
	private bool runRight = false;
	
	public GUITexture guiMyButton;
	public GUITexture guiTextureDes;
	public GUITexture guiOn;
	public GUITexture guiOff;
	private Rect desRect;

	public buttonType currentType = buttonType.NULL;
	/// <summary>
	/// False by default, so touches are ignored until SetButtonEnable(true) is called.
	/// </summary>
	public bool inputEnable = false;

    //This is the max width pos.
	public float maxXvalue = 0.8f;

    //This is the min width pos.
	public float minXvalue = 0.673f;

    //This is just run speed.
	private float runSpeed = 1.5f;
 
	/// <summary>
	/// Progress of the first finger's touch: NULL until a touch begins inside the button, then
	/// TouchBegin, TouchMove and TouchEnd.
	/// </summary>
	private buttonState currentState = buttonState.NULL;

	void Update () 
	{
		if (!inputEnable)
        {
			return;
        }

        if ( guiTextureDes == null || guiMyButton == null)
        {
            return;
        }
		
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				desRect = guiMyButton.GetScreenRect();
				
				// A touch that starts outside the button leaves the state at NULL, so its move and
				// end phases do nothing.
				if (desRect.Contains(Input.GetTouch(0).position))
				{
					currentState = buttonState.TouchBegin;
				}
			} 
			else if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				switch(currentState)
				{
				case buttonState.TouchBegin:
					currentState = buttonState.TouchMove;
					break;
				case buttonState.TouchMove:
					// Converts the pixel delta to viewport units, doubled: a 100-pixel drag on a
					// 1000-pixel-wide screen moves the knob by 0.2, then clamped to the min and
					// max.
					float deltaX = 2.0f *Input.GetTouch(0).deltaPosition.x/Screen.width;
					float moveLength = Input.GetTouch(0).deltaPosition.magnitude;
					// Moves whose length divided by GlobalDefine.GetDPI() is not above 0.001 are
					// ignored.
					var distance = moveLength / GlobalDefine.GetDPI();
					if (distance > 0.001f*1)
					{
						if (guiTextureDes.transform.position.x + deltaX < minXvalue)
						{
							guiTextureDes.transform.position = new Vector3(minXvalue,guiTextureDes.transform.position.y,guiTextureDes.transform.position.z);
						} 
						else if (guiTextureDes.transform.position.x + deltaX > maxXvalue)
						{
							guiTextureDes.transform.position = new Vector3(maxXvalue,guiTextureDes.transform.position.y,guiTextureDes.transform.position.z);
						}
						else
						{
							guiTextureDes.transform.Translate(deltaX, 0f , 0f);
						}
					}
					break;
				}
			} 
			else if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				switch(currentState)
				{
				case buttonState.TouchBegin:
					currentState = buttonState.TouchEnd;
					break;
				case buttonState.TouchMove:
					currentState = buttonState.TouchEnd;
					break;
				case buttonState.TouchEnd:
					currentState = buttonState.TouchEnd;
					break;
				}
			}
			
			// A tap without a drag also reaches TouchEnd. The new value is always the opposite of
			// the stored one, whichever way the knob was dragged.
			if (currentState == buttonState.TouchEnd)
			{
				runTrigger = true;
				
				switch(currentType)
				{
				case buttonType.TheBreak:
					if (!GameData.readIsTieBreak())
					{
						runToDes = maxXvalue;
						runRight = true;
						GameData.saveIsTieBreak(1);
					}
					else
					{
						runToDes = minXvalue;
						runRight = false;
						GameData.saveIsTieBreak(-1);
					}
					break;	
				case buttonType.TheMusic:
					if (!GameData.readMusic())
					{
						runToDes = maxXvalue;
						runRight = true;
						GameData.saveMusic(1);
                        AudioControllerUI.instance.TurnOnMusic();
                        AudioControllerUI.instance.PlaySound(AudioNameUI.MainMenu);
					}
					else
					{
						runToDes = minXvalue;
						runRight = false;
						GameData.saveMusic(-1);
                        AudioControllerUI.instance.TurnOffMusic();
					}
					break;	
				case buttonType.TheSound:
					if (!GameData.readSound())
					{
						runToDes = maxXvalue;
						runRight = true;
						GameData.saveSound(1);
                        AudioControllerUI.instance.TurnOnEffect();
					}
					else
					{
						runToDes = minXvalue;
						runRight = false;
						GameData.saveSound(-1);
                        AudioControllerUI.instance.TurnOffEffect();
					}
					break;	
				}
				// Reset so the next toggle needs a new touch that starts on the button.
				currentState = buttonState.NULL;
			}
		}
		
		
		// Runs every frame while input is enabled, even with no touch, so the glide finishes after
		// the finger lifts. At 1.5 units per second the 0.127 gap between the default min and max
		// takes about 0.085 s. On reaching the end the knob snaps there and the on/off textures
		// are swapped.
		if (runTrigger)
		{
			if (runRight)
			{
				guiTextureDes.transform.Translate(runSpeed * Time.deltaTime, 0, 0);
				if (guiTextureDes.transform.position.x > maxXvalue)
				{
					guiTextureDes.transform.position = new Vector3(maxXvalue, guiTextureDes.transform.position.y, guiTextureDes.transform.position.z);
					runTrigger = false;
					guiOn.gameObject.SetActive(true);
					guiOff.gameObject.SetActive(false);
				}
			} 
			else 
			{ 
				guiTextureDes.transform.Translate(-runSpeed * Time.deltaTime, 0, 0);
				if (guiTextureDes.transform.position.x < minXvalue)
				{
					guiTextureDes.transform.position = new Vector3(minXvalue, guiTextureDes.transform.position.y, guiTextureDes.transform.position.z);
					runTrigger = false;
					guiOn.gameObject.SetActive(false);
					guiOff.gameObject.SetActive(true);
				}
			}
		}
		
	}


	/// <summary>
	/// Call after setting currentType, so the knob position and on/off textures match the stored
	/// value.
	/// </summary>
	public void Init()
	{
		switch(currentType)
		{
		case buttonType.TheBreak:
			if (!GameData.readIsTieBreak())
			{
				guiTextureDes.transform.position = new Vector3(minXvalue,guiTextureDes.transform.position.y,guiTextureDes.transform.position.z);
				guiOn.gameObject.SetActive(false);
				guiOff.gameObject.SetActive(true);
			} 
			else if (GameData.readIsTieBreak())
			{
				guiTextureDes.transform.position = new Vector3(maxXvalue,guiTextureDes.transform.position.y,guiTextureDes.transform.position.z);
				guiOn.gameObject.SetActive(true);
				guiOff.gameObject.SetActive(false);
			} 
			break;	
		case buttonType.TheMusic:
			if (!GameData.readMusic())
			{
				guiTextureDes.transform.position = new Vector3(minXvalue,guiTextureDes.transform.position.y,guiTextureDes.transform.position.z);
				guiOn.gameObject.SetActive(false);
				guiOff.gameObject.SetActive(true);
			}
			else if (GameData.readMusic())
			{
				guiTextureDes.transform.position = new Vector3(maxXvalue,guiTextureDes.transform.position.y,guiTextureDes.transform.position.z);
				guiOn.gameObject.SetActive(true);
				guiOff.gameObject.SetActive(false);
			}
			break;	
		case buttonType.TheSound:
			if (!GameData.readSound())
			{
				guiTextureDes.transform.position = new Vector3(minXvalue,guiTextureDes.transform.position.y,guiTextureDes.transform.position.z);
				guiOn.gameObject.SetActive(false);
				guiOff.gameObject.SetActive(true);
			}
			else  if (GameData.readSound())
			{
				guiTextureDes.transform.position = new Vector3(maxXvalue,guiTextureDes.transform.position.y,guiTextureDes.transform.position.z);
				guiOn.gameObject.SetActive(true);
				guiOff.gameObject.SetActive(false);
			}
			break;	
		}
	}
	
	public void SetButtonEnable(bool enable)
	{
		inputEnable = enable;
	}
	
}
