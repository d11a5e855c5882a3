/*
 * Awards index 30 when the ball stays in contact with the object named "GoldFish Small" for more
 * than 10 units of Game.timePassed.
 */
using UnityEngine;

public class BallCollider : MonoBehaviour 
{
	Stone stoneScript;
	public int goldFishTouchStartTime ;
	public int goldFishTouchEndTime ;
	
	void Start ()
	{
	}
	
	void Update ()
	{
	}
	
	
	void OnTriggerEnter (Collider other)
	{
		if(other.name == "GoldFish Small")
		{
			// Records when the contact starts. The matching OnTriggerExit reads this value.
			goldFishTouchStartTime = Game.timePassed;
		}
	}
	
	void OnTriggerExit (Collider other)
	{
		if(other.name == "GoldFish Small")
		{
			goldFishTouchEndTime = Game.timePassed;
			
			// For example, entering at 20 and leaving at 31 gives 11, which awards the
			// achievement. Leaving at 30 gives 10, which does not.
			if(goldFishTouchEndTime - goldFishTouchStartTime > 10 )
			{
				GameUIController.achievementScript.PostAchievement(30);/*toasteraward*/
			}
		}
	}
}
