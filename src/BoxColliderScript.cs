/*
 * Scrolls a horizontal strip of boxes so that a chosen box lines up with the reference point
 * boxListCameraPosition, and scales each box by its distance from that point. Touches and mouse
 * events drag the strip. On release, a long press snaps to the nearest box, a short swipe steps
 * one box, and a short tap resumes a snap that the press interrupted. Every snap sets targetPos to
 * the strip's position shifted by the gap between the reference x and the target box's x, then
 * sets autoMove so that UpdateBoxes eases the strip there frame by frame.
 */
using UnityEngine;

public class BoxColliderScript : MonoBehaviour {
	
 	/// <summary>
 	/// Read only in Start: when set, the strip glides to the box after Game.currentBoxIndex one
 	/// second after the scene starts.
 	/// </summary>
 	public static bool moveToNextBox=false;
	public Camera guiCamera;
	public Transform boxListCameraPosition;
 	public Transform[] buttonsPosition;
	
	private bool trackPath=false;
	private float initialXPos;
	private float newXPos;

	private bool autoMove = false;
 	private Transform myTransform;
	
 	
	private Vector3 targetPos = Vector3.zero;
	private float initialIntensity;
 	public float maximumIntensity = 1f;

	private int currentShownBoxIndex;
	private Transform cameraTransform;
 	 
	
 	public int numberOfBoxesDisplayed = 3;
 	public Color[] colors;
	 
	public bool changeColor = true;
	
	
	private bool autoMoveTemprolarlyPaused=false;
 	private float intensityDifference;
 	/// <summary>
 	/// -1 means no snap target is pending; while a snap runs, UpdateBoxes uses this index to pick
 	/// which panel to reveal.
 	/// </summary>
 	private int nextBoxIndex=-1; 
	
 	public UIPanel[] boxesPanel;
	
	
	private float touchInitiatedTime;
	private Vector3 touchInitiatedPos;
	private float touchEndedTime;
	private Vector3 touchEndedPos;
	
	
	private bool showPanelEffect;
	
	int PreviousBoxIndex;
 	// Displays the game play boxes with panning animation
	void Start () {
		intensityDifference = maximumIntensity - initialIntensity;
		myTransform = transform;
 		
		if(moveToNextBox){
			Invoke("MoveToNextBox",1);
		}
 	}
  
	void MoveToNextBox(){
		// Game.currentBoxIndex + 1 must be a valid index into buttonsPosition.
		nextBoxIndex = Game.currentBoxIndex + 1;	
		currentShownBoxIndex = Game.currentBoxIndex;
		// Example: reference x 0 and next box at x 4 give difference -4, so the strip moves 4
		// units left and the box lands on the reference.
		float difference = boxListCameraPosition.position.x - buttonsPosition[nextBoxIndex].position.x;
		targetPos   = new Vector3(myTransform.position.x +difference,myTransform.position.y,myTransform.position.z);
		autoMove = true;
 	}
	// Update is called once per frame
	void Update () {	
 		// Only Moved and Ended phases are handled here; touch begins reach OnMouseDown through
 		// CameraRotationScript's raycast SendMessage.
 		foreach (Touch thisTouch in Input.touches)
 		{
 	 		if (thisTouch.phase == TouchPhase.Moved)
			{
				OnMouseDrag();
 			}else if (thisTouch.phase == TouchPhase.Ended) {
				OnMouseUp();
 			}
		}
		UpdateBoxes();
	}
	
	void UpdateBoxes () {
		// Change the size of the boxes based on the distance from the center point of the screen
		for(int i=0;i<numberOfBoxesDisplayed;i++){
 			float disFromCenterPoint = Mathf.Abs(buttonsPosition[i].position.x-boxListCameraPosition.position.x);
			float  scaleFactor = 0;
			
			// A box on the reference point gets scale 1.7, and one 7 units away gets 0.7; beyond
			// about 7.7 units the factor drops to 0.6 or less and is not applied, so that box
			// keeps its last scale.
			scaleFactor = 1.7f-(disFromCenterPoint/7f);
			
 			if(scaleFactor>0.6){
				buttonsPosition[i].localScale = new Vector3(scaleFactor,scaleFactor,0.1f);
 				buttonsPosition[i].transform.rotation=new Quaternion(0,.3f,0,0);
			}
		}
		
 		// Scaling runs every frame, but movement runs only during a snap.
 		if(!autoMove) return;
		
		// Lerp eases towards the target and never lands on it exactly, so the 0.1 threshold below
		// is what ends the move.
		myTransform.position = Vector3.Lerp(myTransform.position,targetPos,Time.deltaTime * 3);
		
		float dis = Mathf.Abs(myTransform.position.x - targetPos.x);
		
		// showPanelEffect is set by each press and cleared once a panel transitions. Box 0's panel
		// always shows, while boxes 1 and 2 show only when their availability flag is 1.
		if(dis<0.5f && showPanelEffect){
			if(nextBoxIndex==0){
				boxesPanel[nextBoxIndex].StartTransition(UIPanelManager.SHOW_MODE.IMMEDIATE);
				showPanelEffect = false;
 			}
			if(nextBoxIndex==1 && Game.isSecondBoxAvailable==1){
				boxesPanel[nextBoxIndex].StartTransition(UIPanelManager.SHOW_MODE.IMMEDIATE);
				showPanelEffect = false;
			}else if(nextBoxIndex==2 && Game.isThirdBoxAvailable==1){
				boxesPanel[nextBoxIndex].StartTransition(UIPanelManager.SHOW_MODE.IMMEDIATE);
				showPanelEffect = false;
			}
		}
		
		// The snap ends within 0.1 units; the target is recorded in PreviousBoxIndex and the
		// paused flag is cleared.
		if(dis<0.1f){
			PreviousBoxIndex = nextBoxIndex;
			nextBoxIndex =-1;
			autoMove = false;
			autoMoveTemprolarlyPaused = false;
		}
	} 
  
  
  	
	/// <summary>
	/// A press stops any running snap and remembers it in autoMoveTemprolarlyPaused, so that a
	/// plain tap can resume it.
	/// </summary>
	public void OnMouseDown(){
		showPanelEffect=true;
		if(autoMove){
			autoMove=false;
			autoMoveTemprolarlyPaused = true;
		}
		
		touchInitiatedTime = Time.realtimeSinceStartup;
		touchInitiatedPos = Input.mousePosition;

 		// The x coordinate is taken in world space through the GUI camera so that drag distances
 		// match the strip's units.
 		Vector3 eventPos = guiCamera.ScreenToWorldPoint(Input.mousePosition);
		
		initialXPos = eventPos.x;
		trackPath = true;
	}
	
	public void OnMouseDrag(){
		if(!trackPath)return;
		Vector3 eventPos = guiCamera.ScreenToWorldPoint(Input.mousePosition);
		newXPos = eventPos.x;
		
		 // The strip is moved by the change since the last event, and that position becomes the
		 // new baseline, so the strip follows the finger without drift.
		 myTransform.position  = new Vector3(myTransform.position.x+(newXPos-initialXPos),myTransform.position.y,myTransform.position.z);
		
		initialXPos = newXPos;

	}
	
	public void OnMouseUp(){
		// Touch Ended events arrive from Update even without a matching press, and this guard
		// ignores them.
		if(!trackPath){
			return;
		}
		 trackPath = false;

		touchEndedTime = Time.realtimeSinceStartup;
		touchEndedPos  = Input.mousePosition;
	
		// A hold longer than half a second is treated as a drag and snaps to whichever box is
		// nearest the reference.
		if(touchEndedTime-touchInitiatedTime>.5f ){
			DistanceToMove();
		}else{
			// A quick release within 10 screen pixels is a tap; it only resumes a snap that the
			// press interrupted.
			if(Mathf.Abs(touchInitiatedPos.x-touchEndedPos.x)<10){
				if(autoMoveTemprolarlyPaused){
					DistanceToMove();
				}
				return;
			}
			// Swipe Event
			if(touchEndedPos.x<touchInitiatedPos.x){
				// A leftward swipe advances. Example: on box 2 of 3, a left swipe makes 3, which
				// the clamp below pulls back to 2.
				currentShownBoxIndex++;	
				nextBoxIndex = currentShownBoxIndex;
			}else {
				currentShownBoxIndex--;
				nextBoxIndex = currentShownBoxIndex;
			}
 			if(currentShownBoxIndex<0){
				currentShownBoxIndex = 0;
				nextBoxIndex = currentShownBoxIndex;
			}else if(currentShownBoxIndex>=numberOfBoxesDisplayed){
				currentShownBoxIndex = numberOfBoxesDisplayed-1;
				nextBoxIndex = currentShownBoxIndex;
			}
 			float difference = boxListCameraPosition.position.x - buttonsPosition[currentShownBoxIndex].position.x;
			targetPos   = new Vector3(myTransform.position.x + difference,myTransform.position.y,myTransform.position.z);
 			audio.Play();
			autoMove = true;
		}
	}
	
 	void DistanceToMove(){
		// The nearest-box search is seeded with box 0, and the strict < keeps the lower index on
		// ties.
		float disFromCenterPoint  = Mathf.Abs(boxListCameraPosition.position.x-buttonsPosition[0].position.x);
 		int indexTomove =0;
		
		for(int i=0;i<numberOfBoxesDisplayed;i++){
			if(Mathf.Abs(boxListCameraPosition.position.x-buttonsPosition[i].position.x)<disFromCenterPoint){
				disFromCenterPoint = Mathf.Abs(boxListCameraPosition.position.x-buttonsPosition[i].position.x);
				indexTomove = i;
 			}
		}
		
		nextBoxIndex 		= indexTomove;
		currentShownBoxIndex = indexTomove;
		float differ 		= boxListCameraPosition.position.x - buttonsPosition[indexTomove].position.x;
		targetPos 	 		= new Vector3(myTransform.position.x + differ,myTransform.position.y,myTransform.position.z);
		 
		autoMove = true;
 	}
	
	/// <summary>
	/// Jumps to Game.currentBoxIndex at once, without easing or autoMove.
	/// </summary>
	public void SetBoxesPosition(){
		nextBoxIndex = Game.currentBoxIndex;
		currentShownBoxIndex = Game.currentBoxIndex;
		float difference = boxListCameraPosition.position.x - buttonsPosition[Game.currentBoxIndex].position.x;
		targetPos   = new Vector3(myTransform.position.x + difference,myTransform.position.y,myTransform.position.z);
		myTransform.position = targetPos;
	}
}
