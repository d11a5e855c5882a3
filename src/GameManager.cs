using UnityEngine;

/// <summary>
/// Drives one level scene: reads the play-field frame and corners, applies bubble impulses to every
/// "Ball" object, and records time, stars and achievements once when the level ends.
/// </summary>
public class GameManager : MonoBehaviour {
		/// <summary>
		/// Static so the UI controller can read the remaining count; it is overwritten from Game at
		/// each level start.
		/// </summary>
		public static int numberOfFeedToBeFeeded = 100;
		Renderer leftRendererComponent;
		Renderer rightRendererComponent;
		GameObject fTop, fBottom, fLeft, fRight;
		GameObject leftCorner, rightCorner;
		float gameAreaX1,gameAreaX2;
		float gameAreaY1,gameAreaY2;
		float centerX;
		float maxDistance;
		Rect middlePoint;

		public GameObject gameGUIBOX; // the boy which contains the gui camera
		
		GameUIController gameUIController;
		UIPanel mainCameraPanel;

		public string[] carvingSequence, generationSequence;

		Bucket bucketScript;
	
		float leftPressedTime, rightPressedTime;
	
		static GameObject[] ballObjects;
	
		private bool neverCalled = true;
		private Vector2 leftCornerPos = Vector2.zero, rightCornerPos = Vector2.zero;

		
		// the gui camera in game scene is parent to the box created in previous screen (i.e. main menu screen)
		// if the GUI camera child("GUI Camera") is not found then create the gui camera child as is present in previous screen
		// and then find the details of this new child by FindGameObjectWithTag function
		// some objects in hiearachy require previous need to be in seprate layers( using gui camera xAxis = -20)
		// as they need to be visible to main camera too
		
		void Awake () 
		{
				// Reuses a GUI camera carried over from the previous scene; a new one is created
				// only when none exists by that name.
				GameObject guibox = GameObject.Find ("GUI Camera");
				if (guibox == null) {
						// Placed at x = -20, away from the play field, with the same name as the
						// existing copy so later Find calls hit either one.
						guibox = Instantiate (gameGUIBOX, new Vector3 (-20, 10, 13 - 7), Quaternion.identity) as GameObject;
						guibox.transform.Rotate (new Vector3 (0, 180, 0));
						guibox.name = "GUI Camera";
				}
				gameUIController = guibox.GetComponent <GameUIController> ();
				// Slot 1 of the UI manager's cameras must point at this GUI camera or its buttons
				// will not receive input.
				GameObject.Find ("UIManager").GetComponent<UIManager>().uiCameras[1].camera = guibox.camera;
		}

		// Use this for initialization
		void Start () 
		{
				bucketScript = GameObject.Find ("BucketCollider").GetComponent <Bucket> ();
				mainCameraPanel = GameObject.Find ("Main Camera").GetComponent <UIPanel> ();
		
				leftRendererComponent = GameObject.Find ("BubblesLeft").renderer;
				rightRendererComponent = GameObject.Find ("BubblesRight").renderer;
		
				fTop = GameObject.Find ("FTop");
				fLeft = GameObject.Find ("FLeft");
				fRight = GameObject.Find ("FRight");
				fBottom = GameObject.Find ("FBottom");
		
				leftCorner = GameObject.Find ("Left Corner");
				rightCorner = GameObject.Find ("Right Corner");
				
				// Only x of these corners is used later, to weight the bubble force by horizontal
				// distance.
				leftCornerPos = leftCorner.transform.position;
				rightCornerPos = rightCorner.transform.position;
		
				middlePoint = new Rect (Screen.width * 0.5f, 550, 50, 50);
		
				gameAreaX1 = fLeft.transform.position.x;
				gameAreaX2 = fRight.transform.position.x;
				
				gameAreaY1 = fTop.transform.position.y;
				gameAreaY2 = fBottom.transform.position.y;
		
				centerX = (gameAreaX1 + gameAreaX2) / 2;
		
				// The frame diagonal is the largest possible distance, e.g. width 8 and height 6
				// give maxDistance 10.
				float Y = Mathf.Abs (gameAreaY1 - gameAreaY2);
				float X = Mathf.Abs (gameAreaX1 - gameAreaX2);
		
				maxDistance = Mathf.Sqrt (Y * Y + X * X);
		
				Game.refreshScore = true;
				Game.timePassed = 0;
				Game.score = 0;
				// Index range 0..3 matches the four stars a level can hold.
				StarPointsScript.starCollectedTime = new int[4];
				StarPointsScript.starsCollected = 0;
				PlayingObject.isBallBroken = false;
				// Resetting score and state here runs before the first Update, so the end-of-level
				// branches never see old values.
				Game.gameState = Game.GameState.Start;
		}

		// If user does not get any food for a particular time then bucket stomp action is applied on all the aliens
		// as if a stick of elephant is pressed on ground with some pressure force
		// also all the carvings in air drops infront of aliens
		
		public void ShakeCamera ()
		{
				bucketScript.Stomp ();
				mainCameraPanel.StartTransition (UIPanelManager.SHOW_MODE.ACTIVATE);
				GameObject[] ballObjects = GameObject.FindGameObjectsWithTag ("Ball");
				
				for (int i = 0; i < ballObjects.Length; i++) {
						Vector3 force = new Vector3 (Random.value, Random.value, 0);
						ballObjects [i].rigidbody.AddForce (force, ForceMode.VelocityChange);
				}
		}


		/// <summary>
		/// The keys a and d copy the on-screen push buttons while playing.
		/// </summary>
		void Update ()
		{
				if (Game.gameState == Game.GameState.Playing) {
						if (Input.GetKeyDown ("a")) {
								ApplyUpwardForce ("L");
						}
				
						if (Input.GetKeyDown ("d")) {
								ApplyUpwardForce ("R");							
						}
				}
		
				// neverCalled makes the end-of-level bookkeeping run once per scene even though
				// the state stays set over many frames.
				if (Game.gameState == Game.GameState.LoadNextLevel && neverCalled) {
						// Time is measured in real seconds, so it keeps counting while timeScale
						// is 0 during pause.
						Game.gamePlayedTime += (int)(Time.realtimeSinceStartup - GameUIController.levelStartTime); // incrementing the total time played 
						neverCalled = false;
						// A best time is kept only for runs with all four stars; 0 means no best
						// time is stored yet, so the first run always sets it.
						if (StarPointsScript.starsCollected == 4) { // if all stars collected and time is less than best time of level, update the best time value
								// Arrays are indexed by loaded scene minus one, so scene 1 is the
								// first level.
								if (Game.bestTime [Application.loadedLevel - 1] == 0) {
										Game.bestTime [Application.loadedLevel - 1] = Game.timePassed;
								} else if (Game.timePassed < Game.bestTime [Application.loadedLevel - 1]) {
										Game.bestTime [Application.loadedLevel - 1] = Game.timePassed;
								}
						}
			
						bool newStarsCollectedRecord = false;
						// Stars are only raised, never lowered, so a worse replay keeps the old
						// record.
						if (Game.starsCollected [Application.loadedLevel - 1] < StarPointsScript.starsCollected) { // if current number of stars are more than older record update the number of stars collected at this level
								Game.starsCollected [Application.loadedLevel - 1] = StarPointsScript.starsCollected;
								Game.UpdateTotalNumberOfStarsCollected ();
								newStarsCollectedRecord = true;
						}
						// Achievements are checked after the star record is stored, so they see
						// the new totals.
						AchievementsScript.CheckForBeforeHungryAchievements ();
						AchievementsScript.CheckForAchievements (newStarsCollectedRecord);
						gameUIController.ShowNextLevelPopup ();
				} else if (Game.gameState == Game.GameState.GameOver && neverCalled) {
						Game.gamePlayedTime += (int)(Time.realtimeSinceStartup - GameUIController.levelStartTime);
						PlayerPrefs.SetInt ("Game Played Time", Game.gamePlayedTime);
						neverCalled = false;		
						gameUIController.ShowGameOverPopup ();
				}

		}

		// increment the supplied force on the burst of bubbles on all the objects depending
		// how close they are to farthest corner
		// forces are not equal on different objects 

		public void ApplyUpwardForce (string LR)
		{
				int xForceSign = 0;
				Vector2 cornerPos = Vector2.zero;
				// Any LR other than "L" or "R" leaves the corner at the origin and the sideways
				// sign at 0, giving a purely upward push.
				if (LR == "R") {
						cornerPos = rightCornerPos;
						rightPressedTime = Time.realtimeSinceStartup;
						rightRendererComponent.particleEmitter.emit = true;
						xForceSign = 1;
				} else if (LR == "L") {
						cornerPos = leftCornerPos;
						leftPressedTime = Time.realtimeSinceStartup;
						leftRendererComponent.particleEmitter.emit = true;
						xForceSign = -1;
				}

				GameObject[] ballObjects = GameObject.FindGameObjectsWithTag ("Ball");
				for (int i = 0; i < ballObjects.Length; i++) {
						// Objects already faster than 7 units per second are skipped so repeated
						// taps cannot build up speed.
						if (ballObjects [i].rigidbody.velocity.magnitude > 7f) { // no force will be applied on moving objects
								continue;
						}
						// Ranges from maxDistance, directly under the corner, down to maxDistance
						// minus the frame width.
						float currentDistance = maxDistance - Mathf.Abs (cornerPos.x - ballObjects [i].transform.position.x);
						// Example: min 2, max 6, maxDistance 10, currentDistance 5 gives 2 + 3 +
						// up to 0.33 of random jitter.
						float force = Game.minImpulseForce + currentDistance * Game.maxImpulseForce / maxDistance + Random.value / 3;
		  				PlayingObject PO = ballObjects [i].GetComponent <PlayingObject> ();
						if (PO.takeForce) {
								// The sideways part is the force scaled by maxImpulseForce, so it
								// stays much smaller than the upward part.
								ballObjects [i].rigidbody.AddForce (new Vector3 (force / Game.maxImpulseForce * xForceSign, force, 0), ForceMode.Impulse);
						}
				}
				
				// Each press schedules its own stop, so a press within the second before an
				// earlier stop is cut short by it.
				Invoke ("StopBubbles", 1f);
		}

		public void StopBubbles ()
		{
				leftRendererComponent.particleEmitter.emit = false;
				rightRendererComponent.particleEmitter.emit = false;
		}

		private void ApplyLeftForce (string AD)
		{
				float force = 0.3f;
				GameObject[] ballObjects = GameObject.FindGameObjectsWithTag ("Ball");
				for (int i = 0; i < ballObjects.Length; i++) {
						if (AD == "A") {
								ballObjects [i].rigidbody.AddForce (new Vector3 (force, 0, 0), ForceMode.Impulse);					
						} else if (AD == "D") {
								ballObjects [i].rigidbody.AddForce (new Vector3 (-force, 0, 0), ForceMode.Impulse);					
						}
				}
		}

		// on pause stop all the moving objects

		public static void PauseGame ()
		{
				Game.gameState = Game.GameState.Paused;
				ballObjects = GameObject.FindGameObjectsWithTag ("Ball");
		
				for (int i = 0; i < ballObjects.Length; i++) {
						ballObjects [i].rigidbody.isKinematic = true;
				}
		}

		/// <summary>
		/// Clearing isKinematic lets physics move the balls again; velocities do not carry over
		/// from before the pause.
		/// </summary>
		public static void ResumeGame ()
		{
				Game.gameState = Game.GameState.Playing;
				ballObjects = GameObject.FindGameObjectsWithTag ("Ball");
		
				for (int i = 0; i < ballObjects.Length; i++) {
						ballObjects [i].rigidbody.isKinematic = false;
				}
		}

		// when  object is fed to alien then reduce the remaining count and update the UI.
		// also change labels noted on buttons if all the carvings are not fed yet
		public void UpdateFoodCount ()
		{
				// No lower bound is kept here; the level change check decides what a count of zero
				// means.
				numberOfFeedToBeFeeded--;
				gameUIController.UpdateFoodCount ();
				CheckLevelChange ();
		}

		// if all the objects have been fed then check for change the current box index to next if possible
		public void CheckLevelChange ()
		{
				Game.CheckChangeLevel ();
		}

}
