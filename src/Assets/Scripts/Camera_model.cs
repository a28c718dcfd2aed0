/*
 * Shows either the male or the female model according to the saved player choice and hides the
 * other. The shown model then applies its saved outfit.
 */
using UnityEngine;

public class Camera_model : MonoBehaviour {
	public GameObject objectMan;
	public GameObject objectGirl;
	
	public model_man modelMan;
	public model_girl modelGirl;
	
	public void Show() {
		bool Player_Boy = GameData.readIsBoyPlaying();
		if (Player_Boy) {
			objectMan.SetActiveRecursively(true);
			objectGirl.SetActiveRecursively(false);
			
			modelMan.readDressAndOn();
		} else {
			objectMan.SetActiveRecursively(false);
			objectGirl.SetActiveRecursively(true);

			modelGirl.readDressAndOn();
		}
	}

}
