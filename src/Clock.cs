/*
 * Sets the round length for the current box and turns the needle in proportion to elapsed time.
 * Each needle update plays a tick, switching to the second clip in the last 10 seconds.
 * PlayNotificationSound plays each notification clip once in order, with a scale punch.
 */
using UnityEngine;


public class Clock : MonoBehaviour {
	 
	 
	private float					maxLife;
 	private float					remainingLife;
	private float					maxSize = 360;
	public Transform 				needle;
	 
	public AudioClip[]        	 	clockSounds;
	public AudioClip[]        	 	notificationSounds;
	private int 					interval;
	private int 					notificationIndex=0;
  	// Just change the needle rotation based on the time passed
	void Start () {
		// Time given to play in the game
		if(Game.currentBoxIndex == 0){
			Game.gamePlayTime = 100;
		}else if(Game.currentBoxIndex==1){
			Game.gamePlayTime = 80;
		}else if(Game.currentBoxIndex ==2){
			Game.gamePlayTime = 80;
 		}
		maxLife = Game.gamePlayTime;
 		remainingLife = maxLife;
		// A quarter of the round: 100 gives 25 and 80 gives 20, using integer division.
		interval = Game.gamePlayTime/4;
		
	}
	
	public void UpdateNeedlePosition(){
		int clockSoundIndex = 0;
		if((Game.gamePlayTime-Game.timePassed)<10){
 			clockSoundIndex=1;
		}
		audio.clip = clockSounds[clockSoundIndex];
		audio.Play();
			if(remainingLife <=0)return;
			// Example: 360 / 100 × 25 s elapsed gives 90 degrees, a full turn when time runs out.
			float needleRotationAngle = maxSize/maxLife*Game.timePassed;
			needle.eulerAngles = new Vector3(needle.eulerAngles.x,needle.eulerAngles.y,needleRotationAngle);
		}
	
	internal void PlayNotificationSound(){
		// Once every clip has played, later calls do nothing.
		if(notificationIndex>= notificationSounds.Length) return;
		iTween.PunchScale(gameObject,new Vector3(.1f,.1f),1);
		audio.clip = notificationSounds[notificationIndex++];
		audio.Play();
	}
	
}
