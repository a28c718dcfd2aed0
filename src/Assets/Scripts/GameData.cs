/*
 * Keeps the game's saved state in PlayerPrefs under fixed string keys, some ending in a tournament
 * mode or a character id. The outfit, equipment, court and ranking values are also mirrored in
 * public static fields, so callers read them without parsing. The static constructor runs Init on
 * first use, which loads those statics and falls back to first-run defaults for any key that is
 * missing or stored with the wrong element count. Save methods that have a static update it
 * together with its key, and saveAICurrentScores re-derives both ranking arrays from the points.
 * World-tour slots are written per mode during a match and read back by the matching read/reset
 * methods in the same field order.
 */
using UnityEngine;
using Tennis;

// Everything the game keeps between runs, on PlayerPrefs. Every save* writes through; Save() flushes to disk.
// Flags are stored as +1 / -1 and read as bool (> 0). Int arrays are stored as one comma-separated string.
// The public statics are what the match and the store read directly; Init() loads them.
public static class GameData
{
	public static int currentCourtNumber;
	/// <summary>
	/// Both outfit arrays belong to the character id from readChooseWhichPlayer. LoadDress replaces
	/// them when that id changes, and they are saved under keys ending in that id.
	/// </summary>
	public static int[] PlayerCurrentAddress;	// boy outfit [11]: arms/legs, clothes, sleeve, neck, face, cap, scarf, hair x3, racket
	public static int[] playerGirlCurrentDress;	// girl outfit [7]: arms/legs, clothes, braid, cap, scarf, face, racket
	// equipment: -1 not owned, 0 owned without bonus (a character's own outfit), 1 bought (bonus), 2 in use
	public static int[] man_store_racket, man_store_clothes, man_store_cap, man_store_scarf;
	public static int[] girl_store_racket, girl_store_clothes, girl_store_cap, girl_store_scarf;
	public static int[] AICurrentScores;							// points per player id
	/// <summary>
	/// The two ranking arrays are inverses: for each position p, scoresRanking[worldRanking[p]] ==
	/// p + 1.
	/// </summary>
	public static int[] worldRanking = new int[GlobalDefine.AI_NUMBER];	// [position] = player id
	public static int[] scoresRanking = new int[GlobalDefine.AI_NUMBER];	// [player id] = rank, from 1
	/// <summary>
	/// One draw per tournament mode, each row AI_NUMBER long. Init fills every row through
	/// readWorldTourSaveAIPlayers, and saveWorldTourSaveAIPlayers writes one mode back at a time.
	/// </summary>
	public static int[,] worldTourSaveAIPLayers = new int[GlobalDefine.worldTourNumber, GlobalDefine.AI_NUMBER];

	static GameData()
	{
		// Any first access to GameData, whether a field read or a method call, runs Init once, so
		// the statics are loaded before anything uses them.
		Init();
	}

	public static void Init()
	{
		currentCourtNumber = PlayerPrefs.GetInt("NumberOfCourt", 0);
		LoadDress();
		// With no saved string every item starts at -1, not owned. A character's own items become
		// owned only through saveChooseWhichPlayer.
		man_store_racket = LoadInts("ManRacketEquip", Fill(GlobalDefine.RACKET_NUMBER, -1));
		man_store_clothes = LoadInts("ManClothesEquip", Fill(GlobalDefine.MAN_CLOTHES_NUMBER, -1));
		man_store_cap = LoadInts("ManCapEquip", Fill(GlobalDefine.CAP_NUMBER, -1));
		man_store_scarf = LoadInts("ManScarfEquip", Fill(GlobalDefine.SCARF_NUMBER, -1));
		girl_store_racket = LoadInts("GirlRacketEquip", Fill(GlobalDefine.RACKET_NUMBER, -1));
		girl_store_clothes = LoadInts("GirlClothesEquip", Fill(GlobalDefine.GIRL_CLOTHES_NUMBER, -1));
		girl_store_cap = LoadInts("GirlCapEquip", Fill(GlobalDefine.CAP_NUMBER, -1));
		girl_store_scarf = LoadInts("GirlScarfEquip", Fill(GlobalDefine.SCARF_NUMBER, -1));
		AICurrentScores = LoadInts("AICurrentScores", DefaultScores());
		// Ranking runs after the points are loaded, because it indexes AICurrentScores by player
		// id.
		ScoresSystemRanking();
		for (int mode = 0; mode < GlobalDefine.worldTourNumber; mode++)
		{
			readWorldTourSaveAIPlayers(mode);
		}
	}

	public static void Save()
	{
		// The save methods only set PlayerPrefs values; this call writes them to disk.
		PlayerPrefs.Save();
	}

	// ---- settings ----

	public static bool readMusic() { return PlayerPrefs.GetInt("Music", 1) > 0; }
	/// <summary>
	/// The int stored is whatever the caller passes: any positive value reads back as true, and
	/// zero or a negative value as false.
	/// </summary>
	public static void saveMusic(int v) { PlayerPrefs.SetInt("Music", v); }
	public static bool readSound() { return PlayerPrefs.GetInt("Sound", 1) > 0; }
	public static void saveSound(int v) { PlayerPrefs.SetInt("Sound", v); }
	public static bool readIsTieBreak() { return PlayerPrefs.GetInt("IsTieBreak", 1) > 0; }
	public static void saveIsTieBreak(int v) { PlayerPrefs.SetInt("IsTieBreak", v); }
	// true: world-tour sets start at 4-4
	public static bool readNumberOfGames() { return PlayerPrefs.GetInt("NumberOfGames", 1) > 0; }
	public static void saveNumberOfGames(int v) { PlayerPrefs.SetInt("NumberOfGames", v); }
	// true: best of three sets, false: best of five
	public static bool readNumberOfSets() { return PlayerPrefs.GetInt("NumberOfSets", 1) > 0; }
	public static void saveNumberOfSets(int v) { PlayerPrefs.SetInt("NumberOfSets", v); }
	public static bool readFirstServePlayer() { return PlayerPrefs.GetInt("FirstServePlayer", 1) > 0; }
	public static void saveFirstServePlayer(int v) { PlayerPrefs.SetInt("FirstServePlayer", v); }
	/// <summary>
	/// With no key, the default -1 reads as false, so this stays false until saveHasTrainning(true)
	/// runs.
	/// </summary>
	public static bool readHasTranning() { return PlayerPrefs.GetInt("HasTrainning", -1) > 0; }
	public static void saveHasTrainning(bool v) { PlayerPrefs.SetInt("HasTrainning", v ? 1 : -1); }

	public static void saveNumberOfCourt(int v)
	{
		// The static is set along with the key, so code reading currentCourtNumber sees the change
		// without calling Init again.
		currentCourtNumber = v;
		PlayerPrefs.SetInt("NumberOfCourt", v);
	}

	// counts the games played; nothing reads it back
	public static void savePlayingGameNumberGame()
	{
		PlayerPrefs.SetInt("PlayingGameNumberGame", PlayerPrefs.GetInt("PlayingGameNumberGame", 0) + 1);
	}

	// ---- coins, character, opponent ----

	public static int readPlayerSumCoin() { return PlayerPrefs.GetInt("PlayerSumCoin", 500000); }	// enough for the first tournament's entry fee
	public static void savePlayerSumCoin(int v) { PlayerPrefs.SetInt("PlayerSumCoin", v); }
	public static bool readHasChoosePlayer() { return PlayerPrefs.GetInt("HasChoosePlayer", -1) > 0; }
	public static void saveHasChoosePlayer(int v) { PlayerPrefs.SetInt("HasChoosePlayer", v); }
	public static bool readIsBoyPlaying() { return PlayerPrefs.GetInt("IsBoyPlaying", 1) > 0; }
	public static void saveIsBoyPlaying(int v) { PlayerPrefs.SetInt("IsBoyPlaying", v); }
	public static int readCurrentAINumber() { return PlayerPrefs.GetInt("CurrentAINumber", 0); }
	/// <summary>
	/// Writes the same key that readCurrentAINumber reads.
	/// </summary>
	public static void saveCurrentAIDressNumber(int v) { PlayerPrefs.SetInt("CurrentAINumber", v); }
	// the player's id 0..31, also the player's slot in the ranking
	public static int readChooseWhichPlayer() { return PlayerPrefs.GetInt("ChooseWhichPlayer", 0); }

	public static void saveChooseWhichPlayer(int v)
	{
		PlayerPrefs.SetInt("ChooseWhichPlayer", v);
		// The id must be stored before LoadDress, because LoadDress reads it back to pick the
		// outfit keys. Afterwards both outfit statics hold the new character's outfits.
		LoadDress();
		// the chosen character's own outfit comes with it: owned (0), without the bonus of a bought item
		int[] dress = PlayerCurrentAddress;
		if (readIsBoyPlaying())
		{
			Own(man_store_racket, dress[10], "ManRacketEquip");
			// The outfit's clothes index is translated through Store.AI_Man_clothes_to_Picture
			// into the clothes store's index. A negative outfit entry becomes -1, which Own skips.
			Own(man_store_clothes, dress[1] < 0 ? -1 : Store.AI_Man_clothes_to_Picture[dress[1]], "ManClothesEquip");
			Own(man_store_cap, dress[5], "ManCapEquip");
			Own(man_store_scarf, dress[6], "ManScarfEquip");
		}
		else
		{
			dress = playerGirlCurrentDress;
			Own(girl_store_racket, dress[6], "GirlRacketEquip");
			Own(girl_store_clothes, dress[1] < 0 ? -1 : Store.AI_Girl_clothes_to_picture[dress[1]], "GirlClothesEquip");
			Own(girl_store_cap, dress[3], "GirlCapEquip");
			Own(girl_store_scarf, dress[4], "GirlScarfEquip");
		}
	}

	// ---- outfit of the chosen character (one per character and sex; first run: its row of Store.AI_Body_limb / AI_girl_limb) ----

	public static int[] readBoyPlayerCurrentDress() { return PlayerCurrentAddress; }
	public static int[] readGirlPlayerCurrentDress() { return playerGirlCurrentDress; }

	public static void saveBoyPlayerCurrentDress(int[] v)
	{
		// The caller's array itself becomes the static, so after later edits to it the save must
		// be called again for PlayerPrefs to match.
		PlayerCurrentAddress = v;
		SaveInts("BoyPlayerCurrentDress" + readChooseWhichPlayer(), v);
	}

	public static void saveGirlPlayerCurrentDress(int[] v)
	{
		playerGirlCurrentDress = v;
		SaveInts("GirlPlayerCurrentDress" + readChooseWhichPlayer(), v);
	}

	// ---- equipment ----

	public static int[] readManRacketEquip() { return man_store_racket; }
	public static int[] readManClothesEquip() { return man_store_clothes; }
	public static int[] readManCapEquip() { return man_store_cap; }
	public static int[] readManScarfEquip() { return man_store_scarf; }
	public static int[] readGirlRacketEquip() { return girl_store_racket; }
	public static int[] readGirlClothesEquip() { return girl_store_clothes; }
	public static int[] readGirlCapEquip() { return girl_store_cap; }
	public static int[] readGirlScarfEquip() { return girl_store_scarf; }
	/// <summary>
	/// Each call rewrites the whole array as one string; for example {2, -1, 0} is stored as
	/// "2,-1,0".
	/// </summary>
	public static void saveManRacketEquip(int index, int v) { man_store_racket[index] = v; SaveInts("ManRacketEquip", man_store_racket); }
	public static void saveManClothesEquip(int index, int v) { man_store_clothes[index] = v; SaveInts("ManClothesEquip", man_store_clothes); }
	public static void saveManCapEquip(int index, int v) { man_store_cap[index] = v; SaveInts("ManCapEquip", man_store_cap); }
	public static void saveManScarfEquip(int index, int v) { man_store_scarf[index] = v; SaveInts("ManScarfEquip", man_store_scarf); }
	public static void saveGirlRacketEquip(int index, int v) { girl_store_racket[index] = v; SaveInts("GirlRacketEquip", girl_store_racket); }
	public static void saveGirlClothesEquip(int index, int v) { girl_store_clothes[index] = v; SaveInts("GirlClothesEquip", girl_store_clothes); }
	public static void saveGirlCapEquip(int index, int v) { girl_store_cap[index] = v; SaveInts("GirlCapEquip", girl_store_cap); }
	public static void saveGirlScarfEquip(int index, int v) { girl_store_scarf[index] = v; SaveInts("GirlScarfEquip", girl_store_scarf); }

	// ---- ranking ----

	public static int[] readAICurrentScores() { return AICurrentScores; }
	public static int[] readRankingScores() { return scoresRanking; }
	public static int[] readWorldRanking() { return worldRanking; }

	// also re-ranks, so scoresRanking is never stale after the points change (GameRule reads it right after)
	public static void saveAICurrentScores()
	{
		SaveInts("AICurrentScores", AICurrentScores);
		ScoresSystemRanking();
	}

	// most points first; equal points keep the lower id first
	public static void ScoresSystemRanking()
	{
		// Insertion sort of the ids by points. Id i is inserted among positions 0..i-1, which were
		// filled earlier in this same loop, so whatever worldRanking held before is never read.
		// Example with three ids scoring {300, 500, 300}: id 0 goes to [0]. Id 1 has more points,
		// shifts it and gives {1, 0}. Id 2 is not above id 0's 300, so it stops and gives {1, 0,
		// 2}.
		for (int i = 0; i < GlobalDefine.AI_NUMBER; i++)
		{
			int id = i;
			int j = i - 1;
			for (; j >= 0 && AICurrentScores[worldRanking[j]] < AICurrentScores[id]; j--)
			{
				worldRanking[j + 1] = worldRanking[j];
			}
			worldRanking[j + 1] = id;
		}
		// Builds the inverse table: with worldRanking {1, 0, 2}, scoresRanking becomes {2, 1, 3}.
		for (int i = 0; i < GlobalDefine.AI_NUMBER; i++)
		{
			scoresRanking[worldRanking[i]] = i + 1;
		}
	}

	// the ranks before the current tournament, for the up/down arrows
	public static void saveScoresRankingBefore() { SaveInts("ScoresRankingBefore", scoresRanking); }
	/// <summary>
	/// The default is a copy, so a caller changing the returned array cannot alter scoresRanking.
	/// With no saved ranks, the result equals the current ranks.
	/// </summary>
	public static int[] readScoresRankingBefore() { return LoadInts("ScoresRankingBefore", (int[])scoresRanking.Clone()); }

	// ---- world tour: tournament chosen, locks (1 = locked), champions (-1 = not won) ----

	public static int readWorldTourMode() { return PlayerPrefs.GetInt("WorldTourMode", 0); }
	public static void saveWorldTourMode(int v) { PlayerPrefs.SetInt("WorldTourMode", v); }

	public static int[] readWorldTourLock()
	{
		// First-run default: every tournament is locked except mode 0, which is stored as -1,
		// unlocked.
		int[] locks = Fill(GlobalDefine.worldTourNumber, 1);
		locks[0] = -1;
		return LoadInts("WorldTourLock", locks);
	}

	// reaching the final of a tournament unlocks the next one
	public static void saveWorldTourHasPass(int mode)
	{
		int[] locks = readWorldTourLock();
		// For the last mode there is no next tournament, and the locks are written back unchanged.
		if (mode + 1 < locks.Length)
		{
			locks[mode + 1] = -1;
		}
		SaveInts("WorldTourLock", locks);
	}

	public static int[] readWorldTourWinChampion() { return LoadInts("WorldTourWinChampion", Fill(GlobalDefine.worldTourNumber, -1)); }

	public static void saveWorldTourWinChampion(int mode)
	{
		// Winning the same tournament again just writes 1 once more.
		int[] won = readWorldTourWinChampion();
		won[mode] = 1;
		SaveInts("WorldTourWinChampion", won);
	}

	// ---- world tour save slot per tournament; state: -1 nothing saved, 0 between matches, 1 in a match ----

	public static int readWorldTourSaveState(int mode) { return PlayerPrefs.GetInt("WorldTourSaveState" + mode, -1); }
	public static void saveWorldTourSaveState(int mode, int v) { PlayerPrefs.SetInt("WorldTourSaveState" + mode, v); }
	public static int readWorldTourSaveCurrentMatchNumber(int mode) { return PlayerPrefs.GetInt("WorldTourSaveCurrentMatchNumber" + mode, 0); }
	public static void saveWorldTourSaveCurrentMatchNumber(int mode, int v) { PlayerPrefs.SetInt("WorldTourSaveCurrentMatchNumber" + mode, v); }
	public static int readWorldTourSaveAINumber(int mode) { return PlayerPrefs.GetInt("WorldTourSaveAINumber" + mode, 0); }
	public static void saveWorldTourSaveAINumber(int mode, int v) { PlayerPrefs.SetInt("WorldTourSaveAINumber" + mode, v); }
	public static int readWorldTourSaveScoresAI(int mode) { return PlayerPrefs.GetInt("WorldTourSaveScoresAI" + mode, 0); }
	public static void saveWorldTourSaveScoresAI(int mode, int v) { PlayerPrefs.SetInt("WorldTourSaveScoresAI" + mode, v); }
	public static int readWorldTourSaveScoresPlayer(int mode) { return PlayerPrefs.GetInt("WorldTourSaveScoresPlayer" + mode, 0); }
	public static void saveWorldTourSaveScoresPlayer(int mode, int v) { PlayerPrefs.SetInt("WorldTourSaveScoresPlayer" + mode, v); }
	public static int readWorldTourSaveBigInningAI(int mode) { return PlayerPrefs.GetInt("WorldTourSaveBigInningAI" + mode, 0); }
	public static void saveWorldTourSaveBigInningAI(int mode, int v) { PlayerPrefs.SetInt("WorldTourSaveBigInningAI" + mode, v); }
	public static int readWorldTourSaveBigInningPlayer(int mode) { return PlayerPrefs.GetInt("WorldTourSaveBigInningPlayer" + mode, 0); }
	public static void saveWorldTourSaveBigInningPlayer(int mode, int v) { PlayerPrefs.SetInt("WorldTourSaveBigInningPlayer" + mode, v); }
	public static int readWorldTourSaveSmallInningAI(int mode) { return PlayerPrefs.GetInt("WorldTourSaveSmallInningAI" + mode, 0); }
	public static void saveWorldTourSaveSmallInningAI(int mode, int v) { PlayerPrefs.SetInt("WorldTourSaveSmallInningAI" + mode, v); }
	public static int readWorldTourSaveSmallInningPlayer(int mode) { return PlayerPrefs.GetInt("WorldTourSaveSmallInningPlayer" + mode, 0); }
	public static void saveWorldTourSaveSmallInningPlayer(int mode, int v) { PlayerPrefs.SetInt("WorldTourSaveSmallInningPlayer" + mode, v); }
	// 1: the player serves, -1: the AI serves
	public static int readWorldTourSaveAIPlayerServer(int mode) { return PlayerPrefs.GetInt("WorldTourSaveAIPlayerServer" + mode, 1); }
	public static void saveWorldTourSaveAIPlayerServer(int mode, int v) { PlayerPrefs.SetInt("WorldTourSaveAIPlayerServer" + mode, v); }

	public static void saveWorldTourSaveIsSetDetermineVictory(int mode)
	{
		PlayerPrefs.SetInt("WorldTourSaveIsSetDetermineVictory" + mode, GameRule.isSetDetermineVictory ? 1 : -1);
	}

	public static void readWorldTourSaveIsSetDetermineVictory(int mode)
	{
		// With nothing saved, the default -1 sets the flag to false. The value itself lives in
		// GameRule, not in GameData.
		GameRule.isSetDetermineVictory = PlayerPrefs.GetInt("WorldTourSaveIsSetDetermineVictory" + mode, -1) > 0;
	}

	// the draw: [i] = UI_TourInfo.playerVsAI[i, 0], [i + 16] = playerVsAI[i, 1]
	public static void saveWorldTourSaveAIPlayers(int mode)
	{
		// Copies row mode out of the two-dimensional array, because SaveInts takes a flat array.
		int[] row = new int[GlobalDefine.AI_NUMBER];
		for (int i = 0; i < row.Length; i++)
		{
			row[i] = worldTourSaveAIPLayers[mode, i];
		}
		SaveInts("WorldTourSaveAIPlayers" + mode, row);
	}

	public static void readWorldTourSaveAIPlayers(int mode)
	{
		// A missing or wrongly sized row loads as all zeros.
		int[] row = LoadInts("WorldTourSaveAIPlayers" + mode, new int[GlobalDefine.AI_NUMBER]);
		for (int i = 0; i < row.Length; i++)
		{
			worldTourSaveAIPLayers[mode, i] = row[i];
		}
	}

	// the match rules in force when the match was saved (tie-break, 4-4 start, sets); resuming puts them back
	public static void saveWorldTourSaveGameOption(int mode)
	{
		SaveInts("WorldTourSaveGameOption" + mode, GameOption());
	}

	public static void resetWorldTourSaveGameOption(int mode)
	{
		// With nothing saved for this mode, the default is the current options, so the three keys
		// are written back with their present values. The indices follow GameOption's order:
		// tie-break, 4-4 start, sets.
		int[] option = LoadInts("WorldTourSaveGameOption" + mode, GameOption());
		saveIsTieBreak(option[0]);
		saveNumberOfGames(option[1]);
		saveNumberOfSets(option[2]);
	}

	// games won in each set so far
	public static void saveWorldTourSaveStatists(int mode)
	{
		// The current set number goes to an int key and the two per-set tables to comma strings;
		// resetWorldTourSaveStatists reads these same three keys.
		PlayerPrefs.SetInt("WorldTourSaveStatists" + mode, GameInning.currentSetsNumber);
		SaveInts("WorldTourSaveStatistsPlayer" + mode, GameInning.SetsStatistic_player);
		SaveInts("WorldTourSaveStatistsAI" + mode, GameInning.SetsStatistic_AI);
	}

	public static void resetWorldTourSaveStatists(int mode)
	{
		GameInning.currentSetsNumber = PlayerPrefs.GetInt("WorldTourSaveStatists" + mode, 0);
		// With nothing saved, the set number is 0 and both per-set tables are zero arrays of
		// length SETS_LARGEST_NUMBER.
		GameInning.SetsStatistic_player = LoadInts("WorldTourSaveStatistsPlayer" + mode, new int[GameInning.SETS_LARGEST_NUMBER]);
		GameInning.SetsStatistic_AI = LoadInts("WorldTourSaveStatistsAI" + mode, new int[GameInning.SETS_LARGEST_NUMBER]);
	}

	// the match statistics: first serves, fastest serve, aces, winners, break points, points won
	public static void saveWorldTourStatistInfo(int mode)
	{
		// The order of these fourteen values must match ResetWorldTourStatistInfo, which reads
		// them back by index; a value added here has to be added there at the same position. The
		// fastest serves are floats, so they go to separate keys.
		SaveInts("WorldTourStatistInfo" + mode, new int[] {
			GameInning.firstServeSum_player, GameInning.firstServeSuccess_player,
			GameInning.firstServeSum_AI, GameInning.firstServeSuccess_AI,
			GameInning.aces_player, GameInning.aces_AI,
			GameInning.winners_player, GameInning.winners_AI,
			GameInning.BreakPointsSum_player, GameInning.BreakPointsSuccess_player,
			GameInning.BreakPointsSum_AI, GameInning.BreakPointsSuccess_AI,
			GameInning.TotalPointWon_player, GameInning.TotalPointWon_AI });
		PlayerPrefs.SetFloat("WorldTourStatistInfoServeFastestPlayer" + mode, GameInning.serveFastest_player);
		PlayerPrefs.SetFloat("WorldTourStatistInfoServeFastestAI" + mode, GameInning.serveFastest_AI);
	}

	public static void ResetWorldTourStatistInfo(int mode)
	{
		// A missing or wrongly sized entry gives fourteen zeros, so every statistic starts at 0.
		int[] statistics = LoadInts("WorldTourStatistInfo" + mode, new int[14]);
		GameInning.firstServeSum_player = statistics[0];
		GameInning.firstServeSuccess_player = statistics[1];
		GameInning.firstServeSum_AI = statistics[2];
		GameInning.firstServeSuccess_AI = statistics[3];
		GameInning.aces_player = statistics[4];
		GameInning.aces_AI = statistics[5];
		GameInning.winners_player = statistics[6];
		GameInning.winners_AI = statistics[7];
		GameInning.BreakPointsSum_player = statistics[8];
		GameInning.BreakPointsSuccess_player = statistics[9];
		GameInning.BreakPointsSum_AI = statistics[10];
		GameInning.BreakPointsSuccess_AI = statistics[11];
		GameInning.TotalPointWon_player = statistics[12];
		GameInning.TotalPointWon_AI = statistics[13];
		GameInning.serveFastest_player = PlayerPrefs.GetFloat("WorldTourStatistInfoServeFastestPlayer" + mode, 0f);
		GameInning.serveFastest_AI = PlayerPrefs.GetFloat("WorldTourStatistInfoServeFastestAI" + mode, 0f);
	}

	// Settings > reset: every world-tour value back to its first-run value (coins, outfits, equipment and settings stay)
	public static void ResetWorldTourGameData()
	{
		for (int mode = 0; mode < GlobalDefine.worldTourNumber; mode++)
		{
			// These are the same values the read methods return when their keys are missing, so a
			// reset slot reads like an unused one.
			saveWorldTourSaveState(mode, -1);
			saveWorldTourSaveCurrentMatchNumber(mode, 0);
			saveWorldTourSaveAINumber(mode, 0);
			saveWorldTourSaveScoresAI(mode, 0);
			saveWorldTourSaveScoresPlayer(mode, 0);
			saveWorldTourSaveBigInningAI(mode, 0);
			saveWorldTourSaveBigInningPlayer(mode, 0);
			saveWorldTourSaveSmallInningAI(mode, 0);
			saveWorldTourSaveSmallInningPlayer(mode, 0);
			saveWorldTourSaveAIPlayerServer(mode, 1);
			PlayerPrefs.SetInt("WorldTourSaveIsSetDetermineVictory" + mode, -1);
			for (int i = 0; i < GlobalDefine.AI_NUMBER; i++)
			{
				// The in-memory draw is cleared before writing, so the static and the saved row
				// agree without reloading.
				worldTourSaveAIPLayers[mode, i] = 0;
			}
			saveWorldTourSaveAIPlayers(mode);
			foreach (string key in new string[] { "WorldTourSaveGameOption", "WorldTourSaveStatists", "WorldTourSaveStatistsPlayer",
				"WorldTourSaveStatistsAI", "WorldTourStatistInfo", "WorldTourStatistInfoServeFastestPlayer", "WorldTourStatistInfoServeFastestAI" })
			{
				// Deleting these keys makes the matching reset methods fall back to their
				// defaults.
				PlayerPrefs.DeleteKey(key + mode);
			}
		}
		saveWorldTourMode(0);
		// Deleting the locks restores readWorldTourLock's default, with only mode 0 open, and
		// deleting the champions leaves every tournament marked not won.
		PlayerPrefs.DeleteKey("WorldTourLock");
		PlayerPrefs.DeleteKey("WorldTourWinChampion");
		// Points go back to their first-run values and are re-ranked. Saving the before-ranks
		// right after makes them equal the new ranks, so no rank arrow shows a change.
		AICurrentScores = DefaultScores();
		saveAICurrentScores();
		saveScoresRankingBefore();
		// Flushes at once, so the reset reaches disk without waiting for another Save call.
		Save();
	}

	// ---- helpers ----

	// loads the chosen character's outfits; a character with no saved outfit wears its row of the Store tables
	static void LoadDress()
	{
		int id = readChooseWhichPlayer();
		PlayerCurrentAddress = LoadInts("BoyPlayerCurrentDress" + id, Row(Store.AI_Body_limb, id));
		playerGirlCurrentDress = LoadInts("GirlPlayerCurrentDress" + id, Row(Store.AI_girl_limb, id));
	}

	static void Own(int[] equip, int index, string key)
	{
		// Only lifts a not-owned item (-1) to owned (0). Bought (1) and in-use (2) items stay as
		// they are, a negative index is skipped, and PlayerPrefs is written only when something
		// changed.
		if (index >= 0 && equip[index] < 0)
		{
			equip[index] = 0;
			SaveInts(key, equip);
		}
	}

	// first-run points: a full order by AIPlayerInfo.capacityRank (rank 1 gets 3200, rank 32 gets 100)
	static int[] DefaultScores()
	{
		int[] scores = new int[GlobalDefine.AI_NUMBER];
		for (int i = 0; i < scores.Length; i++)
		{
			scores[i] = (GlobalDefine.AI_NUMBER + 1 - AIPlayerInfo.capacityRank[i]) * 100;
		}
		return scores;
	}

	static int[] GameOption()
	{
		// Each flag is stored as +1 or -1, like the settings keys, so resetWorldTourSaveGameOption
		// can pass the saved values straight back to the save methods.
		return new int[] { readIsTieBreak() ? 1 : -1, readNumberOfGames() ? 1 : -1, readNumberOfSets() ? 1 : -1 };
	}

	static int[] Row(int[,] table, int row)
	{
		// The row has the table's column count, which is the outfit length for Store.AI_Body_limb
		// or AI_girl_limb.
		int[] r = new int[table.GetLength(1)];
		for (int i = 0; i < r.Length; i++)
		{
			r[i] = table[row, i];
		}
		return r;
	}

	static int[] Fill(int length, int v)
	{
		int[] a = new int[length];
		for (int i = 0; i < length; i++)
		{
			a[i] = v;
		}
		return a;
	}

	static int[] LoadInts(string key, int[] def)
	{
		// The stored string is accepted only if it splits into as many entries as def has.
		// Otherwise def itself is returned, not a copy, so the caller's default array becomes the
		// result.
		string[] parts = PlayerPrefs.GetString(key, "").Split(',');
		return parts.Length == def.Length ? System.Array.ConvertAll(parts, int.Parse) : def;
	}

	static void SaveInts(string key, int[] v)
	{
		PlayerPrefs.SetString(key, string.Join(",", System.Array.ConvertAll(v, i => i.ToString())));
	}
}
