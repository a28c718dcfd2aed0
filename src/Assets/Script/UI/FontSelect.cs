/*
 * Picks one of several fonts for the attached GUIText by screen height when the object wakes. It
 * copies that choice, plus alignment, anchor and line spacing, onto an optional shadow text, and
 * can give the text its own tinted material. Callers then drive text, visibility and colour
 * through the setters, and startAnimation/endAnimation turn per-frame reapplication of fontColor
 * on and off.
 */
using UnityEngine;

public class FontSelect : MonoBehaviour 
{
	public const int MAX_FONTS_COUNT = 5;
	public const int FONT_MINI = 0;
	public const int FONT_SMALL = 1;
	public const int FONT_MIDDLE = 2;
	public const int FONT_LARGE = 3;
	public const int FONT_VERY_LARGE = 4;
	
	/// <summary>
	/// Ordered smallest to largest; the size index chosen in Awake picks one entry.
	/// </summary>
	public Font[] fonts = new Font[MAX_FONTS_COUNT];	
	
	public GUIText txtShadow = null;
	/// <summary>
	/// Indexed by the same size index as fonts, so whenever txtShadow is set it needs an entry for
	/// each size that can be chosen.
	/// </summary>
	public Material[] shadowMats;
	
	public bool isSetColer = false;	
	public Color fontColor = Color.white;	
	int textSize;
	
	public bool isInAnimation;
	/// <summary>
	/// When set, the heightList thresholds replace the fixed screen-height bands in setFontSize.
	/// </summary>
	public bool isExtend;
	public int[] heightList;
	
	// Use this for initialization
	public void Awake()
	{
		if(!isExtend){
			setFontSize();
		}else{
			setFontSizeExtend();
		}
		
		// Keeps the index inside fonts even when heightList has more thresholds than fonts has
		// entries, falling back to the last font.
		textSize = Mathf.Clamp(textSize, 0, fonts.Length - 1);
		guiText.font = fonts[textSize];
		
		if (txtShadow != null)
		{
			txtShadow.font = guiText.font;
			txtShadow.material = shadowMats[textSize];
			txtShadow.alignment = guiText.alignment;
			txtShadow.anchor = guiText.anchor;
			txtShadow.lineSpacing = guiText.lineSpacing;
		}
		
		if (isSetColer)
		{			
			// Tints a copy of the font material, so other texts sharing that font keep their
			// colour; setColor later edits this copy.
			Material coloredMaterial = new Material(guiText.font.material);
			coloredMaterial.color = fontColor;			
			guiText.material = coloredMaterial;		
		}
	}
	
	void setFontSize()
	{
		// Height bands: below 300 is mini, 300-399 small, 400-589 middle, 590-1000 large (exactly
		// 1000 still counts as large), and above 1000 very large.
		if(Screen.height < 300){
					textSize = FONT_MINI;
				}else if(Screen.height < 400){
					textSize = FONT_SMALL;
				}else if(Screen.height< 590){
					textSize = FONT_MIDDLE;
				}else if(Screen.height > 1000){
					textSize = FONT_VERY_LARGE;					
				}else{
					textSize = FONT_LARGE;
				}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Reapplies fontColor every frame while animating, so changes to that field made from
		// outside reach the material; it has no visible effect unless isSetColer is set.
		if(isInAnimation){
			setColor(fontColor);
		}
		
	}
	public void startAnimation(){isInAnimation = true;}
	
	public void endAnimation(){isInAnimation = false;}
	
	public void setActive(bool newActivity)
	{
		gameObject.SetActiveRecursively(newActivity);
	}
	
	public void setEnable(bool isEnable)
	{
		guiText.enabled = isEnable;
		if (txtShadow != null){txtShadow.enabled = isEnable;}		
	}
	
	public void setText(string text)
	{
		if (txtShadow != null)
		{
			guiText.text = text;
			txtShadow.text = text;
		}
		else
		{
			guiText.text = text;
		}
	}
	
	public void setColor(Color newColor)
	{
		if (isSetColer)
		{
			fontColor = newColor;
			guiText.material.color = newColor;			
		}
	}
	
	void setFontSizeExtend()
	{
		if(fonts.Length < heightList.Length + 1){Debug.LogWarning("!!!!!!!!!!!!! fonts size can't mathc heightList");}
		// Starts past the last threshold, and the first threshold above the screen height wins.
		// With heightList {300, 500}, a height of 450 gives 1 and a height of 800 gives 2.
		textSize = heightList.Length;
		for(int i = 0 ; i < heightList.Length ; i ++){
			if(Screen.height < heightList[i]){
				textSize = i;
				break;
			}
		}
	}
}
