/*
 * Rescales the GUITexture's pixel inset once on wake by the global screen scale factors,
 * initialising those factors first if needed; without a GUITexture it does nothing.
 */
using UnityEngine;

public class GUITestureScale : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		if(!GlobalDefine.initPara)
			GlobalDefine.Init();
		
		if( guiTexture )
		{
			float x = guiTexture.pixelInset.x * GlobalDefine.screenScaleX;
			float y = guiTexture.pixelInset.y * GlobalDefine.screenScaleY;
			float w = guiTexture.pixelInset.width * GlobalDefine.screenScaleX;
			float h = guiTexture.pixelInset.height * GlobalDefine.screenScaleY;
			guiTexture.pixelInset = new Rect(x,y,w,h);
		}
	}
}
