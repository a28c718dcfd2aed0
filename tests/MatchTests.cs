using System;
using UnityEngine;
using Xunit;

// A Quick Play match played with taps and swipes: a serve fault, a serve swiped too late, a rally the AI keeps going, a stroke hit out, the first-launch training
// (also with the Play button); where each side runs near the net for a ball hit during the match.
// (The serve that lands in is HostMatchTests.ATapTossesTheBallAndAnUpwardSwipeServesItOverTheNetIntoTheAIsServiceBox.)
// Chance: the menu shuffles the opponents from the clock, so the tests save the opponent as the menu does (the inputs give the same
// outcome against each of the 32); UnityEngine.Random is seeded before the first point, and again once the AI has returned a serve,
// as that reseeds it from the clock (Assets/Scripts/Game/TennisHitForce.RacketVelocity.cs:213).
public class MatchTests : GameTest
{
	/// <summary>
	/// The player's half has z above this and the AI's half has z below it. ComingBack and the
	/// landing checks rely on that split.
	/// </summary>
	const float NetZ = 13.77915f;	// TennisSpace.middleMiddle.z

	// Quick Play against opponent 0, the camera turn stopped with a tap; returns when the player may toss.
	static void ToTheServe (bool trained)
	{
		// This is saved before Host.Start so the menu reads it at launch. False sends the first
		// match into the training.
		GameData.saveHasTrainning (trained);
		Host.Start ();
		foreach (string line in new[] { "click MainMenu OnClick_QuickPlay", "wait 1", "click ChoosePlayer(Clone) OnClick_Next", "wait 1", "click SelectPlayer onClick_Next", "wait 1" }) {
			Host.Do (line);
		}
		// The opponent is saved the way the menu saves it, after the shuffle and before Play.
		// Every run therefore meets opponent 0, whatever the clock picked.
		GameData.saveCurrentAIDressNumber (0);
		Host.Do ("click QuickPlay OnClick_Play");
		Host.Do ("wait 2");
		// The seed is set after the 2 s wait and before the tap that ends the camera turn. This
		// way every random draw of the first point repeats from run to run.
		UnityEngine.Random.seed = 1;
		Host.Do ("tap 640 360");
		// Only from this state does the next tap toss the ball.
		WaitFor (() => TennisState.currentState == TennisState.state.TENNIS_STATE_PLAYER_HAS_NOT_SERVE, 3);
	}

	// Toss, then an upward swipe while the ball rises: a 36 m/s serve, under the 39.5 m/s above which the AI may let it pass.
	static void Serve ()
	{
		Host.Do ("tap 640 360");
		// The racket has to meet the ball while it is still high. The fault test below swipes once
		// the ball has fallen under 2.6 m, and the serve misses.
		Host.Do ("wait 0.5");
		Host.Do ("swipe 640 100 640 500 0.15");
	}

	// The AI has returned the ball and it has crossed the net towards the player.
	static bool ComingBack ()
	{
		// The state alone is not enough. Velocity and z also rule out the frames where the state
		// has changed but the ball is still on the AI's side.
		return TennisState.currentState == TennisState.state.TENNIS_STATE_IS_RUNNING_TO_ME && GameControl.Tennis.velocity.z > 0 && GameControl.Tennis.position.z > NetZ;
	}

	[Fact]
	public void AServeSwipedAcrossTheWholeScreenLandsBeyondTheServiceLineAndIsAFaultThenTheSecondServeIsUp ()
	{
		ToTheServe (true);
		Host.Do ("tap 640 360");
		Host.Do ("wait 0.7");
		Host.Do ("swipe 640 0 640 720 0.15");	// 2.2 in at 326 dpi; 1.2 in serves to the middle of the box
		// A count of 1 means this was the first serve's fault. A second fault would end the point.
		WaitFor (() => GameRule.currentServeFailNum == 1, 3);

		Vector3 landed = GroundCollisionPlane001.collisionPoint;
		Assert.InRange (landed.z, TennisSpace.middleTop.z, TennisSpace.middleSecondTop.z - 0.2f);	// long, behind the AI's service line
		// The landing stays within the box's width, so the fault comes from the length alone.
		Assert.InRange (landed.x, TennisSpace.middleSecondTop.x, TennisSpace.leftSecondTop.x);
		WaitFor (() => TennisState.currentState == TennisState.state.TENNIS_STATE_PLAYER_HAS_NOT_SERVE, 3);
		Assert.Equal (1, GameRule.currentServeFailNum);
		// The second serve goes to the same box, and a fault alone scores nothing.
		Assert.Equal (GameRule.servePlace.SERVE_PLACE_4_RIGHT, GameRule.serve_place);
		Assert.Equal (0, Tennis.GameInning.player_scores + Tennis.GameInning.AI_player_scores);
		Assert.Empty (EngineHost.Errors);
	}

	[Fact]
	public void AServeSwipedWhenTheTossedBallHasFallenTooLowIsNotHitTheBallDropsForAFault ()
	{
		ToTheServe (true);
		Host.Do ("tap 640 360");
		// The wait condition needs both parts. Height alone would also be true early in the toss,
		// while the ball is still rising.
		WaitFor (() => GameControl.Tennis.velocity.y < 0 && GameControl.Tennis.position.y < 2.6f, 2);
		Host.Do ("swipe 640 100 640 500 0.15");	// the racket comes 0.26 s later, below the 1.6 m a serve needs
		bool served = false;
		// The predicate runs every frame. The |= keeps any frame that showed the serve state, so
		// even a one-frame pass through it fails the test.
		WaitFor (() => {
			served |= TennisState.currentState == TennisState.state.TENNIS_STATE_PLAYER_HAS_SERVE;
			return GameRule.currentServeFailNum == 1;
		}, 3);
		Assert.False (served);
		// The dropped ball lands on the player's own side.
		Assert.True (GroundCollisionPlane001.collisionPoint.z > NetZ);
		Assert.Empty (EngineHost.Errors);
	}

	[Fact]
	public void ThePlayerRunsToTheReturnedServeAndItsUpwardSwipeSendsTheBallBackWhichTheAIReturnsOverTheNet ()
	{
		ToTheServe (true);
		Serve ();
		WaitFor (ComingBack, 4);
		// Returning the serve reseeds the generator from the clock, so it is seeded again here.
		UnityEngine.Random.seed = 2;
		Host.Do ("swipe 640 100 640 400 0.1");

		// The state plus a negative z velocity means the player's shot is flying towards the AI.
		WaitFor (() => TennisState.currentState == TennisState.state.TENNIS_STATE_IS_RUNNING_TO_AI && GameControl.Tennis.velocity.z < 0, 3);
		Vector3 apart = GameLogic.player.position - GameControl.Tennis.position;
		// Height is left out, because only the run across the court is checked.
		Assert.True (new Vector2 (apart.x, apart.z).magnitude < 2, "the player ran to the ball");
		Assert.NotEqual (TennisSpace.PlayerServePosition4, GameLogic.player.position);
		// The prediction is taken just after the hit and compared with the first bounce, within 5
		// cm.
		Vector3 predicted = TennisHitForce.GetLandPositionWithVelocity (GameControl.Tennis.velocity, GameControl.Tennis.position, true);
		WaitFor (ComingBack, 4);
		Assert.True (GroundCollisionPlane001.CollisionAIPlayerSide);	// the player's shot bounced in the AI's court first,
		Assert.True ((GroundCollisionPlane001.collisionPoint - predicted).magnitude < 0.05f);	// where the game predicted it
		Assert.False (GameControl.gameOver);
		Assert.Equal (0, Tennis.GameInning.player_scores + Tennis.GameInning.AI_player_scores);
		Assert.Empty (EngineHost.Errors);
	}

	[Fact]
	public void AStrokeSwipedLongLandsBehindTheAIsBaselineAndThePointGoesToTheAI ()
	{
		ToTheServe (true);
		Serve ();
		WaitFor (ComingBack, 4);
		UnityEngine.Random.seed = 2;
		Host.Do ("swipe 900 0 380 720 0.3");	// slow, so flat: 2.7 in where 1.4 in reaches the middle of the court
		// Same wait as above: the player's stroke is on its way to the AI.
		WaitFor (() => TennisState.currentState == TennisState.state.TENNIS_STATE_IS_RUNNING_TO_AI && GameControl.Tennis.velocity.z < 0, 3);
		Vector3 predicted = TennisHitForce.GetLandPositionWithVelocity (GameControl.Tennis.velocity, GameControl.Tennis.position, true);

		WaitFor (() => Tennis.GameInning.AI_player_scores == 1, 4);
		Assert.Equal (0, Tennis.GameInning.player_scores);
		// fail_Player names the side that lost the point.
		Assert.Equal (GameRule.failPlayer.PLAYER, GameRule.fail_Player);
		Vector3 landed = GroundCollisionPlane001.collisionPoint;
		// With the 0.11 m margin, a ball touching the baseline cannot pass as long.
		Assert.True (landed.z < TennisSpace.middleTop.z - 0.11f, "landed at " + landed);
		Assert.True ((landed - predicted).magnitude < 0.05f);	// where the game predicted it
		Assert.Empty (EngineHost.Errors);
	}

	[Fact]
	public void TheFirstMatchIsTrainingWhoseStepsFollowTheTapsAndSwipesAndWhoseEndStartsTheQuickPlayMatch ()
	{
		ToTheServe (false);
		Assert.Equal (GameRule.GameMode.TRANNING, GameRule.currentGameMode);
		Assert.Equal (Trainning_UI.TranningStep.step3_Serve_ThrowTennis, Trainning_UI.currentState);

		Host.Do ("tap 640 360");
		WaitFor (() => Trainning_UI.currentState == Trainning_UI.TranningStep.step4_Serve_HitTennis, 2);
		// The training holds the game still with a time scale of 0 until the step's input comes.
		Assert.Equal (0, Time.timeScale);
		Host.Do ("swipe 640 100 640 500 0.15");
		WaitFor (() => Trainning_UI.currentState == Trainning_UI.TranningStep.step5_MoveUp, 5);	// the AI's return bounced on the player's side
		Assert.Equal (0, Time.timeScale);
		// The AI has returned the serve by now, so the generator is seeded again, as in the match
		// tests.
		UnityEngine.Random.seed = 2;
		Host.Do ("swipe 640 100 640 400 0.1");
		WaitFor (() => Trainning_UI.currentState == Trainning_UI.TranningStep.step6_MoveDown, 6);
		// This is the downward swipe of the move-down step.
		Host.Do ("swipe 640 400 640 100 0.1");
		WaitFor (() => Trainning_UI.currentState == Trainning_UI.TranningStep.step7_Finish, 6);	// the slice bounced on the AI's side
		// The training counts as done only once its final tap is taken.
		Assert.False (GameData.readHasTranning ());
		Host.Do ("tap 640 360");

		Assert.True (GameData.readHasTranning ());
		Assert.Equal (GameRule.GameMode.QUICK_PLAYER, GameRule.currentGameMode);
		Assert.Null (Host.FindActive ("Trainning_UI"));
		WaitFor (() => TennisState.currentState == TennisState.state.TENNIS_STATE_PLAYER_HAS_NOT_SERVE, 3);
		Host.Wait (1);
		// After a second, the serving player has bounced the ball near their own z.
		Assert.InRange (GameControl.Tennis.position.z, GameLogic.player.position.z - 1, GameLogic.player.position.z + 1);	// bounced by the server
		Assert.Equal (0, Tennis.GameInning.player_scores + Tennis.GameInning.AI_player_scores);
		Assert.Empty (EngineHost.Errors);
	}

	// The Play button stands for the upward flick of the serve and forehand steps, as it does for their taps.
	[Fact]
	public void TheTrainingsUpwardFlickStepsAlsoFollowThePlayButton ()
	{
		ToTheServe (false);
		Host.Do ("tap 640 360");
		WaitFor (() => Trainning_UI.currentState == Trainning_UI.TranningStep.step4_Serve_HitTennis, 2);
		Host.Do ("button Play");
		// Play resumes the game at the normal speed, as the swipe would.
		Assert.Equal (GlobalDefine.timeScaleSpeed, Time.timeScale);
		WaitFor (() => Trainning_UI.currentState == Trainning_UI.TranningStep.step5_MoveUp, 5);
		Host.Do ("button Play");
		Assert.Equal (GlobalDefine.timeScaleSpeed, Time.timeScale);
		WaitFor (() => Trainning_UI.currentState == Trainning_UI.TranningStep.step6_MoveDown, 6);
		Assert.Empty (EngineHost.Errors);
	}

	// Where each side runs for a flat ball the other has just hit, and how it means to hit it (start: the ball's position and velocity).
	static Vector3 PlayerStand (Vector3 player, Vector3 start, Vector3 velocity)
	{
		// The stand search reads both objects' positions, so they are placed first.
		GameLogic.player.position = player;
		GameControl.Tennis.position = start;
		// The search returns the spot to run to and sets playerCurrentHitMethod as a side effect.
		return TennisHitForce.GetPlayerBestStandPositionAndSetHitMethod (velocity, 1, 1, start, TennisScript.TennisFlyPattern.HIT_ZHENGPAI);
	}

	static Vector3 AIStand (Vector3 AI, Vector3 start, Vector3 velocity)
	{
		GameLogic.AIplayer.position = AI;
		GameControl.Tennis.position = start;
		TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_NULL;	// its last stroke was no volley,
		AIPlayerMove.AIplayerHitMethod = TennisScript.TennisFlyPattern.HIT_ZHENGPAI;	// and it means to hit flat
		// This sets AIplayerCurrentHitMethod, the value the assertions read.
		return TennisHitForce.GetAIPlayerBestStandPositionAndSetHitMethod (velocity, 1, 1, start, TennisScript.TennisFlyPattern.HIT_ZHENGPAI);
	}

	[Fact]
	public void NearTheNetEachSideVolleysABallItCanReachInTimeAndLetsOneTooLowToVolleyBounce ()
	{
		ToTheServe (true);
		// This is the flat stroke that the stand helpers pass too.
		TennisScript.currentTennisFlyPattern = TennisScript.TennisFlyPattern.HIT_ZHENGPAI;
		// A ball from z 3 on the AI's side flies towards a player standing at z 21, beyond the
		// net.
		Vector3 stand = PlayerStand (new Vector3 (0.57f, 0, 21), new Vector3 (0.57f, 1.2f, 3), new Vector3 (0, 5, 12));
		Assert.Equal (TennisScript.playerHitMethod.PLAYER_HIT_METHOD_VOLLEY, TennisScript.playerCurrentHitMethod);
		Assert.InRange (stand.z, 16.5f, 17.5f);
		stand = PlayerStand (new Vector3 (-4, 0, 21), new Vector3 (0.57f, 0.8f, 3), new Vector3 (1.5f, 7, 8));	// drops under the volley height behind the net
		Assert.Equal (TennisScript.playerHitMethod.PLAYER_HIT_METHOD_AFTER_LAND, TennisScript.playerCurrentHitMethod);
		Assert.InRange (stand.z, NetZ, 17);

		Vector3 start = new Vector3 (0.57f, 1.2f, 23.5f);
		// The mirror case: the ball leaves the player's side at z 23.5 towards the AI at z 7.
		stand = AIStand (new Vector3 (0.57f, 0, 7), start, new Vector3 (0, 5, -12));
		Assert.Equal (TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_VOLLEY, TennisScript.AIplayerCurrentHitMethod);
		Assert.InRange (stand.z, 9, 10);
		foreach (float z in new[] { 5f, 11f }) {	// behind the service line, and at the net
			stand = AIStand (new Vector3 (0.57f, 0, z), start, new Vector3 (0, 6, -8));	// drops under the volley height behind the net
			Assert.Equal (TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_AFTER_LAND, TennisScript.AIplayerCurrentHitMethod);
			Assert.InRange (stand.z, 10, NetZ);
		}
		AIStand (new Vector3 (0.57f, 0, 6), start, new Vector3 (0, 7, -7));	// neither a volley nor a bounce in time: the AI's last choice
		Assert.NotEqual (TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_NULL, TennisScript.AIplayerCurrentHitMethod);
		Assert.Equal (TennisScript.playerHitMethod.PLAYER_HIT_METHOD_AFTER_LAND, TennisScript.playerCurrentHitMethod);	// the player's stays
	}
}
