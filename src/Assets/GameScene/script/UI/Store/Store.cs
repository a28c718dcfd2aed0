/*
 * Holds the store's static catalogue: resource paths for outfit parts, courts and player prefabs,
 * item counts, coin prices, bonus labels, numeric bonuses, and lookup tables between clothes
 * indices and their picture groups. The one method, SetPlayerDifficulty, reads the saved outfit
 * for the current gender. It checks the saved equip state of each worn item and adds that item's
 * numeric bonus to the static speed and force fields of AIPlayerDifficulty. The cost, label and
 * bonus arrays for one item kind share an index, so the same index names the same item in each.
 */
using UnityEngine;

public class Store
{
	public const int CAP_NUMBER = 7;
	public const int RACKET_NUMBER = 7;
	public const int ARMS_AND_LEGS_NUMBER = 2;
	public const int FACES_NUMBER = 5;
	public const int HAIR_NUMBER = 3;
	public const int CLOTHES_NUMBER = 8;
	public const int GROUND_NUMBER = 4;
	/// <summary>
	/// SetPlayerDifficulty skips any negative dress slot, which includes this value.
	/// </summary>
	public const int NOT = -1;

	/// <summary>
	/// These two are folder prefixes, unlike the full resource paths in the arrays below.
	/// </summary>
	public static string manFaceDir = "Texture/Players/Man/";
	public static string girlFaceDir = "Texture/Players/Girl/";
	/// <summary>
	/// Seven entries, matching CAP_NUMBER. Cap index i also selects capCost[i] and capAddForce[i].
	/// </summary>
	public static string[] cap = new string[] {"Texture/Cap/CAP1", "Texture/Cap/CAP2", "Texture/Cap/CAP3", 
		"Texture/Cap/CAP4", "Texture/Cap/CAP5", "Texture/Cap/CAP6", "Texture/Cap/CAP7"};
	/// <summary>
	/// Seven entries, matching RACKET_NUMBER. The index is shared with racketCost and
	/// racketAddForce.
	/// </summary>
	public static string[] racket = new string[] {"Texture/Racket/1", "Texture/Racket/2", "Texture/Racket/3",
		 "Texture/Racket/4", "Texture/Racket/5", "Texture/Racket/6", "Texture/Racket/7"};
	public static string[] armsAndLegs = new string[] {"Texture/manTexture/ArmAndLegs_black", "Texture/manTexture/ArmAndLegs_White"};
	public static string[] faces = new string[] {"Texture/manTexture/face_deyue", "Texture/manTexture/face_hei",
		"Texture/manTexture/face_mulei", "Texture/manTexture/face_nadou", "Texture/manTexture/face_safen"};
	public static string[] hair = new string[] {"Texture/manTexture/hair_hair1", 
		"Texture/manTexture/hair_hair2", "Texture/manTexture/hair_hair3"
	};
	/// <summary>
	/// Eight man clothes, grouped into six picture groups by AI_Man_clothes_to_Picture.
	/// </summary>
	public static string[] clothes = new string[] {"Texture/manTexture/clothes_beixin1", "Texture/manTexture/clothes_beixin2",
		"Texture/manTexture/clothes_beixin3", "Texture/manTexture/clothes_beixin4", "Texture/manTexture/clothes_polo1",
		"Texture/manTexture/clothes_polo2", "Texture/manTexture/clothes_polo3", "Texture/manTexture/clothes_polo4"};
	/// <summary>
	/// Four court prefabs, matching GROUND_NUMBER.
	/// </summary>
	public static string[] ground = new string [] {"court/Hardcourt_Prefab",
		"court/Meadow_Prefab", "court/RED_Prefab", "court/US_Prefab"};
	
	/// <summary>
	/// 32 rows of 11 integers each. Many entries hold -1, the same value as NOT.
	/// </summary>
	public static int[,] AI_Body_limb = new int[,]{
		{1,7,-1,0,0,0,-1,0,-1,-1,0},
		{0,1,-1,-1,1,-1,-1,-1,-1,-1,0},
		{1,0,-1,-1,2,-1,4,-1,-1,0,1},
		{1,2,-1,-1,3,-1,5,-1,0,-1,2},
		{1,5,-1,0,4,-1,-1,-1,-1,-1,3},
		{0,4,-1,0,1,-1,-1,-1,-1,0,2},
		{1,2,-1,-1,2,3,-1,-1,-1,-1,4},
		{1,6,-1,0,3,-1,-1,-1,0,-1,4},
		{1,0,-1,-1,4,-1,0,-1,-1,-1,0},
		{0,1,-1,-1,1,-1,-1,0,-1,-1,6},
		{1,2,-1,-1,2,-1,-1,-1,-1,0,0},
		{0,3,-1,-1,1,4,-1,-1,-1,-1,0},
		{1,4,-1,0,3,-1,3,-1,-1,-1,5},
		{0,1,-1,-1,1,-1,-1,-1,-1,0,2},
		{1,5,-1,0,4,6,-1,0,-1,-1,2},
		{1,4,-1,0,0,-1,-1,-1,-1,-1,6},
		{1,6,-1,0,4,2,-1,-1,-1,-1,4},
		{0,3,-1,-1,1,5,-1,0,-1,-1,1},
		{1,2,-1,-1,0,-1,-1,-1,-1,0,1},
		{0,4,-1,0,1,-1,-1,-1,-1,-1,0},
		{0,6,-1,0,1,-1,-1,0,-1,-1,5},
		{1,7,-1,0,2,-1,1,-1,-1,-1,3},
		{1,4,-1,0,3,-1,-1,-1,0,-1,4},
		{0,3,-1,-1,1,-1,0,-1,-1,0,1},
		{1,5,-1,0,4,-1,-1,-1,-1,0,2},
		{1,7,-1,0,0,-1,1,-1,-1,-1,6},
		{1,4,-1,0,2,1,-1,-1,-1,-1,5},
		{0,6,-1,0,1,2,-1,-1,-1,-1,4},
		{1,4,-1,0,3,-1,-1,-1,-1,0,3},
		{1,7,-1,0,4,-1,6,-1,-1,-1,0},
		{1,6,-1,0,0,-1,2,0,-1,-1,3},
		{1,0,-1,-1,2,-1,-1,-1,-1,-1,3}
	};
	
	public static int[,] AI_Man_Clothes = new int[,] {{1,0},{3,2}};
	/// <summary>
	/// Maps each of the eight man clothes to one of six picture groups; the group index is what
	/// manClothesCost, manAddSpeed and readManClothesEquip use. Clothes 3 maps to group 1, so it
	/// costs 400000 and adds 0.15 speed.
	/// </summary>
	public static int[] AI_Man_clothes_to_Picture = new int[] {0,0,1,1,2,3,4,5};	
	/// <summary>
	/// Reverse map giving the first clothes index in each group. Group 1 maps to clothes 2, and
	/// AI_Man_clothes_to_Picture[2] is 1 again.
	/// </summary>
	public static int[] AI_Man_Picture_to_clothes = new int[] {0,2,4,5,6,7};
	
	/// <summary>
	/// Row p lists the three girl clothes in picture group p. Row 0 holds 8, 5 and 2, and
	/// AI_Girl_clothes_to_picture maps each of them back to 0.
	/// </summary>
	public static int[,] AI_Girl_picture_to_clothes = new int[,]
	{{ 8,  5,  2},
		{ 6,  3,  0},
		{ 7,  4,  1},
		{ 11, 10, 9},
		{ 14, 13, 12}};
		
	/// <summary>
	/// Maps 15 girl clothes to five groups, the index used by girlClothesCost, girlAddSpeed and
	/// readGirlClothesEquip. Clothes 10 maps to group 3.
	/// </summary>
	public static int[] AI_Girl_clothes_to_picture = new int[]
	{1, 2, 0, 1, 2, 0, 1, 2, 0, 3, 3, 3, 4, 4, 4};
		
		
	public static string AI_man_player = "player/AI_man_prefab";
	public static string man_player = "player/player_man_prefab";
	public static string AI_girl_player = "player/AI_girl_prefab";
	public static string girl_player = "player/player_girl_prefab";
	public static string[] girlArmsAndLegs = new string[] {"Texture/girlTexture/armAndLegs_hei", "Texture/girlTexture/armAndLegs_bai",
												"Texture/girlTexture/armAndLegs_huang"};
	public static string[] girlClothes = new string[] {"Texture/girlTexture/clothes_n1_01", "Texture/girlTexture/clothes_n2_01",
																	"Texture/girlTexture/clothes_n3_01", "Texture/girlTexture/clothes_n4_01",
																	"Texture/girlTexture/clothes_n5_01", "Texture/girlTexture/clothes_n6_01",
																	"Texture/girlTexture/clothes_n7_01", "Texture/girlTexture/clothes_n8_01", 
																	"Texture/girlTexture/clothes_n9_01", "Texture/girlTexture/clothes_n10_01",
																	"Texture/girlTexture/clothes_n11_01", "Texture/girlTexture/clothes_n12_01",
																	"Texture/girlTexture/clothes_n13_01", "Texture/girlTexture/clothes_n14_01",
																	"Texture/girlTexture/clothes_n15_01"};
	public static string[] girlFace = new string[] {"Texture/girlTexture/face_bowa", "Texture/girlTexture/face_lina",
												"Texture/girlTexture/face_xiaoV", "Texture/girlTexture/face_luren1",
												"Texture/girlTexture/face_luren2"};
	public static string[] girl_hair = new string[] {"Texture/girlTexture/hair_hair1", "Texture/girlTexture/hair_hair2",
												"Texture/girlTexture/hair_hair3"};

	/// <summary>
	/// These counts equal the lengths of girlArmsAndLegs, girlClothes, girlFace and girl_hair.
	/// </summary>
	public const int GIRL_ARMS_AND_LEGS = 3;
	public const int GIRL_CLOTHES_NUMBER = 15;
	public const int GILR_FACES_NUMBER = 5;
	public const int GIRL_HAIR_NUMBER = 3;
	
	/// <summary>
	/// 32 rows of 7 integers each, with -1 used in many columns.
	/// </summary>
	public static int[,] AI_girl_limb = new int[,]
	{
		{1,3,0,0,-1,0,4},
		{0,6,1,-1,-1,2,0},
		{1,3,0,-1,-1,3,6},
		{1,3,-1,-1,-1,4,5},
		{1,4,0,-1,0,0,3},
		{2,1,2,-1,-1,1,5},
		{1,4,0,-1,-1,3,2},
		{0,7,1,-1,-1,2,0},
		{1,4,1,-1,-1,4,1},
		{2,0,2,-1,-1,1,3},
		{1,5,0,-1,-1,0,4},
		{0,8,1,-1,-1,2,0},
		{1,5,1,0,-1,4,1},
		{1,10,0,-1,-1,0,6},
		{0,11,1,-1,-1,2,0},
		{1,5,0,-1,-1,3,1},
		{2,2,2,4,-1,1,3},
		{0,14,-1,-1,1,2,0},
		{1,10,0,-1,-1,0,1},
		{2,9,2,5,-1,1,2},
		{1,13,0,3,-1,0,6},
		{0,8,-1,-1,2,2,0},
		{1,10,1,-1,-1,4,1},
		{2,12,-1,-1,5,1,4},
		{0,6,1,4,-1,2,0},
		{1,13,0,-1,0,3,1},
		{1,13,1,-1,-1,4,3},
		{0,14,1,-1,4,2,0},
		{1,4,-1,-1,1,0,2},
		{1,3,0,1,-1,3,4},
		{0,10,1,6,-1,2,0},
		{1,3,1,-1,-1,4,1}
	};

	/// <summary>
	/// Holds five paths, in parallel with court_texture2 and matching COURT_TEXTURE_NUMBER.
	/// </summary>
	public static string[] court_texture1 = new string[] {"Texture/HardCourt/A1", "Texture/HardCourt/B1",
													"Texture/HardCourt/C1", "Texture/HardCourt/D1",
													"Texture/HardCourt/E1"};
	public static string[] court_texture2 = new string[] {"Texture/HardCourt/A2", "Texture/HardCourt/B2",
													"Texture/HardCourt/C2", "Texture/HardCourt/D2",
													"Texture/HardCourt/E2"};

	public const int COURT_TEXTURE_NUMBER = 5;
	
	//cost
	public static int[] racketCost = new int[] {200000, 400000, 400000, 600000,
												600000, 800000, 1000000};
	/// <summary>
	/// Seven cap prices, indexed like cap and capAddForce.
	/// </summary>
	public static int[] capCost = new int[] {100000, 200000, 200000, 300000,
											300000, 500000, 500000};
	/// <summary>
	/// Seven prices, indexed like scarfAddSpeed.
	/// </summary>
	public static int[] scarfCost = new int[] {100000, 200000, 200000, 300000,
											300000, 500000, 500000};
	/// <summary>
	/// Six prices, one per man clothes picture group rather than per clothes index.
	/// </summary>
	public static int[] manClothesCost = new int[] {200000, 400000, 400000, 600000,
													800000, 1000000};
	/// <summary>
	/// Five prices, one per girl clothes picture group.
	/// </summary>
	public static int[] girlClothesCost = new int[] {200000, 400000, 600000,
													800000, 1000000};
	
	//addForce
	public static string[] racketAddForceStr = new string[] {"+power 5%", "+power 10%", "+power 10%", "+power 15%",
													"+power 15%", "+power 20%", "+power 25%"};
	/// <summary>
	/// Text shown on the cap cards, by cap index.
	/// </summary>
	public static string[] capAddForceStr = new string[] {"+power 3%", "+power 6%", "+power 6%", "+power 9%",
													"+power 9%", "+power 15%", "+power 15%"};
	public static string[] scarfAddSpeedStr = new string[] {"+speed 3%", "+speed 6%", "+speed 6%", "+speed 9%",
													"+speed 9%", "+speed 15%", "+speed 15%"};
	public static string[] manAddSpeedStr = new string[] {"+speed 5%", "+speed 10%", "+speed 10%", "+speed 15%",
													"+speed 20%", "+speed 25%"};
	public static string[] girlAddSpeedStr = new string[] {"+speed 5%", "+speed 10%", "+speed 15%",
													"+speed 20%", "+speed 25%"};
	
	/// <summary>
	/// Fraction added to AIPlayerDifficulty.playerAddForce for a racket in an active equip state.
	/// Racket 6 adds 0.375.
	/// </summary>
	public static float[] racketAddForce = new float[] {0.075f, 0.15f, 0.15f, 0.225f,
												0.225f, 0.3f, 0.375f};
	public static float[] capAddForce = new float[] {0.045f, 0.08f, 0.08f, 0.135f,
												0.135f, 0.225f, 0.225f};
	public static float[] scarfAddSpeed = new float[] {0.045f, 0.09f, 0.09f, 0.135f,
												0.135f, 0.225f, 0.225f};
	/// <summary>
	/// Speed bonus per man clothes picture group. The girl array below uses girl groups.
	/// </summary>
	public static float[] manAddSpeed = new float[] {0.075f, 0.15f, 0.15f, 0.225f, 0.3f, 0.375f};
	public static float[] girlAddSpeed = new float[] {0.075f, 0.15f, 0.225f, 0.3f, 0.375f};

	/// <summary>
	/// Recomputes the player's total bonuses from the saved outfit. The boy dress uses slots 1, 5,
	/// 6 and 10 for clothes, cap, scarf and racket; the girl dress uses slots 1, 3, 4 and 6.
	/// </summary>
	public static void SetPlayerDifficulty()
	{
		// Zeroing first means repeated calls replace the totals instead of adding to them.
		AIPlayerDifficulty.playerAddSpeed = 0f;
		AIPlayerDifficulty.playerAddForce = 0f;
		if (GameData.readIsBoyPlaying() == true)
		{
			int[] current = GameData.readBoyPlayerCurrentDress();
			if (current[1] >= 0)
			{
				// The clothes equip array is indexed by picture group, so the clothes index is
				// converted first.
				int clothesState = GameData.readManClothesEquip() [Store.AI_Man_clothes_to_Picture[current[1]]];
				// Only saved states 1 and 2 (cases 2 and 3 after adding one) grant the bonus; 0,
				// negative or larger states add nothing. For example, a boy wearing clothes 5
				// (group 3) in state 1 gains 0.225 speed.
				switch (clothesState + 1)
				{
					case 2:
					case 3:
					{
						AIPlayerDifficulty.playerAddSpeed += Store.manAddSpeed[Store.AI_Man_clothes_to_Picture[current[1]]];
					}
					break;
				}
			}
			
			if (current[5] >= 0)
			{
				int capState = GameData.readManCapEquip() [current[5]];
				switch (capState + 1)
				{
					case 2:
					case 3:
					{
						AIPlayerDifficulty.playerAddForce += Store.capAddForce[current[5]];
					}
					break;
				}
			}
			
			if (current[6] >= 0)
			{
				int scarfState = GameData.readManScarfEquip() [current[6]];
				switch (scarfState + 1)
				{
					case 2:
					case 3:
					{
						AIPlayerDifficulty.playerAddSpeed += Store.scarfAddSpeed[current[6]];
					}
					break;
				}
			}
			
			if (current[10] >= 0)
			{
				// Racket and cap bonuses both add to force. Racket 6 in state 2 plus cap 0 in
				// state 1 gives 0.375 + 0.045 = 0.42.
				int racketState = GameData.readManRacketEquip() [current[10]];
				switch (racketState + 1)
				{
					case 2:
					case 3:
					{
						AIPlayerDifficulty.playerAddForce += Store.racketAddForce[current[10]];
					}
					break;
				}
			}
		}
		else
		{
			int[] current = GameData.readGirlPlayerCurrentDress();
			if (current[1] >= 0)
			{
				// Girl clothes go through AI_Girl_clothes_to_picture instead. Clothes 10 falls in
				// group 3, so state 1 or 2 adds 0.3 speed.
				int clothesState = GameData.readGirlClothesEquip() [Store.AI_Girl_clothes_to_picture[current[1]]];
				switch (clothesState + 1)
				{
					case 2:
					case 3:
					{
						AIPlayerDifficulty.playerAddSpeed += Store.girlAddSpeed[Store.AI_Girl_clothes_to_picture[current[1]]];
					}
					break;
				}
			}
			
			if (current[3] >= 0)
			{
				int capState = GameData.readGirlCapEquip() [current[3]];
				switch (capState + 1)
				{
					case 2:
					case 3:
					{
						AIPlayerDifficulty.playerAddForce += Store.capAddForce[current[3]];
					}
					break;
				}
			}
			
			if (current[4] >= 0)
			{
				int scarfState = GameData.readGirlScarfEquip() [current[4]];
				switch (scarfState + 1)
				{
					case 2:
					case 3:
					{
						// The scarf speed table is shared by both genders, indexed by the scarf
						// slot value.
						AIPlayerDifficulty.playerAddSpeed += Store.scarfAddSpeed[current[4]];
					}
					break;
				}
			}
			
			if (current[6] >= 0)
			{
				int racketState = GameData.readGirlRacketEquip() [current[6]];
				switch (racketState + 1)
				{
					case 2:
					case 3:
					{
						AIPlayerDifficulty.playerAddForce += Store.racketAddForce[current[6]];
					}
					break;
				}
			}
		}
	}
}
