/*
 * Each frame, tests whether a GUITexture's viewport rectangle overlaps the screen and shows or
 * hides it to match. Start takes the texture from this object when none is assigned and disables
 * the component if there is still none. It also converts the texture's pixel inset size into a
 * fraction of the screen or camera.
 */
using UnityEngine;
/*
 *description: to controle the visibility of uiObjects that don't belong to "game layer"
 *feature: can control more object at the same time
 */
public class UIHideSwitcher : MonoBehaviour {
	public Camera renderCamera;
	public GUITexture mainChildTexture;
	public Vector2 relativeWidthHeight;
	public bool isTextureItSelf;
	// Use this for initialization
	void Start () {
		if(null == mainChildTexture){
			mainChildTexture = this.guiTexture;
			isTextureItSelf = true;
		}
		if(null == mainChildTexture){
			enabled = false;
			return;
		}
		if(null == renderCamera){
			// For example, a 128-pixel inset on a 1024-pixel-wide screen gives 0.125.
			relativeWidthHeight.x = mainChildTexture.pixelInset.width / Screen.width;
			relativeWidthHeight.y = mainChildTexture.pixelInset.height / Screen.height;
		}else{
			relativeWidthHeight.x = mainChildTexture.pixelInset.width / renderCamera.pixelWidth;
			relativeWidthHeight.y = mainChildTexture.pixelInset.height / renderCamera.pixelHeight;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(isInScreen()){
			if(isTextureItSelf){
				if(!mainChildTexture.enabled){
					mainChildTexture.enabled = true;
				}
			}else{
				if(!mainChildTexture.gameObject.active){
					this.gameObject.SetActiveRecursively(true);
				}	
			}
			
		}else{
			if(isTextureItSelf){
				if(mainChildTexture.enabled){
					mainChildTexture.enabled = false;
				}
			}else{
				if(mainChildTexture.gameObject.active){
					// Turning everything off and then the root back on keeps this component
					// updating, so it can show the object again later.
					this.gameObject.SetActiveRecursively(false);
					this.gameObject.SetActive(true);
				}	
			}
		}
	}
	
	bool isInScreen(){
		float halfScaleW = mainChildTexture.transform.localScale.x * 0.5f;
		float halfScaleH = mainChildTexture.transform.localScale.y * 0.5f;
		// Visible when the rectangle, widened by half its scale on each side, starts at or below 1
		// and ends at or above -0.5 on both axes. For example, x 1.05 with scale 0.2 gives 0.95,
		// which passes.
		if(mainChildTexture.transform.position.x - halfScaleW <= 1.0f
		   && mainChildTexture.transform.position.y - halfScaleH <= 1.0f
		   && mainChildTexture.transform.position.x + relativeWidthHeight.x + halfScaleW >= -0.5f
		   && mainChildTexture.transform.position.y + relativeWidthHeight.y + halfScaleH >= -0.5f
		   ){
			return true;
		}
		
		return false;
	}
		
}
