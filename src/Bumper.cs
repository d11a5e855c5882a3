/*
 * When a ball hits the bumper, plays a sound, sends the ball away at speed 4 along the reversed
 * contact normal, and starts the bumper panel's transition.
 */
using UnityEngine;

public class Bumper : MonoBehaviour {
 	public UIPanel 	myPanel;
	// Use this for initialization
	void Start () {
	}
	
	 
	void OnCollisionEnter(Collision other){
		if(other.gameObject.tag =="Ball"){
			audio.Play();
			// Taking the normal as a Vector2 drops its z, so the bounce stays in the xy plane.
			Vector2 normal = other.contacts[0].normal;
			other.rigidbody.velocity =-normal*4;
			myPanel.StartTransition(UIPanelManager.SHOW_MODE.IMMEDIATE);
 		}
  	}

}
