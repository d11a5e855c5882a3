/*
 * Shifts the background sideways with device tilt, and turns each touch begin into an OnMouseDown
 * message on the object hit by a ray from this camera.
 */
using UnityEngine;

public class CameraRotationScript : MonoBehaviour {
	
	GameObject background;
	Transform backgroundTransform;
	Vector3 target;
	// Use this for initialization
	void Start () {
	}
	
	void FixedUpdate () {
 		// The background is searched for on each physics step until it exists.
 		if(background==null){
			background = GameObject.Find("BackGround");
			if(!background){
				return;
			}
			backgroundTransform = background.transform;
		}
		Vector3 dir = Vector3.zero;
 		// Device y acceleration drives x, clamped to magnitude 1, so the offset stays within
 		// ±0.15.
 		dir.x = Input.acceleration.y;  
  		if (dir.sqrMagnitude > 1)
 			dir.Normalize();

		target = new Vector3(dir.x*0.15f,backgroundTransform.position.y,backgroundTransform.position.z);
  		// Vector3.Lerp clamps t to 1, so t 2 moves the background straight to the target.
  		backgroundTransform.position=Vector3.Lerp(backgroundTransform.position,target,2f);
	}
	
	// Update is called once per frame
	void Update () {
 		
 		foreach (Touch thisTouch in Input.touches)
 			{
			Ray ray;
 			ray = camera.ScreenPointToRay(thisTouch.position);
 		 	RaycastHit hit;
			    if (thisTouch.phase == TouchPhase.Began)
			    {
					if (Physics.Raycast (ray, out hit)) {
					// The parameterless message reaches handlers such as
					// BubbleColliderScript.OnMouseDown.
					hit.transform.gameObject.SendMessage("OnMouseDown");
				        
				    }
			    }
		}
	}
}
