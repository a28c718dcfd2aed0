/*
 * Fills a fixed set of ranking rows from saved GameData and marks each row as moved up, unchanged
 * or moved down. Show activates the panel before filling the rows, so the row objects exist when
 * their text and sprites are set.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Ranking : MonoBehaviour {
		public UI_Set_Creator uiChooseSet;

		public RankingItem[] rankingItemList = new RankingItem[GlobalDefine.AI_NUMBER];

		public enum runObject
		{
				MOVE_TOP,
				MOVE_DOWN,
				NULL,
		};
		
		public static runObject currentRunObject = runObject.NULL;
		float touchTime;

		public Sprite[] upDownTexture = new Sprite[3];
		// Use this for initialization
		void Start () {
		}

		void CreateRankingItem()
		{
				// ranking_Id[i] is the player id at rank i+1; the scores and names are looked up
				// by that id.
				int[] ranking_Id = GameData.readWorldRanking ();
				int[] aiCurrentScores = GameData.readAICurrentScores ();
				bool isBoyPlaying = GameData.readIsBoyPlaying ();
				int[] runkingScore = GameData.readRankingScores ();

				int[] scoreRankingBefore = GameData.readScoresRankingBefore ();
				int chooseWhichPlayer = GameData.readChooseWhichPlayer ();

				for(int i=0; i<GlobalDefine.AI_NUMBER; i++)
				{
						 rankingItemList[i].Ranking.text = (i+1).ToString();
						 rankingItemList[i].scores.text = aiCurrentScores[ranking_Id[i]].ToString();
						 if(isBoyPlaying)
						 {
							 	rankingItemList[i].name.text = AIPlayerInfo.AI_Man_Name[ranking_Id[i]];
						 }
						 else
						 {
								rankingItemList[i].name.text = AIPlayerInfo.AI_Girl_Name[ranking_Id[i]];
							
						 }

						 // The row holding the chosen player's id is relabelled "You" and gets the
						 // player styling.
						 if(ranking_Id[i] == chooseWhichPlayer)
						 {
						 		rankingItemList[i].name.text = "You";
								rankingItemList[i].ShowPlayer();
						 }
						 else
						 {
								rankingItemList[i].ShowAI();
						 }
				}

				// runkingScore values are 1-based ranks used as row indexes, so each must be
				// between 1 and AI_NUMBER. For example, if index i had rank 5 before and has rank
				// 3 now, row 2 gets upDownTexture[0]; if the rank was 3 before and is 5 now, row 4
				// gets upDownTexture[2]. Equal ranks get upDownTexture[1].
				for(int i=0; i<GlobalDefine.AI_NUMBER; i++)
				{
						if( scoreRankingBefore[i] > runkingScore[i])
						{
								rankingItemList[runkingScore[i]-1].upDown.sprite = upDownTexture[0];
								rankingItemList[runkingScore[i]-1].upDown.SetNativeSize();
						} 
						else if( scoreRankingBefore[i] == runkingScore[i] )
						{
								rankingItemList[runkingScore[i]-1].upDown.sprite = upDownTexture[1];
								rankingItemList[runkingScore[i]-1].upDown.SetNativeSize();
						}
						else if( scoreRankingBefore[i] < runkingScore[i])
						{
								rankingItemList[runkingScore[i]-1].upDown.sprite = upDownTexture[2];
								rankingItemList[runkingScore[i]-1].upDown.SetNativeSize();
						}
				}
		}

		void DestroyRankingItem()
		{
		}
		
		
		
		public void Hide()
		{
				SetButtonEnable(false);
				DestroyRankingItem();
				// Button state is switched off before the panel is deactivated.
				gameObject.SetActiveRecursively (false);
		}
		
		public void Show()
		{
				SetButtonEnable(true);
				gameObject.SetActiveRecursively (true);
				CreateRankingItem();
		}
		
		public void SetButtonEnable(bool enable){

		}
		
		public void OnClick_bcak()
		{
				Hide ();
				uiChooseSet.Show ();
		}
		
}
