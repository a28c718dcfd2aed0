/*
 * Builds the menu scenes and the menu's Resources prefabs in code. RegisterMenu maps scene names
 * and resource paths to builder functions. BuildMenu creates the panels under one "UI" object,
 * then assigns their public fields so each panel reaches the others. The Build* helpers make
 * sub-panels and the list-item prefabs that the lists instantiate. Prefab<T> reads these
 * registered paths. The small shape helpers at the end create labels, icons, legacy buttons,
 * textures and sprites that carry only a name, so PrintScreen can show them. SceneButton calls a
 * named public method by reflection.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// The scene files' part for the menu: the scenes main_start_UI and Loading, and the Resources prefabs the menu loads.
// Objects are named as the code finds them ("ChooseSet", "TourInfo", "UI_Store", "BillingManager") and as a user clicks them.
public static partial class Host
{
	static void RegisterMenu ()
	{
		EngineHost.RegisterScene ("main_start_UI", BuildMenu);
		// The Loading scene is a single label with UI_Loading added to it.
		EngineHost.RegisterScene ("Loading", () => Label ("Loading", null, "Loading...").gameObject.AddComponent<UI_Loading> ());
		EngineHost.RegisterResource ("AudioControllerUI", BuildMenuAudio);
		EngineHost.RegisterResource ("UI/ChoosePlayer", BuildChoosePlayer);
		// The prefab uses the same builder as the scene's store panel but has no parent.
		EngineHost.RegisterResource ("UI/UI_Store", () => BuildStore (null).gameObject);
		EngineHost.RegisterResource ("UI/UI_BuyCoin", BuildBuyCoin);
		EngineHost.RegisterResource ("UI/Background", () => Icon ("Background", null, "background").gameObject);
		// item prefabs that the lists instantiate
		EngineHost.RegisterResource ("UI/PlayerCard", BuildPlayerCard);
		EngineHost.RegisterResource ("UI/OpponentCard", BuildOpponentCard);
		EngineHost.RegisterResource ("UI/StoreItem", BuildStoreItem);
	}

	static void BuildMenu ()
	{
		Make ("BillingManager", null, typeof(BillingManager));
		// Awakes before UI_Control hides the UI tree, so MonoInstance<UI_BuyCoin_Creator>.instance is set when the Store needs it.
		UI_BuyCoin_Creator coinOffer = Make<UI_BuyCoin_Creator> ("CoinOffer", null);
		Label ("Offer", coinOffer.transform, "Watch a video for 15000 coins?");
		Transform ui = Make ("UI", null).transform;
		coinOffer.transform.parent = ui;
		// UI_Control is added only after CoinOffer has been moved under "UI", as the comment above
		// requires.
		UI_Control ctrl = ui.gameObject.AddComponent<UI_Control> ();
		// This single background is shared: the menu, quick play and world tour get the component,
		// and four panels get its GameObject at the end.
		UI_Background bg = ctrl.uiBackground = Icon ("Background", ui, "background").gameObject.AddComponent<UI_Background> ();
		UI_GameLoading loading = ctrl.uiGameLoading = Label ("GameLoading", ui, "Loading...").gameObject.AddComponent<UI_GameLoading> ();

		UI_MainMenu menu = ctrl.uiMainMenu = Make<UI_MainMenu> ("MainMenu", ui);
		menu.uiCtrl = ctrl;
		menu.uiBackground = bg;
		// the menu's buttons call OnClick_QuickPlay, OnClick_WorldTour, OnClick_Setting and OnClick_Store on MainMenu
		foreach (string button in new[] { "QuickPlay", "WorldTour", "Settings", "Store" }) {
			// Each button is a label named, for example, "QuickPlayButton" with the text
			// "QuickPlay"; a click line uses that name.
			Label (button + "Button", menu.transform, button);
		}
		UI_QuitGame quit = Make<UI_QuitGame> ("QuitGame", ui);
		quit.uiMainMenu = menu;
		quit.title = Label ("QuitTitle", quit.transform, "Quit the game?").gameObject;
		quit.btMoreGame = LegacyButton ("QuitMoreGames", quit.transform);
		quit.btYes = LegacyButton ("QuitYes", quit.transform);
		quit.btNo = LegacyButton ("QuitNo", quit.transform);
		// The Quit label carries a SceneButton whose OnClick calls show on QuitGame by reflection,
		// so a click line on Quit with OnClick opens it.
		SceneButton quitButton = Label ("Quit", menu.transform, "Quit").gameObject.AddComponent<SceneButton> ();
		quitButton.target = quit;
		quitButton.method = "show";

		UI_Store_Creator storeCreator = menu.uiStoreCreator = Make<UI_Store_Creator> ("StoreCreator", ui);
		// The scene's store panel becomes a child of StoreCreator.
		storeCreator.store = BuildStore (storeCreator.transform);

		// UI_SelectGround sits on the same object as UI_QuickPlay and is fetched from it.
		UI_QuickPlay quick = ctrl.uiQuickPlay = Make<UI_QuickPlay> ("QuickPlay", ui, typeof(UI_SelectGround));
		UI_SelectGround ground = quick.GetComponent<UI_SelectGround> ();
		quick.uiCtrl = ground.uiCtrl = ctrl;
		quick.uiBackground = bg;
		ground.uiQuickPlay = quick;
		ground.uiStoreCreator = storeCreator;
		// Three court icons, Court1 to Court3, all carry the sprite "selected".
		ground.objectChoose = Many (3, i => Icon ("Court" + (i + 1), quick.transform, "selected"));

		UI_Select_Player_Creator select = quick.uiSelectPlayer = Make<UI_Select_Player_Creator> ("SelectPlayerCreator", ui);
		UI_SelectPlayer selectPlayer = select.player = Make<UI_SelectPlayer> ("SelectPlayer", select.transform, typeof(SelectPlayerItemList));
		SelectPlayerItemList opponents = selectPlayer.uiSelectPlayerItemList = selectPlayer.GetComponent<SelectPlayerItemList> ();
		opponents.uiCtrl = ctrl;
		opponents.youTexture = Make<RawImage> ("You", selectPlayer.transform);
		opponents.uiGrid = Make ("Opponents", selectPlayer.transform).transform;
		// The list holds the card prefab's component from "UI/OpponentCard", not a copy placed in
		// the scene.
		opponents.currentItem = Prefab<SelectPlayerItem> ("UI/OpponentCard");

		UI_WorldTour world = ctrl.uiWorldTour = Make<UI_WorldTour> ("WorldTour", ui);
		world.uiCtrl = ctrl;
		world.uiBackground = bg;
		// One creator object serves both quick play and world tour.
		UI_Choose_Player_Creator choose = quick.uiChoosePlayer = world.uiChoosePlayer = Make<UI_Choose_Player_Creator> ("ChoosePlayerCreator", ui);
		// the prefab asset: its list holds the 32 + 32 portraits that Quick Play and the coin toss read
		choose.choosePlayer = Prefab<UI_ChoosePlayer> ("UI/ChoosePlayer");
		UI_Set_Creator setCreator = world.uiChooseSet = Make<UI_Set_Creator> ("SetCreator", world.transform);
		UI_ChooseSet chooseSet = BuildChooseSet (setCreator.transform);
		chooseSet.uiStoreCreator = storeCreator;
		UI_Ranking ranking = BuildRanking (world.transform);
		ranking.uiChooseSet = setCreator;
		UI_TourInfo info = world.uiTourInfo = BuildTourInfo (world.transform);
		info.uiCtrl = ctrl;
		info.uiWorldTour = world;
		info.uibuyCoin = coinOffer;
		// ServeReady is built after TourInfo because it takes info; Setting only needs ctrl.
		ctrl.uiServeReady = BuildServeReady (ui, ctrl, info);
		ctrl.uiSetting = BuildSetting (ui, ctrl);

		// The remaining back-references are set only now because several panels point at each
		// other, for example storeCreator and coinOffer.
		choose.uiWorldTour = world;
		choose.uiSelectPlayer = select;
		select.uiQuickPlay = quick;
		select.uiStoreCreator = setCreator.uiStoreCreator = storeCreator;
		storeCreator.uiSelectPlayer = coinOffer.uiSelectPlayer = select;
		storeCreator.uiSelectGround = coinOffer.uiSelectGround = ground;
		storeCreator.uiChooseSet = coinOffer.uiChooseSet = setCreator;
		storeCreator.uiMainMenu = menu;
		coinOffer.uiStore = storeCreator;
		coinOffer.uiTourInfo = info;
		setCreator.uiWorldTour = world;
		setCreator.uiRanking = ranking;
		// The chained assignments give all of these fields the same object.
		select.uiBuyCoin = storeCreator.uiBuyCoin = setCreator.uiBuyCoin = coinOffer;
		select.uiGameLoading = choose.uiGameLoading = storeCreator.uiGameLoading = setCreator.uiGameLoading = loading;
		select.objectBackground = choose.objectBackground = storeCreator.objectBackground = setCreator.objectBackground = bg.gameObject;
	}

	// Tournament choice: the 14 tournaments are placed in the scene with their index.
	static UI_ChooseSet BuildChooseSet (Transform parent)
	{
		UI_ChooseSet chooseSet = Make<UI_ChooseSet> ("ChooseSet", parent);
		chooseSet.coin = Label ("Coins", chooseSet.transform);
		UI_ChooseSetList list = chooseSet.chooseSetList = Make<UI_ChooseSetList> ("Tournaments", chooseSet.transform);
		list.uiChooseSet = chooseSet;
		list.itemParent = list.transform;
		// Court textures are numbered court0 to court13, from 0, whereas Textures numbers from 1.
		list.ground = Many (14, i => (Texture)Tex ("court" + i));
		// Both sprite arrays keep the order given: grand slam at index 0 and 1000 at index 1.
		list.cup = Sprites ("cup_grand_slam", "cup_1000");
		list.winCup = Sprites ("won_grand_slam", "won_1000");
		// Objects are named Tournament0 to Tournament13 and each index equals the item's position
		// in setItemList. The RawImage on the same object serves as textureGround.
		list.setItemList = Many (14, i => {
			UI_ChooseSetItem item = Make<UI_ChooseSetItem> ("Tournament" + i, list.transform, typeof(RawImage));
			Transform t = item.transform;
			item.index = i;
			item.textureGround = item.GetComponent<RawImage> ();
			item.gameName_Top = Label ("Name", t);
			item.gameName_Down = Label ("Name2", t);
			item.prizeCost = Label ("Fee", t);
			item.textureLeftTopCup = Make<Image> ("Cup", t);
			item.textureChoosed = Icon ("Chosen", t, "chosen").gameObject;
			item.objectLock = Icon ("Lock", t, "lock").gameObject;
			item.objectBtChoose = Icon ("Locked", t, "locked").gameObject;
			return item;
		});
		return chooseSet;
	}

	// World ranking: 32 rows placed in the scene.
	static UI_Ranking BuildRanking (Transform parent)
	{
		UI_Ranking ranking = Make<UI_Ranking> ("Ranking", parent);
		ranking.upDownTexture = Sprites ("up", "same", "down");
		// Rows are named Row1 to Row32. The rank Text sits on the row object itself, with Name,
		// Points and Move as children.
		ranking.rankingItemList = Many (32, i => {
			RankingItem row = Make<RankingItem> ("Row" + (i + 1), ranking.transform, typeof(Text));
			row.Ranking = row.GetComponent<Text> ();
			row.name = Label ("Name", row.transform);
			row.scores = Label ("Points", row.transform);
			row.upDown = Make<Image> ("Move", row.transform);
			return row;
		});
		return ranking;
	}

	static UI_TourInfo BuildTourInfo (Transform parent)
	{
		UI_TourInfo info = Make<UI_TourInfo> ("TourInfo", parent);
		Transform t = info.transform;
		info.guiCup = Make<Image> ("Cup", t);
		info.cupNoWin = Sprites ("cup_grand_slam", "cup_1000");
		info.cupWin = Sprites ("won_grand_slam", "won_1000");
		info.coin = Label ("Coins", t);
		info.prize = Label ("Prize", t);
		info.difficulty = Label ("Rounds", t);
		info.costCoinName = Label ("StateName", t);
		info.costCoin = Label ("State", t);
		info.coinObj = Icon ("FeeCoin", t, "coin").gameObject;
		info.objectAI = Make<Image> ("OpponentPhoto", t);
		info.AIname = Label ("Opponent", t);
		info.rank = Label ("OpponentRank", t);
		// The four sliders print their values in PrintScreen as, for example, "[0.5]".
		info.forehand = Make<Slider> ("Forehand", t);
		info.backhand = Make<Slider> ("Backhand", t);
		info.service = Make<Slider> ("Service", t);
		info.speed = Make<Slider> ("Speed", t);
		// the draw: columns of bracket lines and the ball that marks the player's way
		UI_ProcessShow draw = info.uiProcessShow = Make<UI_ProcessShow> ("Draw", t);
		draw.firstHorizontal = Icon ("FirstHorizontal", draw.transform, "line_black").gameObject;
		draw.firstVertical = Icon ("FirstVertical", draw.transform, "line_black").gameObject;
		// Each bracket column is an object with two Line images as its children.
		Func<string, UI_TourInfoChangeTexture> lines = name => {
			UI_TourInfoChangeTexture column = Make<UI_TourInfoChangeTexture> (name, draw.transform);
			Many (2, i => Make<Image> ("Line", column.transform));
			return column;
		};
		// Six columns are named Round0 to Round5, and five columns are named Join0 to Join4.
		draw.objectHorizontalBlack = Many (6, i => lines ("Round" + i));
		draw.objectverticalBlack = Many (5, i => lines ("Join" + i));
		draw.objectTennis = Icon ("Ball", draw.transform, "tennis_ball").gameObject;
		draw.transformTennis = draw.objectTennis.transform;
		// The field names are kept as they stand; the second sprite is named "line_yellow".
		draw.line_black = new Sprite { name = "line_black" };
		draw.line_yello = new Sprite { name = "line_yellow" };
		return info;
	}

	// Coin toss before a world-tour match.
	static UI_ServeReady BuildServeReady (Transform parent, UI_Control ctrl, UI_TourInfo info)
	{
		UI_ServeReady serve = Make<UI_ServeReady> ("ServeReady", parent);
		Transform t = serve.transform;
		serve.uiCtrl = ctrl;
		serve.uiTourInfo = info;
		serve.TexturePlayer = Make<RawImage> ("You", t);
		serve.TextureAI = Make<RawImage> ("Opponent", t);
		serve.playerName = Label ("OpponentName", t);
		serve.toss_btn = Label ("Toss", t, "Toss").gameObject;
		serve.objectServe = Icon ("Serves", t, "serve").gameObject;
		// The toss coin is an icon with CoinRotate. serve.coin is that same object.
		CoinRotate coin = serve.coinRotate = Icon ("TossCoin", t, "coin").gameObject.AddComponent<CoinRotate> ();
		serve.coin = coin.gameObject;
		coin.uiCtrl = ctrl;
		coin.uiServeReady = serve;
		coin.objectServe = serve.objectServe;
		// The two serve positions are empty transforms under ServeReady.
		coin.servePositionYou = Make ("ServeYou", t).transform;
		coin.servePositionNot = Make ("ServeOpponent", t).transform;
		return serve;
	}

	static UI_Setting BuildSetting (Transform parent, UI_Control ctrl)
	{
		UI_Setting setting = Make<UI_Setting> ("Setting", parent);
		setting.uiCtrl = ctrl;
		UI_ChooseSetObject options = setting.uiChooseSetObject = Make<UI_ChooseSetObject> ("Options", setting.transform);
		Transform t = options.transform;
		// Each pair holds the "On" label at index 0 and the "Off" label at index 1, with texts
		// such as "Music: on".
		Func<string, GameObject[]> onOff = name => new GameObject[] {
			Label (name + "On", t, name + ": on").gameObject,
			Label (name + "Off", t, name + ": off").gameObject
		};
		options.music_on_off = onOff ("Music");
		options.sound_on_off = onOff ("Sound");
		options.break_on_off = onOff ("TieBreak");
		// Both toggle arrays keep this order: Start4-4 and then Start0-0, BestOf3 and then
		// BestOf5.
		options.NumberOfGamesToggles = new Toggle[] { Make<Toggle> ("Start4-4", t), Make<Toggle> ("Start0-0", t) };
		options.sets = new Toggle[] { Make<Toggle> ("BestOf3", t), Make<Toggle> ("BestOf5", t) };
		UI_WithdrawData reset = setting.uiWithdata = Label ("ResetData", setting.transform, "Reset the world tour data?").gameObject.AddComponent<UI_WithdrawData> ();
		reset.uiSetting = setting;
		reset.uiCtrl = ctrl;
		return setting;
	}

	// The Store panel (a scene child of StoreCreator, and the prefab UI/UI_Store).
	static UI_Store BuildStore (Transform parent)
	{
		UI_Store store = Make<UI_Store> ("UI_Store", parent);
		Transform t = store.transform;
		store.guiTextSumCoin = Label ("Coins", t);
		store.vedioGetCoin = Label ("VideoCoins", t);
		// The four tabs are named Rackets, Clothes, Caps and Scarves and all use the sprite
		// "tab_selected". Because Print skips disabled images, only the rackets tab shows its
		// picture.
		store.selectArr = Many (4, i => Icon (new[] { "Rackets", "Clothes", "Caps", "Scarves" } [i], t, "tab_selected"));
		for (int i = 1; i < 4; i++) {
			store.selectArr [i].enabled = false;	// the Store opens on rackets
		}
		// Camera_model and its Camera share one object, and the two preview models are its
		// children.
		Camera_model models = store.cameraModel = Make<Camera_model> ("Models", t, typeof(Camera));
		// The order of the part names matters: Parts reads the children in order, so body_limb
		// holds 11 renderers for the man and 7 for the girl in exactly this order.
		models.modelMan = Model<model_man> ("Man", models.transform, "ArmsLegs", "Clothes", "Sleeve", "Neck", "Face", "Cap", "Scarf", "Hair1", "Hair2", "Hair3", "Racket");
		models.modelGirl = Model<model_girl> ("Girl", models.transform, "ArmsLegs", "Clothes", "Hair", "Cap", "Scarf", "Face", "Racket");
		models.modelMan.body_limb = Parts (models.modelMan);
		models.modelGirl.body_limb = Parts (models.modelGirl);
		models.objectMan = models.modelMan.gameObject;
		models.objectGirl = models.modelGirl.gameObject;
		// The GridLayoutGroup on Items serves as the parent grid for the store items.
		StoreItemList items = store.storeItemList = Make<StoreItemList> ("Items", t, typeof(GridLayoutGroup));
		items.Itemparent = items.GetComponent<GridLayoutGroup> ();
		items.uiStore = store;
		items.modelMan = models.modelMan;
		items.modelGirl = models.modelGirl;
		items.tempStoreItem = Prefab<StoreItem> ("UI/StoreItem");
		// Textures numbers from 1, so this gives racket1 to racket7.
		items.racketTexture = Textures ("racket", 7);
		items.capTexture = Textures ("cap", 7);
		items.scarfTexture = Textures ("scarf", 7);
		items.manClothesTexture = Textures ("man_clothes", 6);
		items.girlClothesTexture = Textures ("girl_clothes", 5);
		// The store and its item list share a single buy window.
		ForBuyGoodWindow buy = store.forBuyGoodWindow = items.forBuyGoodWindow = Make<ForBuyGoodWindow> ("BuyWindow", t);
		buy.storeItemList = items;
		buy.textCost = Label ("Cost", buy.transform);
		buy.objectRacket = Make ("Racket", buy.transform, typeof(RawImage));
		buy.objectManClothes = Make ("ManClothes", buy.transform, typeof(RawImage));
		buy.objectGirlClothes = Make ("GirlClothes", buy.transform, typeof(RawImage));
		buy.objectCap = Make ("Cap", buy.transform, typeof(RawImage));
		buy.objectScarf = Make ("Scarf", buy.transform, typeof(RawImage));
		return store;
	}

	// A preview model: one renderer per body part (the order of body_limb) and a walk clip.
	static T Model<T> (string name, Transform parent, params string[] parts) where T : Component
	{
		T model = Make<T> (name, parent, typeof(Animation));
		// The walk clip lasts one second.
		model.animation.AddClip ("walk", 1);
		foreach (string part in parts) {
			Make (part, model.transform, typeof(MeshRenderer));
		}
		return model;
	}

	static Renderer[] Parts (Component model)
	{
		// Only the part objects from Model are children here, and each has a MeshRenderer, so
		// every entry has a renderer.
		return Many (model.transform.childCount, i => model.transform.GetChild (i).GetComponent<Renderer> ());
	}

	static GameObject BuildStoreItem ()
	{
		StoreItem item = Make<StoreItem> ("StoreItem", null);
		Transform t = item.transform;
		// The five pictures are created in this order, and indexes 0 to 4 are assigned to the
		// matching fields below.
		RawImage[] pictures = Many (5, i => Make<RawImage> (new[] { "Racket", "ManClothes", "GirlClothes", "Cap", "Scarf" } [i], t));
		item.objectRacket = pictures [0];
		item.objectClothes_man = pictures [1];
		item.objectClothes_girl = pictures [2];
		item.objectCap = pictures [3];
		item.objectScarf = pictures [4];
		item.textCost = Label ("Price", t);
		item.imageAddForce = Icon ("Bonus", t, "bonus");
		item.textAddForce = Label ("BonusText", t);
		item.objectChoosed = Icon ("Chosen", t, "chosen").gameObject;
		// BuyButton holds the Buy and Equip labels. Equipped sits beside it as a child of the
		// item.
		item.objectBuyButton = Make ("BuyButton", t);
		item.buy = Label ("Buy", item.objectBuyButton.transform, "Buy").gameObject;
		item.equip = Label ("Equip", item.objectBuyButton.transform, "Equip").gameObject;
		item.equiped = Label ("Equipped", t, "Equipped").gameObject;
		return item.gameObject;
	}

	// Own player choice: 32 characters per gender.
	static GameObject BuildChoosePlayer ()
	{
		UI_ChoosePlayer panel = Make<UI_ChoosePlayer> ("ChoosePlayer", null);
		UI_ChoosePlayerList list = panel.uiChoosePlayerList = Make<UI_ChoosePlayerList> ("Players", panel.transform);
		list.itemParent = list.transform;
		// Faces load from the two face directories with the numbers 1 to 32 appended.
		list.manTexture = Many (32, i => Resources.Load (Store.manFaceDir + (i + 1)) as Texture);
		list.girlTexture = Many (32, i => Resources.Load (Store.girlFaceDir + (i + 1)) as Texture);
		list.setItemTemp = Prefab<UI_ChoosePlayerItem> ("UI/PlayerCard");
		return panel.gameObject;
	}

	static GameObject BuildPlayerCard ()
	{
		UI_ChoosePlayerItem card = Make<UI_ChoosePlayerItem> ("PlayerCard", null, typeof(RawImage), typeof(ChoosePlayerItem));
		card.AIPhoto = card.GetComponent<RawImage> ();
		card.playerName = Label ("Name", card.transform);
		card.textureChoosed = Icon ("Chosen", card.transform, "chosen");
		return card.gameObject;
	}

	static GameObject BuildOpponentCard ()
	{
		SelectPlayerItem card = Make<SelectPlayerItem> ("OpponentCard", null, typeof(RawImage));
		card.playerPicture = card.GetComponent<RawImage> ();
		card.playerName = Label ("Name", card.transform);
		return card.gameObject;
	}

	// In-app coin packs (legacy GUI buttons); opened in the match when Save & Quit lacks coins.
	static GameObject BuildBuyCoin ()
	{
		UI_buyCoin shop = Make<UI_buyCoin> ("UI_BuyCoin", null);
		Transform t = shop.transform;
		shop.SumCoin = Make<GUIText> ("SumCoin", t);
		// Packs are named Pack1 to Pack6. moneys and coins are built afterwards as children of
		// these buttons, so btBuys must be filled first.
		shop.btBuys = Many (6, i => LegacyButton ("Pack" + (i + 1), t));
		shop.moneys = Many (6, i => Make<GUIText> ("Price", shop.btBuys [i].transform));
		shop.coins = Many (6, i => Make<GUIText> ("Coins", shop.btBuys [i].transform));
		// The AdFrees array is empty.
		shop.AdFrees = new GUITexture[0];
		shop.btBack = LegacyButton ("BuyCoinBack", t);
		shop.btMovie = LegacyButton ("Movie", t);
		// The Movie button is reused for three fields: its object, its GUITexture, and the button
		// itself above.
		shop.ObjectButton = shop.btMovie.gameObject;
		shop.guiMovie = shop.btMovie.guiTexture;
		shop.MovieTextures = new Texture[] { Tex ("movie") };
		return shop.gameObject;
	}

	static GameObject BuildMenuAudio ()
	{
		AudioControllerUI audio = Make<AudioControllerUI> ("AudioControllerUI", null);
		// Only the menu music loops.
		audio.audioMenu = Make<AudioSource> ("MenuMusic", audio.transform);
		audio.audioMenu.loop = true;
		audio.audioButtonPress = Make<AudioSource> ("ButtonPress", audio.transform);
		audio.audioBackButton = Make<AudioSource> ("BackButton", audio.transform);
		audio.audioCoin = Make<AudioSource> ("Coin", audio.transform);
		audio.audioBuyProps = Make<AudioSource> ("BuyProps", audio.transform);
		return audio.gameObject;
	}

	// ---- small shapes ----

	static Text Label (string name, Transform parent, string text = "")
	{
		// The text defaults to empty, so PrintScreen shows the label as "".
		Text label = Make<Text> (name, parent);
		label.text = text;
		return label;
	}

	static Image Icon (string name, Transform parent, string sprite)
	{
		Image icon = Make<Image> (name, parent);
		// The sprite has only a name, which PrintScreen prints as <name>.
		icon.sprite = new Sprite { name = sprite };
		return icon;
	}

	static MyButton LegacyButton (string name, Transform parent)
	{
		MyButton button = Make<MyButton> (name, parent, typeof(GUITexture));
		// The texture is named after the button, so PrintScreen shows the button as <name>.
		button.guiTexture.texture = Tex (name);
		return button;
	}

	static Texture2D Tex (string name)
	{
		return new Texture2D (1, 1) { name = name };
	}

	static Texture[] Textures (string name, int count)
	{
		return Many (count, i => (Texture)Tex (name + (i + 1)));
	}

	static Sprite[] Sprites (params string[] names)
	{
		return Many (names.Length, i => new Sprite { name = names [i] });
	}

	static T Prefab<T> (string path) where T : Component
	{
		// The resource must be a GameObject or the cast throws. The component comes from the
		// loaded prefab itself; nothing is instantiated.
		return ((GameObject)Resources.Load (path)).GetComponent<T> ();
	}

	static T[] Many<T> (int count, Func<int, T> make)
	{
		// make runs for indexes 0 to count-1 in order, so objects it creates are added as children
		// in that order. A count of 0 gives an empty array.
		T[] items = new T[count];
		for (int i = 0; i < count; i++) {
			items [i] = make (i);
		}
		return items;
	}
}

// A uGUI Button's On Click entry as a scene holds it: the button calls a public method of another object, active or not.
public class SceneButton : MonoBehaviour
{
	public Component target;
	public string method;

	public void OnClick ()
	{
		// GetMethod finds the public method by its name, and Invoke passes no arguments, so the
		// method must take none.
		target.GetType ().GetMethod (method).Invoke (target, null);
	}
}
