using UnityEngine;

/// <summary>
/// The food ball. A fan pushes it while it is inside; a held ball given a target moves there and is
/// let go.
/// </summary>
public class PlayingObject : MonoBehaviour {
	
	public static bool isBallBroken = false ;
	
	public Game.ObjectColor ballColor ;
	public bool takeForce = true ;
	public PackedSprite mySprite ;
	
	public FoodChangerScript currentFoodChangerScript ;
	public Transform targetTransform ;
	
	private float targetSpeed = 2.0f ;
	private Fan currentFan ;
	
	public void SetColor (string color) {
		ballColor = (Game.ObjectColor)System.Enum.Parse(typeof(Game.ObjectColor), color) ;
		mySprite.PlayAnim(color) ;
	}
	
	public void BreakBall () {
		isBallBroken = true ;
		Destroy(gameObject) ;
	}
	
	public void UpdateFanForce (Fan fan) {
		currentFan = fan ;
	}
	
	public void FanExit () {
		currentFan = null ;
	}
	
	void FixedUpdate () {
		
		if (currentFan) {
			// Full force at the fan, none from maxDistanceOfImpact on; angle 0 blows straight up.
			float distance = Vector3.Distance(transform.position, currentFan.parent.transform.position) ;
			float force = currentFan.maximumForce * (1 - distance / currentFan.maxDistanceOfImpact) ;
			if (force > 0) {
				rigidbody.AddForce(new Vector3(-Mathf.Sin(currentFan.fanAngle), Mathf.Cos(currentFan.fanAngle), 0) * force, ForceMode.Force) ;
			}
		}
		
		if (targetTransform) {
			transform.position = Vector3.MoveTowards(transform.position, targetTransform.position, targetSpeed * Time.deltaTime) ;
			if (transform.position == targetTransform.position) {
				rigidbody.isKinematic = false ;
				targetTransform = null ;
			}
		}
	}
}
