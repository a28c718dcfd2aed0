using UnityEngine;
using Xunit;

// The timing grade of a swipe's release (PhysicsCalculate.SetPlayerBestHitTimeRadio), from the ball's z against the hit point.
public class PhysicsCalculateTests : GameTest
{
	const float HitZ = 23.9f;	// the player's run destination + 0.3

	static float Grade (float ballZ)
	{
		GameControl.Tennis.position = new Vector3 (0, 1, ballZ);
		PhysicsCalculate.SetPlayerBestHitTimeRadio ();
		return GameLogic.bestHitTime;
	}

	[Fact]
	public void AReleaseIsBestInItsBandLateAfterTheHitPointAndTheEarlierTheWorseBeforeIt ()
	{
		GameControl.Tennis = new GameObject ("Tennis").AddComponent<Rigidbody> ();
		PlayerMove.PlayerRunToDestination = new Vector3 (0, 0, HitZ - 0.3f);
		Assert.Equal (1, Grade (HitZ + 0.5f));
		Assert.Equal (0.5f, Grade (HitZ - 1.75f), 3);
		Assert.Equal (0, Grade (HitZ - 4));
		Assert.Equal (-0.2f, Grade (HitZ - 5.5f), 3);
		Assert.Equal (-0.8f, Grade (HitZ - 8.5f), 3);
		Assert.Equal (-1, Grade (HitZ - 12));
	}
}
