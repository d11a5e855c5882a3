/*
 * Turns a press during play into left or right push input. The point is converted to world space;
 * a press right of leftButtonPos and below it fires "L", and one left of rightButtonPos and below
 * it fires "R". Each spawns a one-second push effect, plays the underwater sound and checks the
 * ripple achievement.
 */
using UnityEngine;

public class CoverScript : MonoBehaviour {
	
	Transform mainCameraTransform;
	public Transform leftButtonPos;
	public Transform rightButtonPos;
	public GameObject pushButtonPrefab;
	GameObject tempButton;
 	private GameUIController gameUIController;
	 
	private float maxButtonHeight=5;
	
	public AudioSource	belowWaterAudio;
	bool isTouched = true;
	Vector3 tempPos;
 	// Use this for initialization
	void Start () {
		mainCameraTransform = Camera.mainCamera.transform;
		gameUIController = GameObject.Find("GUI Camera").GetComponent<GameUIController>();
	}

	void Update () {
 	}
	
	
	void OnMouseDown(Touch evt){
		if(Game.gameState!=Game.GameState.Playing) return;
		if(isTouched)tempPos= Camera.mainCamera.ScreenToWorldPoint(evt.position);
 		else tempPos = Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
		
		if(tempPos.x>leftButtonPos.position.x){
			if(tempPos.y < leftButtonPos.position.y){
				AchievementsScript.CheckRippleAchievement();
				belowWaterAudio.Play();
				// y is raised before the right-side test runs, so a press inside both regions
				// fires both sides only if it is still below the right button after the 0.2 lift.
				tempPos.y = tempPos.y+0.2f;
				tempPos.z = 1;
				tempButton = (GameObject)Instantiate(pushButtonPrefab,tempPos,Quaternion.identity);
				Destroy(tempButton,1);
				gameUIController.PushButtonClicked("L");
			}
		}
		if(tempPos.x<rightButtonPos.position.x){
			if(tempPos.y < rightButtonPos.position.y){
				AchievementsScript.CheckRippleAchievement();
				belowWaterAudio.Play();
				tempPos.y = tempPos.y+0.2f;
				tempPos.z = 1;
				tempButton = (GameObject)Instantiate(pushButtonPrefab,tempPos,Quaternion.identity);
				Destroy(tempButton,1);
				gameUIController.PushButtonClicked("R");
			}
		}
	}
}
