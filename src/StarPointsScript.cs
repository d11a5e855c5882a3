using UnityEngine;

/// <summary>
/// One of a level's four stars: a free ball takes it once, for points and the time it was taken.
/// </summary>
public class StarPointsScript : MonoBehaviour {
	
	public static int starsCollected = 0 ;
	public static int[] starCollectedTime ;
	
	public int points = 100 ;
	
	void OnTriggerEnter (Collider other) {
		
		if (other.tag != "Ball" || other.rigidbody.mass != 1) {
			return ;
		}
		
		starCollectedTime[starsCollected] = Game.timePassed ;
		starsCollected++ ;
		Game.AddScore(points) ;
		gameObject.active = false ;
		
		// Stars taken in the same second: 2, 3 and 4 give achievements 6, 7 and 8.
		int takenAtOnce = 0 ;
		for (int i = 0; i < starsCollected; i++) {
			if (starCollectedTime[i] == Game.timePassed) {
				takenAtOnce++ ;
			}
		}
		if (takenAtOnce >= 2) {
			GameUIController.achievementScript.PostAchievement(takenAtOnce + 4) ;
		}
	}
}
