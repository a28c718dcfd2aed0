/*
 * Net collider for one side: Start publishes the collider to the static pain1, and every collision
 * plays the net sounds, stops the AI's animation and movement, and resets the fly pattern to
 * HIT_ZHENGPAI. While the ball is not heading to the player, its upward speed is capped at 4. A
 * ball moving toward lower z sends the AI running to a new position after a delay, and a nearly
 * stopped ball is pushed along +z.
 */
using UnityEngine;
using System.Collections;

public class Planenet1 : MonoBehaviour
{
	public static Collider pain1;
	
	// Use this for initialization
	void Start ()
	{
		pain1 = gameObject.collider;
	}
	
	void OnCollisionEnter(Collision collision)
	{
		Debug.Log ("***************************************************************");
		Debug.Log ("**********************OnCollisionEnter*************************");
		AudioController.instance.PlaySound (AudioName.TennisCrapNet);
		AudioController.instance.PlaySound (AudioName.Surprise);
		AIPlayerAnimationController.StopAllAIAnimation ();
		AIPlayerMove.stopMove ();
		TennisScript.currentTennisFlyPattern=TennisScript.TennisFlyPattern.HIT_ZHENGPAI;
		if (!GameControl.tennisRunningToPlayer)//如果网球不是正在向自己靠近
		{
			if (GameControl.Tennis.velocity.y>4)
			{
				GameControl.Tennis.velocity=new Vector3(GameControl.Tennis.velocity.x,4,GameControl.Tennis.velocity.z);
			}
			
			if (GameControl.Tennis.velocity.z <= -0.1f)//且网球向自己的网撞击
			{
				GameLogic.canAIHitTennis=false;
				
				// The coroutine waits, then recomputes the AI's spot from the ball's velocity at
				// that later time.
				StartCoroutine(RunToTheBestPlace(GameLogic.hitTennisActiveTime));
			}
			else if (GameControl.Tennis.velocity.z <= 0.1f && GameControl.Tennis.velocity.z>=-0.1f)//且网球位置在两边网子正中心
			{
				if (GameControl.Tennis.velocity.y<=0.1f && GameControl.Tennis.velocity.y>=-0.1f)
				{
					GameControl.Tennis.velocity=new Vector3(0,0,5);
				}
			}
			
			
		}
		

	}

	IEnumerator RunToTheBestPlace(float time)
	{
		if (time<0f)
		{
			time=0f;
		}
		yield return new WaitForSeconds(time);
		
		Vector3 hitBestPositin=TennisHitForce.GetAIPlayerBestStandPositionAndSetHitMethod(GameControl.Tennis.velocity,1f,1f,GameControl.Tennis.position,TennisScript.currentTennisFlyPattern);
		
		AIPlayerMove.NewRunToTheBestPlaceToHitTennis(GameLogic.AIplayer.position,hitBestPositin,GameControl.Tennis.velocity);
	}
	

}
