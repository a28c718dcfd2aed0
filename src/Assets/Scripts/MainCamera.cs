using UnityEngine;

// The match camera: a slow turn around the court before the first serve (a tap stops it, GameState.DoStopWalking),
// the serve view behind the player's baseline, then it follows the player.
public class MainCamera : MonoBehaviour {

	public enum mainCameraState
	{
		CAMERA_STATE_WALKING,
		CAMERA_STATE_INIT_POSITION,
		CAMERA_STATE_START_FOLLOW_PLAYER
	}

	public static mainCameraState main_carema_state = mainCameraState.CAMERA_STATE_WALKING;

	public static Transform follow;

	//serve view and follow view: behind the player, looking at the AI's side (-z)
	const float height = 4.5f;
	const float distance = 8.0f;
	const float pitch = 15.0f;
	const float followSpeed = 5.0f;

	//intro: from behind the AI's baseline round the side to behind the player's
	const float walkRadius = 20.0f;
	const float walkHeight = 8.0f;
	const float walkSpeed = 36.0f;		//degrees a second
	float walkAngle;

	void Start()
	{
		main_carema_state = mainCameraState.CAMERA_STATE_WALKING;
		walkAngle = -180.0f;
	}

	void Update()
	{
		switch (main_carema_state)
		{
			case mainCameraState.CAMERA_STATE_WALKING:
				walkAngle += walkSpeed * Time.deltaTime;
				if (walkAngle > 0)
					walkAngle = 0;
				float a = walkAngle * Mathf.Deg2Rad;
				Vector3 centre = TennisSpace.middleMiddle;
				transform.position = new Vector3(centre.x + walkRadius * Mathf.Sin(a), walkHeight, centre.z + walkRadius * Mathf.Cos(a));
				transform.eulerAngles = new Vector3(Mathf.Atan(walkHeight / walkRadius) * Mathf.Rad2Deg, walkAngle + 180.0f, 0);
				break;

			case mainCameraState.CAMERA_STATE_INIT_POSITION:
				transform.position = new Vector3(TennisSpace.middleBottom.x, height, TennisSpace.middleBottom.z + distance);
				transform.eulerAngles = new Vector3(pitch, 180.0f, 0);
				break;

			case mainCameraState.CAMERA_STATE_START_FOLLOW_PLAYER:
				if (follow == null)
					break;
				Vector3 target = new Vector3(follow.position.x, height, follow.position.z + distance);
				float k = followSpeed * Time.deltaTime;
				if (k > 1)
					k = 1;
				transform.position = transform.position + (target - transform.position) * k;
				transform.eulerAngles = new Vector3(pitch, 180.0f, 0);
				break;
		}
	}
}
