using UnityEngine;
using UnityEngine.UI;

// One opponent card of the quick-play opponent list.
public class SelectPlayerItem : MonoBehaviour
{
	public Text playerName;
	public RawImage playerPicture;
	public int textureIndex;
	public bool isBoy;
}
