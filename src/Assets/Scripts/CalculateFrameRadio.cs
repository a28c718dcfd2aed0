/*
 * Counts frames over each updateInterval window and draws the resulting frames-per-second figure
 * in the top-left corner. For example, 30 frames in 0.5 s shows 60.
 */
using UnityEngine;

public class CalculateFrameRadio : MonoBehaviour {

	private float frames;
	public float updateInterval = 0.5f;
	private int tempFrames;
	private float timeLeft;
	
	void Start () {
		timeLeft = updateInterval;
	}

	void Update () {
		timeLeft -= Time.deltaTime;
		tempFrames++;
		if( timeLeft <= 0 )
		{
			frames = tempFrames / updateInterval;
			tempFrames = 0;
			timeLeft = updateInterval;
		}
	}
	void OnGUI () {
		GUI.Label( new Rect(0, 0, 100, 100 ), frames.ToString () );
	}
}
