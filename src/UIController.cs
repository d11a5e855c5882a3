/*
 * Drives the front-end menu scene: the main menu, the box (act) list, the 3×5 level-button grid,
 * the options and social panels, the credits and in-app purchases. Navigation never switches
 * scene; it moves GUICamera between fixed Transforms while a full-screen fader sprite covers the
 * jump, using Invoke timings built from the same fade constants. Start restores sound and save
 * data, builds the level buttons and box states, then CheckCameraPosition picks the first view
 * from BoxColliderScript.moveToNextBox and Game.currentBoxIndex. Box and level clicks go through
 * shared static Game state, so Game.currentBoxIndex and the static clickedLevel must be current
 * before CheckLevelChange turns a button number into a global level.
 */
using UnityEngine;

public class UIController : MonoBehaviour
{
	public GameObject inAppGameObject;
	public Transform[] addAffectedObject;
	public GameObject GUICamera;
	public Light light;
	public UIPanel settingsPanel, socialPanel;
	public Transform levelBoxPosition;
	public UIButton[] boxButtons;
	public UISlider[] happyMeter;
	public Renderer[] boxBackGroundRenderer;
	public TextMesh[] boxesUnlockConditions;
	public GameObject creditScreenObject;
	public Transform levelBackGroundPosition, mainMenuPosition,creditScreenPosition;
	public UIPanel inAppScreenPanel;
	public Transform listBoxPositionFullVersion, listBoxPositionTrialVersion;
	public Transform optionsMenuPosition, blackBackGroundPosition;
	public AudioSource startingMusic;
	public Transform boxFirstButtonPosition;
	public GameObject levelButtonPrefab;
	public TextMesh[] boxesText, boxesScoreText;
	public GameObject[] boxesBuyButtons,boxesInappImages,locks;
	public TextMesh boxesStarCollectedText,totalNumberOfStarsCollectedFullVersion;
	public GameObject buyButtonParticles,processingIcon,boxRevolvingBackground;
	public GUISkin guiSkin;
	public UIButton fader;
	public BoxColliderScript boxColliderScript;
	public UIPanel resetPanel, gameCenterOptionsPanel;
	public UIStateToggleBtn musicButton, soundButton;
	Camera gCamera;
	public UIPanel optionsPanel, socialOptionsPanel;
	public PackedSprite actsTextSprite;
	public PackedSprite alienInfoSprite;
	public UIPanel actTextPanel;
	public  GameObject levelBubbleBrust;
	public UIManager uiManager;
	OpenFeintFacade openFeint;
	GameObject tempButton;
	public GameObject startBubble;
	bool isSettingsPanelShown, isSocialPanelShown;
	public GameObject optionsImage;


	public UIStateToggleBtn socialNetworkButton;
	
	public GameObject heyZapGameButton, openFeintButton;
	
	/// <summary>
	/// Delay before each camera jump; Start recomputes it as timeAfterWhichToInvoke + fadeInOutTime
	/// = 0.4 s, the moment the fade-in reaches its peak, so the initial 0.5 applies only until
	/// Start runs.
	/// </summary>
	float timeDelayBetweenCameraMovement = 0.5f;
	/// <summary>
	/// The fader fades towards 90% opacity when covering a transition and back to fully transparent
	/// when revealing.
	/// </summary>
	Color fadeOutColor = new Color(1, 1, 1, 0), fadeInColor = new Color(1, 1, 1, 0.9f);
	
	/// <summary>
	/// boxNumberCurrentlyOnPurchase is 0 when no purchase is pending; FixedUpdate polls only while
	/// it is non-zero.
	/// </summary>
	int numberOfRows = 3, numberOfColumns = 5, boxNumberCurrentlyOnPurchase;
	float rowGap = 1.6f, columnGap = 1.6f, timeAfterWhichToInvoke = 0.1f, fadeInOutTime = 0.3f;
	/// <summary>
	/// Static, so it keeps its value across scene loads; it holds the button number (1–15) until
	/// CheckLevelChange overwrites it with the global level number.
	/// </summary>
	static int clickedLevel = 1;
	Color completeFadeInColor = new Color(1, 1, 1, 1);
	GameObject tempCreditScreen;
	
	
	
	public void Awake()
	{
	}
	void CheckGameCenterAvailability()
	{
	
	}
	/// <summary>
	/// Shifts every addAffectedObject by 0.5 units: down when Game.isAddEnabled is 1, or up when
	/// that flag is off and isPurchasedNow is true. Start passes false, so at startup objects only
	/// ever move down.
	/// </summary>
	void AddSettings(bool isPurchasedNow)
	{
		float moveDistance;
		
		moveDistance = 0.5f;
		
		if(Game.isAddEnabled == 1)
		{
			for(int i=0;i<addAffectedObject.Length;i++)
			{
				addAffectedObject[i].position = new Vector3(addAffectedObject[i].position.x,addAffectedObject[i].position.y - moveDistance,addAffectedObject[i].position.z);
			}
		}
		else
		{
			if(isPurchasedNow)
			{
				for(int i=0;i<addAffectedObject.Length;i++)
				{
					addAffectedObject[i].position = new Vector3(addAffectedObject[i].position.x,addAffectedObject[i].position.y + moveDistance,addAffectedObject[i].position.z);
				}
			}
		}
	}
	
	void Start()
	{
		Invoke ("SetInAppSettings",0.5f);
		Invoke ("InitializeOpenFeint", 1f);
		// The fader is set fully opaque with zero duration and delay, so nothing is visible until
		// CheckCameraPosition or a BoxNClicked call fades it out.
		processingIcon.active = false;
		

		FadeSprite.Do(fader, EZAnimation.ANIM_MODE.To, completeFadeInColor, EZAnimation.linear, 0, 0);
	for(int i=0;i<happyMeter.Length;i++)
	{
		happyMeter[i].Value = 0;
	}
	inAppScreenPanel.gameObject.active = false;
	gCamera = GUICamera.GetComponent<Camera>();
	Game.currentPlayingMusic = startingMusic;
	Game.gameState = Game.GameState.Playing;
		Game.SetSoundSettings();
	// Toggle state 1 is the one set when sound or music is off.
	if(!Game.isSoundOn)
		soundButton.SetToggleState(1);
	// While MibeNexLoadingScript.isStarting is true the music is muted and the music toggle is
	// left untouched, whatever Game.isMusicOn says.
	if(Game.isMusicOn && !MibeNexLoadingScript.isStarting)
		Camera.mainCamera.gameObject.GetComponent<AudioSource>().volume = Game.musicVolume;
	else
	{
		if(!MibeNexLoadingScript.isStarting)
			musicButton.SetToggleState(1);
		Camera.mainCamera.gameObject.GetComponent<AudioSource>().volume = 0;
	}
		// Both per-level arrays are reallocated at totalNumberofLevels before LoadGameSettings
		// runs, so every level index read later by SetSettingForBox and SettingForBoxesLevels has
		// a slot.
		Game.bestTime = new int[Game.totalNumberofLevels];
		Game.starsCollected = new int[Game.totalNumberofLevels];
		Game.LoadGameSettings();
		
	AddSettings(false);
	// When returning to a box, the camera is placed on the level grid at once, under the opaque
	// fader, before CheckCameraPosition decides the final view.
	if(!BoxColliderScript.moveToNextBox){
		if(Game.currentBoxIndex >= 0 && Game.currentBoxIndex <=4){
			Vector3 temp = new Vector3(levelBoxPosition.position.x, levelBoxPosition.position.y, GUICamera.transform.position.z);
			GUICamera.transform.position = temp;
		}
	}
	// Must run before CheckCameraPosition, because BoxNClicked finds the level buttons by their
	// names "1", "2", … via GameObject.Find.
	PrepareLevelsButtons();
	CheckBoxStates();
	CheckCameraPosition();
	totalNumberOfStarsCollectedFullVersion.text = "Total : "+Game.totalNumberOfStarsCollected.ToString();	
	timeDelayBetweenCameraMovement = timeAfterWhichToInvoke + fadeInOutTime;

		HeyzapLib.load();
		
	}
	
	void SetInAppSettings()
	{
		IABAndroid.init(Variables.publicKey);
		IABAndroid.startCheckBillingAvailableRequest();
	}
	
	void InitializeOpenFeint()
	{
		print ("OpenFient Initialised");
		openFeint = new OpenFeintFacade();
		openFeint.Init("AlienFishTank","YOUR_OPENFEINT_GAME_KEY","YOUR_OPENFEINT_GAME_SECRET","YOUR_OPENFEINT_APP_ID",0);	
	
	}
	
	/// <summary>
	/// Instantiates 15 level buttons laid out right to left and top to bottom from
	/// boxFirstButtonPosition. For example, row i=1, column j=2 is placed at (x − 3.2, y − 1.6), is
	/// named "8" and invokes LoadLevel8. The button's delay is k/1.5, and k always equals j, so the
	/// same column gets the same delay in every row (column 3 gives 2 s).
	/// </summary>
	void PrepareLevelsButtons()
	{
		AudioSource soundOnClickOnButton = GameObject.Find("Audio Bubble").GetComponent<AudioSource>();
		Vector3 firstButtonPosition = new Vector3();
		int levelNumber = 1;
		
		firstButtonPosition = boxFirstButtonPosition.position;
		

		for(int i=0;i<numberOfRows;i++)
		{
			for(int j=0,k=0;j<numberOfColumns;j++,k++)
			{	
				Vector3 level = new Vector3(firstButtonPosition.x - j*columnGap, firstButtonPosition.y - i*rowGap, firstButtonPosition.z);
				tempButton = (GameObject)Instantiate(levelButtonPrefab, level, Quaternion.identity);
				tempButton.name = levelNumber.ToString();
				UIButton tempUIButton = tempButton.GetComponentInChildren<UIButton>();
				tempUIButton.soundOnClick = soundOnClickOnButton;
				tempUIButton.scriptWithMethodToInvoke = this;
				tempUIButton.methodToInvoke = "LoadLevel" + ((i * numberOfColumns) + j+ 1).ToString();
				levelNumber++;
				tempButton.GetComponent<LevelButtonMovement>().delay = k/1.5f;
				
			}
		}
	}
	
	/// <summary>
	/// Rebuilds every box's display from the purchase flags and progress. It first resets all boxes
	/// to locked and disabled, then shows buy buttons for indices 1 to numberOfBoxesInTrialVersion
	/// − 1, and hides them again for purchased boxes. Finally it fills in stats for the first
	/// numbersOfBoxesExplored boxes.
	/// </summary>
	void CheckBoxStates()
	{
		for(int i=0;i<Game.totalNumberofBoxes;i++)
		{
			boxButtons[i].SetControlState(UIButton.CONTROL_STATE.DISABLED);
			boxesUnlockConditions[i].text = Game.numberOfStarsForEachBoxes[i].ToString();
			boxesText[i].text = "";
			boxesScoreText[i].text = "";
			locks[i].active = true;
			boxesUnlockConditions[i].gameObject.active = true;
			boxesUnlockConditions[i].renderer.material.color = Color.black;
		}
		for(int i=1;i<Game.numberOfBoxesInTrialVersion;i++)
		{
			boxesBuyButtons[i].active = true;
			boxesInappImages[i].active = true;
		}
		// Buying the second box also hides index 0's buy button and image.
		if(Game.isSecondBoxAvailable == 1)
		{
			boxesBuyButtons[0].active = false;
			boxesBuyButtons[1].active = false;
			boxesInappImages[0].active = false;
			boxesInappImages[1].active = false;
		}
		
		if(Game.isThirdBoxAvailable == 1)
		{
			boxesBuyButtons[2].active = false;
			boxesInappImages[2].active = false;
		}
		
		if(Game.isfourthBoxAvailable == 1)
		{
			boxesBuyButtons[3].active = false;
			boxesInappImages[3].active = false;
		}
		
		Game.UpdateNumberBoxesExplored();
		// Progress is capped at the first box not yet bought; the else-if chain checks a box only
		// when all earlier ones are owned. For example, second bought, third not, and 4 explored
		// gives a cap of 2.
		if(Game.isSecondBoxAvailable == 0)
		{
			if(Game.numbersOfBoxesExplored > 1)
				Game.numbersOfBoxesExplored = 1;
		}
		else if(Game.isThirdBoxAvailable == 0)
		{
			if(Game.numbersOfBoxesExplored > 2)
				Game.numbersOfBoxesExplored = 2;
		}
		else if(Game.isfourthBoxAvailable == 0)
		{
			if(Game.numbersOfBoxesExplored > 3)
				Game.numbersOfBoxesExplored = 3;
		}
		
		for(int i=0;i<Game.numbersOfBoxesExplored ;i++)
		{
			SetSettingForBox(i);
			// Box 0's lock is never hidden in SetSettingForBox, so only later boxes need their
			// star icon removed here.
			if(i > 0)
				locks[i].transform.FindChild("Star").gameObject.active=false;
		}
	}
	
	/// <summary>
	/// Enables one box and shows its stars and summed high score over its slice of levels, from
	/// index·L to (index+1)·L − 1 with L levels per box. The happy meter is stars divided by 4L as
	/// a float. For example, 30 stars with L = 15 gives 30/60 = 0.5.
	/// </summary>
	void SetSettingForBox(int index)
	{
		boxButtons[index].SetControlState(UIButton.CONTROL_STATE.NORMAL);
		boxesUnlockConditions[index].gameObject.active = false;
	if(index > 0)
			locks[index].active = false;
	int tempStarsCollected =0, score =0;
		for(int i=index * Game.numberOfLevelsInEachBoxes;i<(index+1)*Game.numberOfLevelsInEachBoxes;i++)
		{
			tempStarsCollected = tempStarsCollected + Game.starsCollected[i];
			score = score + Game.highScores[i];
		}
	
		boxesText[index].text = tempStarsCollected.ToString() + " / " + (Game.numberOfLevelsInEachBoxes*4).ToString();
		boxesScoreText[index].text = score.ToString();
		float h = tempStarsCollected / (Game.numberOfLevelsInEachBoxes * 4f);
		happyMeter[index].Value = h;
	}
	
	/// <summary>
	/// Picks the first view: the box list when BoxColliderScript.moveToNextBox is set, the level
	/// grid of box 0–3 through the matching BoxNClicked handler, otherwise the main menu. In every
	/// branch the opaque fader is faded out afterwards.
	/// </summary>
	void CheckCameraPosition()
	{
		
		if(BoxColliderScript.moveToNextBox)
		{
			boxRevolvingBackground.active = true;
			Invoke ("FadeOutFader",fadeInOutTime);
			GUICamera.transform.position = new Vector3(listBoxPositionFullVersion.position.x, listBoxPositionFullVersion.position.y, GUICamera.transform.position.z);
		}
		else
		{
			if(Game.currentBoxIndex == 0)
				Box1Clicked();
			else if(Game.currentBoxIndex == 1)
				Box2Clicked();
			else if(Game.currentBoxIndex == 2)
				Box3Clicked();
			else if(Game.currentBoxIndex == 3)
				Box4Clicked();
			else
			{
				Invoke ("FadeOutFader",fadeInOutTime);
				GUICamera.transform.position = new Vector3(mainMenuPosition.position.x, mainMenuPosition.position.y, GUICamera.transform.position.z);
			}	
		}
		
	}
	
	/// <summary>
	/// Flips Game.isMusicOn and applies it directly to the main camera's AudioSource volume; the
	/// sound-effects setting is not touched.
	/// </summary>
	void MusicONOFFButtonClicked()
	{
		
		if(Game.isMusicOn)
		{
			Game.isMusicOn = false;
		}
		else
		{Game.isMusicOn = true;
		}
		if(Game.isMusicOn)
			Camera.mainCamera.gameObject.GetComponent<AudioSource>().volume = Game.musicVolume;
		else
			Camera.mainCamera.gameObject.GetComponent<AudioSource>().volume = 0;
			
		
	}
	
	/// <summary>
	/// Toggling sound also sets soundEffectVolume to 0 or 1 and reapplies the Game settings; music
	/// volume is then reapplied from isMusicOn.
	/// </summary>
	void SoundONOFFButtonClicked()
	{
		
		if(Game.isSoundOn)
		{
			Game.isSoundOn = false;
			Game.soundEffectVolume = 0;
		}
			
		else
		{
			Game.isSoundOn = true;
			Game.soundEffectVolume = 1;
		}
			
		Game.SetSoundSettings();
		if(Game.isMusicOn)
			Camera.mainCamera.gameObject.GetComponent<AudioSource>().volume = Game.musicVolume;
		else
			Camera.mainCamera.gameObject.GetComponent<AudioSource>().volume = 0;
			
		
	}
	
	/// <summary>
	/// Blocks input and fades the fader in over 0.3 s after a 0.1 s delay, then schedules
	/// FadeOutFader at 0.4 s. Every caller schedules its camera move at
	/// timeDelayBetweenCameraMovement, so the jump happens while the screen is covered.
	/// </summary>
	void FadeInFader()
	{
		uiManager.blockInput = true;
		FadeSprite.Do(fader, EZAnimation.ANIM_MODE.To, fadeInColor, EZAnimation.linear, fadeInOutTime, timeAfterWhichToInvoke);
		Invoke ("FadeOutFader",timeAfterWhichToInvoke + fadeInOutTime);
				
	}
	
	/// <summary>
	/// Re-enables input at once, then fades the fader back to transparent over 0.3 s after a 0.1 s
	/// delay.
	/// </summary>
	void FadeOutFader()
	{
		
		uiManager.blockInput = false;
		FadeSprite.Do(fader, EZAnimation.ANIM_MODE.To, fadeOutColor, EZAnimation.linear, fadeInOutTime, timeAfterWhichToInvoke);
		
	}
	
	public void StartInitialFading()
	{
		FadeSprite.Do(fader, EZAnimation.ANIM_MODE.To, fadeInColor, EZAnimation.linear, fadeInOutTime, fadeInOutTime);
		Invoke ("FadeOutFader",0.5f);
	}
	
	/// <summary>
	/// Stops the idle animation and punches the start bubble, then moves the camera to the box list
	/// once the fader covers the screen.
	/// </summary>
	void StartButtonClicked()
	{
		startBubble.GetComponent<Animation>().enabled = false;
		iTween.PunchScale(startBubble,new Vector3(5,5,1),2f);
		FadeInFader();
		
		boxRevolvingBackground.active = true;
		Invoke ("StartClicked",timeDelayBetweenCameraMovement);
	}
	
	void StartClicked()
	{
		Vector3 temp = new Vector3(listBoxPositionFullVersion.position.x, listBoxPositionFullVersion.position.y, GUICamera.transform.position.z);
		GUICamera.transform.position = temp;
	}
	
	/// <summary>
	/// Stops the credits from moving and destroys the spawned credit screen after 1 s, which is
	/// after the 0.4 s camera move back to the main menu.
	/// </summary>
	void HomeButtonClicked()
	{
		startBubble.GetComponent<Animation>().enabled = true;
		CreditScreen.autoMove = false;
		FadeInFader();
		Invoke ("HomeClicked",timeDelayBetweenCameraMovement);
		Destroy(tempCreditScreen,1);
	}
	
	void HomeClicked()
	{
		Vector3 temp = new Vector3(mainMenuPosition.position.x, mainMenuPosition.position.y, GUICamera.transform.position.z);
		GUICamera.transform.position = temp;
	}
	
	/// <summary>
	/// Box positions are reset before the camera returns to the box list, so they are already in
	/// place when the view is revealed.
	/// </summary>
	void BoxBackClicked()
	{
		boxRevolvingBackground.active = true;
		FadeInFader();
		boxColliderScript.SetBoxesPosition();
		Invoke ("BoxBackClick", timeDelayBetweenCameraMovement);	
	}
	
	void BoxBackClick()
	{
		Vector3 temp = new Vector3(listBoxPositionFullVersion.position.x, listBoxPositionFullVersion.position.y, GUICamera.transform.position.z);
		GUICamera.transform.position = temp;
		Game.showBoxesWavingAnimation = false;
		actTextPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
	}
	
	/// <summary>
	/// Fills the 15 grid buttons for one box. Levels up to the explored count are numbered,
	/// enabled, popped and show their star child; the rest are blanked and disabled. For example,
	/// with L = 15 and 20 levels explored, box 1 gets 20 − 15 = 5 open levels and box 0 gets all
	/// 15. If the explored count is at or below index·L, the count is zero or negative, the first
	/// loop does not run, and every button is disabled.
	/// </summary>
	void SettingForBoxesLevels(int index)
	{
		int tempNumberOfLevels = Game.numberOfExploredLevel;
		if(tempNumberOfLevels <= Game.numberOfLevelsInEachBoxes * (index + 1))
		{
			tempNumberOfLevels = Game.numberOfExploredLevel - (Game.numberOfLevelsInEachBoxes * index);
		}
		else
			tempNumberOfLevels = Game.numberOfLevelsInEachBoxes;
		
		int i=1;
		for(;i<=tempNumberOfLevels;i++)
		{
			GameObject tempLevel = GameObject.Find(""+i.ToString());
			LevelButtonMovement tempLevelButtonMovement = tempLevel.GetComponent<LevelButtonMovement>();
			tempLevelButtonMovement.HideLevelsStars();
			tempLevelButtonMovement.PopButton();
			UIButton tempLevelButton = tempLevel.GetComponentInChildren<UIButton>();
			tempLevel.GetComponentInChildren<TextMesh>().text = i.ToString();
			tempLevelButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			
			int tempStarsCollected = Game.starsCollected[(index* Game.numberOfLevelsInEachBoxes)+i-1];
			
			// Requires a child named "StarsCollected " followed by the level's star count on each
			// button.
			GameObject tempLevelStars = tempLevel.transform.FindChild("StarsCollected "+tempStarsCollected.ToString()).gameObject;
			tempLevelStars.active = true;
		}
		
		for(;i<=Game.numberOfLevelsInEachBoxes;i++)
		{
			GameObject tempLevel = GameObject.Find(""+i.ToString());
			LevelButtonMovement tempLevelButtonMovement = tempLevel.GetComponent<LevelButtonMovement>();
			tempLevelButtonMovement.HideLevelsStars();
			UIButton tempLevelButton = tempLevel.GetComponentInChildren<UIButton>();
			tempLevel.GetComponentInChildren<TextMesh>().text = "" ;
			tempLevelButton.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		}
	}
	
	/// <summary>
	/// isSettingsPanelShown alternates the options panel between the forward and back transitions.
	/// The options icon rotates on every click in either direction.
	/// </summary>
	void SettingsButtonClicked()
	{
		if(isSettingsPanelShown == false)
		{
			optionsPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
			isSettingsPanelShown = true;
		}
		else
		{
			optionsPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
			isSettingsPanelShown = false;
		}
		iTween.RotateBy(optionsImage,new Vector3(0,0,0.4f),1.2f);
	}
	
	void SocialOptionsButtonClicked()
	{
		if(isSocialPanelShown == false)
		{
			socialOptionsPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
			isSocialPanelShown = true;
		}
		else
		{
			socialOptionsPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
			isSocialPanelShown = false;
		}
	}
	
	void HeyZapButtonClicked()
	{
		iTween.PunchScale(heyZapGameButton,new Vector3(0.2f,0.1f,0),0.5f);
		HeyzapLib.checkin("I am enjoying AlienFishTank");
	}
	
	void FaceBookButtonClicked()
	{
		Application.OpenURL(Variables.facebookURL);
	}
	
	void TwitterButtonClicked()
	{
		SocialOptionsButtonClicked();
	}
	
	void MailButtonClicked()
	{
	}
	
	/// <summary>
	/// Polls for the result of a pending purchase each physics step. When
	/// IABAndroidEventListener.isPurchased is true it applies the unlock and saves. It then clears
	/// boxNumberCurrentlyOnPurchase, so this block runs once per purchase, and refreshes the box
	/// display.
	/// </summary>
	void FixedUpdate()
	{
		if(boxNumberCurrentlyOnPurchase == 0)
			return ;
		if(IABAndroidEventListener.isPurchased == true)
		{	
			if(boxNumberCurrentlyOnPurchase == 2)
			{
				Game.isSecondBoxAvailable = 1;
			}
			
			if(boxNumberCurrentlyOnPurchase == 3)
			{
				Game.isThirdBoxAvailable = 1;
			}
			
			if(boxNumberCurrentlyOnPurchase == 4)
			{
				Game.isfourthBoxAvailable = 1;
			}
			
			// The value 123 unlocks the second, third and fourth boxes together; it is the value
			// set by UnlockAllButtonClicked.
			if(boxNumberCurrentlyOnPurchase == 123)
			{
				Game.isSecondBoxAvailable = 1;
				Game.isThirdBoxAvailable = 1;
				Game.isfourthBoxAvailable = 1;
			}
			Game.SaveGameSettings();
			boxNumberCurrentlyOnPurchase = 0;
			CheckBoxStates();
			FadeOutFader();
		}
	}
	
	/// <summary>
	/// Ignored while a purchase is already being processed, so a second request cannot replace the
	/// pending box number.
	/// </summary>
	void UnlockAllButtonClicked()
	{
		if(IABAndroidEventListener.purchaseUnderProcess)
			return;
		boxNumberCurrentlyOnPurchase = 123;
		IABAndroid.purchaseProduct(Variables.unlockAllInAppIdentifier);
	}
	
	/// <summary>
	/// The in-app panel is activated at a fixed world position, then the normal home transition
	/// moves the camera.
	/// </summary>
	void BoxBuyButtonClicked()
	{
		inAppScreenPanel.gameObject.active = true;
		inAppScreenPanel.gameObject.transform.position = new Vector3(0.825f,10.8f,-6.4f);
		HomeButtonClicked();
	}
	
	/// <summary>
	/// The leaderboard score is submitted only when the user is logged in; the dashboard opens
	/// whenever the facade is initialised.
	/// </summary>
	void OpenFientButtonClicked()
	{
		iTween.PunchScale(openFeintButton,new Vector3(0.2f,0.1f,0),0.5f);
		
		if(openFeint.isInitialized()){
			if(openFeint.isUserLoggedIn()){
				UpdateLeaderBoard();
			}
			openFeint.OpenDashboard();
		}
		
	}
	
	void UpdateLeaderBoard()
	{
		openFeint.SubmitScore(Variables.leaderboardIdentifier, GetScore());
	}
	
	/// <summary>
	/// Sums high scores over the first three boxes only, from index 0 to 3L − 1.
	/// </summary>
	static int GetScore()
	{
		int score =0;
		for(int i=0;i<3*Game.numberOfLevelsInEachBoxes;i++)
		{
			score = score + Game.highScores[i];
		}
		return score;
	}

	void RateItButtonClicked()
	{
		Application.OpenURL(Variables.marketLink);
	}
	
	void DisableInappBackGround()
	{
		buyButtonParticles.active = false;
		inAppScreenPanel.gameObject.active = false;
	}
	
	void CreditsButtonClicked()
	{
		FadeInFader();
		Invoke ("CreditClicked",timeDelayBetweenCameraMovement);
	}
	
	/// <summary>
	/// Spawns a fresh credit screen on every visit at a fixed position, then moves the camera to
	/// creditScreenPosition and lets the credits auto-scroll.
	/// </summary>
	void CreditClicked()
	{
		Vector3 temp = new Vector3(-30.23f,-1.7f,-6.4f);
		tempCreditScreen = (GameObject)Instantiate(creditScreenObject, temp,Quaternion.identity);
		Vector3 temp2 = new Vector3(creditScreenPosition.position.x, creditScreenPosition.position.y, GUICamera.transform.position.z);
		GUICamera.transform.position = temp2;
		CreditScreen.autoMove = true;
	}
	
	void ResetButtonClicked()
	{
		resetPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
	}
	
	/// <summary>
	/// Clears achievements and saved progress, then sets currentBoxIndex to −1 so the next Start of
	/// this scene falls through to the main menu. With currentLevel set to 0, the LoadLevel call
	/// invoked 0.5 s later takes the Game.LoadLevel branch. CheckBoxStates runs right away so the
	/// box list shows the reset state.
	/// </summary>
	void ResetYesButtonClicked()
	{
		AchievementsScript.ResetAchievements();
		totalNumberOfStarsCollectedFullVersion.text = "Total : "+0.ToString();
		Game.ResetGame();
		
		clickedLevel = 0;
		Game.currentBoxIndex = -1;
		FadeInFader();
		
		Game.currentLevel = clickedLevel;
		Invoke("LoadLevel",0.5f);
		CheckBoxStates();
		resetPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
	}
	
	void ResetNoButtonClicked()
	{
		resetPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
	}
	
	/// <summary>
	/// Box1Clicked to Box4Clicked differ only in the box index. The grid is filled first, then the
	/// camera moves after the fade delay, and the matching BoxNClick records currentBoxIndex.
	/// </summary>
	void Box1Clicked()
	{
		CreateBoxesLevels(0);
		FadeInFader();
		Invoke ("Box1Click",timeDelayBetweenCameraMovement);
		Game.showBoxesWavingAnimation = true;
	}
	
	/// <summary>
	/// The level background is moved to the grid's x and y, keeping its own z, so it stays behind
	/// the buttons. Game.currentBoxIndex set here is what CheckLevelChange uses to offset level
	/// numbers.
	/// </summary>
	void Box1Click()
	{
		
		Vector3 temp = new Vector3(levelBoxPosition.position.x, levelBoxPosition.position.y, GUICamera.transform.position.z);
		levelBackGroundPosition.position = new Vector3(temp.x, temp.y, levelBackGroundPosition.position.z);
		GUICamera.transform.position = temp;
		Game.currentBoxIndex = 0;
	}
	
	void CreateBoxesLevels(int index)
	{
		actsTextSprite.PlayAnim(index);
		alienInfoSprite.PlayAnim(index);
		actTextPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
		int tempStarsCollected = 0;
		for(int i=index * Game.numberOfLevelsInEachBoxes;i<(index+1)*Game.numberOfLevelsInEachBoxes;i++)
		{
			tempStarsCollected = tempStarsCollected + Game.starsCollected[i];
		}
		boxesStarCollectedText.text = tempStarsCollected.ToString() + " / " + (Game.numberOfLevelsInEachBoxes*4).ToString();
		
		SettingForBoxesLevels(index);
	}
	
	void Box2Clicked()
	{
		CreateBoxesLevels(1);
		FadeInFader();
		Invoke ("Box2Click",timeDelayBetweenCameraMovement);	
		Game.showBoxesWavingAnimation = true;
	}
	
	void Box2Click()
	{
		
			
		Vector3 temp = new Vector3(levelBoxPosition.position.x, levelBoxPosition.position.y, GUICamera.transform.position.z);
		levelBackGroundPosition.position = new Vector3(temp.x, temp.y, levelBackGroundPosition.position.z);
		GUICamera.transform.position = temp;
		Game.currentBoxIndex = 1;
	}
	
	void Box3Clicked()
	{
		CreateBoxesLevels(2);
		FadeInFader();
		Invoke ("Box3Click",timeDelayBetweenCameraMovement);	
		Game.showBoxesWavingAnimation = true;	
	}
	
	void Box3Click()
	{
		Vector3 temp = new Vector3(levelBoxPosition.position.x, levelBoxPosition.position.y, GUICamera.transform.position.z);
		levelBackGroundPosition.position = new Vector3(temp.x, temp.y, levelBackGroundPosition.position.z);
		GUICamera.transform.position = temp;
		Game.currentBoxIndex = 2;
	}
	
	void Box4Clicked()
	{
		CreateBoxesLevels(3);
		FadeInFader();
		Invoke ("Box4Click",timeDelayBetweenCameraMovement);
		Game.showBoxesWavingAnimation = true;
	}
	
	void Box4Click()
	{
		Vector3 temp = new Vector3(levelBoxPosition.position.x, levelBoxPosition.position.y, GUICamera.transform.position.z);
		levelBackGroundPosition.position = new Vector3(temp.x, temp.y, levelBackGroundPosition.position.z);
		GUICamera.transform.position = temp;
		Game.currentBoxIndex = 3;
	}
	
	
	
	/// <summary>
	/// Each LoadLevelN handler is called by name from the grid buttons; it only stores the button
	/// number and defers to CheckLevelChange.
	/// </summary>
	void LoadLevel1()
	{
		clickedLevel =1;
		CheckLevelChange();
	}
	
	void LoadLevel2()
	{
		clickedLevel = 2;
		CheckLevelChange();
	}
	
	void LoadLevel3()
	{
		clickedLevel = 3;
		CheckLevelChange();
	}
	
	void LoadLevel4()
	{
		clickedLevel = 4;
		CheckLevelChange();
	}
	
	void LoadLevel5()
	{
		clickedLevel = 5;
		CheckLevelChange();
	}
	
	void LoadLevel6()
	{
		clickedLevel = 6;
		CheckLevelChange();
	}
	
	void LoadLevel7()
	{
		clickedLevel = 7;
		CheckLevelChange();
	}
	
	void LoadLevel8()
	{
		clickedLevel = 8;
		CheckLevelChange();
	}
	
	void LoadLevel9()
	{
		clickedLevel = 9;
		CheckLevelChange();
	}
	
	void LoadLevel10()
	{
		clickedLevel = 10;
		CheckLevelChange();
	}
	
	void LoadLevel11()
	{
		clickedLevel = 11;
		CheckLevelChange();
	}
	
	void LoadLevel12()
	{
		clickedLevel = 12;
		CheckLevelChange();
	}
	
	void LoadLevel13()
	{
		clickedLevel = 13;
		CheckLevelChange();
	}
	
	void LoadLevel14()
	{
		clickedLevel = 14;
		CheckLevelChange();
	}
	
	void LoadLevel15()
	{
		clickedLevel = 15;
		CheckLevelChange();
	}
	void LoadLevel16()
	{
		clickedLevel = 16;
		CheckLevelChange();
	}
	
	void LoadLevel17()
	{
		clickedLevel = 17;
		CheckLevelChange();
	}
	
	void LoadLevel18()
	{
		clickedLevel = 18;
		CheckLevelChange();
	}
	
	void LoadLevel19()
	{
		clickedLevel = 19;
		CheckLevelChange();
	}
	
	void LoadLevel20()
	{
		clickedLevel = 20;
		CheckLevelChange();
	}
	void LoadLevel21()
	{
		clickedLevel = 21;
		CheckLevelChange();
	}
	
	void LoadLevel22()
	{
		clickedLevel = 22;
		CheckLevelChange();
	}
	
	void LoadLevel23()
	{
		clickedLevel = 23;
		CheckLevelChange();
	}
	
	void LoadLevel24()
	{
		clickedLevel = 24;
		CheckLevelChange();
	}
	
	void LoadLevel25()
	{
		clickedLevel = 25;
		CheckLevelChange();
	}
	
	/// <summary>
	/// The button must be found by its local name before clickedLevel is converted to a global
	/// level. The conversion is box index × L + button number; for example, with L = 15, button 3
	/// in box index 1 becomes level 18. Only levels up to numberOfExploredLevel load: the fader
	/// goes fully opaque, then LoadLevel runs 0.8 s later.
	/// </summary>
	void CheckLevelChange()
	{
		GameObject tempLevel = GameObject.Find(clickedLevel.ToString());
		tempLevel.GetComponent<UIPanel>().StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
		clickedLevel = (Game.currentBoxIndex * Game.numberOfLevelsInEachBoxes) + clickedLevel;
		if(clickedLevel <= Game.numberOfExploredLevel)
		{
			
			FadeSprite.Do(fader, EZAnimation.ANIM_MODE.To, completeFadeInColor, EZAnimation.linear, fadeInOutTime , timeAfterWhichToInvoke + 0.2f);
		
			Game.currentLevel = clickedLevel;
			Invoke("LoadLevel",timeAfterWhichToInvoke + fadeInOutTime + 0.4f);
		}
	}
	
	/// <summary>
	/// Level 1 loads scene index 46 directly. Every other level sets gameState to Start and loads
	/// through Game.LoadLevel.
	/// </summary>
	void LoadLevel()
	{
		if(Game.currentLevel == 1)
			Application.LoadLevel(46);
		else{
			Game.gameState = Game.GameState.Start;
			Game.LoadLevel(Game.currentLevel);
		}
	}
}
