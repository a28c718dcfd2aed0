/*
 * Draws a progress chart of match columns and places a ball marker at the current match. Its
 * coordinate tables halve in size per column: 32, 16, 8, 4, then 2 rows. Each time the object is
 * enabled, Show runs one frame later. It clamps the match counters, recolours the horizontal and
 * vertical segments yellow or black up to the current match, then calls MoveTennis. MoveTennis
 * picks start, turn and end points from fixed tables and parents the ball to a chart element. The
 * static randNum, drawn at the first match, is reused by later calls, so every round follows the
 * same branch. Update moves the ball right, then vertically, then right again while runTriggle is
 * set.
 */
using UnityEngine;
using System.Collections;
using System;

public class UI_ProcessShow : MonoBehaviour {

	public bool isinit = false;

    public GameObject firstHorizontal;
    public GameObject firstVertical;
    /// <summary>
    /// The default sizes 6 and 5 match the i &lt; 6 and j &lt; 5 caps in Show; Show and
    /// GetTransformPos index these arrays directly by match number.
    /// </summary>
    public UI_TourInfoChangeTexture[] objectHorizontalBlack = new UI_TourInfoChangeTexture[6];
    public UI_TourInfoChangeTexture[] objectverticalBlack = new UI_TourInfoChangeTexture[5];

	public Transform transformTennis;
	public GameObject objectTennis;

    /// <summary>
    /// Waypoints for the Update animation. The ball moves along x to secondMovePosition.x, then
    /// along y to its y, then along x to endMovePosition. MoveTennis sets secondMovePosition.y
    /// equal to endMovePosition.y.
    /// </summary>
    private Vector3 startMovePosition = Vector3.zero;
    private Vector3 secondMovePosition = Vector3.zero;
    private Vector3 endMovePosition = Vector3.zero;

	/// <summary>
	/// The chart element the ball is parented to; null when GetTransformPos rejects the indexes.
	/// </summary>
	private Transform startMoveTrans = null;
	
	/// <summary>
	/// Speeds in world units per second; Update multiplies them by Time.deltaTime each frame.
	/// </summary>
	private float XrunSpeed = 0.05f;
	private float YrunSpeed = 0.04f;
	
	/// <summary>
	/// Static, so it outlives any one instance. It is drawn only at the first match (match 1 for
	/// WT_1000, match 0 for GRAND_SLIM) and reused for later matches.
	/// </summary>
	private static int randNum;
	
	/// <summary>
	/// runStep2_up and runStep2_down are the vertical leg, chosen by whether the turn point is
	/// above or below the ball; NULL means idle.
	/// </summary>
	private enum runState
	{
		runStep1 = 0,
		runStep2_up,
		runStep2_down,
		runStep3,
		NULL,
	}
	private runState currentRunState = runState.NULL;
	
	private bool runTriggle = false;

	public Sprite line_black;
    public Sprite line_yello;
	
	// Update is called once per frame
	void Update () 
	{
		// Nothing moves unless runTriggle is true. Each step compares the world position with its
		// target and snaps exactly onto it once reached, so overshoot from a large deltaTime is
		// removed before the next leg.
		if (runTriggle)
		{
			switch(currentRunState)
			{
			case runState.runStep1:
				if (transformTennis.position.x < secondMovePosition.x)
				{
					transformTennis.Translate(XrunSpeed*Time.deltaTime,0,0);
				}
				else 
				{
					transformTennis.position = new Vector3(secondMovePosition.x, transformTennis.position.y, transformTennis.position.z);
                    // The direction of the vertical leg is chosen once, here, after x has been
                    // snapped.
                    if (transformTennis.position.y > secondMovePosition.y)
                    {
                        currentRunState = runState.runStep2_down;
                    }
                    else
                    {
                        currentRunState = runState.runStep2_up;
                    }
				}
				break;	
			case runState.runStep2_up:
				if (transformTennis.position.y < secondMovePosition.y)
                {
					transformTennis.Translate(0, YrunSpeed*Time.deltaTime,0);
                }
				else 
				{
                    transformTennis.position = new Vector3(secondMovePosition.x, secondMovePosition.y, transformTennis.position.z);
					currentRunState = runState.runStep3;
                } 
                break;
            case runState.runStep2_down:
                if (transformTennis.position.y > secondMovePosition.y)
                {
                    transformTennis.Translate(0, -YrunSpeed * Time.deltaTime, 0);
                }
                else
                {
                    transformTennis.position = new Vector3(secondMovePosition.x, secondMovePosition.y, transformTennis.position.z);
                    currentRunState = runState.runStep3;
                }
                break;
			case runState.runStep3:
				if (transformTennis.position.x < endMovePosition.x)
					transformTennis.Translate(XrunSpeed*Time.deltaTime,0,0);
				else 
				{
					// Final snap to endMovePosition. The animation then stops and stays stopped
					// until runTriggle is set again.
					transformTennis.position = new Vector3(endMovePosition.x, endMovePosition.y, transformTennis.position.z);
					currentRunState = runState.NULL;
					runTriggle = false;
					playTennisAni();
				}	
				break;
			}
		} 
	}
	
	private void playTennisAni()
	{
	}
	
	private void OnEnable()
	{
		StartCoroutine(DelayShow());
	}
	
	/// <summary>
	/// Waits one frame after OnEnable before calling Show.
	/// </summary>
	private IEnumerator DelayShow()
	{
		yield return null;
		
        Show();
    }
    public void Show()
    {
        gameObject.SetActiveRecursively(true);
		
		// The clamps keep the loop starts below from going negative; with GSCurrentMatch = -1 the
		// vertical black loop would start at index -1.
		if (GameRule.GSCurrentMatch < 0)
		{
			GameRule.GSCurrentMatch = 0;
		}
		if (GameRule.WT1000CurrentMatch < 1)
		{
			GameRule.WT1000CurrentMatch = 1;
		}
		// Example, WT_1000 with WT1000CurrentMatch = 3: horizontal 1-3 and vertical 1-2 turn
		// yellow, and horizontal 4-5 and vertical 3-4 turn black. Index 0 of each array is left
		// alone, and the first segments are hidden.
		switch(GameRule.currentGameMode)
		{
		case GameRule.GameMode.WT_1000:
			{
				firstHorizontal.SetActiveRecursively(false);
				firstVertical.SetActiveRecursively(false);
				for(int i = 1;  i <= GameRule.WT1000CurrentMatch && i < 6; ++i)
				{
					objectHorizontalBlack[i].ChangeRed(line_yello);
                }
				for(int j = 1; j <= GameRule.WT1000CurrentMatch -1 && j < 5;  ++j )
				{
					objectverticalBlack[j].ChangeRed(line_yello);
				}
				for(int m = GameRule.WT1000CurrentMatch + 1; m < 6;  ++m )
				{
					objectHorizontalBlack[m].ChangeBlack(line_black);
				}
				for(int n = GameRule.WT1000CurrentMatch; n < 5;  ++n )
				{
					objectverticalBlack[n].ChangeBlack(line_black);
				}
			}
			break;
		case GameRule.GameMode.GRAND_SLIM:
			{
				// Example, GRAND_SLIM with GSCurrentMatch = 2: horizontal 0-2 and vertical 0-1
				// turn yellow, and horizontal 3-5 and vertical 2-4 turn black.
				for (int i = 0; i <= GameRule.GSCurrentMatch && i < 6; ++i)
				{
					objectHorizontalBlack[i].ChangeRed(line_yello);
                }
				for(int j = 0; j <= GameRule.GSCurrentMatch -1 && j < 5;  ++j )
				{
					objectverticalBlack[j].ChangeRed(line_yello);
				}
				for(int m = GameRule.GSCurrentMatch + 1; m < 6;  ++m )
				{
					objectHorizontalBlack[m].ChangeBlack(line_black);
				}
				for(int n = GameRule.GSCurrentMatch; n < 5;  ++n )
				{
					objectverticalBlack[n].ChangeBlack(line_black);
				}
			}
			break;
		}
		MoveTennis();
    }
	
	/// <summary>
	/// Both modes use the same coordinate tables. Each column table has half the rows of the one
	/// before, so halving randNum each round stays on one branch. WT_1000 starts at the 16-row
	/// column and GRAND_SLIM at the 32-row column.
	/// </summary>
	private void MoveTennis()
	{
		switch(GameRule.currentGameMode)
		{
		case GameRule.GameMode.WT_1000:
			{
				float moveXpostion1 = 0.084f;
				float[] movePostion1Y = new float[]{0.62f, 0.613f, 0.596f, 0.588f, 0.57f, 0.562f, 0.546f, 0.538f, 0.521f, 0.513f, 0.496f, 0.488f, 0.472f,0.463f, 0.447f, 0.438f, 0.42f, 0.412f, 0.396f, 0.388f, 0.372f, 0.363f, 0.346f, 0.338f, 0.322f, 0.312f, 0.297f, 0.288f, 0.272f, 0.263f,0.247f,0.237f};
				
				float moveXpostion2 = 0.10187f;
				
				float moveXpostion3 = 0.118f;
				float[] movePostion3Y = new float[]{0.616f, 0.591f, 0.567f, 0.542f, 0.516f, 0.491f, 0.467f, 0.442f, 0.416f, 0.391f, 0.367f, 0.342f, 0.316f, 0.291f, 0.267f, 0.242f};
				
				float moveXpostion4 = 0.1331f;
				
				float moveXpostion5 = 0.15f;
				float[] movePostion5Y = new float[]{0.605f, 0.5534f, 0.504f, 0.4535f, 0.404f, 0.355f, 0.305f, 0.255f};
				
				float moveXpostion6 = 0.166f;
				
				float moveXpostion7 = 0.183f;
				float[] movePostion7Y = new float[]{0.58f, 0.48f, 0.38f, 0.28f};
				
				float moveXpostion8	= 0.1957f;
				
				float moveXpostion9 = 0.212f;
				float[] movePostion9Y = new float[]{0.53f, 0.33f};
				
				float moveXpostion10 = 0.226f;
				float moveYpostion10 = 0.25f;
				
				float moveYpostion11 = 0.43f;

				// The path always restarts from runStep1.
				currentRunState = runState.runStep1;
				switch(GameRule.WT1000CurrentMatch)
				{
				case 1:
					{
						runTriggle = false;
						// Reseeds from the clock so each first match can draw a different row; the
						// draw yields 0-15.
						UnityEngine.Random.seed = (int)DateTime.Now.Ticks;
						randNum = UnityEngine.Random.Range(0, 16);
						if (randNum > 15)
						{
							randNum = 15;
						}
						
						startMovePosition.x = moveXpostion3;
						startMovePosition.y = movePostion3Y[randNum];
						
						startMoveTrans = GetTransformPos(1, randNum / 8);
						
						playTennisAni();
					}
					break;
				// Example, randNum = 13: the ball starts at row 13 of the 16-row column and ends
				// at row 13/2 = 6 of the 8-row column. It turns at x 0.1331 at that end row's y,
				// and is parented to element 13/4 = 3 of segment 2.
				case 2:
					{
						startMovePosition.x = moveXpostion3;
						startMovePosition.y = movePostion3Y[randNum];
						endMovePosition.x = moveXpostion5;
						endMovePosition.y = movePostion5Y[randNum /2];
						secondMovePosition.x = moveXpostion4;
						secondMovePosition.y = endMovePosition.y;
						
						startMoveTrans = GetTransformPos(2, randNum / 4);
					}
					break;
				case 3:
					{
						startMovePosition.x = moveXpostion5;
						startMovePosition.y = movePostion5Y[randNum /2];
						endMovePosition.x = moveXpostion7;
						endMovePosition.y = movePostion7Y[randNum/4];
						secondMovePosition.x = moveXpostion6;
						secondMovePosition.y = endMovePosition.y;
						
						startMoveTrans = GetTransformPos(3, randNum/2);
					}
					break;
				case 4:
					{
						startMovePosition.x = moveXpostion7;
						startMovePosition.y = movePostion7Y[randNum/4];
						endMovePosition.x = moveXpostion9;
						endMovePosition.y = movePostion9Y[randNum /8];
						secondMovePosition.x = moveXpostion8;
						secondMovePosition.y = endMovePosition.y;
						
						startMoveTrans = GetTransformPos(4, randNum);
					}
					break;
				case 5:
					{
						startMovePosition.x = moveXpostion9;
						startMovePosition.y = movePostion9Y[randNum /8];
						endMovePosition.x = moveYpostion10;
						endMovePosition.y = moveYpostion11;
						secondMovePosition.x = moveXpostion10;
						secondMovePosition.y = endMovePosition.y;
						
						startMoveTrans = GetTransformPos(5, randNum);
					}
					break;
				}
			}
			break;
		case GameRule.GameMode.GRAND_SLIM:
			{
				float moveXpostion1 = 0.084f;
				float[] movePostion1Y = new float[]{0.62f, 0.613f, 0.596f, 0.588f, 0.57f, 0.562f, 0.546f, 0.538f, 0.521f, 0.513f, 0.496f, 0.488f, 0.472f,0.463f, 0.447f, 0.438f, 0.42f, 0.412f, 0.396f, 0.388f, 0.372f, 0.363f, 0.346f, 0.338f, 0.322f, 0.312f, 0.297f, 0.288f, 0.272f, 0.263f,0.247f,0.237f};
				
				float moveXpostion2 = 0.10187f;
				
				float moveXpostion3 = 0.118f;
				float[] movePostion3Y = new float[]{0.616f, 0.591f, 0.567f, 0.542f, 0.516f, 0.491f, 0.467f, 0.442f, 0.416f, 0.391f, 0.367f, 0.342f, 0.316f, 0.291f, 0.267f, 0.242f};
				
				float moveXpostion4 = 0.1331f;
				
				float moveXpostion5 = 0.15f;
				float[] movePostion5Y = new float[]{0.605f, 0.5534f, 0.504f, 0.4535f, 0.404f, 0.355f, 0.305f, 0.255f};
				
				float moveXpostion6 = 0.166f;
				
				float moveXpostion7 = 0.183f;
				float[] movePostion7Y = new float[]{0.58f, 0.48f, 0.38f, 0.28f};
				
				float moveXpostion8	= 0.1957f;
				
				float moveXpostion9 = 0.212f;
				float[] movePostion9Y = new float[]{0.53f, 0.33f};
				
				float moveXpostion10 = 0.226f;
				float moveYpostion10 = 0.25f;
				
				float moveYpostion11 = 0.43f;

				currentRunState = runState.runStep1;
				switch(GameRule.GSCurrentMatch)
				{
				case 0:
					{
						runTriggle = false;
						UnityEngine.Random.seed = (int)DateTime.Now.Ticks;
						// Range(0, 32) yields 0-31, one row of the 32-row table.
						randNum = UnityEngine.Random.Range(0, 32);
						if (randNum > 31)
						{
							randNum = 31;
						}
						
						startMovePosition.x = moveXpostion1;
						startMovePosition.y = movePostion1Y[randNum];
						
						// randNum / 32 is 0 for every value from 0 to 31, so at the first match
						// the ball uses element 0 of segment 0.
						startMoveTrans = GetTransformPos(0, randNum / 32);
						
						playTennisAni();
					}
					break;
				// Example, randNum = 21: the ball goes from row 21 of the 32-row column to row 10
				// of the 16-row column, and is parented to element 21/16 = 1 of segment 1.
				case 1:
					{
						startMovePosition.x = moveXpostion1;
						startMovePosition.y = movePostion1Y[randNum];
						endMovePosition.x = moveXpostion3;
						endMovePosition.y = movePostion3Y[randNum/2];
						secondMovePosition.x = moveXpostion2;
						secondMovePosition.y = endMovePosition.y;
						
						startMoveTrans = GetTransformPos(1, randNum / 16);
					}
					break;
				case 2:
					{
						startMovePosition.x = moveXpostion3;
						startMovePosition.y = movePostion3Y[randNum/2];
						endMovePosition.x = moveXpostion5;
						endMovePosition.y = movePostion5Y[randNum /4];
						secondMovePosition.x = moveXpostion4;
						secondMovePosition.y = endMovePosition.y;
						
						startMoveTrans = GetTransformPos(2, randNum / 8);
					}
					break;
				case 3:
					{
						startMovePosition.x = moveXpostion5;
						startMovePosition.y = movePostion5Y[randNum /4];
						endMovePosition.x = moveXpostion7;
						endMovePosition.y = movePostion7Y[randNum/8];
						secondMovePosition.x = moveXpostion6;
						secondMovePosition.y = endMovePosition.y;
						
						startMoveTrans = GetTransformPos(3, randNum / 4);
					}
					break;
				case 4:
					{
						startMovePosition.x = moveXpostion7;
						startMovePosition.y = movePostion7Y[randNum/8];
						endMovePosition.x = moveXpostion9;
						endMovePosition.y = movePostion9Y[randNum /16];
						secondMovePosition.x = moveXpostion8;
						secondMovePosition.y = endMovePosition.y;
						
						startMoveTrans = GetTransformPos(4, randNum / 2);
					}
					break;
				case 5:
					{
						startMovePosition.x = moveXpostion9;
						startMovePosition.y = movePostion9Y[randNum /16];
						endMovePosition.x = moveYpostion10;
						endMovePosition.y = moveYpostion11;
						secondMovePosition.x = moveXpostion10;
						secondMovePosition.y = endMovePosition.y;
						
						startMoveTrans = GetTransformPos(5, randNum / 2);
					}
					break;
				}
			}
			break;
		}
		// Parents the ball to the chosen element and centres it there; a null startMoveTrans
		// leaves it unparented at the world origin.
		transformTennis.parent = startMoveTrans;
		transformTennis.localPosition = Vector3.zero;
	}
    /// <summary>
    /// Returns the transform of entry index in segment h's guiRes array. It returns null instead of
    /// throwing when h or index is negative or too large.
    /// </summary>
    public Transform GetTransformPos(int h, int index)
    {
        if (h < 0 || index < 0)
        {
            return null;
        }
        if ( h >= objectHorizontalBlack.Length )
        {
            return null;
        }
        if ( index >= objectHorizontalBlack[h].guiRes.Length)
        {
            return null;
        }
        return objectHorizontalBlack[h].guiRes[index].transform;
    }
}
