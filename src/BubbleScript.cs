/*
 * Traps a free ball that enters the bubble's trigger, pulls it to the bubble's centre, then floats
 * bubble and ball upward together while the game is Playing. A click, or CameraCollider hitting
 * certain bodies, calls OnBubbleClicked; this hands the ball back to physics, plays the burst
 * animation, and 1.5 s later ReBorn returns the bubble to its start and marks it Empty. Rigidbody
 * mass works as a state tag: 1 means a free ball, 2 means held here.
 */
using UnityEngine;

public class BubbleScript : MonoBehaviour {
	
	enum BubbleState{
		Empty,
		Full
	}
	
	public PackedSprite 		mySprite;
	private GameObject			bubbleObject;
	private BubbleState			bubbleState;
	private bool				moveBubble;
 	private Vector3				startingPosition;
	public AudioSource			ballTapped;
	public Transform			myTransform;
 	private bool				capture=false;
	private Vector3				newPosition;
 	
	private float velocity=0.025f;
	
	/// <summary>
	/// Shared by all bubbles and reset by each Start; the tenth squish posts achievement 23.
	/// </summary>
	public static int numOfTimesBubbleSquished=0;

	
	void Start () {
		numOfTimesBubbleSquished=0;
		startingPosition=myTransform.position;
	}
	
	void FixedUpdate () {
		if(bubbleObject && Game.gameState==Game.GameState.Playing){
 			if(capture){
				bubbleObject.transform.position=Vector3.Lerp(bubbleObject.transform.position,newPosition,  Time.deltaTime * 20);
  			}
			// Rising waits until the ball sits exactly on newPosition.
			if(bubbleObject.transform.position==newPosition){
				capture=false;
			}
			if(moveBubble && !capture){
				// At 0.025 per physics step and the default 50 steps per second, the pair rises
				// 1.25 units per second.
				bubbleObject.transform.position	= new Vector3(bubbleObject.transform.position.x,bubbleObject.transform.position.y+velocity,bubbleObject.transform.position.z);
				myTransform.position			= new Vector3(bubbleObject.transform.position.x,myTransform.position.y+velocity,myTransform.position.z);
			}
 		}
	}
 	
	void OnTriggerEnter(Collider other) {
		if(Game.gameState!=Game.GameState.Playing){
			return;
		}
		if( bubbleState==BubbleState.Empty  && !bubbleObject && other.tag =="Ball"  && other.rigidbody.mass==1){
			bubbleState=BubbleState.Full;
			bubbleObject = other.gameObject;
 			moveBubble = true;
  			other.rigidbody.isKinematic = true;
			// Mass 2 keeps Bucket, whose checks require mass 1, and other bubbles from taking the
			// held ball.
			other.rigidbody.mass=	2;
 			newPosition = new Vector3(transform.position.x,transform.position.y,bubbleObject.transform.position.z);
 			audio.Play();
			capture = true;
		}
 	}
	
	public void OnBubbleClicked(){
		if(Game.gameState==Game.GameState.Playing && bubbleObject){
			numOfTimesBubbleSquished++;
			if(numOfTimesBubbleSquished==10){
				GameUIController.achievementScript.PostAchievement(23);
 			}
 			moveBubble = false;
			bubbleObject.rigidbody.isKinematic=false;
			bubbleObject.rigidbody.mass=1;
			ballTapped.Play();
			mySprite.PlayAnim(1);
  			bubbleObject = null;
			// The bubble stays Full until ReBorn, so it captures nothing during the 1.5 s burst.
			Invoke("ReBorn",1.5f);
		} 
 	}
	
	private void ReBorn(){
		myTransform.position = startingPosition;
		bubbleState = BubbleState.Empty;
		mySprite.PlayAnim(0);
	}
}
