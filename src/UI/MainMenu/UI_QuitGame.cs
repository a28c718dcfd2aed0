/*
 * Runs the quit-confirmation panel by polling the isClicked flags of its buttons each frame. Yes
 * quits the application, and No or the Escape key deactivates the panel. ShowNormal places the
 * buttons and title either at their base positions or at an offset layout.
 */
using UnityEngine;

public class UI_QuitGame : MonoBehaviour {
		public UI_MainMenu uiMainMenu;

		public GameObject title;
		public MyButton btMoreGame;
		public MyButton btYes;
		public MyButton btNo;
		
		bool showNormal;

		/// <summary>
		/// Base positions; the z values keep the title at 25 and the buttons at 24.
		/// </summary>
		Vector3 btMoreGamePos = new Vector3(0.41f,0.05f,24);
		Vector3 btYesPos = new Vector3(0.15f,0.05f,24);
		Vector3 btNoPos = new Vector3(0.67f,0.05f,24);
		Vector3 titlePos = new Vector3(0.17f,0.82f,25);

		Vector3 titleAdd = new Vector3(0, -0.2f, 0);
		Vector3 buttonAdd = new Vector3(0, 0.3f, 0);
	
		void Start(){
				GlobalDefine.Init();
		}

		void Update () {
				// Whenever showNormal is false, the next Update switches back to the offset
				// layout, so the base layout lasts at most one frame while the panel is active.
				if(!showNormal){
						ShowNormal(true);
				}
				// Each flag is cleared once it is read, so one click acts on only one frame.
				if (btMoreGame.isClicked){
						btMoreGame.isClicked = false;
				}
				if (btYes.isClicked) {
						btYes.isClicked = false;
						Application.Quit();
				}
				if (btNo.isClicked || Input.GetKeyDown(KeyCode.Escape)){
						btNo.isClicked = false;
						hide();
				}
		}

		public void ShowNormal(bool normal){
				showNormal = normal;
				// The offset moves the buttons up by 0.3 and the title down by 0.2. For example,
				// btYes goes to (0.15, 0.35, 24) and the title goes to (0.17, 0.62, 25).
				if(normal){
						btMoreGame.transform.position = btMoreGamePos + buttonAdd;
						btYes.transform.position = btYesPos + buttonAdd;
						btNo.transform.position = btNoPos + buttonAdd;
						title.transform.position = titlePos + titleAdd;
				}else{
						btMoreGame.transform.position = btMoreGamePos;
						btYes.transform.position = btYesPos;
						btNo.transform.position = btNoPos;
						title.transform.position = titlePos;
				}
		}

		public void show() {
				gameObject.SetActiveRecursively(true);

				ShowNormal(true);
				SetButtonEnable(true);
		}
		
		public void SetButtonEnable(bool enable){
				if (enable) {
						btYes.button_state = MyButton.ButtonState.NORMAL;
						btNo.button_state = MyButton.ButtonState.NORMAL;
						btMoreGame.button_state = MyButton.ButtonState.NORMAL;
				} else {
						btYes.button_state = MyButton.ButtonState.DISABLE;
						btNo.button_state = MyButton.ButtonState.DISABLE;
						btMoreGame.button_state = MyButton.ButtonState.DISABLE;
				}
		}

		public void hide() {
				gameObject.SetActiveRecursively(false);
		}

}
