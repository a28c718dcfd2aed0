/*
 * Reaches the hardcourt match from the menu through the host and checks the scene it builds and
 * the first serve. ToTheMatch marks the training done, clicks through the Quick Play panels with a
 * second of frames after each, then lets the Loading scene pass. The first fact matches objects
 * found by tag against the statics the game's scripts hold. The second taps to toss, swipes to
 * serve and waits for the ball to land on the AI's side.
 */
using System;
using UnityEngine;
using Xunit;

// The match scene the host builds, reached from the menu as a user reaches it, and its first serve.
public class HostMatchTests : GameTest
{
	// Quick Play with the training already done: player, opponent, court, Play.
	static void ToTheMatch ()
	{
		GameData.saveHasTrainning (true);
		Host.Start ();
		foreach (string click in new[] { "MainMenu OnClick_QuickPlay", "ChoosePlayer(Clone) OnClick_Next", "SelectPlayer onClick_Next" }) {
			Host.Do ("click " + click);
			Host.Wait (1);
		}
		Host.Do ("click QuickPlay OnClick_Play");
		// Play goes to the Loading scene first; the following 1.2 seconds of frames carry it on to
		// hardcourt, where the facts start.
		Assert.Equal ("Loading", EngineHost.CurrentScene);
		Host.Wait (1.2f);
	}

	[Fact]
	public void TheGameReachesTheHardcourtSceneThroughLoadingWithTheBallGroundNetsBothPlayersAndTheControllersInPlace ()
	{
		ToTheMatch ();

		Assert.Equal ("hardcourt", EngineHost.CurrentScene);
		GameObject ball = GameObject.FindWithTag ("Tennis");
		Assert.Same (ball.rigidbody, GameControl.Tennis);
		Assert.Same (ball.GetComponent<TrailRenderer> (), TennisScript.tr);
		Assert.NotNull (ball.GetComponent<SphereCollider> ().sharedMaterial);
		GameControl control = Host.FindActive ("GameControl").GetComponent<GameControl> ();
		Assert.NotNull (control.GetComponent<GameState> ());
		Assert.NotNull (control.GetComponent<GameLogic> ());
		BoxCollider ground = (BoxCollider)control.objectGround.collider;
		// The ground box's top face, its position plus centre plus half its height with scale left
		// out, must sit at y = 0 to three decimals.
		Assert.Equal (0, ground.transform.position.y + ground.center.y + ground.size.y / 2, 3);
		Assert.NotNull (control.objectGround.GetComponent<GroundCollisionPlane001> ());
		foreach (Collider net in new[] { Planenet1.pain1, Planenet2.pain2 }) {
			// Both nets stand at the court's middle z, and they are two distinct colliders.
			Assert.Equal (TennisSpace.middleMiddle.z, net.transform.position.z, 3);
		}
		Assert.NotSame (Planenet1.pain1, Planenet2.pain2);
		Assert.Same (GameObject.FindWithTag ("Player").transform, GameLogic.player);
		Assert.Same (GameObject.FindWithTag ("AIPlayer").transform, GameLogic.AIplayer);
		Assert.Equal (TennisSpace.PlayerServePosition4, GameLogic.player.position);
		Assert.Equal (TennisSpace.AIPlayerServePosition4, GameLogic.AIplayer.position);
		Assert.Equal (GameState.gameState.GAME_WAITING_SERVE, GameState.currentGameState);
		Assert.Equal ("You", Playing_UI.uiPlayingInstance.playerName.text);
		Assert.Empty (EngineHost.Errors);
	}

	[Fact]
	public void ATapTossesTheBallAndAnUpwardSwipeServesItOverTheNetIntoTheAIsServiceBox ()
	{
		ToTheMatch ();
		Host.Do ("tap 640 360");
		// The first tap ends the camera intro; the wait gives the state up to two seconds to reach
		// the player's serve.
		WaitFor (() => TennisState.currentState == TennisState.state.TENNIS_STATE_PLAYER_HAS_NOT_SERVE, 2);

		Host.Do ("tap 640 360");
		Host.Wait (0.7f);
		// 0.7 seconds after the second tap the toss holds the ball above y = 2, where the swipe
		// then strikes it.
		Assert.Equal (TennisState.playerServeState.SERVE_STATE_KEEPTHROWPOSE, TennisState.serve_state);
		Assert.True (GameControl.Tennis.position.y > 2);
		Host.Do ("swipe 640 100 640 500 0.15");
		WaitFor (() => GroundCollisionPlane001.CollisionAIPlayerSide, 3);

		// served from the right of the baseline: the box across the net on the left
		Vector3 landed = GroundCollisionPlane001.collisionPoint;
		Assert.InRange (landed.z, TennisSpace.middleSecondTop.z, TennisSpace.middleMiddle.z);
		Assert.InRange (landed.x, TennisSpace.middleMiddle.x, TennisSpace.leftSecondTop.x);
		// A serve that lands in gives nobody a point and does not end the game.
		Assert.Equal (0, Tennis.GameInning.player_scores + Tennis.GameInning.AI_player_scores);
		Assert.NotEqual (GameState.gameState.GAME_OVER, GameState.currentGameState);
		Assert.Empty (EngineHost.Errors);
	}
}
