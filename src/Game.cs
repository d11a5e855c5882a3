/*
 * Holds the game's shared state in static fields and moves it between memory, PlayerPrefs and the
 * scene. LoadGameSettings reads the per-level arrays and progress counters, then
 * UpdateTotalNumberOfStarsCollected and UpdateNumberBoxesExplored work out the star total and
 * unlocked boxes from them; SaveGameSettings writes them back. CheckChangeLevel moves the
 * explored-level frontier forward when a level's feed count reaches zero, and LoadLevel resets the
 * per-level timer and opens a scene. The arrays stay null until LoadGameSettings or ResetGame
 * runs.
 */
using UnityEngine;

public class Game : MonoBehaviour {
	
	/// <summary>
	/// Of these, only rateItStatus is loaded, with default 0, and SaveGameSettings never stores it.
	/// </summary>
	public static int rateItStatus = 0;
	public static int lastRateItRespondedTime = 0;
	public static int gamePlayedTime = 0;
	
	public static int isAddEnabled = 0;
	
	public static bool isMusicOn = true;
	public static bool isSoundOn = true;
	public static float soundEffectVolume = 1f;
	public static float musicVolume = 1f;
	
	public static float freezeTime = 5f;
	public static float ballImmuneDuration = 5f;
	public static float cameraUpHeight = 8.1f;

	public static float maxImpulseForce = 1.8f;
	public static float minImpulseForce = 0.5f;
	public static float leftRightForce = 4f;
	
	public static bool refreshScore = true;
	
	public static int[] starsCollected;
	public static int[] highScores;
	public enum ObjectColor{
		Red,
		Yellow,
		Green
	}
	public static int[] bestTime;
	public static int timePassed;
	
	public static int totalNumberofLevels = 100;
	public static int numberOfExploredLevel = 1;
	
	public static int totalNumberofBoxes = 4;
	public static int numbersOfBoxesAvailable = 4;
	public static int numbersOfBoxesExplored = 1;
	public static int numberOfLevelsInEachBoxes = 15;
	
	public static int totalNumberOfStarsCollected = 0;
	
	public static int numberOfFeedToBeFeeded = 4;
	public static int[] numberOfFeedInEachBox = new int[]{4,3,3,2};
	public static int gamePlayTime = 100;
	
	/// <summary>
	/// These are the star totals needed to open each box. With 100 stars, UpdateNumberBoxesExplored
	/// passes 0, 45 and 90 but not 240, which gives 3 boxes explored.
	/// </summary>
	public static int[] numberOfStarsForEachBoxes = new int[]{0, 45, 90, 240};
	public static int[] totalNumberOfStarsInEachBoxes = new int[4];
	
	public static int currentLevel = 1;
	public static float maxBallVelocity = 8f;
	
	public static Game.GameState gameState;
	public static FoodGenerationSequence[] foodGenerationSequence;
	
	public static int currentBoxIndex = -1;
	
	public static AudioSource currentPlayingMusic = null;
	
	public enum GameState{
		Start,
		/// <summary>
		/// WaitingForStartGame is another name for Start (both 0), so Playing is 1 and the later
		/// states count up from there.
		/// </summary>
		WaitingForStartGame = Start,
		Playing,
		GameOver,
		LoadNextLevel,
		Finished,
		Paused
	}

	public static int minNoOfStarsToCompleteLevel = 0;
	public static int score = 0;
	
	public static bool showInstructions = true;
	public static bool showGarvoVoLogo  = true;
	public static bool showBoxesWavingAnimation  = false;
	
	// No of boxes that can be seen are 4 for the trial version
	public static int numberOfBoxesInTrialVersion = 4;
	public static bool isRateItPopupShown = false;
	
	public static bool tempShowRateIt = true;
	
	/// <summary>
	/// Purchase flags are kept as 0 or 1 so they go straight into PlayerPrefs.SetInt; UnlockScript
	/// sets them to 1.
	/// </summary>
	public static int isSecondBoxAvailable = 0;
	public static int isThirdBoxAvailable = 0;
	public static int isfourthBoxAvailable = 0;
	
	public void Awake(){
	}
	
	public static void ResetGame(){
		// DeleteAll wipes every key, including Rate It Status. The box purchase flags survive
		// because SaveGameSettings below writes their in-memory values back.
		PlayerPrefs.DeleteAll();
		
		bestTime = new int[totalNumberofLevels];
		starsCollected = new int[totalNumberofLevels];
		highScores = new int[totalNumberofLevels];
		
		numberOfExploredLevel = 1;
		numbersOfBoxesAvailable = 4;
		gamePlayedTime = 0;
		
		UpdateTotalNumberOfStarsCollected();
		
		SaveGameSettings();
		LoadGameSettings();
	}
	
	public static void AddScore(int points){
		score += points;
	}
	
	public static void CheckChangeLevel(){
		if(GameManager.numberOfFeedToBeFeeded == 0){
			GameUIController.timeStarted = false;
			if(Game.currentLevel == totalNumberofLevels){
			}else{
				// Only finishing the furthest unlocked level opens a new one: clearing level 7
				// with 7 explored gives 8, while replaying level 3 changes nothing. This changes
				// memory only, and nothing is saved here.
				if(currentLevel == numberOfExploredLevel){
					numberOfExploredLevel = currentLevel+1;
				}
			}
			MoveObjectsBack();
			Game.gameState = Game.GameState.LoadNextLevel;
		}
	}
	
	private static void MoveObjectsBack(){
		GameObject[] allFoodChangers = GameObject.FindGameObjectsWithTag("Food Changer");
		for(int i = 0; i < allFoodChangers.Length; i++){
			BoxCollider box = allFoodChangers[i].GetComponent<BoxCollider>();
			// Each collider's centre takes its old z as x, keeps y and gets z 0, so (1, 2, 3)
			// becomes (3, 2, 0).
			box.center = new Vector3(box.center.z,box.center.y,0);
		}
	}
	
	private static void MoveShellBubbleBack(){
		GameObject[] allShells = GameObject.FindGameObjectsWithTag("Shell");
		
		for(int i = 0; i < allShells.Length; i++){
			allShells[i].transform.position = new Vector3(allShells[i].transform.position.x, allShells[i].transform.position.y, -0.2f);
		}

		GameObject[] allBubbles = GameObject.FindGameObjectsWithTag("Bubble");
		
		for(int i = 0; i < allBubbles.Length; i++){
			allBubbles[i].transform.position = new Vector3(allBubbles[i].transform.position.x, allBubbles[i].transform.position.y, -0.2f);
		}
	}	
	
	public static void UpdateTotalNumberOfStarsCollected(){
		totalNumberOfStarsCollected = 0;
		// This throws if starsCollected is still null, so the arrays must be loaded first. It ends
		// by refreshing the explored boxes from the new total.
		for(int i = 0; i < starsCollected.Length; i++){
			totalNumberOfStarsCollected += starsCollected[i];
		}
		UpdateNumberBoxesExplored();
	}
	
	public static void UpdateNumberBoxesExplored(){
		// The last threshold met wins, which gives the highest reachable box.
		// numbersOfBoxesAvailable must stay at most 4, the length of numberOfStarsForEachBoxes, or
		// the index runs past the array.
		for(int i = 0; i < numbersOfBoxesAvailable; i++){
			if(totalNumberOfStarsCollected >= numberOfStarsForEachBoxes[i]){
				numbersOfBoxesExplored = i+1;	
			}
		}
	}

	public static void SaveGameSettings(){
		PlayerPrefs.SetInt("Is Second Box Available", isSecondBoxAvailable);
		PlayerPrefs.SetInt("Is Third Box Available", isThirdBoxAvailable);
		PlayerPrefs.SetInt("Is Fourth Box Available", isfourthBoxAvailable);
		PlayerPrefs.SetInt("Game Played Time", gamePlayedTime);
		PlayerPrefsX.SetIntArray("BestTimes", bestTime);
		PlayerPrefsX.SetIntArray("StarsCollected", starsCollected);
		PlayerPrefsX.SetIntArray("HighScores", highScores);
		PlayerPrefs.SetInt("ExploredLevels", numberOfExploredLevel);
		PlayerPrefs.SetInt("NumberOfBoxesAvailable", numbersOfBoxesAvailable);
	}
	
	public static void LoadGameSettings(){
		
		// Each int uses its current in-memory value as the default, so a missing key leaves the
		// field unchanged.
		isSecondBoxAvailable  = PlayerPrefs.GetInt("Is Second Box Available", isSecondBoxAvailable);
		isThirdBoxAvailable  = PlayerPrefs.GetInt("Is Third Box Available", isThirdBoxAvailable);
		isfourthBoxAvailable  = PlayerPrefs.GetInt("Is Fourth Box Available", isfourthBoxAvailable);
		rateItStatus = PlayerPrefs.GetInt("Rate It Status", 0);
		gamePlayedTime = PlayerPrefs.GetInt("Game Played Time", gamePlayedTime);
		bestTime = PlayerPrefsX.GetIntArray("BestTimes", 0, totalNumberofLevels);
		starsCollected = PlayerPrefsX.GetIntArray("StarsCollected", 0, totalNumberofLevels);
		highScores = PlayerPrefsX.GetIntArray("HighScores", 0, totalNumberofLevels);
		numberOfExploredLevel = PlayerPrefs.GetInt("ExploredLevels", numberOfExploredLevel);
		numbersOfBoxesAvailable = PlayerPrefs.GetInt("NumberOfBoxesAvailable", numbersOfBoxesAvailable);
		UpdateTotalNumberOfStarsCollected();
	}
	
	public static void LoadLevel(int level){
		GameUIController.timeStarted = false;
		currentLevel = level;
		timePassed = 0;
		// Application.LoadLevel treats the number as a scene build index, so level N must be scene
		// N in the build.
		Application.LoadLevel(level);
	}
	
	public static void SetSoundSettings(){
		AudioSource[] sources;
		sources = (AudioSource[])Object.FindObjectsOfType(typeof(AudioSource));	
		
		for(int i = 0; i < sources.Length; i++){
			// Sources without a clip keep their volume, and musicVolume is not applied here.
			if(!sources[i].clip)
				continue;
			sources[i].volume = soundEffectVolume;
		}
	}
}
