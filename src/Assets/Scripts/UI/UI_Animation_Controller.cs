/*
 * Plays short tween effects for match feedback. Play maps each animationObject to
 * Tween_Tool.FadeInOut or MoveInOut on the matching images and texts, with timing chosen by screen
 * area. StopAnimation and StopAllAnimation halt the legacy Animation component on some of those
 * objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Animation_Controller : MonoBehaviour {
	
	public Image bigScoresBackground;
	public Image breakPoint;
	public Image speedUI;
	public Image hitGood;
	public Image hitEarly;
	public Image hitLate;
	
	public Image Topspin;
	public Image Backspin;
	public Text objectMiddleText;
	public Text breakPointText;
	public Text speedServe;
	/// <summary>
	/// Timing pairs passed to Tween_Tool, one per screen area: the right-bottom hit labels use 0.4
	/// and 0.3, and the center score uses 0.5 and 0.5.
	/// </summary>
	private const float RIGHTBOTTOM_DURATION = 0.4f;
	private const float RIGHTBOTTOM_INTERVAL = 0.3f;
	private const float TOPLEFT_DURATION = 0.8f;
	private const float TOPLEFT_INTERVAL = 0.5f;
	private const float CENTER_DURATION = 0.5f;
	private const float CENTER_INTERVAL = 0.5f;
	
	public float hitOccasionTime = 1.0f;
	public float middleShowTime = 1.0f;
	public float topspinShowTime = 1.0f;
	/// <summary>
	/// Start overwrites whatever the inspector set for these three times.
	/// </summary>
	void Start () {
		topspinShowTime = 2.1f;
		middleShowTime = 1.5f;
		hitOccasionTime = 1.1f;
	}
	
	void Update () {
	}
	
	public enum animationObject
	{
		BigScoresBackground_front=0,
		BreakPoint_font,
		SpeedUI_font,
		Hit_good_front,
		Hit_early_front,
		Hit_late_front,
		Topspin_show,
		Backspin_show
	}
	
	public void Play(animationObject animation_object)
	{
		switch (animation_object)
		{
		// The background and its text fade with identical timing, so they appear and vanish
		// together.
		case animationObject.BigScoresBackground_front:
			Tween_Tool.FadeInOut(bigScoresBackground, CENTER_DURATION, CENTER_INTERVAL);
			Tween_Tool.FadeInOut(objectMiddleText, CENTER_DURATION, CENTER_INTERVAL);
			break;
			
		case animationObject.BreakPoint_font:
			// Each element moves to 40 units below its current spot along its own up axis. This
			// case, the speed case and the spin cases pair TOPLEFT_DURATION with CENTER_INTERVAL.
			Tween_Tool.MoveInOut(breakPointText.transform, TOPLEFT_DURATION, CENTER_INTERVAL, 
				breakPointText.transform.localPosition- breakPointText.transform.up *40);
			Tween_Tool.MoveInOut(breakPoint.transform, TOPLEFT_DURATION, CENTER_INTERVAL, 
				breakPoint.transform.localPosition- breakPoint.transform.up *40);

			break;
			
		case animationObject.SpeedUI_font:
			Tween_Tool.MoveInOut(speedUI.transform, TOPLEFT_DURATION, CENTER_INTERVAL, 
				speedUI.transform.localPosition -speedUI.transform.up *40);
			Tween_Tool.MoveInOut(speedServe.transform, TOPLEFT_DURATION, CENTER_INTERVAL, 
				speedServe.transform.localPosition - speedServe.transform.up *40);
			break;
			
		// Each hit rating has its own image but shares the right-bottom timing.
		case animationObject.Hit_good_front:
			Tween_Tool.FadeInOut(hitGood, RIGHTBOTTOM_DURATION, RIGHTBOTTOM_INTERVAL);
			break;
	
		case animationObject.Hit_early_front:
			Tween_Tool.FadeInOut(hitEarly, RIGHTBOTTOM_DURATION, RIGHTBOTTOM_INTERVAL);
			break;
		case animationObject.Hit_late_front:
			Tween_Tool.FadeInOut(hitLate, RIGHTBOTTOM_DURATION, RIGHTBOTTOM_INTERVAL);
			break;

		case animationObject.Topspin_show:
			Tween_Tool.FadeInOut(Topspin, TOPLEFT_DURATION, CENTER_INTERVAL);		
			break;
		case animationObject.Backspin_show:
			Tween_Tool.FadeInOut(Backspin, TOPLEFT_DURATION, CENTER_INTERVAL);
			break;
		}
	}
	
	/// <summary>
	/// Only the score background, break point and speed values stop anything; every other value
	/// falls through.
	/// </summary>
	public void StopAnimation(animationObject animation_object)
	{
		switch (animation_object)
		{
		case animationObject.BigScoresBackground_front:
			bigScoresBackground.animation.Stop();
			break;
		case animationObject.BreakPoint_font:
			breakPoint.animation.Stop();
			breakPointText.animation.Stop();
			break;
		case animationObject.SpeedUI_font:
			speedUI.animation.Stop();
			speedServe.animation.Stop ();
			break;
		}
	}
	
	/// <summary>
	/// Stops the score background, break point and speed images, but not their texts.
	/// </summary>
	public void StopAllAnimation()
	{
		bigScoresBackground.animation.Stop();
		breakPoint.animation.Stop();
		speedUI.animation.Stop();
	}
}
