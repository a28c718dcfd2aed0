using UnityEngine;
using UnityEngine.UI;

// One row of the world ranking; the player's own row is highlighted.
public class RankingItem : MonoBehaviour
{
	public Text Ranking;
	public Text scores;
	public new Text name;
	public Image upDown;

	public void ShowPlayer ()
	{
		SetColor (new Color (1, 0.8f, 0));
	}

	public void ShowAI ()
	{
		SetColor (Color.white);
	}

	void SetColor (Color color)
	{
		Ranking.color = color;
		scores.color = color;
		name.color = color;
	}
}
