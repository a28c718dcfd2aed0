/*
 * Holds the ball's shared static state and applies its spin forces. Other code records the current
 * stroke through SetCurrentHitMethod and the hit method fields. FixedUpdate reads that stroke each
 * physics step to push the ball down for topspin or up for backspin. Start caches the rigidbody
 * and trail in statics, so the static methods need Start to have run. Update puts the ball back
 * when it sinks below the ground or leaves the z range.
 */
using UnityEngine;

public class TennisScript : MonoBehaviour {
	//网球飞行的模式
	public enum TennisFlyPattern
	{
		HIT_SERVE_ZHENGPAI = 0,
		HIT_SERVE_BACKSPIN,
		HIT_FAQIU0,
		HIT_FAQIU1,
		HIT_FAQIU2,
		HIT_FAQIU3,
		HIT_FAQIU4,
		HIT_TOUCH_NO_MOVE,//发球的时候传入的参数
		HIT_TOPSPIN,	//表示击打类型为上旋
		HIT_BACKSPIN,//表示击打类型为倒旋
		HIT_ZHENGPAI,//表示击打类型为正拍
		HIT_NULL,//表示没有值
	}
	/// <summary>
	/// Each force is applied every physics step while its pattern is current. The racket velocity
	/// code also reads backspinAddforce to lower gravity.
	/// </summary>
	public static Vector3 topspinAddforce = new Vector3 (0, -6f, 0);
	public static Vector3 backspinAddforce = new Vector3 (0, 1, 0);
	public static float currentTennisSpeed = 0.0f;
	public static float speedServeForTrail = 100.0f;
	public static float speedHitForTrail = 95.0f;
	public enum playerHitMethod
	{
		PLAYER_HIT_METHOD_NULL = 0,
		PLAYER_HIT_METHOD_AFTER_LAND,
		PLAYER_HIT_METHOD_BLOCK,
		PLAYER_HIT_METHOD_VOLLEY,
		PLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH,
		PLAYER_HIT_METHOD_HIGH_PRESSURE_LOW,
	};
	public enum AIplayerHitMethod
	{
		AIPLAYER_HIT_METHOD_NULL = 0,
		AIPLAYER_HIT_METHOD_AFTER_LAND,
		AIPLAYER_HIT_METHOD_BLOCK,
		AIPLAYER_HIT_METHOD_VOLLEY,
		AIPLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH,
		AIPLAYER_HIT_METHOD_HIGH_PRESSURE_LOW,
	};
	public static Rigidbody staticRigidbody = null;
	
	public static playerHitMethod playerCurrentHitMethod = playerHitMethod.PLAYER_HIT_METHOD_NULL;
	public static AIplayerHitMethod AIplayerCurrentHitMethod = AIplayerHitMethod.AIPLAYER_HIT_METHOD_NULL;
	
	public static TrailRenderer tr;
	public static float trTime;
	
	public static TennisFlyPattern lastTennisFlyPattern = TennisFlyPattern.HIT_NULL;
	public static TennisFlyPattern currentTennisFlyPattern = TennisFlyPattern.HIT_NULL;
	//引用点方便在调用者设置打击类型变量
	void Start ()
	{
		staticRigidbody = this.rigidbody;
		tr = this.GetComponent("TrailRenderer") as TrailRenderer;
		// The trail's configured time is kept in trTime, and the trail is hidden by setting its
		// time to 0.
		trTime = tr.time;
		tr.time = 0;
	}
	
	//保险功能，不让穿模
	void Update ()
	{
		if (transform.position.y < 0)
		{
			transform.position = new Vector3 (transform.position.x, 0.2f, transform.position.z);
		}
		if (!GameControl.gameOver)
		{
			// Outside this z range the ball is stopped and set to ground height, only while the
			// game is not over.
			if (transform.position.z < -10.99632f || transform.position.z > 36.02718f)
			{
				rigidbody.velocity = Vector3.zero;
				transform.position = new Vector3 (transform.position.x, 0, transform.position.z);
			}
		}
	}
	//完成倒旋和上旋对网球的作用力
	void FixedUpdate ()
	{
		switch (currentTennisFlyPattern)
		{
		case TennisFlyPattern.HIT_TOPSPIN:{
			
			// Topspin pushes the ball down on one side of the net only: below middleMiddle.z while
			// the ball is not heading to the player, and above it while it is.
			if (!GameControl.tennisRunningToPlayer)
			{
				if (transform.position.z < TennisSpace.middleMiddle.z)
				{
					staticRigidbody.AddForce (topspinAddforce);
				}
			}
			else if (transform.position.z > TennisSpace.middleMiddle.z)
			{
				staticRigidbody.AddForce (topspinAddforce);
			}
			
		}break;
		case TennisFlyPattern.HIT_BACKSPIN: 
		{
			staticRigidbody.AddForce (backspinAddforce);
		}break;
		}
	}
	
	public static void SetCurrentHitMethod (TennisFlyPattern currentMethod)
	{
		lastTennisFlyPattern = currentTennisFlyPattern;
		currentTennisFlyPattern = currentMethod;
	}

	public static void SetTennisBounce (Vector3 startPosition, Vector3 addForce)
	{
		staticRigidbody.position = startPosition;
		// Clearing the velocity first makes the push start from rest. With the default force mode,
		// AddForce acts over one physics step.
		staticRigidbody.velocity = Vector3.zero;
		staticRigidbody.AddForce (addForce);
	}
}
