/*
 * Holds the court geometry and shared match state as static data: five rows of court marks, net
 * heights, run, serve and hit areas, reference hitting heights, and the tennis state machine.
 * getTennisPostion maps a ground point to a severPosition zone, and getPositionAtDestination turns
 * a zone back into a random point inside it. The three out tests check a landing point against a
 * service box, the half being played into, or a fixed outer box. The out tests read
 * GameRule.serve_place and TennisState.currentState, so callers must set those first.
 * TennisState's setters save the previous value of each state before overwriting it.
 */
using UnityEngine;


//网球的全局变量
public class TennisSpace 
{
	//网球空间的位置
	
	//1区
	public static Vector3 leftTop = new Vector3(6.011088f,0,1.958544f);
	/// <summary>
	/// Rows share one z per zone (1.958544, 7.443431, 13.77915, 20.14277, 25.62821), and the x
	/// columns 6.011088, 4.730587, 0.5705421, -3.58779 and -4.870252 repeat across rows;
	/// getTennisPostion and the out tests use these as zone borders, so editing a value moves those
	/// borders.
	/// </summary>
	public static Vector3 secondLeftTop = new Vector3(4.730587f,0,1.958544f);
	public static Vector3 middleTop = new Vector3(0.5705421f,0,1.958544f);
	public static Vector3 secondRightTop = new Vector3(-3.58779f,0,1.958544f);
	public static Vector3 rightTop = new Vector3(-4.870252f,0,1.958544f);
	//2区
	public static Vector3 leftSecondTop = new Vector3(4.730587f,0,7.443431f);
	public static Vector3 middleSecondTop = new Vector3(0.5705421f,0,7.443431f);
	public static Vector3 rightSecondTop = new Vector3(-3.58779f,0,7.443431f);
	//3区
	public static Vector3 leftMiddle = new Vector3(6.011088f,0,13.77915f);
	/// <summary>
	/// middleMiddle.z (13.77915) is the mirror line for every AI value derived below and splits the
	/// two halves in the out tests.
	/// </summary>
	public static Vector3 middleMiddle = new Vector3(0.5705421f,0,13.77915f);
	public static Vector3 rightMiddle = new Vector3(-4.870252f,0,13.77915f);
	//4区
	public static Vector3 leftSecondBottom = new Vector3(4.730587f,0,20.14277f);
	public static Vector3 middleSecondBottom = new Vector3(0.5705421f,0,20.14277f);
	public static Vector3 rightSecondBottom = new Vector3(-3.58779f,0,20.14277f);
	//5区
	public static Vector3 leftBottom = new Vector3(6.011088f,0,25.62821f);
	public static Vector3 secondLeftBottom = new Vector3(4.730587f,0,25.62821f);
	public static Vector3 middleBottom = new Vector3(0.5705421f,0,25.62821f);
	public static Vector3 secondRightBottom = new Vector3(-3.58779f,0,25.62821f);
	public static Vector3 rightBottom = new Vector3(-4.870252f,0,25.62821f);
	
	
	
	//网标识
	//中间网的高度
	public static float netHigh = 1.07f;
	//网的最高点高度
	public static float netHighest = 1.208778f;
	//网的最矮点高度
	public static float netHighLowest = 1.016194f;
	
	//网的最低点和最高点的距离之差,可见，网高度是正太函数，上下坡度不一样
	public static float lengthBetweenHighAndLow = 4.937127f;
	
	
	//最大的Z值
	public static float ZlargePosition = 27.91298f;
	//最小的Z值
	public static float ZlowPosition = 0f;
	
	//落地点五个区分段点
	//可落区内判定
	//左中区分线的Z坐标
	public static float firstArea = 2.755648f;	
	//中中区分线的Z坐标
	public static float secondArea = 1.519857f;
	//右中区分线的Z坐标
	public static float thirdArea = -0.3200862f;
	//右边区分线的Z坐标
	public static float forthArea = -2.058378f;
	
	
	
	
	//左右场地的最外线的X坐标
	public static float inCourtXMin = -2.909302f;
	
	//横向左右宽度 5.671488
	//左右场地的最外线的X坐标
	public static float inCourtXMax = leftSecondTop.x - (inCourtXMin - rightSecondTop.x);

	
	
	/********************
	 * 如果玩家开始载球，只要玩家在这个范围内，此时打网球，算是抢到中场
	 * 
	 ********************/
	//玩家跑后打网球设定的检测区间
	public static Vector2 forPlayerVelloyTop = new Vector2(-2.513559f,21.64079f);
	/// <summary>
	/// With forPlayerVelloyTop these two corners bound an x/z rectangle; here and in every Vector2
	/// area below, the y component holds a court z value.
	/// </summary>
	public static Vector2 forPlayerVelloyButtom = new Vector2(3.501100f,23.51458f);
	
	
	/********************
	 * 玩家发球，玩家跑的范围
	 * 
	 ********************/
	public static Vector2 forHitPlayerServeTop2 = new Vector2(2.27388f,22.8013f);
	public static Vector2 forHitPlayerServeBottom2 = new Vector2(3.542859f,24.3486f);
	
	/// <summary>
	/// Areas 2, 3 and 4 share the x borders 2.27388 and -1.105251, so together they cover x from
	/// -2.51 to 3.542859 with no gap.
	/// </summary>
	public static Vector2 forHitPlayerServeTop3 = new Vector2(-1.105251f,22.8049f);
	public static Vector2 forHitPlayerServeBottom3 = new Vector2(2.27388f,24.3486f);
	
	public static Vector2 forHitPlayerServeTop4 = new Vector2(-2.510000f,22.8013f);
	public static Vector2 forHitPlayerServeBottom4 = new Vector2(-1.105251f,24.3486f);
	
	
	/********************
	 * 对方发球，玩家跑的范围
	 * 
	 ********************/
	//发1落球出界
	public static Vector2 leftTop11 = new Vector2(-3.320549f,17.31239f);
	/// <summary>
	/// Each leftTop/rightButtom pair below is two corners of one x/z rectangle, named from the
	/// player's view, so "left" is the larger x.
	/// </summary>
	public static Vector2 rightButtom11 = new Vector2(0.02938390f,19.35686f);
	//发2落球出界
	public static Vector2 leftTop12 = new Vector2(1.276870f,17.31239f);
	public static Vector2 rightButtom12 = new Vector2(4.466203f,19.35686f);
	//2区处理
	public static Vector2 leftTop2 = new Vector2(3.372440f,19.50294f);
	public static Vector2 rightButtom2 = new Vector2(4.405673f,24.97443f);
	//3区处理
	public static Vector2 leftTop3 = new Vector2(-2.162635f,19.50294f);
	/// <summary>
	/// Areas 2, 3 and 4 share z 19.50294 to 24.97443 and meet at x 3.372440 and -2.162635.
	/// </summary>
	public static Vector2 rightButtom3 = new Vector2(3.372440f,24.97443f);
	//4区处理
	public static Vector2 leftTop4 = new Vector2(-3.277585f,19.50294f);
	public static Vector2 rightButtom4 = new Vector2(-2.162635f,24.97443f);
	
	//出界球处理
	public static Vector2 outLeftTop2 = new Vector2(4.873643f ,21.781f);
	public static Vector2 outRightButtom2 = new Vector2(5.050208f ,25.7f);
	
	public static Vector2 outLeftTop3 = new Vector2(4.602546f ,25.9024f);
	/// <summary>
	/// The "left" corner again has the larger x, matching the player-view left noted further down.
	/// </summary>
	public static Vector2 outRightButtom3 = new Vector2(-1.973975f ,26.15f);
	
	public static Vector2 outLeftTop4 = new Vector2(-3.950000f ,21.781f);
	public static Vector2 outRightButtom4 = new Vector2(-3.858100f ,25.7f);
	
	
	//player站的位置
	public enum PlayerStandPosition
	{
		/// <summary>
		/// Values 0 to 4 run from the close-to-net stand to the bottom stand, as the names give
		/// them.
		/// </summary>
		PLAYER_STAND_CLOSE_NET_USE_BLOCK = 0,
		PLAYER_STAND_CLOSE_NET_USE_VOLLEY_OR_BLOCK_OR_AFTER_LAND=1,
		PLAYER_STAND_FAR_FROM_BOTTOM_USE_VOLLEY_OR_AFTER_LAND = 2,
		PLAYER_STAND_CLOSE_BOTTOM_USE_AFTER_LAND_OR_VOLLEY=3,
		PLAYER_STAND_BOTTOM_USE_AFTER_LAND=4,
		
	}
	
	/// <summary>
	/// Shared mutable value, starting at the bottom stand; any script can overwrite it.
	/// </summary>
	public static PlayerStandPosition playerCurrentStandPosition = PlayerStandPosition.PLAYER_STAND_BOTTOM_USE_AFTER_LAND;
	
	//AIPlayer站的位置
	public enum AIPlayerStandPosition
	{
		AIPLAYER_STAND_CLOSE_NET_USE_BLOCK = 0,
		AIPLAYER_STAND_CLOSE_NET_USE_VOLLEY_OR_BLOCK_OR_AFTER_LAND=1,
		AIPLAYER_STAND_FAR_FROM_BOTTOM_USE_VOLLEY_OR_AFTER_LAND = 2,
		AIPLAYER_STAND_CLOSE_BOTTOM_USE_AFTER_LAND_OR_VOLLEY=3,
		AIPLAYER_STAND_BOTTOM_USE_AFTER_LAND=4,
		
	}
	public static AIPlayerStandPosition AIplayerCurrentStandPosition = AIPlayerStandPosition.AIPLAYER_STAND_BOTTOM_USE_AFTER_LAND;//全局变量，可以修改
	
	
	
	//这里说的左右，是从玩家角度看的
	public static float leftRunToPosition = 1.053103f;
	/// <summary>
	/// Left and right are from the player's view, so the left values have the larger x.
	/// </summary>
	public static float leftSecondPosition = 2.481817f;
	public static float leftFirstPosition = 1.796309f;
	
	//算是不动的区间
	public static float toRunNotMove = 1.0f;
	
	
	public static float rightRunToPosition = 0.13769493f;
	public static float rightSecondPosition = -1.205759f;
	public static float rightFirstPosition = -0.6450014f;
	
	//玩家和AIplayer最接近网发网球的位置
	public static float closetHitZPosition_player = 15f;
	/// <summary>
	/// Mirrors the player value across middleMiddle.z: 13.77915 - (15 - 13.77915) = 12.5583. Static
	/// initializers run in text order, so middleMiddle must stay declared above this line or it
	/// would be read as zero.
	/// </summary>
	public static float closetHitZPosition_AIplayer = middleMiddle.z-(closetHitZPosition_player-middleMiddle.z);
	
	
	
	
	//玩家载球后停住的位置
	public static Vector3 AIPlayerBottomPosition = new Vector3(0f , 0f ,0.7373009f);//从最底线直接跑到打球的位置
	/// <summary>
	/// Z values step from the AI baseline toward the net: 0.7373009, 4.875032, 9.686563, 12.31320.
	/// </summary>
	public static Vector3 AIPlayerSecondBottomPosition = new Vector3(0f , 0f ,4.875032f);//从次底线直接跑到打球的位置
	public static Vector3 AIPlayerVolleyPosition = new Vector3(0f , 0f , 9.686563f);//从离网截击位置直接跑到打球的位置
	public static Vector3 AIPlayerCloseNetPosition = new Vector3(0.1196858f, 0f, 12.31320f);//从离网截击位置直接跑到打球的位置
	
	
	
	//玩家跑到AIPlayer反弹的地方打，脚步停留的位置
	public static Vector3 PlayerCloseNetPosition = new Vector3(0.7676985f , 0f ,15f );
	/// <summary>
	/// Player-side stops step back from the net: z 15, 18.38520, 22.93217, 26.28241.
	/// </summary>
	public static Vector3 PlayerVolleyPosition = new Vector3(1.139363f , 0f ,18.38520f);
	public static Vector3 PlayerSecondBottomPosition = new Vector3(1.139363f , 0f ,22.93217f);
	public static Vector3 PlayerBottomPosition = new Vector3(0.5904245f , 0f ,26.28241f);
	
	
	//玩家直接跑到击球的地方Z坐标
	public static float playerRunToBottomZ = 27.79925f;
	/// <summary>
	/// 13.77915 - (27.79925 - 13.77915) = -0.24095, behind the AI's back row at z 1.958544.
	/// </summary>
	public static float AIRunToBottomZ = middleMiddle.z-(playerRunToBottomZ-middleMiddle.z);
	
	
	//玩家载球后几个关键的Z线
	//播放载球后站立动作，玩家控制球出，AI移动动作，AI球出等等
	public static float playerAfterLandZ = 25.60434f;
	/// <summary>
	/// Each AI line below mirrors the player line above it; for example, 13.77915 - (25.60434 -
	/// 13.77915) = 1.95396.
	/// </summary>
	public static float AIplayerAfterLandZ = middleMiddle.z-(playerAfterLandZ-middleMiddle.z);
	
	public static float playerAfterLandOrVolleyZ1 = 23.77301f;
	public static float AIplayerAfterLandOrVolleyZ1 = middleMiddle.z-(playerAfterLandOrVolleyZ1-middleMiddle.z);
	
	
	public static float playerAfterLandOrVolleyZ2 = 21.81519f;
	public static float AIplayerAfterLandOrVolleyZ2 = middleMiddle.z-(playerAfterLandOrVolleyZ2-middleMiddle.z);
	
	
	public static float playerVolleyZ = 18.32292f;
	public static float AIplayerVolleyZ = middleMiddle.z-(playerVolleyZ-middleMiddle.z);
	
	public static float playerBlockZ = PlayerCloseNetPosition.z;
	/// <summary>
	/// playerBlockZ takes PlayerCloseNetPosition.z (15), so AIplayerBlockZ comes out equal to
	/// closetHitZPosition_AIplayer, 12.5583.
	/// </summary>
	public static float AIplayerBlockZ = middleMiddle.z-(playerBlockZ-middleMiddle.z);
	
	
	//玩家球员位置
	//玩家发球方的发球区1~4
	public static Vector3 PlayerServePosition1 = new Vector3(-1.498449f,0f,26.62288f);
	/// <summary>
	/// All player serve spots share z 26.62288, behind the back row; the AI spots below share z
	/// 0.921953, in front of its row.
	/// </summary>
	public static Vector3 PlayerServePosition2 = new Vector3(2.660130f ,0f,26.62288f);
	public static Vector3 PlayerServePosition3 = new Vector3(1.57f ,0f,26.62288f);
	public static Vector3 PlayerServePosition4 = new Vector3(-0.42f ,0f,26.62288f);
	
	//对方发球方的发球区1~4
	public static Vector3 AIPlayerServePosition1 = new Vector3(1.57f ,0f,0.921953f);
	public static Vector3 AIPlayerServePosition2 = new Vector3(-0.42f ,0f,0.921953f);
	public static Vector3 AIPlayerServePosition3 = new Vector3(-1.683702f ,0f,0.921953f);
	public static Vector3 AIPlayerServePosition4 = new Vector3(2.662339f,0f,0.921953f);
	
	
	
	//可变网球
	//1.对于发球高点是否打网球的高的参考
	//“发球挂网”类型——高度低
	
	public struct hitTennisHigh
	{
		//发球挂网的最低高度
		public float serveLowestHigh;
		//发球刚过网的最低高度  ---	测试距离	0.546故 0.527656
		public float serveHitNetLowestHigh;
		
		//正常过来的球打的高度
		//1.给人压力的球1
		//1.1最低高度，球过网的高度
		public float highPressureLowest;
		//1.2最佳高度  测试距离:2.027(按照90来轨迹算，因为小于90，轨迹越飞，参考时，直接套用90的数据)
		public float highPressurePassNetHigh;
		
		//1.3最佳高度
		//测试距离99
		public float highPressureBestHitHigh;
		
		
		//2.给人压力的球2，飞得低
		//最低高度
		public float highPressureLowLowestHigh;
		//高度2.1最佳高度
		public float highPressureLowBestHitHigh;
		//高度2.2最大高度
		public float highPressureLowLargestHigh;
		
		//3，普通过网球（平球）
		public float afterLandBestHitHigh;
		//3.1发球
		public float afterLandForServe;
		
		
		//4，截击球
		//最佳高度
		public float volleyBestHitHigh;
		//最小高度
		public float volleyLowestHigh;
		//最高高度
		public float volleyLargestHigh;

		
		//5.防守网球
		//最拉
		public float lowestBlockHigh;
		//最佳
		public float bestBlockHigh;
		//最高
		public float highestBlockHigh;
		
		
		
		
		
		/// <summary>
		/// Arguments map to fields by position, so the 16 values in game_hit_fail_high must follow
		/// this order: for example, the first value 2.2 is serveLowestHigh and the eleventh,
		/// 0.8219905, is volleyBestHitHigh.
		/// </summary>
		public hitTennisHigh(float serveLowestHigh1,float serveHitNetLowestHigh1,float highPressureLowest1,float highPressurePassNetHigh1,float highPressureBestHitHigh1,
			float highPressureLowLowestHigh1,float highPressureLowBestHitHigh1,float highPressureLowLargestHigh1,
			float afterLandBestHitHigh1,float afterLandForServe1,
			float volleyBestHitHigh1,float volleyLowestHigh1,float volleyLargestHigh1,float lowestBlockHigh1,float bestBlockHigh1,float highestBlockHigh1)
		{
			serveLowestHigh = serveLowestHigh1;
			serveHitNetLowestHigh = serveHitNetLowestHigh1;
			highPressureLowest= highPressureLowest1;
			highPressurePassNetHigh = highPressurePassNetHigh1;
			highPressureBestHitHigh= highPressureBestHitHigh1;
			
			highPressureLowLowestHigh= highPressureLowLowestHigh1;
			highPressureLowBestHitHigh= highPressureLowBestHitHigh1;
			highPressureLowLargestHigh = highPressureLowLargestHigh1;
			
			afterLandBestHitHigh= afterLandBestHitHigh1;
			afterLandForServe= afterLandForServe1;
			
			volleyBestHitHigh= volleyBestHitHigh1;
			volleyLowestHigh= volleyLowestHigh1;
			volleyLargestHigh= volleyLargestHigh1;


			lowestBlockHigh= lowestBlockHigh1;
			bestBlockHigh= bestBlockHigh1;
			highestBlockHigh= highestBlockHigh1;
		}	
	}
	//游戏中参考的参数
	public static hitTennisHigh game_hit_fail_high = new hitTennisHigh(2.2f,1.6f,2.65f,3.1f,2.9f,
			1.98f,2.55f,2.7f,1.1f,1.3f,
			0.8219905f,0.4f,1.7f,0.7f,1.41f,2f);	
		
	
	//2.最适合过人的参考
	public struct bestHitHigh
	{
		//backspin的过人高度
		public float backspinHigh;
		
		//zhengpai的过人高度
		public float zhengpaiHigh;
		
		//topspin的过人高度
		public float topspinHigh;
		
		
		/// <summary>
		/// bestHitTimePassNetHigh passes 1.245165, 1.115762 and 1.445165 in this order: backspin,
		/// zhengpai, topspin.
		/// </summary>
		public bestHitHigh(float backspinHigh1,float zhengpaiHigh1,float topspinHigh1)
		{
			backspinHigh = backspinHigh1;
			zhengpaiHigh = zhengpaiHigh1;
			topspinHigh = topspinHigh1;

		}
	}
	//游戏中参考的参数
	public static bestHitHigh bestHitTimePassNetHigh = new bestHitHigh(1.245165f,1.115762f,1.445165f);
	
	
	
	
	
	

	/***********
	 * 发球位置
	 * **********/	
	public enum severPosition{
		/// <summary>
		/// Values 0 to 3 are the end areas returned for the front and back rows, 4 to 17 the zones
		/// getTennisPostion hands out, and 18 to 20 are never returned by that method.
		/// </summary>
		SERVER_1	=	0,//发球和挥拍
		SERVER_2	=	1,
		SERVER_3	=	2,
		SERVER_4	=	3,
		PLACE_1		=	4,//高压球和挡击动作
		PLACE_2		=	5,
		PLACE_3		=	6,
		PLACE_4		=	7,
		PLACE_5		=	8,
		PLACE_6		=	9,
		PLACE_7		=	10,
		PLACE_8		=	11,
		PLACE_9		=	12,
		PLACE_10	=	13,
		PLACE_11	=	14,
		PLACE_12	=	15,
		PLACE_13	=	16,
		PLACE_14	=	17,
		/// <summary>
		/// getPositionAtDestination has no case for PLACE_11 to PLACE_14, PLACE_123, PLACE_456 or
		/// PLACE_NULL, so those give Vector3.zero.
		/// </summary>
		PLACE_123	=	18,//发球时玩家击打网球
		PLACE_456	=	19,//发球时AI击打网球
		PLACE_NULL	=	20,
	}
	

	//判断一个位置落在哪个范围里
	public static severPosition getTennisPostion(Vector3 playerPosition)
	{
		// Tests run in a fixed order: the outer x bands first, then the front row and back row
		// bands on z, then the side strips, then the middle block split by middleMiddle. Only x
		// and z are read; y is ignored.
		if (playerPosition.x > leftTop.x) {
			return severPosition.PLACE_11;
		} else if (playerPosition.x < rightTop.x) {
			return severPosition.PLACE_12;
		} else {
			if(playerPosition.z < leftTop.z)
			{
				//1区
				if(playerPosition.x < leftTop.x && playerPosition.x > middleTop.x)
				{
					return severPosition.SERVER_1;
				}else if(playerPosition.x < middleTop.x && playerPosition.x > rightTop.x)
				{
					return severPosition.SERVER_2;
				}else
				{
					// Reached only when x equals middleTop.x or leftTop.x exactly, since both
					// strict tests then fail; PLACE_14 below works the same way.
					return severPosition.PLACE_13;
				}
			}else if(playerPosition.z > leftBottom.z)
			{
				//5区
				if(playerPosition.x < leftTop.x && playerPosition.x > middleTop.x)
				{
					return severPosition.SERVER_3;
				}else if(playerPosition.x < middleTop.x && playerPosition.x > rightTop.x)
				{
					return severPosition.SERVER_4;
				}else
				{
					return severPosition.PLACE_14;
				}
			}else
			{
				if(playerPosition.x > leftSecondTop.x)
				{
					if(playerPosition.z > leftMiddle.z)
						return severPosition.PLACE_9;
					else
						return severPosition.PLACE_7;
				}else if(playerPosition.x < rightSecondTop.x)
				{
					if(playerPosition.z > leftMiddle.z)
						return severPosition.PLACE_10;
					else 
						return severPosition.PLACE_8;
				}else if(playerPosition.z < rightSecondTop.z)
				{
					//2区
					return severPosition.PLACE_1;
				}else if(playerPosition.z > middleSecondBottom.z)
				{
					//4区
					return severPosition.PLACE_6;
				}else
				{
					//3区
					if(playerPosition.z < middleMiddle.z)
					{
						// Example: (2, 0, 10) passes the outer tests, has z between 7.443431 and
						// 13.77915 and x above 0.5705421, so it returns PLACE_2.
						if(playerPosition.x > middleMiddle.x)
						{
							return severPosition.PLACE_2;
						}else
						{
							return severPosition.PLACE_3;
						}
					}else
					{
						if(playerPosition.x > middleMiddle.x)
						{
							return severPosition.PLACE_4;
						}else
						{
							return severPosition.PLACE_5;
						}
					}
				}
			}
		}
	}
	
	
	/***********
	 * 位置方位得出，具体位置预测
	 * **********/	
	public static Vector3 getPositionAtDestination(severPosition destation,int n)
	{
		// Each case stores one corner with the larger x in tempPos1 and the other corner in
		// tempPos2, using Vector2.y for z.
		Vector2 tempPos1 = Vector2.zero,tempPos2 = Vector2.zero;
		Vector3 location = Vector3.zero;
		// Any n other than 0, or a destination with no case, leaves both corners at zero, so
		// Random.Range(0, 0) makes the result Vector3.zero.
		if (n == 0) {
			switch (destation) {
			case severPosition.SERVER_1:
				tempPos1.x = leftTop.x;
				// -2 lets the point fall in front of the front row, down to z -2.
				tempPos1.y = -2;
				tempPos2.x = middleTop.x;
				tempPos2.y = middleTop.z;
				break;
			case severPosition.SERVER_2:
				tempPos1.x = middleTop.x;
				tempPos1.y = -2;
				tempPos2.x = rightTop.x;
				tempPos2.y = rightTop.z;
				break;
			case severPosition.SERVER_3:
				tempPos1.x = leftBottom.x;
				tempPos1.y = leftBottom.z;
				tempPos2.x = middleBottom.x;
				// 29.6 lets the point fall behind the back row, up to z 29.6.
				tempPos2.y = 29.6f;
				break;
			case severPosition.SERVER_4:
				tempPos1.x = middleBottom.x;
				tempPos1.y = leftBottom.z;
				tempPos2.x = rightBottom.x;
				tempPos2.y = 29.6f;
				break;
			case severPosition.PLACE_1:
				tempPos1.x = secondLeftTop.x;
				tempPos1.y = secondLeftTop.z;
				tempPos2.x = rightSecondTop.x;
				tempPos2.y = rightSecondTop.z;
				break;
			case severPosition.PLACE_2:
				tempPos1.x = leftSecondTop.x;
				tempPos1.y = leftSecondTop.z;
				tempPos2.x = middleMiddle.x;
				tempPos2.y = middleMiddle.z;
				break;
			case severPosition.PLACE_3:
				tempPos1.x = middleSecondTop.x;
				tempPos1.y = middleSecondTop.z;
				tempPos2.x = rightSecondTop.x;
				tempPos2.y = middleMiddle.z;
				break;
			case severPosition.PLACE_4:
				tempPos1.x = leftSecondBottom.x;
				tempPos1.y = middleMiddle.z;
				tempPos2.x = middleSecondBottom.x;
				tempPos2.y = middleSecondBottom.z;
				break;
			case severPosition.PLACE_5:
				tempPos1.x = middleSecondBottom.x;
				tempPos1.y = middleMiddle.z;
				tempPos2.x = rightSecondBottom.x;
				tempPos2.y = rightSecondBottom.z;
				break;
			case severPosition.PLACE_6:
				tempPos1.x = leftSecondBottom.x;
				tempPos1.y = leftSecondBottom.z;
				tempPos2.x = secondRightBottom.x;
				tempPos2.y = secondRightBottom.z;
				break;
			case severPosition.PLACE_7:
				tempPos1.x = leftTop.x;
				tempPos1.y = leftTop.z;
				tempPos2.x = leftSecondTop.x;
				tempPos2.y = leftMiddle.z;
				break;
			case severPosition.PLACE_8:
				tempPos1.x = secondRightTop.x;
				tempPos1.y = secondRightTop.z;
				tempPos2.x = rightMiddle.x;
				tempPos2.y = rightMiddle.z;
				break;
			case severPosition.PLACE_9:
				tempPos1.x = leftMiddle.x;
				tempPos1.y = leftMiddle.z;
				tempPos2.x = secondLeftBottom.x;
				tempPos2.y = secondLeftBottom.z;
				break;
			case severPosition.PLACE_10:
				tempPos1.x = secondRightBottom.x;
				tempPos1.y = rightMiddle.z;
				tempPos2.x = rightBottom.x;
				tempPos2.y = rightBottom.z;
				break;
			default:
				break;
			}
		} 
		// Unity's float Random.Range includes both ends. Example: PLACE_2 gives x in [0.5705421,
		// 4.730587] and z in [7.443431, 13.77915], the same block getTennisPostion labels PLACE_2;
		// y stays 0.
		location.x = Random.Range (tempPos2.x, tempPos1.x);
		location.z = Random.Range (tempPos1.y, tempPos2.y);
		return location;
	}
	
	








	//判断谁的发球或者跑，能不能接到网球
	//发球出界，参考区域判断
	public static bool ifPlayerOrAIPlayerServeOut(Vector3 landPosition)
	{
		// Slack added to the outer lines of a service box; the line at middleMiddle.z gets none.
		float sinceRate = 0.11f;
		switch (GameRule.serve_place) {
		case GameRule.servePlace.SERVE_PLACE_1_RIGHT:
			// Returns true when out. Place 1 accepts x from -3.69779 to 0.6805421 and z from
			// 13.77915 to 20.25277, so a ball at z 20.3 is out.
			return (landPosition.x > (middleMiddle.x + sinceRate) || landPosition.x < (rightSecondBottom.x - sinceRate) || landPosition.z > (middleSecondBottom.z + sinceRate) || landPosition.z < middleMiddle.z);
		case GameRule.servePlace.SERVE_PLACE_2_LEFT:
			return (landPosition.x > (leftSecondBottom.x + sinceRate) || landPosition.x < (middleMiddle.x - sinceRate) || landPosition.z > (middleSecondBottom.z + sinceRate) || landPosition.z < middleMiddle.z);
		case GameRule.servePlace.SERVE_PLACE_3_LEFT:
			// Places 3 and 4 use boxes on the other half, from z 7.333431 up to 13.77915.
			return (landPosition.x > (middleMiddle.x + sinceRate)|| landPosition.x < (rightSecondTop.x - sinceRate) || landPosition.z > middleMiddle.z || landPosition.z < (middleSecondTop.z - sinceRate));
		case GameRule.servePlace.SERVE_PLACE_4_RIGHT:
			return (landPosition.x > (leftSecondTop.x + sinceRate) || landPosition.x < (middleMiddle.x - sinceRate) || landPosition.z > middleMiddle.z || landPosition.z < (middleSecondTop.z - sinceRate));
		default:
			break;
		}
		// Any other serve place counts as in.
		return false;
	}
	
	
	//判断玩家出不出界
	//玩家或者AI，跑，落地点超出范围
	public static bool ifPlayerOrAIPlayerHitOut(Vector3 landPosition)
	{
		// The two margins are applied as below, not strictly by their names: the 0.11 one widens
		// both x limits and the far z line on the AI half, and the 0.12 one widens the far z line
		// on the player half.
		float sinceRateWidth = 0.12f;//宽度上的误差
		float sinceRateHeight = 0.11f;//高度上的误差
		switch (TennisState.currentState) {
		case TennisState.state.TENNIS_STATE_IS_RUNNING_TO_AI:
			//x轴判断，z轴判断
			return (landPosition.x > (secondLeftTop.x + sinceRateHeight) || landPosition.x < (secondRightTop.x - sinceRateHeight) || landPosition.z > middleMiddle.z || landPosition.z < (secondLeftTop.z - sinceRateHeight));
		case TennisState.state.TENNIS_STATE_IS_RUNNING_TO_ME:
		case TennisState.state.TENNIS_STATE_PLAYER_READY_TO_HIT_TENNIE:
			//X轴判断，z轴判断
			return (landPosition.x > (secondLeftBottom.x + sinceRateHeight) || landPosition.x < (secondRightBottom.x - sinceRateHeight) ||  landPosition.z > (secondLeftBottom.z + sinceRateWidth) || landPosition.z < middleMiddle.z);
			
		default:
			break;
		}
		// In every other state the hit is not reported as out.
		return false;
	}
	
	
	//落地点太远啦，所有地方都出界啦
	public static bool ifTennisLandTooOut(Vector3 landPosition)
	{
		// Fixed outer box; points exactly on an edge count as in.
		float xMin = -3.834107f,xMax = 5.005732f,zMin = 1.567029f ,zMax = 26.21037f;
		return (landPosition.x < xMin || landPosition.x > xMax ||  landPosition.z < zMin || landPosition.z > zMax);
	}
	
}

/// <summary>
/// Static state machine shared by all scripts; values last until reset or overwritten.
/// </summary>
public class TennisState  {
	//state记录网球的状态机
	public enum state
	{
		TENNIS_STATE_GO_TO_YOUR_POSITION = 0 , //准备抛球，抛球时候用的
		
		/// <summary>
		/// Later members count on from 1, so TENNIS_STATE_NULL is 11 and TENNIS_STATE_GAME_OVER is
		/// 12; inserting a member shifts every number after it.
		/// </summary>
		TENNIS_STATE_PLAYER_HAS_NOT_SERVE  =	1 ,//准备抛球，抛球时候用的
		TENNIS_STATE_PLAYER_IS_SERVING,				//抛球阶段
		
		TENNIS_STATE_AIPLAYER_HAS_NOT_SERVE ,			//准备抛球，抛球时候用的
		TENNIS_STATE_AIPLAYER_IS_SERVING ,			//抛球阶段
		
		TENNIS_STATE_PLAYER_HAS_SERVE,						//自己选择能发球了
		TENNIS_STATE_AIPLAYER_HAS_SERVE,
		
		TENNIS_STATE_PLAYER_HAS_THROW,						//AI和玩家抛出去网球
		
		TENNIS_STATE_IS_RUNNING_TO_AI  ,			//自己在跑，在对方发球出的时候，可以跑
		TENNIS_STATE_IS_RUNNING_TO_ME  ,			//对方在跑,玩家发球出的时候，可以跑
		TENNIS_STATE_PLAYER_READY_TO_HIT_TENNIE  ,//玩家和AI必备状态，准备击球--这种状态，不能走位,击球后再设置NULL状态
		TENNIS_STATE_NULL ,
		
		TENNIS_STATE_GAME_OVER					//比赛结束啦！
	};
	
	
	public enum playerServeState 
	{
		SERVE_STATE_NULL = 0,
		SERVE_STATE_IDLE,//不让发球状态
		SERVE_STATE_KEEPTHROWPOSE,//网球上升状态，可以发球的，保持发球姿势
		SERVE_STATE_FINISH_SERVE,//完成发球
		SERVE_STATE_NOT_FAIL,//不失败
		
	};
	/// <summary>
	/// Holds the value that SetPlayerServeState replaced.
	/// </summary>
	public static playerServeState last_serve_state;//上次的状态
	public static playerServeState serve_state;

	public enum AIplayerServeState
	{
		AI_SERVE_STATE_NULL = 0,
		AI_SERVE_STATE_IDLE,//不让发球状态
		AI_SERVE_STATE_KEEPTHROWPOSE,//网球上升状态，可以发球的，保持发球姿势
		AI_SERVE_STATE_FINISH_SERVE,//完成发球
		AI_SERVE_STATE_NOT_FAIL,//不失败
		
	};
	public static AIplayerServeState AI_last_serve_state;//上次的状态
	public static AIplayerServeState AI_serve_state;



	
	//状态控制
	public static state currentState = state.TENNIS_STATE_NULL;
	/// <summary>
	/// Kept in step only by SetCurrentState and resetTennisState.
	/// </summary>
	public static state lastCurrentState = state.TENNIS_STATE_NULL;
	
	
	//状态改变
	public static void SetCurrentState(state curState)
	{
		Debug.Log("设置状态"+curState);
		// The old value is saved before the new one is stored, so lastCurrentState always holds
		// the state just left.
		lastCurrentState = currentState;
		currentState = curState;
		
	}
	
	public static void SetPlayerServeState(playerServeState serState)
	{
		last_serve_state = serve_state;
		serve_state = serState;
		
	}
	public static void SetAIPlayerServeState(AIplayerServeState AIserState)
	{
		AI_last_serve_state = AI_serve_state;
		AI_serve_state = AIserState;
		
	}
	

	//网球内部状态机信息重置
	public static void resetTennisState(){
		
		// Both states are written directly, so this reset bypasses SetCurrentState and logs
		// nothing.
		lastCurrentState = state.TENNIS_STATE_NULL;
		currentState = state.TENNIS_STATE_NULL;
		
		// These go through the setters, so the last serve states keep the values from before the
		// reset, not NULL.
		SetPlayerServeState(playerServeState.SERVE_STATE_NULL);
		SetAIPlayerServeState(AIplayerServeState.AI_SERVE_STATE_NULL);
		
	}
	
	
}
