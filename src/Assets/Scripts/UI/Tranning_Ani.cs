/*
 * Plays the looping hint animations for the tutorial, which Trainning_UI reaches through the
 * static AniInstance. PlayAnimation handles only FingerTouch, a scale pulse, and FingerRingAni, an
 * alpha fade, via Tween_Tool; other values do nothing. The three PlayAnimStep methods each loop a
 * DOTween move endlessly.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Tranning_Ani : MonoBehaviour {
	public enum TranningAni
	{
		FingerMoveUp = 0,
		FingerMoveDown,
		FingerTouch,
		FingerRingAni
	}
	public static string[] AniName = {
		"Trainning_finger_moveUp",
		"Trainning_finger_touch",
		"Trainning_ring_ani"
	};
	public GameObject objectTouch;
	public GameObject objectMoveUp;
	public GameObject objectMoveDown;
	public GameObject objectMoveUp_Right;
	public GameObject objectRing;
	
	/// <summary>
	/// Set in Awake, so the last instance to wake is the one used.
	/// </summary>
	public static Tranning_Ani AniInstance;
	private void Awake()
	{
		AniInstance = this;
	}
	
	public void PlayAnimation(TranningAni currentAni)
	{
		switch (currentAni)
		{
		case TranningAni.FingerTouch:
			Tween_Tool.PingBang (objectTouch.transform, Tween_Tool.TweenType.TweenType_SCALE, 0.8f, 0.0f, 0.7f, 0.7f, 0.7f);
			break;
		case TranningAni.FingerRingAni:
			Tween_Tool.PingBang (objectRing.GetComponent<Image>(), Tween_Tool.TweenType.TweenType_ALPHA, 0.8f, 0.0f, 0.0f);
			break;
		}
	}
	
	public void PlayAnimStep4()
	{
		// Moves 200 units along up minus right over one second, then restarts from the original
		// spot.
		Tweener tweener = objectMoveUp.transform.DOLocalMove(objectMoveUp.transform.localPosition + (objectMoveUp.transform.up - objectMoveUp.transform.right) * 200.0f, 1);
		tweener.SetLoops(-1);
		// Updating independently of Time.timeScale keeps the hint moving while the tutorial holds
		// the game at scale 0.
		tweener.SetUpdate(true);
		tweener.Play();
	}
	
	public void PlayAnimStepDown()
	{
		Tweener tweener = objectMoveDown.transform.DOLocalMove(objectMoveDown.transform.localPosition - objectMoveDown.transform.up * 200.0f, 1);
		tweener.SetLoops(-1);
		tweener.SetUpdate(true);
		tweener.Play();
	}
	
	public void PlayAnimStepUp_Right(){
		Tweener tweener = objectMoveUp_Right.transform.DOLocalMove(objectMoveUp_Right.transform.localPosition + (objectMoveUp_Right.transform.up+objectMoveUp_Right.transform.right) * 200.0f, 1);
		tweener.SetLoops(-1);
		tweener.SetUpdate(true);
		tweener.Play();
	}
}
