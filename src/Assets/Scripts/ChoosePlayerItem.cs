/*
 * Holds one texture index, set per item in the scene.
 */
using UnityEngine;

public class ChoosePlayerItem : MonoBehaviour {
	public int textureIndex;
}
