/*
 * Turns an electric field on and off on a timer. With the defaults it waits 1 s, sparks for 2 s,
 * then rests for 1 s, and repeats. While it sparks, the collider has its saved size, both spark
 * objects spin to random angles each physics step, and any ball that enters is broken. While it
 * rests, the collider is shrunk to zero size.
 */
using UnityEngine;

public class ElectricField : MonoBehaviour {

	public float interval = 1.0f ;
	public float sparkingDuration = 2.0f ;
	public float initialDelay = 1.0f ;
	
	private bool sparking ;
	
	public Transform spark1 ;
	public Transform spark2 ;
	
	private Vector3 colliderInitialSize ;
	private BoxCollider boxCollider ;
	
	
	
	void Start () {
		
		transform.position = new Vector3(transform.position.x , transform.position.y , 0.2f) ;
		
		boxCollider = GetComponent<BoxCollider>() ;
		
		colliderInitialSize = boxCollider.size ;
		
		// A zero-size trigger cannot be entered, so the field has no effect while off;
		// StartSparking restores the saved size.
		boxCollider.size = Vector3.zero ;
		
		spark1.gameObject.active = false ;
		spark2.gameObject.active = false ;
		
		sparking = false ;
		
		Invoke("StartSparking" , initialDelay) ;
		
	}
	
	void FixedUpdate () {
		
		if (!sparking) {
			return ;
		}
		
		int random1 = Random.Range(0 , 180) ;
		spark1.localEulerAngles = new Vector3(random1 , 0 , 0) ;
		
		int random2 = Random.Range(0 , 180) ;
		spark2.localEulerAngles = new Vector3(random2 , 0 , 0) ;
		
		
	}
	
	void StartSparking() {
		
		if (Game.gameState == Game.GameState.LoadNextLevel
				|| Game.gameState == Game.GameState.GameOver) {
			// Returning here schedules nothing, so in these two states the on/off cycle stops for
			// good.
			return ;
		}
		
		boxCollider.size = colliderInitialSize ;
		
		spark1.gameObject.active = true ;
		spark2.gameObject.active = true ;
		
		sparking = true ;
		
		audio.Play() ;
		
		Invoke("StopSparking" , sparkingDuration) ;
	}
	
	void StopSparking() {
		
		audio.Stop() ;
		
		boxCollider.size = Vector3.zero ;
		
		spark1.gameObject.active = false ;
		spark2.gameObject.active = false ;
		
		sparking = false ;
		
		Invoke("StartSparking" , interval) ;
	}
	
	
	public void StopAudio () {
		audio.Stop() ;
	}
	
	
	void OnTriggerEnter(Collider other) {
		
		if (!sparking) {
			return ;
		}
		
		if (other.tag == "Ball") {
			AchievementsScript.CheckForElectricFieldAchievements() ;
			other.GetComponent<PlayingObject>().BreakBall() ;
		}
		
	}
	
}
