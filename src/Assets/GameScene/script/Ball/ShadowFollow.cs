using UnityEngine;

public class ShadowFollow : MonoBehaviour
{
	public Transform follow;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (follow)
		{
			// Only x and z follow the target; the object keeps its own height.
			transform.position = new Vector3 (follow.position.x, transform.position.y, follow.position.z);
		}
	}
}
