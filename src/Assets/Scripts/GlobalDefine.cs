/*
 * Holds shared constants and a screen scale computed once against an 800 × 480 reference, which
 * GameState requests through Init at the start of each match.
 */
using UnityEngine;

public class GlobalDefine  {
	
	public const int AI_NUMBER = 32;
	public const int MAN_LIMB = 11;
	public const int NOT = -1;
	public const int RACKET_NUMBER = 7;
	public const int CAP_NUMBER = 7;
	public const int SCARF_NUMBER = 7;
	public const int MAN_CLOTHES_NUMBER = 6;
	public const int GIRL_CLOTHES_NUMBER = 5;
	public const int GIRL_LIMB = 7;
	public const int worldTourNumber = 14;

	
	public static Vector2 screenScale;
	public static  float screenScaleX;
	public static  float screenScaleY;
	public static  bool  initPara = false;
	
	public static  float timeScaleSpeed = 1.2f;
	public static  float STANDARD_SCREEN_WIDETH  = 800;
	public static  float STANDARD_SCREEN_HEIGHT = 480;
	
	public enum screenArea {
		largeThan800,
		equal800,
		smallThan800
	};
	
	public static  screenArea currentScreenArea = screenArea.equal800;
	
	public static float DEAULT_SCREEN_DPI = 235.3703f;
	public static void Init(){
		if(!initPara){
			// Only the first call measures the screen. For example, 1280 × 720 gives scales of 1.6
			// and 1.5 and the largeThan800 area, since widths from 750 to 850 count as equal800.
			screenScale.x = Screen.width/STANDARD_SCREEN_WIDETH ;
			screenScale.y = Screen.height/STANDARD_SCREEN_HEIGHT ;
			screenScaleX = Screen.width/STANDARD_SCREEN_WIDETH ;
			screenScaleY = Screen.height/STANDARD_SCREEN_HEIGHT ;
			
			if(Screen.width > STANDARD_SCREEN_WIDETH +50){
				currentScreenArea = screenArea.largeThan800;
			}else if(Screen.width < STANDARD_SCREEN_WIDETH-50){
				
				currentScreenArea = screenArea.smallThan800;
			}else{
				currentScreenArea = screenArea.equal800;
			}
		}
		initPara = true;
	}
	
	public static float GetDPI(){
		// Screen.dpi reports 0 when the device does not expose it, so the fixed default is
		// returned instead.
		if(Screen.dpi != 0){
			
			return Screen.dpi;
		}else
			return DEAULT_SCREEN_DPI;
	}

	public static Vector3 SetScreenToWorldPoint(Camera cam,Vector3 screenPoint){
		return cam.ScreenToWorldPoint(screenPoint);
	
	}
}
