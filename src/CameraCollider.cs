/*
 * When a body named FTop or Stone, or tagged ReboundingBodies, D Bar or N Bar, enters this
 * trigger, it bursts the linked bubble as if clicked.
 */
using UnityEngine;

public class CameraCollider : MonoBehaviour {
 	public  BubbleScript 	bubbleScript;
	 
      void OnTriggerEnter(Collider other) {
 		if(other.name == "FTop" ||other.name =="Stone" || other.tag=="ReboundingBodies" || other.tag =="D Bar" || other.tag =="N Bar"){
			bubbleScript.OnBubbleClicked();
		}
 	 }
	
	 

}
