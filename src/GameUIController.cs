using UnityEngine;
/// <summary>
/// Runs the in-level UI: clock, food count, pause and result popups, sound toggles, and the choice
/// of what follows a finished level.
/// </summary>
public class GameUIController : MonoBehaviour {
		public AudioSource nextLevelAudio,gameOverAudio,themeSong;
		public GameObject starPointsObject,boxPrefab;
		public GameObject homeButton;
		public UIPanel nextLevelPanel,gameOverPanel;

		public NextLevelPopup nextLevelPopup;

		public GameObject nextLevelGameObject;

		GameManager gameManager;


		public GameObject gameHomePanel;
		
		public UIPanel pauseScreenPanel;
	
		public TextMesh  remainingFoodCount;
		Color fadeOutColor = new Color(1,1,1,0);
		Color fadeInColor = new Color(1,1,1,0.6f);
		Color completeFadeInColor = new Color(1,1,1,1);
		
		
		public static bool  timeStarted;
		public static string  currentAchievementString = string.Empty;
		
		public UIButton fader;
		public TextMesh levelNotificationText;
		public TextMesh achievementText;
		public static AchievementsScript achievementScript;
		
		public UIStateToggleBtn musicButton,soundButton;
		
		
		Vector3 nextLevelInitialPosition;
		Vector3 gameOverInitialPosition;
		
		// these are the variables for food symbol color change of alien
		
		public static float levelStartTime;
		public FoodGenerationSequence currentFoodGenerationSequence;
		public int foodGenerationIndex;
		public GameObject rateItPrefab,unlockAllPrepab;
		
		Bucket bucketScript;
		public PackedSprite feedSymbolSprite;
		public GameObject foodCarvingPrefab;
		GameObject foodCarvingPopupObject;
		
		public bool isFirstPopup = true;
		
		// for fading the level notification text
		
		bool fadeText;
		
		public Clock clock;
		public bool hasEatenInQuarter; // this flag check that an object has been fed in a quarter time
		
		public UIPanel clockPanel;
		
		Game.GameState previousGameState;
		
		/// <summary>
		/// Locks the next-level button after its first press for the rest of the scene.
		/// </summary>
		bool tempTakeInput = true;
		
		public void Awake ()
		{

				Input.multiTouchEnabled = true;	
				gameManager = GameObject.Find ("Game Manager").GetComponent<GameManager> ();
				
				// The Box object may come from an earlier scene; a new one is made only when none
				// is found.
				GameObject box = GameObject.Find ("Box");
				if (box == null) {
						Vector3 position = new Vector3 (0f, 1.51f, 0.5f);
																	
						box = Instantiate (boxPrefab, position, Quaternion.identity) as GameObject;
				} 
		}
	
		void Start ()
		{
				isFirstPopup = true;
				// -1 means no box has been picked yet, as when this scene is started directly; it
				// falls back to box 0, level 1.
				if (Game.currentBoxIndex == -1) {
						Game.currentBoxIndex = 0;
						Game.currentLevel = 1;
				}
				
				
//				if this is final box then show the info popup about changing of feeding symbol color
				
				if (Game.currentBoxIndex == 2) {
						Invoke ("ShowFoodCarvingPopup", 1f);
				}
				
				// Both the Game and GameManager copies of the count must agree before the first
				// food is eaten.
				Game.numberOfFeedToBeFeeded = Game.numberOfFeedInEachBox [Game.currentBoxIndex];
				GameManager.numberOfFeedToBeFeeded = Game.numberOfFeedToBeFeeded;
				remainingFoodCount.text = "X " + GameManager.numberOfFeedToBeFeeded.ToString ();
				levelStartTime = Time.realtimeSinceStartup;
				if (Game.currentBoxIndex == 2) {
						SetFeedCountSymbolColor ();
				}
				
//				move the popups to there respective starting point
				nextLevelInitialPosition = nextLevelGameObject.transform.position;
				// Popups are kept below the screen at y = -10 and moved back to their stored spots
				// when shown.
				nextLevelGameObject.transform.position = new Vector3 (0, -10f, 1);
				
				gameOverInitialPosition = gameOverPanel.transform.position;
				gameOverPanel.transform.position = new Vector3 (0, -10f, 1);
				
				if (Game.isAddEnabled == 1) {
						// With ads on, the stars and home button shift down 0.5 so a banner does
						// not cover them.
						const float adOffset = 0.5f;
						starPointsObject.transform.position = new Vector3 (starPointsObject.transform.position.x, 
				                                                   starPointsObject.transform.position.y - adOffset, 
				                                                   starPointsObject.transform.position.z);
						homeButton.transform.position = new Vector3 (homeButton.transform.position.x, homeButton.transform.position.y - adOffset,
				                                         homeButton.transform.position.z);
				}
		
		
				Game.SetSoundSettings (); 
		
				if (!Game.isSoundOn) {
						soundButton.SetToggleState (1);
				}
		
		//play the theme song
				if (Game.isMusicOn) {
						themeSong.volume = Game.musicVolume;
						themeSong.Play ();
						Game.currentPlayingMusic = themeSong;
				} else {
						musicButton.SetToggleState (1);
						themeSong.volume = 0;
						// The theme still plays at volume 0 when music is off, so turning music on
						// later only needs a volume change.
						themeSong.Play ();
						Game.currentPlayingMusic = themeSong;
				}
		
				achievementText.text = string.Empty;
				levelNotificationText.text = string.Empty;
				
				// level notification popup at start of level
				Invoke ("LevelNotification", 1f);
		
				achievementScript = GameObject.Find ("Achievement Info").GetComponent <AchievementsScript> ();
				
				if (GameObject.Find ("Fan")) {
						GameObject.Find ("Audio Fan").audio.Play ();
				}
		
			    bucketScript = GameObject.Find ("BucketCollider").GetComponent <Bucket> ();
		
				FadeSprite.Do (fader, EZAnimation.ANIM_MODE.To, fadeOutColor, EZAnimation.linear, 0.5f, 0.6f);
				
				// Fires at 1.1 s, after the 0.6 s delay plus 0.5 s fade ends, so the fader is
				// hidden only once it is fully clear.
				Invoke("DisableFader",1.1f);
				
		}
		
		// change the color of feeding symbol by updating the current generation sequence 
		// num alien is already set in gamemanager class
		public void SetFeedCountSymbolColor ()
		{
				currentFoodGenerationSequence = new FoodGenerationSequence ();
		
				// carvingSequence and generationSequence must each hold at least three entries.
				currentFoodGenerationSequence.SetAlienCarvingColorSequence (gameManager.carvingSequence [0], gameManager.carvingSequence [1], gameManager.carvingSequence [2]);
				
				currentFoodGenerationSequence.SetFoodGeneratorColorSequence (gameManager.generationSequence [0], gameManager.generationSequence [1], gameManager.generationSequence [2]);
				feedSymbolSprite.PlayAnim (currentFoodGenerationSequence.alienCarvingFoodColors [foodGenerationIndex]);
		}
		
		public void UpdateFoodCount ()
		{
				remainingFoodCount.text = "X " + GameManager.numberOfFeedToBeFeeded.ToString ();
		}
		
		
		// this popup is displayed which indicates the feeding carving's symbol might change 
		// depending upon current sequence of game
		public void ShowFoodCarvingPopup ()
		{
				// Returns at once if any ball already exists, so the popup shows only before play
				// begins.
				if (GameObject.FindGameObjectWithTag ("Ball")) {
						return;
				}
				Vector3 alienLocation = GameObject.FindGameObjectWithTag ("Alien").transform.position;
				Vector3 popupLocation = Vector3.zero;
				// The popup sits on the side of the alien facing the center and is flipped when
				// the alien is on the right.
				if (alienLocation.x > 0) {
						popupLocation = new Vector3 (alienLocation.x - 0.8f, alienLocation.y + 0.7f, 1);
				} else {
						popupLocation = new Vector3 (alienLocation.x + 0.8f, alienLocation.y + 0.7f, 1);
				}
				
				foodCarvingPopupObject = Instantiate (foodCarvingPrefab, popupLocation, Quaternion.identity) as GameObject;
				if (alienLocation.x > 0) {
						foodCarvingPopupObject.GetComponent <ThinkingPopup>().Rotate ();
				}
		}
		
		// show level notification message
		public void LevelNotification ()
		{
				levelNotificationText.text = "Act " + (Game.currentBoxIndex + 1) 
						+ "  -  " + (Application.loadedLevel - Game.currentBoxIndex * Game.numberOfLevelsInEachBoxes);
				Invoke ("RemoveLevelNotification", 2f);
		}
		
		// same as above
		private void RemoveLevelNotification ()
		{
				AchievementsScript.currentPlayingLevel = Application.loadedLevel;
				AchievementsScript.CheckForNumberOfTimesPlayedAchievements (); // check for significant level played times achievements
				// use above function instead of rate it achievement 
				fadeText = true;
				Invoke ("DisAbleTextFading", 1f);
		}
		
		
		private void DisAbleTextFading ()
		{
				fadeText = false;
				levelNotificationText.gameObject.active = false;
		}
		
		private void FixedUpdate ()
		{
				if (fadeText) {
						// Lerping 10% per physics step toward clear makes the fade slow down as it
						// nears transparent.
						levelNotificationText.renderer.material.color	= Color.Lerp (
								levelNotificationText.renderer.material.color, fadeOutColor, 0.1f);
				}
		}
		
		
		private void ShowNextLevel ()
		{
				nextLevelPanel.StartTransition (UIPanelManager.SHOW_MODE.ACTIVATE); // start transition on next level settings
		}
		
		public void StartGameTime ()
		{
				if (!timeStarted) {
						// Stepped back by one so the first tick of IncreaseTime, one second later,
						// lands on the value it had before.
						Game.timePassed--;
						// StartGameTime runs on every push, but the timeStarted flag starts only
						// one repeating timer.
						InvokeRepeating ("IncreaseTime", 1, 1);
						timeStarted = true;
				}
		}	
		
		// function called on every timeIterval specified above
		// this function as name suggests increase the time passed and updates the clock's needle until time UP
		private void IncreaseTime ()
		{
				if (timeStarted && Game.gameState == Game.GameState.Playing) {
						Game.timePassed++;
						if (Game.timePassed <= Game.gamePlayTime) {
								clock.UpdateNeedlePosition ();
						} else {
								Game.gameState = Game.GameState.GameOver;
						}
			
						// Integer division: with 60 seconds of play a quarter is 15; a play time
						// under 4 gives 0, and the modulo then divides by zero.
						int timeUnit = Game.gamePlayTime / 4;
						if (Game.timePassed % timeUnit == 0 && Game.timePassed != 0) {
								clock.PlayNotificationSound ();
								// The alien is shaken only if nothing was eaten in the quarter
								// just ended; the flag is then cleared for the next one.
								if (!hasEatenInQuarter) { // if no object has been fed in a quarter then shake alien, so that produce an object
										gameManager.ShakeCamera ();
								}
								hasEatenInQuarter = false;
						}
				}
		}
		
		// on home button pressed put to game in pause state and show notifications regarding stars and popup
		public void HomeButtonClicked ()
		{
				// A second home press while paused would overwrite previousGameState with Paused
				// and lock out resume.
				if (Game.gameState == Game.GameState.Paused) {
						return;
				}
				
				//stop all the electrified objects
				
				ElectricField[] electronicObjects = (ElectricField[])FindObjectsOfType (typeof(ElectricField));
				for (int i = 0; i < electronicObjects.Length; i++) {
						electronicObjects [i].StopAudio ();
				}
				
		
				fader.gameObject.active = true;
				// timeScale 0 halts physics and scaled Invoke calls; the buttons below set it back
				// to 1 before scheduling anything.
				Time.timeScale = 0;
				previousGameState = Game.gameState;
				Game.gameState = Game.GameState.Paused;
				BoxColliderScript.moveToNextBox = false; 
	
				pauseScreenPanel.StartTransition (UIPanelManager.SHOW_MODE.ACTIVATE);
		}

		private void DisableFader ()
		{
				fader.gameObject.active = false;
		}
		
		
		
		// when everything in paused state user can restart the game
		private void RestartButtonClicked ()
		{
				Time.timeScale = 1;				
				pauseScreenPanel.StartTransition (UIPanelManager.SHOW_MODE.HIDE);
				nextLevelPanel.StartTransition (UIPanelManager.SHOW_MODE.HIDE);
				gameOverPanel.StartTransition (UIPanelManager.SHOW_MODE.HIDE);
				FadeSprite.Do (fader, EZAnimation.ANIM_MODE.To, completeFadeInColor, EZAnimation.linear, 0.4f, 0.2f);
		
				// From pause the panels are already up, so the reload waits 0.6 s; otherwise 1 s
				// lets the popups close first.
				if (Game.gameState == Game.GameState.Paused) {
						Invoke ("LoadLevel", 0.6f);
				} else {
						Invoke ("LoadLevel", 1f);
				}
		}
		
		// when pause state user can continue the game from the point where user clicked the Home button
		
		private void ContinueButtonClicked ()
		{
				Time.timeScale = 1;
				FadeSprite.Do (fader, EZAnimation.ANIM_MODE.To, fadeOutColor, EZAnimation.linear, 0.3f, 0f);
				pauseScreenPanel.StartTransition (UIPanelManager.SHOW_MODE.HIDE);
				Game.gameState = previousGameState;
				
				Invoke("DisableFader",1f);
		}
		private void LevelSelectButtonClicked ()
		{
				BoxColliderScript.moveToNextBox = false;
				Time.timeScale = 1;	
				pauseScreenPanel.StartTransition (UIPanelManager.SHOW_MODE.HIDE);
				nextLevelPanel.StartTransition (UIPanelManager.SHOW_MODE.HIDE);
				gameOverPanel.StartTransition (UIPanelManager.SHOW_MODE.HIDE);
				FadeSprite.Do (fader, EZAnimation.ANIM_MODE.To, completeFadeInColor, EZAnimation.linear, 0.4f, 0.2f);
		
				if (Game.gameState == Game.GameState.Paused) {
						Invoke ("ShowMainMenuScreen", 0.6f);
				} else {
						Invoke ("ShowMainMenuScreen", 1f);
				}
		}

		public void ShowMainMenuScreen ()
		{
				if (GameObject.Find ("Fan")) {
						GameObject.Find ("Audio Fan").audio.Stop ();
				}
		
				themeSong.Stop ();
				Game.currentPlayingMusic = null;
				Game.currentLevel = 0;
				Application.LoadLevel (0);
		}

		private void MainMenuButtonClicked ()
		{
				if (GameObject.Find ("Fan")) {
						GameObject.Find ("Audio Fan").audio.Stop ();
				}
				themeSong.Stop ();
				Time.timeScale = 1;
				Invoke ("ShowMainMenuScreen", 0f);
		}

		public void ShowPlayPopup ()
		{
				Invoke ("DisplayPlayPopup", 0f);
		}

		// show popup when no object left to be feed
		public void ShowNextLevelPopup ()
		{
				// The clear sound is set to play one second after the popup shows.
				Invoke ("LevelClearSound", 4f);
				Invoke ("NextLevelPopup", 3f);
		}
		
		// below three function display panel and animation for it 
		private void NextLevelPopup ()
		{
				fader.gameObject.active = true;
				InvokeRepeating ("FadeMusic", 0f, 0.1f);
				nextLevelGameObject.transform.position = nextLevelInitialPosition;
				nextLevelPopup.DisplayScore ();
				timeStarted = false;
				FadeSprite.Do (fader, EZAnimation.ANIM_MODE.To, fadeInColor, EZAnimation.linear, 0.5f, 1f);
				nextLevelPanel.StartTransition (UIPanelManager.SHOW_MODE.ACTIVATE);
		}

		private void FadeMusic ()
		{
				// Music fades in steps of 0.025 every 0.1 s and stops lowering once below 0.5; the
				// repeat itself keeps running.
				if (themeSong.volume < 0.5f) {
						return;
				}
		
				themeSong.volume -= 0.025f;
		}
		
		private void LevelClearSound ()
		{
				nextLevelAudio.Play ();
		}

		public void ShowGameOverPopup ()
		{
				fader.gameObject.active = true;
				InvokeRepeating ("FadeMusic", 0f, 0.1f);
				Invoke ("LevelFailSound", 0.2f);
				gameOverPanel.transform.position = gameOverInitialPosition;
				timeStarted = false;
				FadeSprite.Do (fader, EZAnimation.ANIM_MODE.To, fadeInColor, EZAnimation.linear, 0.5f, 1f);
				gameOverPanel.StartTransition (UIPanelManager.SHOW_MODE.ACTIVATE);
		}

		private void LevelFailSound ()
		{
				gameOverAudio.Play ();
		}

		// if all the boxes are played completely in the game then this popup is displayed
		
		public void ShowGameFinishedPopup ()
		{
				if (GameObject.Find ("Fan")) {
						GameObject.Find ("Audio Fan").audio.Stop ();
				}
				timeStarted = false;	
				themeSong.Stop ();
				nextLevelPanel.StartTransition (UIPanelManager.SHOW_MODE.ACTIVATE);
		}
		
		// on clicking next level push button
		// at the end of a box offer the unlock, ask for rating or go back to main menu
		// otherwise load the next level
		public void NextLevelPopupClicked ()
		{
				// Some devices fire the button more than once; without this lock the level would
				// advance twice.
				if (!tempTakeInput) { // called multiple times on some devices
						return;
				}
				tempTakeInput = false;
				Game.refreshScore = false;
				nextLevelPanel.StartTransition (UIPanelManager.SHOW_MODE.HIDE);
				FadeSprite.Do (fader, EZAnimation.ANIM_MODE.To, completeFadeInColor, EZAnimation.linear, 0.5f, 0.6f);
		
				bool showRateIt = false;
				bool showUnlockAll = false;
				bool lastBox = false;
		
				// A level number that is a whole multiple of the box size ends that box, so no
				// next level is loaded there.
				if (Game.currentLevel % Game.numberOfLevelsInEachBoxes == 0) {
						if (Game.currentBoxIndex == 0 || Game.currentBoxIndex == 1) {
								// Boxes 0 and 1 offer the unlock first; the rate prompt shows only
								// when unlocked and rateItStatus is not 2.
								if (Game.isSecondBoxAvailable == 0) {
										showUnlockAll = true;
								} else if (Game.rateItStatus != 2) {
										showRateIt = true;
								}
						}
				
						if (Game.currentBoxIndex == 2) {
								lastBox = true;
						}
				
						if (lastBox) { // if last box simply display news paper
								Invoke ("ShowNewsPaper", 1.5f);
						} else if (showUnlockAll) { // purchase the second box
								Instantiate (unlockAllPrepab, new Vector3 (-20, 10, 5.4f), Quaternion.identity);
						} else if (showRateIt) { // display rateIt link
								Instantiate (rateItPrefab, new Vector3 (-20, 10, 5.4f), Quaternion.identity);
				
						} else {  // go to main screen
								BoxColliderScript.moveToNextBox = true;
								Time.timeScale = 1;
								Invoke ("ShowMainMenuScreen", 1.5f);
						}
				
				} else { // load next level
						Game.currentLevel++;
						// Level 11 shows the rate prompt in place of loading; the level is loaded
						// elsewhere in that case.
						if (Game.currentLevel == 11) { // if on 11 show rateIt button only, on first 10 levels hey zap will be displayed
								Instantiate (rateItPrefab, new Vector3 (-20, 10, 5.4f), Quaternion.identity);
						} else {
								// The check-in runs before the load at 1.2 s, while this scene is
								// still alive.
								Invoke ("ShowHeyZap", 1f);
								Invoke ("LoadLevel", 1.2f);
						}
				}
		}
		
		
		
		// pcompares the current level and shows the hey zap reasonable text and also display the achievements achieved
		// only in between games
		private void ShowHeyZap ()
		{
				if (currentAchievementString != string.Empty) {
						HeyzapLib.checkin ("Share Achievement \n " + currentAchievementString); // if any achievement check for it ex: starAchievement
						currentAchievementString = string.Empty;
				} else if (Game.currentLevel % 10 == 0) { // after 9 levels, only at last level in each box
						HeyzapLib.checkin ("Feeding Alien on " + Game.currentLevel.ToString () + " Level !!!");
				}
		}
		
		// for final box display the news paper
		
		private void ShowNewsPaper ()
		{
				FadeSprite.Do (fader, EZAnimation.ANIM_MODE.To, fadeOutColor, EZAnimation.linear, 0.2f, 0.5f);
				GameObject.Find ("Audio Fan").audio.Stop ();
				GameObject newsPaper = GameObject.Find ("News Paper");
				iTween.ScaleTo (newsPaper, new Vector3 (9.1f, 6.1f, 0.01f), 0.5f);
		}
		
		public void LoadLevel ()
		{
				Game.LoadLevel (Game.currentLevel);    
		}
		
		// this function is added to the push buttons in UI Manager. Its called when pauched on 
		// the push button of the UI. then it intuitivly calls the apply upward force function
		public void PushButtonClicked (string LR)
		{
				// Pushes after the level ends or fails are ignored, so no force or clock start
				// follows the result.
				if (Game.gameState == Game.GameState.LoadNextLevel || Game.gameState == Game.GameState.GameOver) {
						return;
				}
				
				Invoke ("StartGameTime", 1f);
		
				gameManager.ApplyUpwardForce (LR);
    
		}
		
		private void MusicONOFFButtonClicked ()
		{
		
				if (Game.isMusicOn) {
						Game.isMusicOn = false;
				} else {
						Game.isMusicOn = true;
				}
		
				if (Game.isMusicOn) {
						Game.currentPlayingMusic.volume = Game.musicVolume;
				} else {
						Game.currentPlayingMusic.volume = 0;
				}
		}
		
		private void SoundONOFFButtonClicked ()
		{
				if (Game.isSoundOn) {
						Game.isSoundOn = false;
						Game.soundEffectVolume = 0;
				} else {
						Game.isSoundOn = true;
						Game.soundEffectVolume = 1;
				}
		
				Game.SetSoundSettings ();
				// Music volume is set again here since SetSoundSettings may change sources that
				// include the music.
				if (Game.isMusicOn) {
						Game.currentPlayingMusic.volume = Game.musicVolume;
				} else {
						Game.currentPlayingMusic.volume = 0;
				}    
		}
}
