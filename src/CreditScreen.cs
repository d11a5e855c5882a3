/*
 * Scrolls the credits object vertically between its starting height and a fixed top of -1.6.
 * Dragging moves it by the change in the pointer's world-space y. Releasing switches to a slow
 * automatic scroll toward the top, which starts no earlier than one second after Start. Update
 * forwards touch moves and releases to the same drag and release handlers. The static autoMove
 * flag chooses between the two modes.
 */
using UnityEngine;

public class CreditScreen : MonoBehaviour {
	
	public Camera guiCamera ;
	public UIPanel uiPanel ;
	
	private bool trackPath ;
	
	private Transform myTransform ;
	private float minimumHeight ;
	private float maxHeight = -1.6f ;
	
	/// <summary>
	/// Static, so shared by every instance; within this class it is set true only on release and
	/// false only on press.
	/// </summary>
	public static bool autoMove = false ;
	private Vector3 target ;
	
	private float initialYPos ;
	private float newYPos ;
	private bool start ;
	
	
	public TextMesh[] blackTexts ;
	
	
	
	
	void Start() {
		
		for (int i = 0; i < blackTexts.Length ; i++) {
			
			blackTexts[i].renderer.material.color = Color.black ;
		}
		
		
		
		myTransform = transform ;
		minimumHeight = transform.position.y ;
		
		target = new Vector3 (myTransform.position.x , maxHeight , myTransform.position.z) ;
		
		// Until StartMovement sets start, FixedUpdate does nothing, even when autoMove is already
		// true.
		Invoke("StartMovement" , 1) ;
	}
	
	
	void StartMovement () {
		start = true ;
	}
	
	void FixedUpdate () {
		
		if (!autoMove) {
			return ;
		}
		
		if (!start) {
			return ;
		}
		
		// Moves at most 0.005 world units per physics step toward the top target.
		myTransform.position = Vector3.MoveTowards (myTransform.position , target , 0.005f) ;
		
	}
	
	void Update () {
		
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Moved) {
				OnMouseDrag () ;
			} else if (touch.phase == TouchPhase.Ended) {
				OnMouseUp () ;
			}
		}
		
	}
	
	
	public void OnMouseDown() {
		autoMove = false ;
		trackPath = true ;
		initialYPos = guiCamera.ScreenToWorldPoint(Input.mousePosition).y ;
	}
	
	void OnMouseDrag () {
		
		if (!trackPath) {
			return ;
		}
		
		Vector3 pos = guiCamera.ScreenToWorldPoint(Input.mousePosition) ;
		
		newYPos = pos.y ;
		
		// Example: at y = -3 with the pointer going from 1.0 to 1.2, destination is -2.8; a step
		// that would leave the range is dropped and initialYPos is kept, so the next step measures
		// from the last accepted pointer position.
		float destination = myTransform.position.y + (newYPos - initialYPos) ;
		
		
		if (destination > maxHeight || destination < minimumHeight) {
			return ;
		}
		
		myTransform.position = new Vector3(myTransform.position.x , destination , myTransform.position.z) ;
		
		
		initialYPos = newYPos ;
		
		
	}
	
	void OnMouseUp() {
		trackPath = false ;
		autoMove = true ;
	}
	
}
