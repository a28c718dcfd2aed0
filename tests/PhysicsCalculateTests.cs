using UnityEngine;
using Xunit;

// The predictions the match rests on: the timing grade of a swipe's release (PhysicsCalculate.SetPlayerBestHitTimeRadio),
// from the ball's z against the hit point; where a high ball is smashed (TennisHitForce.Get(AI)PlayerHighPressureHighAndLow);
// a landing spot drawn inside an area of the court (TennisSpace.getPositionAtDestination); where a ball still rising past the net
// is volleyed (TennisHitForce.Get(AI)PlayerVolleyStandPosition).
public class PhysicsCalculateTests : GameTest
{
	const float HitZ = 23.9f;	// the player's run destination + 0.3
	const float NetZ = 13.77915f;	// TennisSpace.middleMiddle.z

	static float Grade (float ballZ)
	{
		// Only z differs between calls. The grade is computed against the run destination plus
		// 0.3.
		GameControl.Tennis.position = new Vector3 (0, 1, ballZ);
		PhysicsCalculate.SetPlayerBestHitTimeRadio ();
		return GameLogic.bestHitTime;
	}

	[Fact]
	public void AReleaseIsBestInItsBandLateAfterTheHitPointAndTheEarlierTheWorseBeforeIt ()
	{
		GameControl.Tennis = new GameObject ("Tennis").AddComponent<Rigidbody> ();
		PlayerMove.PlayerRunToDestination = new Vector3 (0, 0, HitZ - 0.3f);
		// These points are covered: 0.5 m past the hit point gives 1, 1.75 m before gives 0.5, 4 m
		// gives 0, 5.5 m gives -0.2, 8.5 m gives -0.8, and 12 m gives -1.
		Assert.Equal (1, Grade (HitZ + 0.5f));
		Assert.Equal (0.5f, Grade (HitZ - 1.75f), 3);
		Assert.Equal (0, Grade (HitZ - 4));
		Assert.Equal (-0.2f, Grade (HitZ - 5.5f), 3);
		Assert.Equal (-0.8f, Grade (HitZ - 8.5f), 3);
		Assert.Equal (-1, Grade (HitZ - 12));
	}

	// A ball sent from 5 m before the net towards the player (or the AI) that crosses the net at netY still rising by 1 m/s,
	// so it falls from 15 cm above netY at the hitting line (z 15, the AI's 12.56); the smash spot for a player 1.7 m past the net.
	static Vector3 Smash (float netY, bool ai)
	{
		float toward = ai ? -1 : 1;
		// Worked numbers: at 10 m/s the ball reaches the net in 0.5 s. Its height there is netY -
		// 1.725 + 5.9·0.5 - 4.9·0.25, which is netY, and it is still rising at 5.9 - 9.8·0.5,
		// about 1 m/s.
		GameControl.Tennis.position = new Vector3 (0, netY - 1.725f, NetZ - 5 * toward);
		// Both players stand 1.72 m past the net, each on its own side, so one call serves either
		// branch.
		GameLogic.player.position = GameLogic.AIplayer.position = new Vector3 (0, 0, NetZ + 1.72f * toward);
		Vector3 velocity = new Vector3 (0, 5.9f, 10 * toward);
		return ai ? TennisHitForce.GetAIPlayerHighPressureHighAndLow (velocity) : TennisHitForce.GetPlayerHighPressureHighAndLow (velocity);
	}

	[Fact]
	public void ABallRisingOverTheNetButFallingAtTheHittingLineIsSmashedWhereThePlayerStandsHighAboveTwoSixtyFiveElseLow ()
	{
		GameControl.Tennis = new GameObject ("Tennis").AddComponent<Rigidbody> ();
		GameLogic.player = new GameObject ("Player").transform;
		GameLogic.AIplayer = new GameObject ("AI").transform;
		TennisScript.currentTennisFlyPattern = TennisScript.TennisFlyPattern.HIT_ZHENGPAI;
		Assert.Equal (NetZ + 1.72f, Smash (2.8f, false).z, 3);	// 2.83 m high there
		Assert.Equal (TennisScript.playerHitMethod.PLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH, TennisScript.playerCurrentHitMethod);
		Assert.Equal (NetZ + 1.72f, Smash (2.3f, false).z, 3);	// 2.33 m
		Assert.Equal (TennisScript.playerHitMethod.PLAYER_HIT_METHOD_HIGH_PRESSURE_LOW, TennisScript.playerCurrentHitMethod);
		Assert.Equal (NetZ - 1.72f, Smash (2.8f, true).z, 3);
		Assert.Equal (TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH, TennisScript.AIplayerCurrentHitMethod);
		Assert.Equal (NetZ - 1.72f, Smash (2.3f, true).z, 3);
		Assert.Equal (TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_HIGH_PRESSURE_LOW, TennisScript.AIplayerCurrentHitMethod);
	}

	// PLACE_5: the service box half at x below the centre mark and z from the net to the service line (TennisSpace.getTennisPostion)
	[Fact]
	public void ALandingSpotDrawnForAServiceBoxHalfLiesInsideItNotOnItsServiceLine ()
	{
		// A fixed seed makes the drawn spot repeat.
		UnityEngine.Random.seed = 1;
		Vector3 spot = TennisSpace.getPositionAtDestination (TennisSpace.severPosition.PLACE_5, 0);
		Assert.InRange (spot.x, TennisSpace.rightSecondBottom.x, TennisSpace.middleSecondBottom.x);
		// The z range stops 0.1 m short of the service line, so a spot on the line fails.
		Assert.InRange (spot.z, NetZ, TennisSpace.middleSecondBottom.z - 0.1f);
		Assert.Equal (TennisSpace.severPosition.PLACE_5, TennisSpace.getTennisPostion (spot));
	}

	static float HeightAt (float z, Vector3 start, Vector3 velocity)
	{
		float t = (z - start.z) / velocity.z;
		// 4.9 is half of g. Drag and spin are left out.
		return start.y + velocity.y * t - 4.9f * t * t;
	}

	[Fact]
	public void ABallStillRisingPastTheNetIsVolleyedWhereItComesDownToTheHighestVolleyHeight ()
	{
		GameLogic.player = new GameObject ("player").transform;
		GameLogic.AIplayer = new GameObject ("AIplayer").transform;
		TennisScript.currentTennisFlyPattern = TennisScript.TennisFlyPattern.HIT_ZHENGPAI;
		float highest = TennisSpace.game_hit_fail_high.volleyLargestHigh;
		Vector3 start = new Vector3 (0.57f, 0.5f, 3), velocity = new Vector3 (0, 6, 22);	// 2.3 m high and rising where the player may volley first
		GameLogic.player.position = new Vector3 (0.57f, 0, 18);
		Assert.Equal (highest, HeightAt (TennisHitForce.GetPlayerVolleyStandPosition (velocity, start).z, start, velocity), 2);
		// This mirrors about the net: z' = 2·NetZ - z, so a start at 3 becomes about 24.56 and the
		// player's 18 becomes about 9.56.
		start.z = 2 * NetZ - start.z;
		velocity.z = -velocity.z;
		GameLogic.AIplayer.position = new Vector3 (0.57f, 0, 2 * NetZ - 18);
		Assert.Equal (highest, HeightAt (TennisHitForce.GetAIPlayerVolleyStandPosition (velocity, start).z, start, velocity), 2);
	}
}
