/*
 * Keeps the achievement table, the saved progress counters and the unlocked flags, and shows a
 * banner when an achievement unlocks. Start builds the table, and the order of its entries sets
 * the integer index that every Check method passes to PostAchievement. Start then restores saved
 * flags and counters and pushes at most one pending unlock to the openFeint service. Gameplay code
 * calls the static Check methods, which bump a counter or read Game state and, when a threshold is
 * met, call PostAchievement on the instance held in GameUIController.achievementScript. All of
 * this state is static, so it is shared by every instance and outlives any one of them.
 */
using UnityEngine;

public class AchievementsScript : MonoBehaviour
{
	/// <summary>
	/// One entry in the table: the title shown in the banner, a description, and a point value that
	/// Start adds up.
	/// </summary>
	public class AchievementInfo
	{
		public string title;
		public string description;
		public int point;
		
		public AchievementInfo(string _title,string _description,int _point)
		{
			title = _title;
			description = _description;
			point = _point;
		}
	}
	/// <summary>
	/// Used with currentPlayingLevel to count plays of one level in a row. The count starts at 1
	/// because the first play counts.
	/// </summary>
	public static int lastPlayedLevel;
	public static int currentPlayingLevel;
	public static int numberOfTimesLevelPlayed = 1;
	
	/// <summary>
	/// Lifetime counters. LoadAchievements restores them from PlayerPrefs, and each Check method
	/// saves its own counter after bumping it.
	/// </summary>
	public static int numberOftimesFeeded;
	public static int numOfTimesEatinFishEat;
	public static int numOfTimesBubbleSquished;
	public static int numOfRipples;
	public static int numOfTimesElectricFieldAttacked;
	public static int numOfTimesAlienStomped;
	public static int numOfTimesTunnelUsed;
	
	/// <summary>
	/// If this is true when Start runs, the "Post on FB" achievement (index 33) is awarded then and
	/// the flag is cleared.
	/// </summary>
	public static bool isPostedOnFaceBook;
	
	/// <summary>
	/// Sets the length of all five parallel arrays. Start fills only indexes 0 to 33, so slots 34
	/// to 39 stay null.
	/// </summary>
	static int numberOfAchievements = 40;
	
	public TextMesh achievementText;
	public UIPanel achievementPanel;
	
	public static string[] achievementIdentifiers;
	public static string[] androidIdentifiers;
	public static AchievementInfo[] achievements;
	/// <summary>
	/// A flag is true once PostAchievement has shown that index locally. It is saved under the
	/// "Achievements" key.
	/// </summary>
	static bool[] isAchievementDisplayed;
	/// <summary>
	/// A flag is true once that index has been unlocked through openFeint. It is saved under
	/// "Achievements GameCenter". UpdateGameCenterAchievements uses it to retry unlocks that were
	/// missed while logged out.
	/// </summary>
	static bool[] isAchievementDisplayedInGamecenter;
	
	OpenFeintFacade openFeint;
	
	void Start ()
	{
		openFeint = new OpenFeintFacade();
		openFeint.Init("AlienFishTank", "YOUR_PRODUCT_KEY" , "YOUR_PRODUCT_SECRET", "YOUR_APP_ID",0);
		
		// The arrays are allocated before LoadAchievements runs. LoadAchievements then replaces
		// the two flag arrays with the stored ones.
		achievements = new AchievementInfo[numberOfAchievements];
		achievementIdentifiers = new string[numberOfAchievements];
		androidIdentifiers = new string[numberOfAchievements];
		isAchievementDisplayed = new bool[numberOfAchievements];
		isAchievementDisplayedInGamecenter = new bool[numberOfAchievements];
		
		LoadAchievements();
		
		// The index goes up by one after each entry, so each entry's position is the index the
		// Check methods hard-code, for example 14 to 22 for the hunger tiers and 33 for the FB
		// post.
		int ptIndex = 0;
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.act1complete";
		androidIdentifiers[ptIndex] = "1236702";
		achievements[ptIndex ++] = new AchievementInfo("Teen Alien","Act 1st finished",10);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.act2complete";
		androidIdentifiers[ptIndex] = "1236712";
		achievements[ptIndex ++] = new AchievementInfo("Youngster Alien","Act 2nd finished",10);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.act3complete";
		androidIdentifiers[ptIndex] = "1236722";
		achievements[ptIndex ++] = new AchievementInfo("Grown Alien","Act 3rd finished",10);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.act1commander";
		androidIdentifiers[ptIndex] = "1236732";
		achievements[ptIndex ++] = new AchievementInfo("Mega Star Collector","Get 4 stars in all the levels of Act 1",30);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.act2commander";
		androidIdentifiers[ptIndex] = "1236742";
		achievements[ptIndex ++] = new AchievementInfo("Super Star Collector","Get 4 stars in all the levels of Act 2",30);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.act3commander";
		androidIdentifiers[ptIndex] = "1236752";
		achievements[ptIndex ++] = new AchievementInfo("Über Star Collector","Get 4 stars in all the levels of Act 3",30);
				
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.doublechamp";
		androidIdentifiers[ptIndex] = "1236762";
		achievements[ptIndex ++] = new AchievementInfo("Double Star Champ!","Collect 2 stars at once",10);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.triplechamp";
		androidIdentifiers[ptIndex] = "1236772";
		achievements[ptIndex ++] = new AchievementInfo("Triple Star Champ!","Collect 3 stars at once",20);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.quardrouplechamp";
		androidIdentifiers[ptIndex] = "1236782";
		achievements[ptIndex ++] = new AchievementInfo("Quadrouple Star Champ!","Collect 4 stars at once",30);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.feederaward";
		androidIdentifiers[ptIndex] = "1236792";
		achievements[ptIndex ++] = new AchievementInfo("Feeder Award","Feeded Alien 50 Times",10);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.pizzaaward";
		androidIdentifiers[ptIndex] = "1236802";
		achievements[ptIndex ++] = new AchievementInfo("Pizza delivery dude Award","Feeded Alien 100 Times",20);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.fastfoodaward";
		androidIdentifiers[ptIndex] = "1236812";
		achievements[ptIndex ++] = new AchievementInfo("Fast Food Restaurant Owner Award","Feeded Alien 200 Times",30);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.dualwielderaward";
		androidIdentifiers[ptIndex] = "1236822";
		achievements[ptIndex ++] = new AchievementInfo("Dual Wielder Award","Feeded 2 food simultaneously",10);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.triplestrikeraward";
		androidIdentifiers[ptIndex] = "1236832";
		achievements[ptIndex ++] = new AchievementInfo("Triple Striker Award","Feeded 3 food simultaneously",20);

		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.fasterthanlight";
		androidIdentifiers[ptIndex] = "1236862";
		achievements[ptIndex ++] = new AchievementInfo("Faster than light","Feeded Alien Before It gets Hungry Episode 1",30);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.fasterthancanonball";
		androidIdentifiers[ptIndex] = "1236852";
		achievements[ptIndex ++] = new AchievementInfo("Faster than a canonball","Feeded Alien Before It gets More Hungry Episode 1",20);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.fasterthanclassicalcar";
		androidIdentifiers[ptIndex] = "1236842";
		achievements[ptIndex ++] = new AchievementInfo("Faster than a classic car","Feeded Alien Before It gets Mega Hungry Episode 1",10);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.fasterthanlife";
		androidIdentifiers[ptIndex] = "1236892";
		achievements[ptIndex ++] = new AchievementInfo("Faster than life","Feeded Alien Before It gets Hungry Episode 2",30);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.fasterthanbuller";
		androidIdentifiers[ptIndex] = "1236882";
		achievements[ptIndex ++] = new AchievementInfo("Faster than a bullet","Feeded Alien Before It gets More Hungry Episode 2",20);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.fasterthansportscar";
		androidIdentifiers[ptIndex] = "1236872";
		achievements[ptIndex ++] = new AchievementInfo("Faster than a sports car","Feeded Alien Before It gets Mega Hungry Episode 2",10);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.fasterthanever";
		androidIdentifiers[ptIndex] = "1236922";
		achievements[ptIndex ++] = new AchievementInfo("Faster than ever","Feeded Alien Before It gets Hungry Episode 3",30);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.fasterthanrocket";
		androidIdentifiers[ptIndex] = "1236912";
		achievements[ptIndex ++] = new AchievementInfo("Faster than a rocket","Feeded Alien Before It gets More Hungry Episode 3",20);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.fasterthandragstercar";
		androidIdentifiers[ptIndex] = "1236902";
		achievements[ptIndex ++] = new AchievementInfo("Faster than a dragster car","Feeded Alien Before It gets Mega Hungry Episode 3",10);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.fury";
		androidIdentifiers[ptIndex] = "1236932";
		achievements[ptIndex ++] = new AchievementInfo("Mr Fury","Alien Stomped 50 times",10);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.tomatohead";
		androidIdentifiers[ptIndex] = "1236952";
		achievements[ptIndex ++] = new AchievementInfo("Mr Tomatohead","Alien Stomped 100 times",20);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.angeraward";
		androidIdentifiers[ptIndex] = "1236942";
		achievements[ptIndex ++] = new AchievementInfo("Anger Managment Award","Alien Stomped 150 times",30);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.accidentialfeeder";
		androidIdentifiers[ptIndex] = "1236962";
		achievements[ptIndex ++] = new AchievementInfo("Accidential Feeder","Eating Fish Feeded 25 times",10);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.nomnomaward";
		androidIdentifiers[ptIndex] = "1236972";
		achievements[ptIndex ++] = new AchievementInfo("Nom Nom Award","Eating Fish Feeded 50 times",20);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.triggerhappy";
		androidIdentifiers[ptIndex] = "1236982";
		achievements[ptIndex ++] = new AchievementInfo("Mr Triggerhappy","Generated Ripples 2500 times",10);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.sorethumbs";
		androidIdentifiers[ptIndex] = "1236992";
		achievements[ptIndex ++] = new AchievementInfo("Sore Thumbs Award","Generated Ripples 5000 times",20);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.toasteraward";
		androidIdentifiers[ptIndex] = "1237002";
		achievements[ptIndex ++] = new AchievementInfo("Toaster Award","Feed Destroyed by Electric Field 50 times",10);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.zapperaward";
		androidIdentifiers[ptIndex] = "1237012";
		achievements[ptIndex ++] = new AchievementInfo("Mega Zapper Award","Feed Destroyed by Electric Field 100 times",20);
		
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.houdiniaward";
		androidIdentifiers[ptIndex] = "1237032";
		achievements[ptIndex ++] = new AchievementInfo("Houdini Award","Level Crossed Without Destroying Food",10);
		
		// This entry has no android identifier, so androidIdentifiers[33] stays null and
		// PostAchievement never unlocks it through openFeint.
		achievementIdentifiers[ptIndex] = "com.DALVEREX.aliengame.postonfb";
		achievements[ptIndex ++] = new AchievementInfo("Post on FB","Played Same Level 25 times In a Row",30);
		
		
		// Adds up the points of the filled entries and skips the null slots from 34 onward.
		int tempMaxPoints = 0;
		for(int i=0;i<achievements.Length;i++)
		{
			if(achievements[i]!=null)
			{
				tempMaxPoints += achievements[i].point;
			}
		}
		
		if(isPostedOnFaceBook)
		{
			isPostedOnFaceBook = false;
			// This goes through the shared GameUIController reference, not this instance, like
			// every other caller of PostAchievement.
			GameUIController.achievementScript.PostAchievement(33);
		}
		
		
		// Runs after the table and the saved flags are in place, because it reads both.
		UpdateGameCenterAchievements();
	}
	
	/// <summary>
	/// Looks for the first index that was shown locally but never unlocked remotely. The break
	/// stops the scan at that index whether or not the unlock ran, so each call syncs at most one
	/// achievement, and only if the user is logged in.
	/// </summary>
	void UpdateGameCenterAchievements ()
	{
		for(int index = 0 ; index < isAchievementDisplayedInGamecenter.Length ; index++)
		{
			if(!isAchievementDisplayedInGamecenter[index] && isAchievementDisplayed[index])
			{
				if(androidIdentifiers[index] != null && openFeint.isInitialized() && openFeint.isUserLoggedIn())
					{
						openFeint.UnlockAchievement(int.Parse(androidIdentifiers[index]));
						isAchievementDisplayedInGamecenter[index] = true;
						// Saves right away so a synced index is not unlocked again on a later
						// start.
						PlayerPrefsX.SetBoolArray ("Achievements GameCenter", isAchievementDisplayedInGamecenter);
					}
				break;
			}
		}
	}
	
	/// <summary>
	/// Called when a level is completed. It awards at most one of the act-finished or Houdini
	/// achievements, then, if asked, checks the 4-star totals for each act.
	/// </summary>
	public static void CheckForAchievements (bool checkForStarsCount)
	{
		int levelCompleted = Game.numberOfExploredLevel;
		// Example with 15 levels per box: 16 explored levels awards index 0 and 31 awards index 1.
		// For act 3 the test is 45 with no +1, so it matches when 45 levels have been explored.
		if(levelCompleted == Game.numberOfLevelsInEachBoxes + 1)
		{
			GameUIController.achievementScript.PostAchievement(0);/*teen alien*/
		}
		else if (levelCompleted == Game.numberOfLevelsInEachBoxes*2 + 1)
		{
			GameUIController.achievementScript.PostAchievement(1);/*youngster Alien*/
		}
		else if (levelCompleted == Game.numberOfLevelsInEachBoxes*3)
		{
			GameUIController.achievementScript.PostAchievement(2);/*grown Alien*/
		}
		else if (Game.currentBoxIndex > 0 && !PlayingObject.isBallBroken)
		{
			GameUIController.achievementScript.PostAchievement(32);/*Houdini award*/
		}
		
		if (!checkForStarsCount)
			return;
		
		// 60 is 4 stars times 15 levels. The running sum resets at each act's last level.
		int stars = 0;
		// Adds the stars of levels 0 to levelCompleted-2. For example, with levelCompleted at 16
		// the loop ends at i=14, and the act 1 total is checked there. The boundaries at 14, 29
		// and 44 are fixed and do not depend on Game.numberOfLevelsInEachBoxes.
		for (int i=0; i < levelCompleted - 1; i++)			
		{
			stars += Game.starsCollected[i];
			if(i == 14)
			{
				if(stars == 60)
				{
					GameUIController.achievementScript.PostAchievement(3);/*commander of Act1*/	
				}
				stars = 0;
			}
			else if(i == 29)
			{
				if(stars == 60)
				{
					GameUIController.achievementScript.PostAchievement(4);/*commander of Act2*/
				}
				stars = 0;
			}
			else if(i == 44)
			{
				if(stars == 60)
				{
					GameUIController.achievementScript.PostAchievement(5);/*commander of Act3*/	
				}
				stars = 0;
			}
		}
	}
	
	/// <summary>
	/// Tracks plays of the same level in a row. A new level resets the count to 1. The count is
	/// kept in memory only.
	/// </summary>
	public static void CheckForNumberOfTimesPlayedAchievements()
	{
		if(lastPlayedLevel == currentPlayingLevel)
		{
			numberOfTimesLevelPlayed ++;
		}
		else
		{
			lastPlayedLevel = currentPlayingLevel;
			numberOfTimesLevelPlayed = 1;
		}
		
		// This fires on the 26th play in a row and on every play after that. PostAchievement
		// ignores an index that has already been shown.
		if(numberOfTimesLevelPlayed > 25)
		{
			GameUIController.achievementScript.PostAchievement(33);/*post on fb*/
		}
	}
	
	
	public static void CheckForAlienStompedAchievements()
	{
		numOfTimesAlienStomped ++;
		// The checks use equality, so each award fires only on the call that reaches its exact
		// count. A saved count that is already past a threshold will not fire it again.
		if(numOfTimesAlienStomped == 50)
		{
			GameUIController.achievementScript.PostAchievement(23);/*fury*/
		}
		else if(numOfTimesAlienStomped == 100)
		{
			GameUIController.achievementScript.PostAchievement(24);/*tomatohead*/
		}
		else if(numOfTimesAlienStomped == 150)
		{
			GameUIController.achievementScript.PostAchievement(25);/*anger*/
		}
		// The counter is saved on every call, not only when a threshold is reached.
		PlayerPrefs.SetInt("Num Of Times Alien Stomped", numOfTimesAlienStomped);
	}
	
	public static void CheckForElectricFieldAchievements()
	{
		numOfTimesElectricFieldAttacked ++;
		// Index 30 is also awarded by BallCollider. Whichever path comes first shows it.
		if(numOfTimesElectricFieldAttacked == 50)
		{
			GameUIController.achievementScript.PostAchievement(30);/*Toaster*/
		}
		else if(numOfTimesElectricFieldAttacked == 100)
		{
			GameUIController.achievementScript.PostAchievement(31);/*megazapper*/
		}
		PlayerPrefs.SetInt("Num Of Times Electric Field Used", numOfTimesElectricFieldAttacked);
	}
	
	public static void CheckEatingFishAchievements()
	{
		numOfTimesEatinFishEat ++;
		if(numOfTimesEatinFishEat == 25)
		{
			GameUIController.achievementScript.PostAchievement(26);/*accidentialfeeder*/
		}
		else if(numOfTimesEatinFishEat == 50)
		{
			GameUIController.achievementScript.PostAchievement(27);/*nom*/
		}
		PlayerPrefs.SetInt("Number Of Times Eaten", numOfTimesEatinFishEat);
	}
	
	/// <summary>
	/// Thresholds at 50, 100 and 200 map to indexes 9, 10 and 11. The count is saved under the key
	/// "Number Of Balls Landed".
	/// </summary>
	public static void CheckFeedAchievements()
	{
		numberOftimesFeeded ++;
		if(numberOftimesFeeded == 50)
		{
			GameUIController.achievementScript.PostAchievement(9);/*feederaward*/	
		}
		else if(numberOftimesFeeded == 100)
		{
			GameUIController.achievementScript.PostAchievement(10);/*pizzaaward*/	
		}
		else if(numberOftimesFeeded == 200)
		{
			GameUIController.achievementScript.PostAchievement(11);/*fastfoodaward*/	
		}
		PlayerPrefs.SetInt("Number Of Balls Landed", numberOftimesFeeded);
	}
	
	
	/// <summary>
	/// Thresholds at 2500 and 5000 map to indexes 28 and 29.
	/// </summary>
	public static void CheckRippleAchievement()
	{
		numOfRipples ++;
		if(numOfRipples == 2500)
		{
			GameUIController.achievementScript.PostAchievement(28);/*triggerhappy*/	
		}
		else if(numOfRipples == 5000)
		{
			GameUIController.achievementScript.PostAchievement(29);/*sorethumb*/	
		}
		PlayerPrefs.SetInt("Number Of Ripples", numOfRipples);
	}
	
	
	/// <summary>
	/// Awards a speed tier for the current box from how much of the play time has passed.
	/// </summary>
	internal static void CheckForBeforeHungryAchievements ()
	{
		print("jdoe");
		// This is integer division. For example, with gamePlayTime at 120, maxTime is 30. A
		// timePassed of 10 gives tier 1, 45 gives tier 2 and 70 gives tier 3. A value of 90 or
		// more, or 0, awards nothing.
		int maxTime = Game.gamePlayTime/4;
		print(Game.gamePlayedTime);
		if(Game.currentBoxIndex == 0)
		{
			if(Game.timePassed > 0 && Game.timePassed < maxTime)
			{
				GameUIController.achievementScript.PostAchievement(14);/*fasterthanlight*/	
			}
			else if(Game.timePassed >= maxTime && Game.timePassed < maxTime*2)
			{
				// In the first box, tiers 2 and 3 also need a level past 2 or past 6.
				if(Game.currentLevel  > 2)
					GameUIController.achievementScript.PostAchievement(15);/*fasterthancanonball*/
			}
			else if(Game.timePassed >= maxTime*2 && Game.timePassed < maxTime*3)
			{
				if(Game.currentLevel  > 6)
					GameUIController.achievementScript.PostAchievement(16);/*fasterthanclasscar*/	
			}
		}
		
		// Box 1 maps to indexes 17 to 19 and box 2 to indexes 20 to 22, with no level conditions.
		if(Game.currentBoxIndex == 1)
		{
			if(Game.timePassed > 0 && Game.timePassed < maxTime)
			{
				GameUIController.achievementScript.PostAchievement(17);/*fasterthanlife*/	
			}
			else if(Game.timePassed >= maxTime && Game.timePassed < maxTime*2)
			{
				GameUIController.achievementScript.PostAchievement(18);/*fasterthanbullet*/
			}
			else if(Game.timePassed >= maxTime*2 && Game.timePassed < maxTime*3)
			{
				GameUIController.achievementScript.PostAchievement(19);/*fasterthansportscar*/
			}
		}
		
		if(Game.currentBoxIndex == 2)
		{
			if(Game.timePassed > 0 && Game.timePassed < maxTime)
			{
				GameUIController.achievementScript.PostAchievement(20);/*fasterthanever*/	
			}
			else if(Game.timePassed >= maxTime && Game.timePassed < maxTime*2)
			{
				GameUIController.achievementScript.PostAchievement(21);/*fasterthanrocket*/
			}
			else if(Game.timePassed >= maxTime*2 && Game.timePassed < maxTime*3)
			{
				GameUIController.achievementScript.PostAchievement(22);/*fasterthandragstercar*/
			}
		}
	}
	
	/// <summary>
	/// Returns true only the first time an index is posted. Later calls do nothing and return
	/// false, so callers can post repeatedly.
	/// </summary>
	public bool PostAchievement(int tempIndex)
	{
		if(!isAchievementDisplayed[tempIndex])
		{
			GameUIController.currentAchievementString = achievements[tempIndex].title;
		
			// Unlocks remotely only when possible. Otherwise the remote flag stays false, and
			// UpdateGameCenterAchievements retries the unlock on a later Start.
			if(androidIdentifiers[tempIndex] != null && openFeint.isInitialized() && openFeint.isUserLoggedIn())
			{											 
				openFeint.UnlockAchievement(int.Parse(androidIdentifiers[tempIndex]));
				isAchievementDisplayedInGamecenter[tempIndex] = true;
			}
			
			achievementText.text = achievements[tempIndex].title;
			// When Game.isAddEnabled is 1, the banner uses the DismissForward transition instead
			// of BringInForward.
			if(Game.isAddEnabled == 1)
				achievementPanel.StartTransition(UIPanelManager.SHOW_MODE.DismissForward);
			else
				achievementPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
			audio.Play();
			isAchievementDisplayed[tempIndex] = true;
			// Hides the banner after 2 seconds. A second unlock inside that window sets its own
			// timer.
			Invoke("RemoveAchievementPanel",2.0f);
			// Both flag arrays are saved on every unlock, so a crash right after an unlock does
			// not lose it.
			PlayerPrefsX.SetBoolArray ("Achievements", isAchievementDisplayed);
			PlayerPrefsX.SetBoolArray ("Achievements GameCenter", isAchievementDisplayedInGamecenter);
			
			return true;
		}
		return false;
	}
	void RemoveAchievementPanel()
	{
		// Also called from ShowPanel after its 3-second delay.
		achievementPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
	}
	
	void LoadAchievements ()
	{
		// Replaces the arrays allocated in Start with the stored flags, or with all-false arrays
		// of numberOfAchievements length.
		isAchievementDisplayed = PlayerPrefsX.GetBoolArray("Achievements",false,numberOfAchievements);
		isAchievementDisplayedInGamecenter = PlayerPrefsX.GetBoolArray("Achievements GameCenter",false,numberOfAchievements);
		// Each counter falls back to its current static value when nothing has been saved.
		numberOftimesFeeded = PlayerPrefs.GetInt("Number Of Balls Landed",numberOftimesFeeded);
		numOfTimesEatinFishEat = PlayerPrefs.GetInt("Number Of Times Eaten",numOfTimesEatinFishEat);
		numOfRipples = PlayerPrefs.GetInt("Number Of Ripples",numOfRipples);
		numOfTimesElectricFieldAttacked = PlayerPrefs.GetInt("Num Of Times Electric Field Used",numOfTimesElectricFieldAttacked);
		numOfTimesAlienStomped = PlayerPrefs.GetInt("Num Of Times Alien Stomped",numOfTimesAlienStomped);
	}
	
	/// <summary>
	/// Clears the flags and counters in memory only. Nothing is written to PlayerPrefs here, so the
	/// stored values stay until a Check method or PostAchievement saves again. The level-repeat
	/// counters are left as they are.
	/// </summary>
	internal static void ResetAchievements()
	{
		isAchievementDisplayed = new bool[numberOfAchievements];
		isAchievementDisplayedInGamecenter = new bool[numberOfAchievements];
	
		numberOftimesFeeded=0;
		numOfTimesEatinFishEat=0;
		numOfRipples=0;
		numOfTimesBubbleSquished=0;
		numOfTimesTunnelUsed=0;
		numOfTimesElectricFieldAttacked=0;
		numOfTimesAlienStomped=0;
	}
	
	/// <summary>
	/// Shows the achievement panel on request and hides it after 3 seconds.
	/// </summary>
	public void  ShowPanel ()
	{
		achievementPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
		Invoke("RemoveAchievementPanel",3.0f);
	}
}
