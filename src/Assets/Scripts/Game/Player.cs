/*
 * Registers this object's transform and hand with GameLogic on Start so other scripts can reach
 * the player.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
	public Transform hand;
	public Transform frontRacketPoint;
	public Transform backRacketPoint;
	public static float largestZSpeed = 35;

	public static TennisScript.TennisFlyPattern currentMethod;
	public static float  actionTime;

	void Start ()
	{
		GameLogic.playerHandTransform = hand;
		GameLogic.player = transform;
	}
}
