/*
 * Mirror of Planenet1 for the player's side: the collider goes to pain2, collisions stop the
 * player's animation and movement, and the follow-up runs only while the ball is heading to the
 * player. A ball moving toward higher z blocks the player's hit and, after
 * GameLogic.hitTennisActiveTime, runs the player to a recomputed spot. A nearly stopped ball is
 * pushed along -z.
 */
using UnityEngine;
using System.Collections;

public class Planenet2 : MonoBehaviour
{
	public static Collider pain2;
	
	// Use this for initialization
	void Start ()
	{
		pain2 = gameObject.collider;
	}
	
	void OnCollisionEnter(Collision collision)
	{
		AudioController.instance.PlaySound (AudioName.TennisCrapNet);
		AudioController.instance.PlaySound (AudioName.Surprise);
		PlayerAnimationController.StopAllPlayerAnimation ();
		PlayerMove.stopMove ();
		TennisScript.currentTennisFlyPattern=TennisScript.TennisFlyPattern.HIT_ZHENGPAI;
		if (GameControl.tennisRunningToPlayer)//如果网球正在向你靠近
		{
			if (GameControl.Tennis.velocity.y>4)
			{
				GameControl.Tennis.velocity=new Vector3(GameControl.Tennis.velocity.x,4,GameControl.Tennis.velocity.z);
			}
			
			if (GameControl.Tennis.velocity.z >= 0.1f)//且网球向你的网撞击
			{
				GameLogic.canPlayerHitTennis=false;
				StartCoroutine(RunToTheBestPlace(GameLogic.hitTennisActiveTime));
			}
			else if (GameControl.Tennis.velocity.z <= 0.1f && GameControl.Tennis.velocity.z>=-0.1f)//且网球位置在两边网子正中心
			{
				if (GameControl.Tennis.velocity.y<=0.1f && GameControl.Tennis.velocity.y>=-0.1f)
				{
					// Kicks a ball resting on the net toward lower z so that play continues.
					GameControl.Tennis.velocity=new Vector3(0,0,-5);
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
		
		Vector3 hitBestPositin=TennisHitForce.GetPlayerBestStandPositionAndSetHitMethod(GameControl.Tennis.velocity,1f,1f,GameControl.Tennis.position,TennisScript.currentTennisFlyPattern);
		
		PlayerMove.NewRunToTheBestPlaceToHitTennis(GameLogic.player.position,hitBestPositin,GameControl.Tennis.velocity);
	}

}
