/*
 * Marks a trigger zone that hands itself to any ball entering it through UpdateFanForce. When a
 * ball leaves, the fan calls FanExit on it. It also briefly shifts the collider of every fan found
 * at start, so balls still inside another fan are picked up by it again.
 */
using UnityEngine;
using System.Collections;

public class Fan : MonoBehaviour {
	
	public GameObject parent ;
	
	public float fanAngle ;
	public float maximumForce = 2.0f ;
	public float maxDistanceOfImpact = 10.0f ; 
	
	private Vector3 forceDirection = Vector3.zero ;
	
	private BoxCollider myCollider;
	
	private ArrayList neighbourFans ;
	
	void Start () {
		
		neighbourFans = new ArrayList() ;
		
		fanAngle = parent.transform.eulerAngles.z ;
		
		// Degrees to radians, for example 90 becomes about 1.5708.
		fanAngle = 0.017453292f * fanAngle ;
		
		parent.transform.position = new Vector3(parent.transform.position.x , parent.transform.position.y , 0.2f) ;
		
		myCollider = (BoxCollider)collider ;
		
		// Collects every object tagged Fan, which includes this one if it carries that tag.
		GameObject[] fans = GameObject.FindGameObjectsWithTag("Fan") ;
		
		for (int i = 0; i < fans.Length ; i++) {
			neighbourFans.Add(fans[i].GetComponent<Fan>()) ;
		}
		
	}
	
	void OnTriggerEnter (Collider other)
  	{
			// applying force if entered object is ball
		if (other.tag == "Ball") {
			
			PlayingObject ballController = other.GetComponent<PlayingObject>() ;
				
			ballController.UpdateFanForce(this) ;
		
  		}
  	}
	
	
	void OnTriggerExit(Collider other) {
		if (other.tag == "Ball") {
			
			PlayingObject ballController = other.GetComponent<PlayingObject>() ;
				
			ballController.FanExit() ;
			
			for ( int i = 0 ; i< neighbourFans.Count ; i++) {
				((Fan)neighbourFans[i]).RelocateCollider() ;
			}
		}
	}
	
	
	public void RelocateCollider () {
		// The collider is moved 10 units along z for 0.1 s and then back, so a ball still
		// overlapping it is reported as entering again.
		myCollider.center = new Vector3(myCollider.center.x , myCollider.center.y , myCollider.center.z + 10.0f) ;
		Invoke("BringBackCollider", 0.1f);
	}
	
	void BringBackCollider () {
		myCollider.center = new Vector3(myCollider.center.x , myCollider.center.y , myCollider.center.z - 10.0f) ;
	}
	
}
