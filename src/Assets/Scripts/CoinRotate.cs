/*
 * Animates the coin toss that decides the first server, then starts the match. LetCoinRotate picks
 * and saves the server and starts a spinning vertical throw. When the coin lands, Update sets the
 * winning face and WaitForRun starts a short sideways slide. The end of the slide launches
 * StartGame, which shows the serve marker and loading screen and loads the hard-court scene. Both
 * phases share runtime and turnTime, so each phase zeroes them before the next begins, and Stop
 * cancels everything and returns the coin to its start.
 */
using UnityEngine;
using System.Collections;
using System;

public class CoinRotate : MonoBehaviour {
	private int isYouWin = -1;
	private Vector3 youWin = new Vector3(0, 0, 180);
	private Vector3 AIWin = new Vector3(180, 0, 180);
	private Vector3 conPosition = Vector3.zero;
	private float rotateSpeed = 2000;
	private float rotateAcc = 100;
	private bool isRotation = false;
	
	private float turnTime = 0.0F;
	private float runtime = 0.0F;
	private float velocity = 0;
	
	public UI_Control uiCtrl;
	public UI_ServeReady uiServeReady;
	public GameObject objectServe;
	public Transform servePositionYou;
	public Transform servePositionNot;
	private bool runLeftOrRight = false;
	public float moveDisMax = 3;
	private float moveDisTool = 0;
	
	private float g = 40;
	private float force = 1000;
	private float ySpeed;

	// Use this for initialization
	void Start () {
		conPosition = gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if (isRotation) {
			if (runtime < turnTime) {
				runtime += Time.deltaTime;
				transform.Rotate(rotateSpeed * Time.deltaTime, 0, 0);
				rotateSpeed -= rotateAcc * Time.deltaTime;
				// Height follows y0 + ySpeed·t − g·t²/2, which is back at y0 when t = turnTime =
				// 2·ySpeed/g. With a 0.02 s fixed step, ySpeed = 20 and turnTime = 1 s.
				gameObject.transform.position = new Vector3(conPosition.x,
			                                            conPosition.y + ySpeed * runtime - g * Mathf.Pow(runtime, 2)/2,
			                                            conPosition.z);
				
				if (runtime >= turnTime) {
					runtime = 0;
					turnTime = 0.0F;
					
					// isYouWin is 1 or -1 from GetWhoServe. A player win shows that face and
					// slides the coin toward negative x.
					if (isYouWin > 0) {
						transform.eulerAngles = youWin;
						velocity = -110;
					} else {
						transform.eulerAngles = AIWin;
						velocity = 110;
					}
					StartCoroutine(WaitForRun(0.4F));
					isRotation = false;
				}
			}
		}
		if (runLeftOrRight) {
			if (runtime < turnTime) {
				runtime += Time.deltaTime;
				moveDisTool +=  velocity * Time.deltaTime;
				// At 110 units per second the 3-unit limit is reached after about 0.03 s, usually
				// well before the 0.4 s timer ends. In either case the coin snaps to exactly
				// moveDisMax from its start, on the side it was moving toward.
				if (runtime >= turnTime || Mathf.Abs(moveDisTool) >= moveDisMax) {
					transform.position = new Vector3(conPosition.x + moveDisMax * Mathf.Sign(moveDisTool), transform.position.y, transform.position.z);
					runtime = 0;
					turnTime = 0.0F;
					moveDisTool = 0;
					runLeftOrRight = false;
					
					//run to game
					StartCoroutine(StartGame(1.2F));
				} else {
					transform.Translate(velocity * Time.deltaTime, 0, 0, Space.World);
				}
			}
		}
	}
	
	IEnumerator StartGame(float waitTime) {
		yield return new WaitForSeconds(0.5F);
		ShowServe();
		yield return new WaitForSeconds(waitTime);
		uiCtrl.uiGameLoading.Show();
		uiServeReady.Hide();

		Resources.UnloadUnusedAssets();
        System.GC.Collect();
		GameData.saveWorldTourSaveState(GameData.readWorldTourMode(), -1);

		GameControl.LoadCurrentApplication(UI_Loading.LoadScene.hardcourt);
	}
	
	IEnumerator WaitForRun(float time) {
		yield return new WaitForSeconds(time);
		runtime = 0;
		turnTime = 0.4F;
		runLeftOrRight = true;
	}
	
	private void ShowServe() {
		objectServe.active = true;
		if (isYouWin > 0) {
			objectServe.transform.localPosition = servePositionYou.localPosition;
		} else {
			objectServe.transform.localPosition = servePositionNot.localPosition;
		}
	}

	public void LetCoinRotate() {
		// Time scale is restored first because Update uses deltaTime and the WaitForSeconds delays
		// use scaled time, so both would stall at zero.
		Time.timeScale = GlobalDefine.timeScaleSpeed;

		ySpeed = force * Time.fixedDeltaTime;
		turnTime = Mathf.Abs(2 * force * Time.fixedDeltaTime / g);
		runtime = 0;
		isYouWin = GetWhoServe();
		GameData.saveFirstServePlayer(isYouWin);
		isRotation = true;
	}

	public int GetWhoServe() {
		// Reseeds from the clock on every call, then returns 1 or -1 with even odds.
		UnityEngine.Random.seed = (int)DateTime.Now.Ticks;
		float coin = UnityEngine.Random.Range(0.0F, 1.0F);
		if (coin < 0.5) return 1;
		else return -1;
	}

	public void Stop() {
		StopAllCoroutines();

		rotateSpeed = 2000;
		// A negative turnTime keeps runtime < turnTime false, so neither phase advances until
		// LetCoinRotate or WaitForRun sets it again.
		turnTime = -1;
		runtime = 0;
		isRotation = false;
		
		runLeftOrRight = false;
		
		transform.position = conPosition;
		transform.eulerAngles = youWin;
	}
}
