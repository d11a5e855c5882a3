/*
 * Drives an alien that eats balls falling into its trigger. OnTriggerEnter accepts a mass-1 ball
 * during play: it tweens and shrinks the ball into the mouth, makes it kinematic with mass 5,
 * records collection times for speed achievements, updates the food count and destroys the ball
 * one second later. Chained Invoke calls then play chewing, burp and end-of-eating steps and
 * possibly a fart. In box index 2 the ball's colour must match the current entry of the craving
 * sequence; otherwise the ball is knocked up and the alien stomps. Repeating invokes play idle
 * animations and feed-me sounds, and playRandomAnimation blocks idles while stomping or jumping.
 */
using UnityEngine;

public class Bucket : MonoBehaviour {
	
 	private GameManager			gameManager;
	private GameUIController 	gameUIController;
	
	public  static int		    ballsCollected =0;
	/// <summary>
	/// Start sizes this to ten slots, filled in order by ballsCollected.
	/// </summary>
	public  static float[]	    ballCollectedTime;
  	public	AudioClip 			foodGrabingSound;
	public  AudioClip 			foodEatingSound;
	public  AudioClip[] 		fartSounds;
	public  AudioClip[] 		angrySounds;
	public  AudioClip[] 		happySounds;
	public  AudioClip[] 		feedMeSounds;
 	public  AudioClip			stompSound;
 	 
	public  PackedSprite 		headSprite;
	public  GameObject			headBack;
	public  PackedSprite 		mouthSprite;
	public  PackedSprite 		eyeSprite;
	public  PackedSprite		legSprite;
 	public  ParticleEmitter 	fartParticleEmmiter;
	
	/// <summary>
	/// -1 means not fed yet; CheckForAlienHappy only records the first feed.
	/// </summary>
	public	float				lastFeededTime=-1;
  	
	private int 				jumpCounter=0;
 	private string				alienPosition="down";
	private float 				jumpHeight=0.1f;
 	private bool				playRandomAnimation = true;
	private bool 			    feedMe;
	private GameObject			ball;
	private int 				counter=0;
	private bool				isEating;
 	
	void Start () {
		lastFeededTime = -1;
 		if(gameUIController==null){
			gameUIController = GameObject.Find("GUI Camera").GetComponent<GameUIController>();
 		}
		transform.parent.position = new Vector3(transform.parent.position.x,transform.parent.position.y,0.2f);
		ballCollectedTime = new float[10];
		ballsCollected =0;
		
 
			// Idle animations run every 4 s and feed-me sounds every 16 s, both starting after 2
			// s.
			InvokeRepeating("PlayRandomAnimations",2f,4);
			InvokeRepeating("PlayFeedMeSounds",2f,16);
		}
	
	/// <summary>
	/// Each half-hop re-invokes Jump after its own tween time. Calls with counter 0 to 5 make six
	/// moves (three hops ending down), and the call with counter 6 stops and re-enables idles. The
	/// happy sound plays before idles are blocked, because PlayHappySound returns early when they
	/// are off.
	/// </summary>
	private void Jump(){
		if(jumpCounter==0){
			PlayHappySound();
			playRandomAnimation = false;
		}
		if(jumpCounter>5){
			playRandomAnimation = true;
			jumpCounter=0;
 			return;
		}
		jumpCounter++;
		if(alienPosition=="down"){
 			iTween.MoveBy(transform.parent.gameObject,  new Vector3(0f,jumpHeight,0f),0.3f);
 			alienPosition="up";
			Invoke("Jump",.3f);
			legSprite.PlayAnim(1);
 		}else{
			iTween.MoveBy(transform.parent.gameObject,  new Vector3(0f,-jumpHeight,0f),0.2f);	
			alienPosition="down";
			Invoke("Jump",.2f);
		}
	}
	void PlayFeedMeSounds(){
		if(!gameUIController.hasEatenInQuarter){
			if(Random.value>0.5){
				audio.clip = feedMeSounds[0];
			}else{
				audio.clip = feedMeSounds[1];
			}
			audio.Play();
			mouthSprite.PlayAnim(5);
		}
	}
	/// <summary>
	/// Two feeds under 10 s apart reschedule the happy sound 5 s ahead; cancelling first means a
	/// run of quick feeds yields one sound.
	/// </summary>
	void CheckForAlienHappy(){
		if(lastFeededTime==-1){
			lastFeededTime = Time.realtimeSinceStartup;
 			return;
		}
		
		if((Time.realtimeSinceStartup-lastFeededTime)<10){
			CancelInvoke("PlayHappySound");
			Invoke("PlayHappySound",5);
		}
		lastFeededTime =Time.realtimeSinceStartup;
	}
	public void PlayHappySound(){
		if(!playRandomAnimation) return;
		if(Random.value>0.5){
			audio.clip = happySounds[0];
		}else{
			audio.clip = happySounds[1];
		}	
			audio.Play();
			mouthSprite.PlayAnim(5);
		
	}
	void PlayAngrySounds(){
		if(gameUIController.hasEatenInQuarter) return;
		float randomValue = Random.value;
		// 40% chance: below 0.15 plays clip 0 (15%), else clip 1 (25%), and nothing plays if the
		// alien ate this quarter.
		if(randomValue > 0.4) return;
		audio.volume = Game.soundEffectVolume;
 		if(randomValue < 0.15){
			audio.clip = angrySounds[0];
		}else{
			audio.clip = angrySounds[1];
		}
		audio.Play();
		mouthSprite.PlayAnim(4);
	}
	
	public void Stomp(){
		AchievementsScript.CheckForAlienStompedAchievements();
		playRandomAnimation = false;
		legSprite.PlayAnim(1);
		eyeSprite.PlayAnim(1);
		mouthSprite.PlayAnim(2);
		// Idles come back after 2.5 s; the angry sound may follow at 5 s.
		Invoke("PlayLegAnimation",2.5f);
		Invoke("PlayAngrySounds",5);
		audio.volume = Game.soundEffectVolume;
		audio.clip = stompSound; 
		audio.Play();
	}
	
	void PlayLegAnimation(){
		playRandomAnimation = true;
		eyeSprite.PlayAnim(0);
		legSprite.PlayAnim(0);
		mouthSprite.StopAnim();
	}
	
	void PlayRandomAnimations(){
		// The counter advances even while idles are blocked, and eating resets it, so the mouth
		// animation plays on every third tick.
		counter++;
		if(!playRandomAnimation) return;
		float randomValue = Random.value;
 		if( randomValue < 0.5f){
			eyeSprite.PlayAnim(0);
		}
		legSprite.PlayAnim(0);
		if(counter%3==0 && !isEating){
			eyeSprite.PlayAnim(0);
			mouthSprite.PlayAnim(1);
		}	
	 }
	 	
	void OnTriggerStay(Collider other) {
	  	if(other.tag =="Ball" && other.rigidbody.mass==1){
			ball = other.gameObject;
			PlayingObject po = other.GetComponent<PlayingObject>(); 
			Game.ObjectColor ballColor = po.ballColor;
 			// In box index 2, a wrong-colour free ball lingering in the trigger gets a small
 			// upward impulse every physics step.
 			if(Game.currentBoxIndex==2 && ballColor.ToString()!=gameUIController.currentFoodGenerationSequence.alienCarvingFoodColors[gameUIController.foodGenerationIndex]){
				other.rigidbody.AddForce(new Vector3(0f,0.05f,0f),ForceMode.Impulse);
   				return;
 			}
		}
	}
	  	
	  void OnTriggerEnter(Collider other) {
		  
		// Controllers are looked up lazily in case the trigger fires before Start has run.
		if(gameUIController==null){
			gameUIController = GameObject.Find("GUI Camera").GetComponent<GameUIController>();
  		}
 		if(gameManager==null){
			gameManager = GameObject.Find("Game Manager").GetComponent<GameManager>();
 		}
		
		if(Game.gameState==Game.GameState.Playing && other.tag =="Ball"  && other.rigidbody.mass==1){
			ball = other.gameObject;
			PlayingObject po = other.GetComponent<PlayingObject>(); 
			Game.ObjectColor ballColor = po.ballColor;
			if(Game.currentBoxIndex==2  ){
				
				// Compares the enum name with the string entry at foodGenerationIndex.
				if(ballColor.ToString()!=gameUIController.currentFoodGenerationSequence.alienCarvingFoodColors[gameUIController.foodGenerationIndex]){
 	 				other.rigidbody.AddForce(new Vector3(0f,2f,0f), ForceMode.Impulse) ;
  					Stomp();
					return;
				}else{
					gameUIController.foodGenerationIndex++;
					// The next craving popup appears after 2 s unless the sequence is finished.
					if(gameUIController.foodGenerationIndex<Game.numberOfFeedToBeFeeded){
						Invoke("ShowFoodCarvingPopup",2);
					 }
				}
			}
 		 	iTween.MoveTo(other.gameObject,transform.position,0.1f);
			// ScaleBall runs as the 0.1 s tween ends, shrinking the ball to half size and sinking
			// it 0.2 below the mouth.
			Invoke("ScaleBall",0.1f);
			
			other.rigidbody.isKinematic = true;
			counter=0;
			isEating = true;
			headSprite.PlayAnim(1);
			headBack.gameObject.active = false;
 			Invoke("PlayChewingAnimation",1);
 			
			// Restarting the timer means several quick feeds give only one fart chance, 3 s after
			// the last one.
			CancelInvoke("PlayFartSound");
			Invoke("PlayFartSound",3);
   			
			ballCollectedTime[ballsCollected] = Time.realtimeSinceStartup;
 			ballsCollected++;
			
 			
			CheckForAlienHappy();
   			CheckForAchievement();
			audio.volume = Game.soundEffectVolume;
	  		// Any new food will have the mass of 1. To ensure that food that is already collected is not captured we change the mass
	  		audio.clip = foodGrabingSound;
		  	audio.Play();
			other.rigidbody.mass=5;
			AchievementsScript.CheckFeedAchievements();
 			gameManager.UpdateFoodCount();
	  		Destroy(other.gameObject,1);
			
			gameUIController.hasEatenInQuarter = true;
			if(GameManager.numberOfFeedToBeFeeded==0){
				// When GameManager reports no food left to feed, the alien celebrates with Jump
				// after 2 s.
				Invoke("Jump",2);
 			}
		 }
	  }
	  
	void PlayFartSound(){
		 float randomValue = Random.value;
		// 30% chance: tilts the parent -4 degrees on z and emits particles, and RotateBack undoes
		// both 0.4 s later.
		if(randomValue> 0.3) return;
		iTween.RotateTo(transform.parent.gameObject, new Vector3(0f,0,-4),0.2f);
		Invoke("RotateBack",0.4f);
		fartParticleEmmiter.emit = true;
		audio.volume = Game.soundEffectVolume;
		   
	 	if(randomValue < 0.15){
			audio.clip = fartSounds[0];
		}else{
			audio.clip = fartSounds[1];
		}
		audio.Play();
	}
	
	void RotateBack(){
		fartParticleEmmiter.emit = false;
		iTween.RotateTo(transform.parent.gameObject,  Vector3.zero,0.2f);
 	}
	void ScaleBall(){
		 ball.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
		 iTween.MoveTo(ball,new Vector3(transform.position.x,transform.position.y-0.2f,ball.transform.position.z),.2f);
	}
	
	void PlayChewingAnimation(){
 		headBack.active = true;
		audio.volume = Game.soundEffectVolume;
  		audio.clip = foodEatingSound;
		audio.Play();
		mouthSprite.PlayAnim(0);
		headSprite.PlayAnim(0);
		Invoke("PlayBurpAnimation",1);
		Invoke("DisableIsEating",1.5f);
	}
	
	void PlayBurpAnimation(){
		mouthSprite.PlayAnim(3);
  	}
	public void DisableIsEating(){
		isEating = false;
  	}
	
	private void ShowFoodCarvingPopup(){
		gameUIController.ShowFoodCarvingPopup();
		gameUIController.SetFeedCountSymbolColor();
 	}
	
	 /// <summary>
	 /// Example: feeds at 10.0 s and 10.8 s post achievement 12, and a third by 12.0 s posts 13.
	 /// Only the counts 2 and 3 are checked.
	 /// </summary>
	 void CheckForAchievement(){
		if(ballsCollected==3){
			if(ballCollectedTime[2]-ballCollectedTime[0]<=2){
				GameUIController.achievementScript.PostAchievement(13);
 			}
		}else if(ballsCollected==2){
			if(ballCollectedTime[1]-ballCollectedTime[0]<=1){
				GameUIController.achievementScript.PostAchievement(12);
  			}
		}
	}
}
