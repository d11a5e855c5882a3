/*
 * Rotates a food changer when it is pressed, turning it together with a linked neighbour if it has
 * one. Start detaches the colliders and mouths, so they stay in place while the body turns, and
 * pushes the mouths 1 unit back in z. A press brings the body to z -0.3 and the mouths forward for
 * 0.4 s. After 0.8 s, the length of the rotation, the angle is snapped and input is accepted
 * again.
 */
using UnityEngine;

public class FoodChangerScript : MonoBehaviour {
		
	public GameObject mouth1 ;
	public GameObject mouth2 ;
	
	
	public GameObject collider1 ;
	public GameObject collider2 ;
	
	public float roationAngle = 90.0f;
	
	public bool takeInput = true;
	
	
	/// <summary>
	/// Is ball inside the food changer ???
	/// </summary>
	public bool isBallInside = false ;
	
	
	
	public FoodChangerScript neighbourFoodChanger ;
	
	
	// Use this for initialization
	void Start () {
		
		collider1.transform.parent = null ;
		collider2.transform.parent = null ;
		
		
		mouth1.transform.parent = null ;
		mouth2.transform.parent = null ;
		mouth1.transform.position = new Vector3(mouth1.transform.position.x , mouth1.transform.position.y , mouth1.transform.position.z - 1) ;
		mouth2.transform.position = new Vector3(mouth2.transform.position.x , mouth2.transform.position.y , mouth2.transform.position.z - 1) ;
		
	}
	
    public void OnMouseDown(Touch evt) {
		FoodChangerPressed(true) ;
	}
	
	public void FoodChangerPressed (bool isFirst) {
		
		if (!takeInput) {
			return  ;
		}
		
		if (isBallInside) {
			return  ;
		}
		
		// A ball inside either this changer or its neighbour blocks the turn.
		if (neighbourFoodChanger && neighbourFoodChanger.isBallInside) {
			return ;
		}
		
		takeInput = false ;
		
		
		transform.position = new Vector3(transform.position.x , transform.position.y , -0.3f ) ;
		
		mouth1.transform.position = new Vector3(mouth1.transform.position.x , mouth1.transform.position.y , mouth1.transform.position.z + 1) ;
		mouth2.transform.position = new Vector3(mouth2.transform.position.x , mouth2.transform.position.y , mouth2.transform.position.z + 1) ;
		
		audio.Play() ;
		
		Invoke("BackToFront" , 0.4f) ;
		
		Invoke("CheckError" , 0.8f) ;
		
		if (neighbourFoodChanger) {
			
			if (isFirst) {
				// Only the changer that was tapped forwards the press, passing isFirst false, so
				// the two do not keep calling each other.
				neighbourFoodChanger.FoodChangerPressed (false) ;
			}
			
			print ("Rotating") ;
			
			// RotateBy amounts are fractions of a full turn: 0.25 gives 90 degrees for each
			// changer of a linked pair, and 0.5 gives 180 for a changer on its own.
			iTween.RotateBy(gameObject , new Vector3(0, 0 , 0.25f) , 0.8f) ;
			
		} else {
			iTween.RotateBy(gameObject , new Vector3(0, 0 , 0.5f) , 0.8f) ;
		}
		
	}
	
	
	void CheckError() {
		
		takeInput = true ;
		
		float value = transform.rotation.eulerAngles.z ;
		float myVal = 0 ;
		
		// Snaps z to a multiple of 45 when it is within 1 degree, so 89.6 becomes 90; with no
		// match myVal stays 0 and z is set to 0.
		for (int i = 0 ; i < 8 ;i++) {
			
			float tempValue = (i * 45) ;
			if (Mathf.Abs (value - tempValue) < 1 ) {
				myVal = tempValue ;
				break ;
			}
			
		}
		
		
		
		gameObject.transform.eulerAngles = new Vector3(transform.rotation.eulerAngles.x , transform.rotation.eulerAngles.y , myVal) ;
		
	}
	
	
	void BackToFront () {
		
		mouth1.transform.position = new Vector3(mouth1.transform.position.x , mouth1.transform.position.y , mouth1.transform.position.z - 1) ;
		mouth2.transform.position = new Vector3(mouth2.transform.position.x , mouth2.transform.position.y , mouth2.transform.position.z - 1) ;
		
		transform.position = new Vector3(transform.position.x , transform.position.y , 0.2f ) ;
	}
	
}
