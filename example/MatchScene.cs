using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The match's part of the scene files: the scene "hardcourt" and the prefabs the match loads from Resources
// (game-over panels, sounds, the four players, the courts), with the game's components, tags and wired fields.
public static partial class Host
{
	// The players' legacy clips, "name frames" at 30 frames a second. The serve ("hitTennis" 35), the pre-serve bounce (65)
	// and the strokes' "@hit" clips have the frame counts PlayerAnimationControl.Start and the bounce coroutines reckon with;
	// "throwTennis" lasts the 0.54 s toss at speed 1.3; the rest are placeholders. Each stroke also has a "@ready" clip.
	const string Clips = "hitTennis 35 Bounce 65 throwTennis 21 serveIdle 30 WaitMan 30 idle 30 run 20 runBack 20 LeftMove 20 RightMove 20 Win 36 WinScores 45";
	const string Strokes = "ForehandHighBlock 25 BackhandHighBlock 24 ForehandLowAfterLand 23 ForehandLowAfterLand_DoubleHand 24 BackhandLowAfterLand 24 "
		+ "BackhandLowAfterLand_DoubleHand 26 HighPressure_high 23 HighPressure_low 19 RighthandVolley 12 LefthandVolley 15 BackhandBackspin 24 ForehandBackspin 18";
	const int ReadyFrames = 10;
	// Body parts GameControl.LoadResources finds by tag: prefix (Man_, AI_Man_, Girl_, AI_Girl_) + part.
	const string ManParts = "ArmsAndLegs Clothes Sleeve Necks Face Cap1 Cap2 Hair1 Hair2 Hair3 Racket";
	const string GirlParts = "ArmsAndLegs Clothes Braid Cap1 Cap2 Face Racket";

	static void RegisterMatch ()
	{
		EngineHost.RegisterScene ("hardcourt", BuildMatch);
		EngineHost.RegisterResource ("ui/GameOver_UI_NEW", GameOverPrefab);
		EngineHost.RegisterResource ("AudioController", AudioPrefab);
		EngineHost.RegisterResource (Store.man_player, () => PlayerPrefab (Store.man_player, false, "Man_", ManParts));
		EngineHost.RegisterResource (Store.AI_man_player, () => PlayerPrefab (Store.AI_man_player, true, "AI_Man_", ManParts));
		EngineHost.RegisterResource (Store.girl_player, () => PlayerPrefab (Store.girl_player, false, "Girl_", GirlParts));
		EngineHost.RegisterResource (Store.AI_girl_player, () => PlayerPrefab (Store.AI_girl_player, true, "AI_Girl_", GirlParts));
		// GameControl.LandPrefabArr, indexed by WorldTourGameGroundState; the hard courts carry the two tagged surfaces
		for (int i = 0; i < Store.ground.Length; i++) {
			bool hard = i == (int)WorldTourGameGroundState.HardLand || i == (int)WorldTourGameGroundState.Space;
			string path = Store.ground [i];
			EngineHost.RegisterResource (path, () => Painted (Make (LastPart (path), null), hard ? "HardCourt1 HardCourt2" : "Court", hard));
		}
	}

	static void BuildMatch ()
	{
		Make ("Main Camera", null, typeof(Camera), typeof(MainCamera)).tag = "MainCamera";

		// The ground reaches far beyond the lines (landing out is judged by coordinates); its top is y = 0.
		Vector3 net = TennisSpace.middleMiddle;
		GameObject ground = Box ("Ground", net, new Vector3 (0, -0.5f, 0), new Vector3 (60, 1, 60), 0.65f, typeof(GroundCollisionPlane001));
		// Two thin walls across the court at the net, as high as the net's lowest point (its middle); one is enabled at a time.
		float h = TennisSpace.netHighLowest;
		foreach (Type side in new[] { typeof(Planenet1), typeof(Planenet2) }) {
			Box (side.Name, net, new Vector3 (0, h / 2, 0), new Vector3 (13, h, 0.05f), 0, side);
		}

		GameObject ball = Make ("Tennis", null, typeof(Rigidbody), typeof(SphereCollider), typeof(TrailRenderer), typeof(TennisScript));
		ball.tag = "Tennis";
		ball.transform.position = new Vector3 (0, 10, 30);
		SphereCollider sphere = ball.GetComponent<SphereCollider> ();
		sphere.radius = 0.005f;	// the code's predictions take the ball for a point reaching the ground at y = 0
		sphere.material = new PhysicMaterial ("Tennis") { bounciness = 1 };	// the value PhysicsCalculate.tennisMaterialBounce starts with
		TrailRenderer trail = ball.GetComponent<TrailRenderer> ();
		trail.time = 0.3f;
		trail.sharedMaterial = Mat ("trail");

		ShadowFollow playerShadow = Make<ShadowFollow> ("Shadow_Player", null, typeof(MeshRenderer));
		ShadowFollow aiShadow = Make<ShadowFollow> ("Shadow_AI", null, typeof(MeshRenderer));
		Transform landingMark = Make ("LandingMark", null, typeof(MeshRenderer)).transform;

		UI_Playing_Controller ui = Make<UI_Playing_Controller> ("UI", null);
		ui.uiPlaying = Make<UI_Playing_Creator> ("UI_Playing_Creator", ui.transform);
		Fill (Make<Playing_UI> ("Playing_UI", ui.uiPlaying.transform));
		ui.uiGameOver = Make<UI_GameOver_UI_Creator> ("UI_GameOver_UI_Creator", ui.transform);
		ui.uiGameOver.uiPlayingCtrl = ui;
		ui.uiTrainningCtrl = Training (ui);
		Make ("UI_SetBuyCoin_Creator", ui.transform, typeof(UI_SetBuyCoin_Creator));

		GameObject control = Make ("GameControl", null, typeof(GameControl), typeof(GameState), typeof(GameLogic));
		GameControl gc = control.GetComponent<GameControl> ();
		gc.uiPlayingCtrl = ui;
		gc.shadow_Player = playerShadow;
		gc.shadow_AI = aiShadow;
		gc.objectGround = ground;
		gc.TempTennis = ball.rigidbody;
		gc.LandPrefabArr = Array.ConvertAll (Store.ground, path => Resources.Load (path) as GameObject);
		GameState gs = control.GetComponent<GameState> ();
		gs.gameCtrl = gc;
		gs.uiPlayCtrl = ui;
		GameLogic gl = control.GetComponent<GameLogic> ();
		gl.uiTrainning = ui.uiTrainningCtrl;
		gl.lowSpeedMaterial = Mat ("lowSpeedTrail");
		gl.highSpeedMaterial = Mat ("highSpeedTrail");
		GroundCollisionPlane001 plane = ground.GetComponent<GroundCollisionPlane001> ();
		plane.uiTrainning = ui.uiTrainningCtrl;
		plane.tempShadow = landingMark;
	}

	// The training overlay, inactive until UI_Tranning_Creator.Show activates it: Trainning_UI's hints, Tranning_Ani's fingers.
	static UI_Tranning_Creator Training (UI_Playing_Controller ui)
	{
		UI_Tranning_Creator creator = Make<UI_Tranning_Creator> ("UI_Tranning_Creator", ui.transform);
		Trainning_UI tu = Make<Trainning_UI> ("Trainning_UI", creator.transform);
		tu.uiPlayCtrl = ui;
		tu.uiTranning = creator;
		Field (tu, "objectFingerUp_serve", Field (tu, "objectMoveUp_serve", tu.transform).transform);
		Field (tu, "objectFingerUp_Hit", Field (tu, "objectMoveUp_hit", tu.transform).transform);
		Field (tu, "objectFingerDown", Field (tu, "objectMoveDown", tu.transform).transform);
		Fill (tu);
		Tranning_Ani ani = Make<Tranning_Ani> ("Tranning_Ani", creator.transform);
		ani.objectTouch = tu.objectTouch;
		ani.objectRing = Make ("Ring", tu.objectTouch.transform, typeof(Image));
		ani.objectMoveUp = tu.objectFingerUp_serve;
		ani.objectMoveUp_Right = tu.objectFingerUp_Hit;
		ani.objectMoveDown = tu.objectFingerDown;
		creator.gameObject.SetActive (false);
		return creator;
	}

	// "ui/GameOver_UI_NEW": GameOver_UI and its panels (inactive until shown), each named after its class.
	static GameObject GameOverPrefab ()
	{
		GameOver_UI ui = Make<GameOver_UI> ("GameOver_UI_NEW", null);
		ui.backGroundFuzzy = Make ("backGroundFuzzy", ui.transform, typeof(Image));
		TheSamePart same = ui.uiSamePart = Make<TheSamePart> ("TheSamePart", ui.transform);
		ui.theSamePart = same.gameObject;
		SingleGameOver single = ui.uiSingleGameOver = Make<SingleGameOver> ("SingleGameOver", ui.transform);
		GameFinish finish = ui.uiGameFinish = Make<GameFinish> ("GameFinish", ui.transform);
		GamePause pause = ui.uiGamePause = Make<GamePause> ("GamePause", ui.transform);
		Withdraw withdraw = ui.uiWithdraw = Make<Withdraw> ("Withdraw", ui.transform);
		AllGameOver all = ui.uiAllGameOver = Make<AllGameOver> ("AllGameOver", ui.transform);
		QuickPlayGameOver quick = ui.uiQuickPlayOver = Make<QuickPlayGameOver> ("QuickPlayGameOver", ui.transform);

		// the sets rows (tour) and the one-line score (quick play)
		Field (same, "guiSetsPlayer", Field (same, "objectPlayerSets", same.transform).transform);
		Field (same, "guiSetsAI", Field (same, "objectAISets", same.transform).transform);
		Transform versus = Field (same, "objectPlayerVSAI", same.transform).transform;
		Field (same, "textPlayerVSAI", versus);
		Field (same, "textAIName", versus);
		single.uiGameOver = pause.over = finish.uiGameOver = withdraw.uiGameOver = quick.uiGameOver = ui;
		single.uiWithdraw = pause.uiWithdraw = withdraw;
		single.score = pause.showScores = same;
		finish.uiAllGameOver = withdraw.uiAllGameOver = all;
		withdraw.uiSingleGameOver = single;
		withdraw.uiGamePause = pause;
		withdraw.uiQuickPlayOver = quick;
		// the winner's icon: [0] shown when the player won, [1] when the AI did; AllGameOver: [0] champion, [1] knocked out
		finish.guiWhoWin = new[] { Icon ("YouWin", finish.transform), Icon ("YouLose", finish.transform) };
		quick.guiWhoWin = new[] { Icon ("YouWin", quick.transform), Icon ("YouLose", quick.transform) };
		all.winArr = new[] { Icon ("Champion", all.transform), Icon ("KnockedOut", all.transform) };
		foreach (MonoBehaviour panel in new MonoBehaviour[] { same, single, finish, pause, withdraw, all, quick }) {
			Fill (panel);
			panel.gameObject.SetActive (false);
		}
		same.guiName_Player.text = "You";
		return ui.gameObject;
	}

	// "AudioController": one child AudioSource for each of its sounds, named after the field.
	static GameObject AudioPrefab ()
	{
		AudioController audio = Make<AudioController> ("AudioController", null);
		foreach (FieldInfo f in typeof(AudioController).GetFields ()) {
			if (f.FieldType == typeof(AudioSource)) {
				Field (audio, f.Name, audio.transform);
			}
		}
		return audio.gameObject;
	}

	// A player or AI prefab: tag, clips, movement and animation scripts, the hand with the held ball, the tagged body parts.
	static GameObject PlayerPrefab (string path, bool ai, string prefix, string parts)
	{
		GameObject root = ai ? Make (LastPart (path), null, typeof(Animation), typeof(AIPlayerAnimationControl), typeof(AIPlayerMove))
			: Make (LastPart (path), null, typeof(Animation), typeof(PlayerAnimationControl), typeof(PlayerMove), typeof(Player));
		root.tag = ai ? "AIPlayer" : "Player";
		string[] clips = Clips.Split (' '), strokes = Strokes.Split (' ');
		for (int i = 0; i < clips.Length; i += 2) {
			root.animation.AddClip (clips [i], int.Parse (clips [i + 1]) / 30f);
		}
		for (int i = 0; i < strokes.Length; i += 2) {
			root.animation.AddClip (strokes [i] + "@ready", ReadyFrames / 30f);
			root.animation.AddClip (strokes [i] + "@hit", int.Parse (strokes [i + 1]) / 30f);
		}
		Transform hand = Make ("hand", root.transform).transform;
		hand.localPosition = new Vector3 (0.3f, 1, 0.3f);
		Make ("heldBall", hand, typeof(MeshRenderer)).tag = ai ? "tennis_AI" : "tennis_Player";
		if (ai) {
			root.GetComponent<AIPlayerMove> ().hand = hand;
		} else {
			Player player = root.GetComponent<Player> ();
			player.hand = hand;
			player.frontRacketPoint = Make ("frontRacketPoint", root.transform).transform;
			player.frontRacketPoint.localPosition = new Vector3 (-0.8f, 1.2f, 0);
			player.backRacketPoint = Make ("backRacketPoint", root.transform).transform;
			player.backRacketPoint.localPosition = new Vector3 (0.8f, 1.2f, 0);
		}
		return Painted (root, prefix + parts.Replace (" ", " " + prefix), true);
	}

	// Gives root a child with a renderer and its own material for each name (tagged with the name if tagged).
	static GameObject Painted (GameObject root, string names, bool tagged)
	{
		foreach (string name in names.Split (' ')) {
			GameObject part = Make (name, root.transform, typeof(MeshRenderer));
			part.renderer.sharedMaterial = Mat (name);
			if (tagged) {
				part.tag = name;
			}
		}
		return root;
	}

	// A static box collider (bounciness of its physic material) with scripts, at position.
	static GameObject Box (string name, Vector3 position, Vector3 center, Vector3 size, float bounciness, params Type[] scripts)
	{
		GameObject go = Make (name, null, scripts);
		go.transform.position = position;
		BoxCollider box = go.AddComponent<BoxCollider> ();
		box.center = center;
		box.size = size;
		box.material = new PhysicMaterial (name) { bounciness = bounciness };
		return go;
	}

	// A child named after c's field, put in that field: the child itself, or its new component of the field's type.
	static GameObject Field (MonoBehaviour c, string field, Transform parent)
	{
		FieldInfo f = c.GetType ().GetField (field);
		GameObject go = Make (field, parent);
		f.SetValue (c, f.FieldType == typeof(GameObject) ? go : go.AddComponent (f.FieldType));
		return go;
	}

	// A child for every public Text, Image or GameObject field of c not wired yet: the panel's labels, icons and buttons.
	static void Fill (MonoBehaviour c)
	{
		foreach (FieldInfo f in c.GetType ().GetFields ()) {
			if (!f.IsStatic && f.GetValue (c) == null && (f.FieldType == typeof(Text) || f.FieldType == typeof(Image) || f.FieldType == typeof(GameObject))) {
				Field (c, f.Name, c.transform);
			}
		}
	}

	static GameObject Icon (string name, Transform parent)
	{
		GameObject go = Make (name, parent, typeof(Image));
		go.GetComponent<Image> ().sprite = new Sprite { name = name };
		return go;
	}

	static Material Mat (string name)
	{
		return new Material { name = name };
	}

	static string LastPart (string path)
	{
		return path.Substring (path.LastIndexOf ('/') + 1);
	}
}
