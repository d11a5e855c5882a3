/*
 * Recolours a ball that passes this trigger to changedColor and plays a sound, but only while the
 * ball is kinematic, as when a bubble holds it.
 */
using UnityEngine;

public class ColorChangePoint : MonoBehaviour {
 
	
	public Game.ObjectColor changedColor;
	
    void OnTriggerEnter(Collider other) {
		if(other.tag =="Ball"){
			PlayingObject po = other.GetComponent<PlayingObject>(); 
			if(other.rigidbody.isKinematic){
				
	   			po.SetColor(changedColor.ToString());
				audio.Play();
			}
		}
	  }
	
	

}
