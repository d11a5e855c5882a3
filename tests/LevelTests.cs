/*
 * xUnit tests that drive whole levels through Play. Each test starts a level with Play.Start or
 * Play.Level, gives Play.Run scripted steps such as tap, wait, key and contact, and then checks
 * several things: the static fields of Game, AchievementsScript and StarPointsScript, the text
 * shown on named objects, UI panel modes and values stored in PlayerPrefs. Play.Food and Play.Feed
 * make food and feed it. Engine.Contact is called directly where two contacts must be made back to
 * back before a single wait. Counters are asserted as absolute values, so each test depends on a
 * level start leaving them at zero.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void ATapOnTheIntroBackgroundLoadsLevelOne()
	{
		Play.Start();
		Play.Run("tap Start Button", "tap Box 1", "tap 1");
		// The start button, box 1 and entry 1 lead to level 46, the intro; a tap on its background
		// then loads level 1.
		Assert.Equal(46, Application.loadedLevel);
		Play.Run("tap BackGround");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ALevelStartsWaitingAndTheFirstGeneratorTapStartsPlay()
	{
		Play.Level(1);
		Play.Run("wait 1");
		// Act 1 allows 4 foods, shown as "X 4". The 100 seconds of play time are what
		// TheClockTicks test runs out.
		Assert.Equal("X 4", Play.Text("Food Count"));
		Assert.Equal("Act 1  -  1", Play.Text("Level Text"));
		Assert.Equal(100, Game.gamePlayTime);
		Assert.True(Play.Get<AudioSource>("Theme Song").isPlaying);
		Assert.Equal(Game.GameState.Start, Game.gameState);
		Assert.NotNull(GameObject.Find("Instructions"));
		Play.Run("tap Food Generator");
		Assert.Equal(Game.GameState.Playing, Game.gameState);
		Assert.Null(GameObject.Find("Instructions"));
	}

	[Fact]
	public void TheGeneratorMakesFoodUpToTheActsLimit()
	{
		Play.Level(1);
		for (int i = 0; i < 5; i++) Play.Food();
		// Five calls to Play.Food leave only 4 balls, the same limit as "X 4". Level 31 allows
		// just one ball, so the second call there adds nothing.
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("Ball").Length);
		Assert.Equal("Food", GameObject.FindGameObjectWithTag("Ball").name);
		Play.Level(31);
		Play.Food();
		Play.Food();
		Assert.Single(GameObject.FindGameObjectsWithTag("Ball"));
	}

	[Fact]
	public void KeysAndTapsInTheWaterPushTheFoodUp()
	{
		Play.Level(1);
		PlayingObject food = Play.Food();
		float before = food.rigidbody.velocity.y;
		Play.Run("key a");
		// The impulse must exceed Game.minImpulseForce, not merely raise the velocity. The bubbles
		// stop within 0.1 s.
		Assert.True(food.rigidbody.velocity.y > before + Game.minImpulseForce);
		Assert.True(Play.Get<ParticleEmitter>("BubblesLeft").emit);
		Play.Run("wait 0.1");
		Assert.False(Play.Get<ParticleEmitter>("BubblesLeft").emit);
		before = food.rigidbody.velocity.y;
		Play.Run("tap 1 0");
		Assert.True(food.rigidbody.velocity.y > before + Game.minImpulseForce);
		// Taps at x = 1 and x = -1 each count one ripple, whichever side of the water they land
		// on.
		Assert.Equal(1, AchievementsScript.numOfRipples);
		Play.Run("tap -1 0");
		Assert.Equal(2, AchievementsScript.numOfRipples);
		Assert.Null(GameObject.Find("Ripple(Clone)"));
	}

	[Fact]
	public void TheCreatureEatsFoodAndCountsDown()
	{
		Play.Level(1);
		PlayingObject food = Play.Food();
		Play.Run("contact BucketCollider Food");
		Assert.Equal("X 3", Play.Text("Food Count"));
		// The local still holds its reference, so this passes only through an overloaded == that
		// treats a destroyed object as null; Assert.Null would fail here.
		Assert.True(food == null);
		Assert.Equal(1, AchievementsScript.numberOftimesFeeded);
		// One landing both lowers the count from X 4 to X 3 and raises the stored landing total to
		// 1.
		Assert.Equal(1, PlayerPrefs.GetInt("Number Of Balls Landed", 0));
	}

	[Fact]
	public void TwoFoodsEatenAtOnceGiveTheDualWielderAward()
	{
		Play.Level(1);
		Play.Food();
		Play.Food();
		GameObject[] balls = GameObject.FindGameObjectsWithTag("Ball");
		// Both contacts are made before the wait, so both foods are eaten in the same span; that
		// is what Posted(12) and the award text check.
		Engine.Contact(GameObject.Find("BucketCollider"), balls[0], true);
		Engine.Contact(GameObject.Find("BucketCollider"), balls[1], true);
		Play.Run("wait 0.1");
		Assert.True(Play.Posted(12));
		Assert.Equal("Dual Wielder Award", Play.Text("Achievement Text"));
	}

	[Fact]
	public void ACompletedLevelShowsItsScoreAndIsSaved()
	{
		Play.Level(1);
		Play.Food();
		Play.Run("contact Star 1 Food", "contact Star 2 Food");
		Play.Feed(4);
		Play.Run("wait 4");
		Assert.Equal(Game.GameState.LoadNextLevel, Game.gameState);
		Assert.Equal("2 / 4", Play.Text("Popup Stars"));
		Assert.Equal(Game.timePassed.ToString(), Play.Text("Popup Time"));
		// Worked score: 2 stars × 100 each (one star gives 100 in the last test) = 200. Winning
		// level 1 makes 2 levels explored.
		Assert.Equal("200", Play.Text("Popup Score"));
		Assert.Equal(UIPanelManager.SHOW_MODE.ACTIVATE, Play.Get<UIPanel>("Next Level Popup").lastMode);
		Assert.Equal(2, PlayerPrefs.GetInt("ExploredLevels", 0));
		Assert.Equal(200, PlayerPrefsX.GetIntArray("HighScores", 0, 100)[0]);
		// With only 2 of 4 stars the best time stays 0; AllFourStarsKeepTheBestTime shows that
		// four stars store timePassed.
		Assert.Equal(0, Game.bestTime[0]);
	}

	[Fact]
	public void TheMenuReadsBackTheWonLevelAndItsStars()
	{
		Play.Level(1);
		Play.Food();
		Play.Run("contact Star 1 Food", "contact Star 2 Food");
		Play.Feed(4);
		Play.Run("wait 4", "tap Next Level", "wait 1");
		Assert.Equal(2, Application.loadedLevel);
		Play.Run("tap Home", "tap Continue", "tap Home", "tap Main Menu");
		Assert.Equal(0, Application.loadedLevel);
		// Level 2's button in the menu is NORMAL, so it is open, and level 1 shows the two stars
		// won.
		Assert.Equal(UIButton.CONTROL_STATE.NORMAL, Play.Get<UIButton>("2").controlState);
		Assert.True(Host.Find("1/StarsCollected 2").active);
		Assert.Equal("Total : 2", Play.Text("Total Stars"));
	}

	[Fact]
	public void AllFourStarsKeepTheBestTime()
	{
		Play.Level(1);
		Play.Food();
		Play.Run("contact Star 1 Food", "contact Star 2 Food", "contact Star 3 Food", "contact Star 4 Food");
		Play.Feed(4);
		Play.Run("wait 4");
		Assert.Equal(Game.timePassed, Game.bestTime[0]);
		Assert.Equal(4, Game.starsCollected[0]);
	}

	[Fact]
	public void TheClockTicksWarnsEachQuarterAndEndsTheGame()
	{
		Play.Level(1);
		Play.Run("tap Food Generator", "wait 3");
		Assert.Equal(3, Game.timePassed);
		// Worked angle: 3 s × 360° / 100 s = 10.8°, so the needle makes one full turn over the
		// play time. The check is to one decimal place.
		Assert.Equal(10.8f, Play.Get<Transform>("Needle").eulerAngles.z, 1);
		Play.Run("wait 23");
		// At 26 seconds the first quarter has passed, giving one stomp.
		Assert.Equal(1, AchievementsScript.numOfTimesAlienStomped);
		Assert.Equal(UIPanelManager.SHOW_MODE.ACTIVATE, Play.Get<UIPanel>("Main Camera").lastMode);
		Play.Run("tap Food Generator", "contact BucketCollider Food", "wait 25");
		Assert.Equal(1, AchievementsScript.numOfTimesAlienStomped);
		Play.Run("wait 50");
		// 3 + 23 + 25 + 50 = 101 waited seconds, past the 100 seconds of play, so the game is
		// over.
		Assert.Equal(Game.GameState.GameOver, Game.gameState);
		Assert.Equal(UIPanelManager.SHOW_MODE.ACTIVATE, Play.Get<UIPanel>("Game Over Popup").lastMode);
		Assert.Equal(3, AchievementsScript.numOfTimesAlienStomped);
	}

	[Fact]
	public void HomePausesAndThePausePanelButtonsLeadOn()
	{
		Play.Level(1);
		Play.Run("tap Food Generator", "wait 3", "tap Home");
		int time = Game.timePassed;
		Assert.Equal(Game.GameState.Paused, Game.gameState);
		Assert.False(Play.Get<AudioSource>("Electric Field").isPlaying);
		Play.Run("wait 3");
		// While paused, three seconds of waiting leave timePassed unchanged.
		Assert.Equal(time, Game.timePassed);
		Play.Run("tap Continue", "wait 2");
		Assert.Equal(Game.GameState.Playing, Game.gameState);
		Assert.True(Game.timePassed > time);
		Play.Run("tap Home", "tap Restart");
		Assert.Equal(0, Game.timePassed);
		Assert.Equal(Game.GameState.Start, Game.gameState);
		Play.Run("tap Home", "tap Level Select");
		Assert.Equal(0, Application.loadedLevel);
		// Level Select returns to level 0 with the GUI camera placed at x = 40.
		Assert.Equal(40, GameObject.Find("GUI Camera").transform.position.x);
	}

	[Fact]
	public void MusicAndSoundTogglesInALevel()
	{
		Play.Level(1);
		Play.Run("tap Music");
		Assert.Equal(0, Play.Get<AudioSource>("Theme Song").volume);
		Play.Run("tap Sound");
		Assert.Equal(0, Game.soundEffectVolume);
		// Sound turns off the effects, such as the fan, and leaves the theme muted by Music. A
		// second Music tap brings the theme back to 1 on its own.
		Assert.Equal(0, Play.Get<AudioSource>("Theme Song").volume);
		Assert.Equal(0, Play.Get<AudioSource>("Audio Fan").volume);
		Play.Run("tap Music");
		Assert.Equal(1, Play.Get<AudioSource>("Theme Song").volume);
	}

	[Fact]
	public void StarsTakenByFreeBallsOnceEachAndAtOnceGiveAchievements()
	{
		Play.Level(1);
		Play.Food();
		Play.Run("contact Star 1 Food");
		Assert.Equal(1, StarPointsScript.starsCollected);
		Assert.Equal(100, Game.score);
		// One star gives 100 points and removes that star from the scene.
		Assert.Null(GameObject.Find("Star 1"));
		Engine.Contact(GameObject.Find("Star 2"), GameObject.Find("Food"), true);
		Engine.Contact(GameObject.Find("Star 3"), GameObject.Find("Food"), true);
		Play.Run("wait 0.1");
		// Stars 2 and 3, taken back to back, post achievement 6.
		Assert.True(Play.Posted(6));
		Play.Run("contact Bubble Food", "contact Star 4 Food");
		// After the food touches Bubble, Star 4 is not counted, so the count stays at 3.
		Assert.Equal(3, StarPointsScript.starsCollected);
	}
}
