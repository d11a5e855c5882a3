/*
 * Handles taps on the food generator. A first tap while waiting starts the game. During play it
 * spawns a food ball above parentTransform, provided feed remains and fewer balls are on screen
 * than the current box allows. The spawned ball gets a random sideways velocity.
 */
using UnityEngine;

public class FoodGenerator : MonoBehaviour {
	
	private GameUIController gameUIController ;
	
	public GameObject foodPrefab ;
	
	public Transform parentTransform ;
	
	public PackedSprite mySprite ;
	
	// Use this for initialization
	void Start () {
		
		gameUIController = GameObject.Find("GUI Camera").GetComponent<GameUIController>() ;
		
	}
	
	public void OnMouseDown (Touch evt) {
		
		if (Game.gameState == Game.GameState.WaitingForStartGame) {
			Instructions.HideInstructions() ;
			GameManager.ResumeGame() ;
			gameUIController.StartGameTime() ;
		}
		
		
		// Checked after the start-game branch, so a tap still starts the game when no feed
		// remains.
		if (GameManager.numberOfFeedToBeFeeded == 0) {
			return ;
		}
		
		if (Game.gameState == Game.GameState.Playing) {
			
			// Ball limit: 4, or 1 when currentBoxIndex is 2.
			int numberOfBallOnScreen = 4 ;
			
			if (Game.currentBoxIndex == 0 || Game.currentBoxIndex == 1) {
				numberOfBallOnScreen = 4 ;
			}
			
			if (Game.currentBoxIndex == 2) {
				numberOfBallOnScreen = 1 ;
			}
			
			GameObject[] balls = GameObject.FindGameObjectsWithTag("Ball");
			if (balls.Length >= numberOfBallOnScreen ) {
				return ;
			}
			
			RemoveThinkingPopup() ;
			mySprite.PlayAnim(1) ;
			
			audio.Play() ;
			
			// generate food ....
			GameObject food = (GameObject)Instantiate(foodPrefab, new Vector3(parentTransform.position.x , parentTransform.position.y + 0.4f, parentTransform.position.z), Quaternion.identity);
			// Instantiate adds a "(Clone)" suffix to the name; cutting at the first '(' turns
			// "Food(Clone)" into "Food".
			food.name = food.name.Substring(0 , food.name.IndexOf('(')) ;
			food.rigidbody.isKinematic = false ;
			
			// setting innitial velocity....
			food.rigidbody.velocity = new Vector3(Random.Range(-0.5f , 0.5f) , 1.2f , 0.0f) ;
		}
		
		
	}
	
	void RemoveThinkingPopup() {
		GameObject popup = GameObject.FindGameObjectWithTag("Thinking Popup") ;
		
		if (popup) {
			popup.GetComponent<ThinkingPopup>().RemovePopup() ;
			// isFirstPopup is cleared only when a popup was actually found and removed.
			gameUIController.isFirstPopup = false ;
		}
	}
	
	public void OnMouseUp () {
		mySprite.PlayAnim(0) ;
	}
	
	
	
}
