using UnityEngine;
	
public class RateItScript : MonoBehaviour {
	
	private GameUIController gameUIController;
	
	// Use this for initialization
	private void Start(){
		gameUIController = GameObject.Find("GUI Camera").GetComponent<GameUIController>();
	}
	
	private void RateClicked(){
		Application.OpenURL(Variables.marketLink);
		Game.rateItStatus = 2;
		PlayerPrefs.SetInt("Rate It Status", Game.rateItStatus);
		GoOn();
	}
	
	private void LaterClicked(){
		GoOn();
	}
	
	// At an act's end the menu opens on the next box; before level 11 the level is loaded.
	private void GoOn(){
		if(Game.currentLevel % Game.numberOfLevelsInEachBoxes == 0){
			BoxColliderScript.moveToNextBox = true;
			gameUIController.ShowMainMenuScreen();
		}else{
			gameUIController.LoadLevel();
		}
	}
}
