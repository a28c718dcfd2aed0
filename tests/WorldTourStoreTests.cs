using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The world tour (tournament choice, ranking, tour info and coin toss, continuing a tour), the Store and the coins,
// driven from the menu as a user drives them.
public class WorldTourStoreTests : GameTest
{
	// Runs input lines as a user types them; each click must find its object on the screen.
	// The text of a panel's child, as the screen shows it (uGUI Text, or legacy GUIText).
	static string TextOf (string panel, string child)
	{
		Transform t = Host.FindActive (panel).transform.Find (child);
		Text text = t.GetComponent<Text> ();
		// A panel without uGUI Text falls back to GUIText. A child with neither throws here.
		return text != null ? text.text : t.GetComponent<GUIText> ().text;
	}

	static bool Shown (string name)
	{
		return Host.FindActive (name) != null;
	}

	// The first of these Store items that the character does not own yet (a character owns its own outfit).
	static int NotOwned (int[] equip, params int[] items)
	{
		// If every listed item is owned, Array.Find returns 0, the int default, which may not be
		// among the items.
		return System.Array.Find (items, i => equip [i] < 0);
	}

	static string Item (int index)
	{
		// Clone names count from 1, while item indices count from 0.
		return "StoreItem(Clone)#" + (index + 1);
	}

	// The tournament's "chosen" mark.
	static bool Chosen (int tournament)
	{
		return Host.FindActive ("Tournament" + tournament).transform.Find ("Chosen").gameObject.activeSelf;
	}

	// World Tour on the first visit: choose the fifth character, then the tournament list.
	static void ToTheTournaments (params string[] chooseGender)
	{
		Host.Start ();
		Run ("click MainMenu OnClick_WorldTour", "wait 1", "click PlayerCard(Clone)#5 OnClick_btn");
		Run (chooseGender);
		Run ("click ChoosePlayer(Clone) OnClick_Next", "wait 1");
		Assert.True (Shown ("ChooseSet"));
	}

	// Toss, then the match after the coin has shown who serves (about 3 s, then Loading).
	static void TossToTheMatch ()
	{
		Run ("click ServeReady OnClick_Reay");
		// The loop steps frames until the match scene loads, up to 8 s of game time. It then gives
		// the scene another 0.5 s to start.
		for (float t = 0; t < 8 && EngineHost.CurrentScene != "hardcourt"; t += Host.FrameTime) {
			Host.Frame ();
		}
		Run ("wait 0.5");
		Assert.Equal ("hardcourt", EngineHost.CurrentScene);
	}

	// The app closes (Unity writes PlayerPrefs on quit) and starts again: nothing kept in memory.
	static void Restart ()
	{
		// Saving comes before ReloadPrefs, so the reload reads what was written.
		PlayerPrefs.Save ();
		EngineHost.ReloadPrefs ();
		// These statics outlive scene loads. They are set here by hand so the previous run's mode,
		// match counters and draw do not leak into the new start.
		UI_Control.loadMainFirstUI = UI_Control.loadFirstUI.FIRST_UI_MAIN_MENU;
		GameRule.WT1000CurrentMatch = 0;
		GameRule.GSCurrentMatch = -1;
		GameRule.currentGameMode = GameRule.GameMode.QUICK_PLAYER;
		UI_TourInfo.playerVsAI = new int[16, 2];
		EngineHost.LoadScene ("main_start_UI");
		Host.Frame ();
	}

	[Fact]
	public void TappingATournamentSelectsItAndNextPlaysTheOneTapped ()
	{
		GameData.saveHasTrainning (true);
		GameData.savePlayerSumCoin (700000);	// enough for the Australian Open's 607,000
		ToTheTournaments ();
		Assert.True (Chosen (0));

		// Tapping a tournament moves the mark off the one chosen before.
		Run ("click Tournament3 OnChooseClick");
		Assert.False (Chosen (0));
		Assert.True (Chosen (3));
		// the arrows: Left starts the list's move (nothing in the code reads it), Right is empty; the choice stays
		Run ("click ChooseSet OnClick_Btn_Left", "click ChooseSet OnClick_Btn_Rigth");
		Assert.True (Chosen (3));
		Run ("click ChooseSet OnClick_Next", "wait 1");
		Assert.Equal (3, GameData.readWorldTourMode ());
		Assert.Equal (GameRule.GameMode.WT_1000, GameRule.currentGameMode);
		// Tournament 3 is a Masters 1000, so its info shows that tour's rounds, prize and fee.
		Assert.Equal ("4 Games", TextOf ("TourInfo", "Rounds"));
		Assert.Equal ("1,920,000", TextOf ("TourInfo", "Prize"));
		Assert.Equal ("160,000", TextOf ("TourInfo", "State"));

		// back, the Australian Open (a Grand Slam): its tour info, and its match
		Run ("click TourInfo OnClick_Back", "wait 1", "click Tournament2 OnChooseClick", "click ChooseSet OnClick_Next", "wait 1");
		Assert.Equal (2, GameData.readWorldTourMode ());
		Assert.Equal (GameRule.GameMode.GRAND_SLIM, GameRule.currentGameMode);
		Assert.Equal ("5 Games", TextOf ("TourInfo", "Rounds"));
		Assert.Equal ("9,720,000", TextOf ("TourInfo", "Prize"));
		Assert.Equal ("607,000", TextOf ("TourInfo", "State"));
		Assert.Equal ("Round0", Host.FindActive ("Ball").transform.parent.parent.name);	// the draw's ball, in the first column
		Run ("click TourInfo OnClickPlay", "wait 1");
		// Play takes the fee: 700,000 - 607,000 leaves 93,000.
		Assert.Equal (700000 - 607000, GameData.readPlayerSumCoin ());
		TossToTheMatch ();
		Assert.Equal (GameRule.GameMode.GRAND_SLIM, GameRule.currentGameMode);
		// 0 is the first match of the Grand Slam.
		Assert.Equal (0, GameRule.GSCurrentMatch);
		Assert.Empty (EngineHost.Errors);
	}

	[Fact]
	public void TheCupButtonShowsThe32PlayersInRankingOrderWithYourRowAndArrowsAgainstTheRankingBeforeTheTour ()
	{
		ToTheTournaments ();
		int me = GameData.readChooseWhichPlayer ();
		// enter a tour (the ranking before it is kept), come back, and earn points as a won match gives them
		Run ("click ChooseSet OnClick_Next", "wait 1", "click TourInfo OnClickPlay", "wait 1",
			"click ServeReady OnClick_Back", "wait 1", "click TourInfo OnClick_Back", "wait 1");
		// The ranking saved on entering the tour is the one the arrows compare against.
		int[] before = GameData.readScoresRankingBefore ();
		// Adding 10,000 points lifts the player to the top; Row1 below must be "You".
		GameData.AICurrentScores [me] += 10000;
		GameData.saveAICurrentScores ();

		Run ("click ChooseSet OnClick_Cup", "wait 1");
		Assert.False (Shown ("ChooseSet"));
		// Starting last at int.MaxValue lets the first row pass the descending check.
		int you = 0, last = int.MaxValue;
		for (int rank = 1; rank <= 32; rank++) {
			int id = GameData.worldRanking [rank - 1];
			Transform row = Host.FindActive ("Row" + rank).transform;
			Assert.Equal (rank.ToString (), row.GetComponent<Text> ().text);
			int points = int.Parse (row.Find ("Points").GetComponent<Text> ().text);
			Assert.True (points <= last);
			last = points;
			string name = row.Find ("Name").GetComponent<Text> ().text;
			Assert.Equal (id == me ? "You" : AIPlayerInfo.AI_Man_Name [id], name);
			you += name == "You" ? 1 : 0;
			// A larger rank number before means a lower place, so the arrow points up.
			string arrow = before [id] > rank ? "up" : before [id] == rank ? "same" : "down";
			Assert.Equal (arrow, row.Find ("Move").GetComponent<Image> ().sprite.name);
		}
		Assert.Equal (1, you);
		Assert.Equal ("You", TextOf ("Row1", "Name"));
		Assert.Equal (before [me] > 1 ? "up" : "same", Host.FindActive ("Row1").transform.Find ("Move").GetComponent<Image> ().sprite.name);

		Run ("click Ranking OnClick_bcak", "wait 1");
		Assert.False (Shown ("Ranking"));
		Assert.True (Shown ("ChooseSet"));
		Assert.Empty (EngineHost.Errors);
	}

	[Fact]
	public void TourInfoShowsTheDrawAndFeePlayPaysItOrOffersTheVideoAndTheCoinTossStartsTheMatch ()
	{
		GameData.saveHasTrainning (true);
		GameData.savePlayerSumCoin (240000);	// less than Indian Wells' entry fee of 250,000
		ToTheTournaments ();
		int me = GameData.readChooseWhichPlayer ();
		Run ("click ChooseSet OnClick_Next", "wait 1");
		// Row 0 of the draw is the player's first-round match.
		int opponent = UI_TourInfo.playerVsAI [0, 1];
		Assert.Equal (me, UI_TourInfo.playerVsAI [0, 0]);
		Assert.InRange (GameData.scoresRanking [opponent], 23, 31);
		Assert.Equal (AIPlayerInfo.AI_Man_Name [opponent], TextOf ("TourInfo", "Opponent"));
		Assert.Equal ("Rank:" + GameData.scoresRanking [opponent], TextOf ("TourInfo", "OpponentRank"));
		// The sliders show the percent stats divided by 100, so they run from 0 to 1.
		Assert.Equal (AIPlayerInfo.AI_Man_Forehand [opponent] / 100f, Host.FindActive ("Forehand").GetComponent<Slider> ().value);
		Assert.Equal (AIPlayerInfo.AI_Man_Speed [opponent] / 100f, Host.FindActive ("Speed").GetComponent<Slider> ().value);
		Assert.Equal ("3,000,000", TextOf ("TourInfo", "Prize"));
		Assert.Equal ("250,000", TextOf ("TourInfo", "State"));
		Assert.Equal ("240,000", TextOf ("TourInfo", "Coins"));
		Assert.Equal ("line_yellow", Host.FindActive ("Round1").transform.GetChild (0).GetComponent<Image> ().sprite.name);	// the draw: round 1
		Assert.Equal ("line_black", Host.FindActive ("Round2").transform.GetChild (0).GetComponent<Image> ().sprite.name);

		// too few coins: the video offer; No leaves everything as it was
		Run ("click TourInfo OnClickPlay");
		Assert.True (Shown ("CoinOffer"));
		Assert.True (Shown ("TourInfo"));
		Run ("click CoinOffer OnClickNo");
		Assert.False (Shown ("CoinOffer"));
		Assert.Equal (240000, GameData.readPlayerSumCoin ());
		Run ("click TourInfo OnClickPlay", "click CoinOffer OnClickYes");
		Assert.Equal ("255,000", TextOf ("TourInfo", "Coins"));

		// Play pays the fee; Back from the toss keeps it paid
		Run ("click TourInfo OnClickPlay", "wait 1");
		// Paying leaves 255,000 - 250,000 = 5,000.
		Assert.Equal (5000, GameData.readPlayerSumCoin ());
		Assert.False (Shown ("TourInfo"));
		Assert.Equal (AIPlayerInfo.AI_Man_Name [opponent], TextOf ("ServeReady", "OpponentName"));
		Assert.Equal (Store.manFaceDir + (opponent + 1), Host.FindActive ("ServeReady").transform.Find ("Opponent").GetComponent<RawImage> ().texture.name);
		Run ("click ServeReady OnClick_Back", "wait 1");
		// Once the fee is paid, the State field shows the round instead of the fee.
		Assert.Equal ("First-Round", TextOf ("TourInfo", "State"));
		Run ("click TourInfo OnClickPlay", "wait 1");
		// Play again from the same round takes no second fee.
		Assert.Equal (5000, GameData.readPlayerSumCoin ());

		// the toss: the coin spins and lands, the serve marker goes to whoever serves first, then the match
		Run ("click ServeReady OnClick_Reay", "wait 2");
		Transform serve = Host.FindActive ("Serves").transform;
		string server = GameData.readFirstServePlayer () ? "ServeYou" : "ServeOpponent";
		Assert.Equal (Host.FindActive ("ServeReady").transform.Find (server).localPosition, serve.localPosition);
		Run ("wait 3");
		Assert.Equal ("hardcourt", EngineHost.CurrentScene);
		Assert.Equal (GameRule.GameMode.WT_1000, GameRule.currentGameMode);
		// -1 means nothing saved: 0 is a round kept by Back, and 1 is a match kept by Save & Quit.
		Assert.Equal (-1, GameData.readWorldTourSaveState (0));
		Assert.True (Shown (GameData.readFirstServePlayer () ? "serveMarkPlayer" : "serveMarkAI"));	// the match's first server
		Assert.Empty (EngineHost.Errors);
	}

	// The different players in the draw's first rows.
	static int Entrants (int rows)
	{
		// The set counts each id once, so any player drawn twice lowers the total.
		System.Collections.Generic.HashSet<int> ids = new System.Collections.Generic.HashSet<int> ();
		for (int i = 0; i < rows; i++) {
			ids.Add (UI_TourInfo.playerVsAI [i, 0]);
			ids.Add (UI_TourInfo.playerVsAI [i, 1]);
		}
		return ids.Count;
	}

	// Players 30 and 31 end the pool the first round's draw takes from.
	[Fact]
	public void TheFirstRoundDrawHoldsEachPlayerOnceAlsoWhenYouArePlayer30 ()
	{
		Host.Start ();
		Run ("click MainMenu OnClick_WorldTour", "wait 1");
		// AI_rand gives the card order of player ids. IndexOf is 0-based and the card names are
		// 1-based.
		Run ("click PlayerCard(Clone)#" + (System.Array.IndexOf (UI_ChoosePlayerList.AI_rand, 30) + 1) + " OnClick_btn", "click ChoosePlayer(Clone) OnClick_Next", "wait 1");
		Assert.Equal (30, GameData.readChooseWhichPlayer ());
		Run ("click Tournament2 OnChooseClick", "click ChooseSet OnClick_Next", "wait 1");
		Assert.Equal (32, Entrants (16));	// a Grand Slam: all 32
		// Repeating the draw 15 times makes it likely that a second copy of the player would
		// appear.
		for (int i = 0; i < 15; i++) {	// a Masters 1000 draws 14 of the other 30, so a second you would come in one draw of two
			Run ("click TourInfo OnClick_Back", "wait 1", "click Tournament3 OnChooseClick", "click ChooseSet OnClick_Next", "wait 1");
			Assert.Equal (16, Entrants (8));
		}
		Assert.Empty (EngineHost.Errors);
	}

	[Fact]
	public void BackSavesTheTourSoALaterStartContinuesAtTheNextRoundAndAMatchSavedMidwayResumes ()
	{
		GameData.saveHasTrainning (true);
		ToTheTournaments ();
		Run ("click ChooseSet OnClick_Next", "wait 1", "click TourInfo OnClickPlay", "wait 1");
		TossToTheMatch ();
		int coins = GameData.readPlayerSumCoin ();

		// the player wins the first round (as GameRule counts it), and taps Next on the match-over panel
		GameRule.lastWinner = GameRule.failPlayer.PLAYER;
		GameRule.WT1000CurrentMatch = 2;
		GameRule.shouldShowGameOver = false;
		GameOver_UI.currentGameOverMode = GameOver_UI.ShowGameOverMode.GAME_OVER;
		UI_Playing_Controller.instance.ShowGameOver ();
		Run ("click GameFinish OnClick_Next_Match", "wait 2");
		Assert.Equal ("main_start_UI", EngineHost.CurrentScene);
		Assert.Equal ("Quarter-Final", TextOf ("TourInfo", "State"));
		Assert.Equal ("line_yellow", Host.FindActive ("Round2").transform.GetChild (0).GetComponent<Image> ().sprite.name);	// the draw: on to round 2
		int opponent = UI_TourInfo.playerVsAI [0, 1];
		string name = TextOf ("TourInfo", "Opponent");

		// Back saves the round and the draw; a later start continues there, without a new fee
		Run ("click TourInfo OnClick_Back", "wait 1");
		// Back saves state 0, the round, together with the match counter 2.
		Assert.Equal (0, GameData.readWorldTourSaveState (0));
		Assert.Equal (2, GameData.readWorldTourSaveCurrentMatchNumber (0));
		Restart ();
		Run ("click MainMenu OnClick_WorldTour", "wait 1", "click ChooseSet OnClick_Next", "wait 1");
		Assert.Equal ("Quarter-Final", TextOf ("TourInfo", "State"));
		Assert.Equal (opponent, UI_TourInfo.playerVsAI [0, 1]);
		Assert.Equal (name, TextOf ("TourInfo", "Opponent"));
		Run ("click TourInfo OnClickPlay", "wait 1");
		// Continuing a saved tour takes no new fee.
		Assert.Equal (coins, GameData.readPlayerSumCoin ());
		TossToTheMatch ();
		Assert.Equal (2, GameRule.WT1000CurrentMatch);

		// pause, Save & Quit (3000 coins): the match is kept; a later start goes straight back into it
		Run ("click Playing_UI OnClick_Pause", "wait 1", "click GamePause SaveAndQuit", "wait 3");
		Assert.Equal ("main_start_UI", EngineHost.CurrentScene);
		Assert.Equal (1, GameData.readWorldTourSaveState (0));
		// Save & Quit takes saveCostCoin from the coins.
		Assert.Equal (coins - GameRule.saveCostCoin, GameData.readPlayerSumCoin ());
		// The server is read before the restart, to compare with the resumed match.
		GameRule.servePlayer server = GameData.readWorldTourSaveAIPlayerServer (0) > 0 ? GameRule.servePlayer.PLAYER : GameRule.servePlayer.AI_PLAYER;
		Restart ();
		Run ("click MainMenu OnClick_WorldTour", "wait 1", "click ChooseSet OnClick_Next", "wait 1", "click TourInfo OnClickPlay");
		// A match saved midway goes straight back in, skipping the coin toss.
		Assert.False (Shown ("ServeReady"));
		Run ("wait 2");
		Assert.Equal ("hardcourt", EngineHost.CurrentScene);
		Assert.Equal (2, GameRule.WT1000CurrentMatch);
		Assert.Equal (GameRule.GameMode.WT_1000, GameRule.currentGameMode);
		Assert.Equal (server, GameRule.serve_player);
		Assert.Equal (-1, GameData.readWorldTourSaveState (0));	// the saved match has been taken up
		Assert.Empty (EngineHost.Errors);
	}

	[Fact]
	public void TheStoreTriesOnBuysWithCoinsAndEquipsAndThePlayerWearsTheEquippedRacketInTheMatch ()
	{
		GameData.saveHasTrainning (true);
		ToTheTournaments ();
		Run ("click ChooseSet OnClick_store", "wait 1");
		// This copy is taken before any try-on or purchase, for the check that trying on saves
		// nothing.
		int[] outfit = (int[])GameData.readBoyPlayerCurrentDress ().Clone ();
		model_man man = Host.FindActive ("Man").GetComponent<model_man> ();
		// Limb 10 is the man's racket; the girl's racket is limb 6.
		Renderer racket = man.body_limb [10];
		Assert.False (Shown ("Girl"));
		Assert.Equal (Store.racket [outfit [10]], racket.material.mainTexture.name);
		Assert.Equal (Store.clothes [outfit [1]], man.body_limb [1].material.mainTexture.name);
		Assert.True (man.animation.IsPlaying ("walk"));

		// try on: the model wears the tapped racket, nothing is saved
		int[] rackets = GameData.readManRacketEquip ();
		// A negative entry means the racket is not owned. Buying one leaves 100,000 of the
		// starting 500,000.
		int index = NotOwned (rackets, 2, 1);	// 400,000 each
		string item = Item (index);
		Run ("click " + item + " OnClick_Choose");
		Assert.Equal (Store.racket [index], racket.material.mainTexture.name);
		Assert.Equal (outfit, GameData.readBoyPlayerCurrentDress ());

		// buy through the confirm window, then equip
		Run ("click " + item + " OnClick_Buy");
		Assert.Equal ("Prize: 400,000", TextOf ("BuyWindow", "Cost"));
		Run ("click BuyWindow OnClick_Yes");
		Assert.False (Shown ("BuyWindow"));
		Assert.Equal (100000, GameData.readPlayerSumCoin ());
		Assert.Equal ("100,000", TextOf ("UI_Store", "Coins"));
		Assert.Equal (1, rackets [index]);
		Assert.Equal ("Equip", TextOf (item, "BuyButton/Equip"));
		// On an owned item, a second Buy equips it.
		Run ("click " + item + " OnClick_Buy");
		Assert.Equal (index, GameData.readBoyPlayerCurrentDress () [10]);
		Assert.True (Host.FindActive (item).transform.Find ("Equipped").gameObject.activeSelf);

		// too few coins for a dearer racket: the video offer instead of the confirm window
		Run ("click " + Item (NotOwned (rackets, 6, 5)) + " OnClick_Buy");
		Assert.True (Shown ("CoinOffer"));
		Assert.False (Shown ("BuyWindow"));
		Run ("click CoinOffer OnClickNo");

		// another tab: the clothes tried on change the model's clothes
		Run ("click UI_Store OnClick_Cloth true");
		Assert.True (Host.FindActive ("UI_Store").transform.Find ("Clothes").GetComponent<Image> ().enabled);
		Assert.False (Host.FindActive ("UI_Store").transform.Find ("Rackets").GetComponent<Image> ().enabled);
		// Item(5) is the sixth card and Item(6) would be the seventh.
		Assert.True (Shown (Item (5)) && !Shown (Item (6)));	// six clothes
		Run ("click " + Item (3) + " OnClick_Choose");
		// Store items map to clothes textures through AI_Man_Picture_to_clothes.
		Assert.Equal (Store.clothes [Store.AI_Man_Picture_to_clothes [3]], man.body_limb [1].material.mainTexture.name);

		// a match (Quick Play, no entry fee): the player holds the equipped racket
		Run ("click UI_Store OnClick_Back", "wait 1", "click ChooseSet OnClick_back", "wait 1", "click MainMenu OnClick_QuickPlay", "wait 1",
			"click SelectPlayer onClick_Next", "wait 1", "click QuickPlay OnClick_Play", "wait 2");
		Assert.Equal ("hardcourt", EngineHost.CurrentScene);
		Assert.Equal (Store.racket [index], GameObject.FindWithTag ("Man_Racket").renderer.sharedMaterial.mainTexture.name);
		Assert.Empty (EngineHost.Errors);
	}

	[Fact]
	public void VideosAddCoinsThroughTheAdStandInAndCoinPacksAddCoinsOnlyWhenTheBillingAnswersPaid ()
	{
		GameData.saveHasTrainning (true);
		// The amounts work out as 236,700 + 300 = 237,000, then + 15,000 = 252,000, then minus the
		// 250,000 fee = 2,000.
		GameData.savePlayerSumCoin (236700);
		ToTheTournaments ("click ChoosePlayer(Clone) OnClick_Female");
		Run ("click ChooseSet OnClick_store", "wait 1");
		// the girl model, dressed as the saved outfit, walking
		Assert.False (Shown ("Man"));
		model_girl girl = Host.FindActive ("Girl").GetComponent<model_girl> ();
		Assert.Equal (Store.racket [GameData.readGirlPlayerCurrentDress () [6]], girl.body_limb [6].material.mainTexture.name);
		Assert.True (girl.animation.IsPlaying ("walk"));
		Run ("click " + Item (1) + " OnClick_Choose");
		Assert.Equal (Store.racket [1], girl.body_limb [6].material.mainTexture.name);

		// the Store's video (+300), and the video offer when coins are short (+15000)
		Run ("click UI_Store OnClickVedio", "wait 0.1");
		Assert.Equal (237000, GameData.readPlayerSumCoin ());
		Assert.Equal ("237,000", TextOf ("UI_Store", "Coins"));
		Run ("click " + Item (NotOwned (GameData.readGirlRacketEquip (), 6, 5)) + " OnClick_Buy", "click CoinOffer OnClickYes", "wait 0.1");
		Assert.Equal (252000, GameData.readPlayerSumCoin ());
		Assert.Equal ("252,000", TextOf ("UI_Store", "Coins"));
		Assert.Equal (2, CytarenSdk.VideosShown);

		// into a match with 2000 coins left after the entry fee
		Run ("click UI_Store OnClick_Back", "wait 1", "click ChooseSet OnClick_Next", "wait 1", "click TourInfo OnClickPlay", "wait 1");
		Assert.Equal (2000, GameData.readPlayerSumCoin ());
		TossToTheMatch ();

		// Save & Quit costs 3000: the coin packs open instead; the billing stand-in answers unpaid
		Run ("click Playing_UI OnClick_Pause", "wait 1", "click GamePause SaveAndQuit", "wait 0.5");
		// With 2,000 coins, below the 3,000 cost, the coin packs open in place of the save.
		Assert.True (Shown ("UI_BuyCoin(Clone)"));
		Assert.Equal ("2,000", TextOf ("UI_BuyCoin(Clone)", "SumCoin"));
		Run ("click Pack1 OnMouseUpAsButton", "wait 0.1");
		Assert.Equal (1, BillingPlugin.Requests);
		// An unpaid answer adds nothing.
		Assert.Equal (2000, GameData.readPlayerSumCoin ());

		// only when the test makes the plug-in answer paid does the pack bring its coins
		BillingPlugin.AnswerPaid = true;
		Run ("click Pack2 OnMouseUpAsButton", "wait 0.1");
		Assert.Equal (2, BillingPlugin.Requests);
		// With a paid answer, 2,000 + COINS_ADD[1] comes to the 552,000 shown.
		Assert.Equal (2000 + BillingManager.COINS_ADD [1], GameData.readPlayerSumCoin ());
		Assert.Equal ("552,000", TextOf ("UI_BuyCoin(Clone)", "SumCoin"));
		Run ("click BuyCoinBack OnMouseUpAsButton", "wait 0.5");
		Assert.False (Shown ("UI_BuyCoin(Clone)"));
		// Leaving the packs returns to the running match, not the menu.
		Assert.Equal ("hardcourt", EngineHost.CurrentScene);
		Assert.Empty (EngineHost.Errors);
	}
}
