/*
 * Captures a ball of the matching color for its food changer. The ball is made kinematic and given
 * the changer and the exit point as its target. The changer is marked as holding a ball for one
 * second, which blocks presses on it.
 */
using UnityEngine;

public class FoodChangerMovementPoint : MonoBehaviour {
	
	
	public Transform exitPoint ;
	public FoodChangerScript foodChangerScript ;
	
	public Game.ObjectColor entryColor ;
	
	
	// Use this for initialization
	void Start () {
	
	}
  	
	
	void OnTriggerEnter (Collider other) {
		if (other.tag == "Ball") {
			
			// Kinematic balls are already being carried, so they are ignored.
			if (other.rigidbody.isKinematic) {
				return ;
			}
			
			PlayingObject playingObject =  other.GetComponent<PlayingObject>() ;
			
			if (playingObject.ballColor != entryColor) {
				// if the ball is not equal to entry color , return without
				return ;
			}
			
			foodChangerScript.isBallInside = true ;
			Invoke("ToggleFoodInside", 1) ;
			
			other.rigidbody.isKinematic = true ;
			
			playingObject.currentFoodChangerScript = foodChangerScript ;
			
			playingObject.targetTransform = exitPoint ;
			
		}
	}
	
	
	void ToggleFoodInside () {
		foodChangerScript.isBallInside = false ;
	}
	
	
}
