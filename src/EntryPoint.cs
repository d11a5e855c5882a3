using UnityEngine;

public class EntryPoint : MonoBehaviour {
	
	public Game.ObjectColor entryColor ;
	public Game.ObjectColor exitColor ;
	
	public BoxCollider gateCollider ;
	
	/// <summary>
	/// When a moving, non-kinematic ball enters, the gate becomes passable as a trigger if the
	/// ball's color equals entryColor, otherwise solid.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		if (other.tag == "Ball") {
			
			if (other.rigidbody.isKinematic) {
				return ;
			}
			
			PlayingObject playingObject = other.GetComponent<PlayingObject>() ;
			if (playingObject.ballColor == entryColor) {
				gateCollider.isTrigger = true ;
			} else {
				gateCollider.isTrigger = false ;
			}
		}
		
	}
	
	
}
