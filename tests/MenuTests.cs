/*
 * Drives the main menu through the shared Play harness and checks what each screen shows or
 * changes. Each test begins with Play.Start, sometimes with two numbers that set the saved
 * progress the expected texts are worked out from. Play.Run then feeds it scripted taps, drags,
 * tilts and waits. Results are read back from scene objects, the static Game and PlayerPrefs
 * values, and the lines the services print.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void OpeningTheGameShowsTheBoxesAndStartsTheServices()
	{
		// The expected numbers fit three finished levels at three stars each: "Total : 9", "9 /
		// 60" in box 1, and a slider at 9/60 = 0.15.
		Play.Start(4, 3);
		Play.Run("wait 1");
		Assert.Equal("Total : 9", Play.Text("Total Stars"));
		Assert.Equal("9 / 60", Play.Text("Box 1 Stars"));
		Assert.Equal(9f / 60, Play.Get<UISlider>("Box 1").Value, 3);
		Assert.Equal("45", Play.Text("Box 2 Stars Needed"));
		// Box 1 is tappable while box 2 stays disabled, because 9 stars is below the 45 that box 2
		// lists as needed.
		Assert.Equal(UIButton.CONTROL_STATE.NORMAL, Play.Get<UIButton>("Box 1").controlState);
		Assert.Equal(UIButton.CONTROL_STATE.DISABLED, Play.Get<UIButton>("Box 2").controlState);
		Assert.NotNull(GameObject.Find("15"));
		// All three services must have printed their start-up lines, which shows that opening the
		// menu starts billing, Heyzap and OpenFeint.
		Assert.True(Play.Printed("billing check available") && Play.Printed("Heyzap load") && Play.Printed("OpenFeint init"));
	}

	[Fact]
	public void ButtonsMoveTheGuiCameraBetweenScreens()
	{
		Play.Start();
		Transform guiCamera = GameObject.Find("GUI Camera").transform;
		Play.Run("tap Start Button");
		Assert.Equal(20, guiCamera.position.x);
		Play.Run("tap Box 1");
		Assert.Equal(40, guiCamera.position.x);
		Play.Run("tap Box Back");
		Assert.Equal(20, guiCamera.position.x);
		Play.Run("tap Box List Home");
		Assert.Equal(0, guiCamera.position.x);
	}

	[Fact]
	public void SwipingTheCarouselBringsTheNextBoxToTheMiddle()
	{
		Play.Start();
		Play.Run("tap Start Button");
		Vector3 start = GameObject.Find("Carousel").transform.position;
		// The touch moves 3 units left, and while the finger is down the carousel follows it
		// exactly, from 20 to 17.
		Play.Touch(start, TouchPhase.Began);
		Play.Touch(start + new Vector3(-3, 0), TouchPhase.Moved);
		Assert.Equal(17, GameObject.Find("Carousel").transform.position.x, 3);
		Play.Touch(start + new Vector3(-3, 0), TouchPhase.Ended);
		// After release the carousel snaps so that box 2 sits at the centre x of 20 and rests at y
		// -2. Dragging back 12 units returns box 1 to the centre.
		Play.Run("wait 2");
		Assert.Equal(20, GameObject.Find("Box 2").transform.position.x, 0);
		Assert.Equal(-2, GameObject.Find("Carousel").transform.position.y, 3);
		Play.Run("drag Carousel 12 0", "wait 2");
		Assert.Equal(20, GameObject.Find("Box 1").transform.position.x, 0);
	}

	[Fact]
	public void OpeningABoxShowsTheExploredLevelsWithTheirStars()
	{
		// With these numbers levels 1 and 2 hold two stars each, so the box reads 4 / 60. Level 3
		// is open with no star row, and level 4 is disabled with an empty label.
		Play.Start(3, 2);
		Play.Run("tap Start Button", "tap Box 1");
		Assert.Equal(UIButton.CONTROL_STATE.NORMAL, Play.Get<UIButton>("3").controlState);
		Assert.True(Host.Find("1/StarsCollected 2").active);
		Assert.Empty(Host.FindAll("1/StarsCollected 0"));
		Assert.Equal("4 / 60", Play.Text("Box Stars"));
		Assert.Equal(UIButton.CONTROL_STATE.DISABLED, Play.Get<UIButton>("4").controlState);
		Assert.Equal("", Play.Text("4"));
	}

	[Fact]
	public void PickingALevelLoadsItOnlyWhenExplored()
	{
		Play.Start(2, 1);
		// Level 3 is still locked, so tapping it leaves scene 0 loaded. Level 2 is explored and
		// loads scene 2.
		Play.Run("tap Start Button", "tap Box 1", "tap 3");
		Assert.Equal(0, Application.loadedLevel);
		Play.Run("tap 2");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void SettingsTurnMusicAndSoundOff()
	{
		Play.Start();
		Play.Run("tap Settings");
		Assert.Equal(UIPanelManager.SHOW_MODE.BringInForward, Play.Get<UIPanel>("Options Panel").lastMode);
		// Music and Sound switch separately: music mutes the main camera's audio and clears
		// Game.isMusicOn, and sound sets the effect volume to 0. A second Music tap sets the
		// volume back to 1.
		Play.Run("tap Music", "tap Sound");
		Assert.Equal(0, Camera.main.audio.volume);
		Assert.False(Game.isMusicOn);
		Assert.Equal(0, Game.soundEffectVolume);
		Play.Run("tap Music");
		Assert.Equal(1, Camera.main.audio.volume);
	}

	[Fact]
	public void SocialButtonsReachTheServices()
	{
		Play.Start(3, 1);
		// The array is sized to Game.totalNumberofLevels, so index 44 must exist. The leaderboard
		// is expected to submit the sum of all high scores, 100 + 250 = 350.
		int[] highScores = new int[Game.totalNumberofLevels];
		highScores[0] = 100;
		highScores[44] = 250;
		PlayerPrefsX.SetIntArray("HighScores", highScores);
		Play.Run("tap HeyZap", "tap Facebook", "tap Twitter", "tap Rate It");
		Assert.True(Play.Printed("Heyzap checkin: I am enjoying"));
		Assert.True(Play.Printed("open " + Variables.facebookURL));
		Assert.True(Play.Printed("open " + Variables.marketLink));
		Assert.Equal(UIPanelManager.SHOW_MODE.BringInForward, Play.Get<UIPanel>("Social Panel").lastMode);
		// The saved scores are only read back into Game here, so this call has to come before the
		// Leaderboard tap.
		Game.LoadGameSettings();
		Play.Run("tap Leaderboard");
		Assert.True(Play.Printed("OpenFeint submit score 350") && Play.Printed("OpenFeint dashboard"));
	}

	[Fact]
	public void CreditsScrollByDragAndByThemselvesUntilHome()
	{
		Play.Start();
		Play.Run("tap Credits");
		GameObject credits = Host.Find("Credits(Clone)");
		Vector3 start = credits.transform.position;
		// Dragging up by 0.05 moves the credits from -1.7 to -1.65. After release they keep
		// scrolling by themselves, another 0.05 in one second.
		Play.Touch(start, TouchPhase.Began);
		Play.Touch(start + new Vector3(0, 0.05f), TouchPhase.Moved);
		Assert.Equal(-1.65f, credits.transform.position.y, 3);
		Play.Touch(start + new Vector3(0, 0.05f), TouchPhase.Ended);
		Play.Run("wait 1");
		Assert.Equal(-1.6f, credits.transform.position.y, 3);
		// Going home destroys the credits instance rather than hiding it.
		Play.Run("tap Credits Home");
		Assert.Null(GameObject.Find("Credits(Clone)"));
	}

	[Fact]
	public void ResetAsksThenClearsProgressAndAchievements()
	{
		Play.Start(5, 4);
		// Saves an achievements array so the test can check that Reset deletes the key.
		PlayerPrefsX.SetBoolArray("Achievements", new bool[40]);
		// Answering No only sends the reset panel back. Answering Yes sets total stars to 0, sets
		// ExploredLevels back to 1, deletes the Achievements key and reloads scene 0.
		Play.Run("tap Reset", "tap Reset No");
		Assert.Equal(UIPanelManager.SHOW_MODE.BringInBack, Play.Get<UIPanel>("Reset Panel").lastMode);
		Play.Run("tap Reset", "tap Reset Yes", "wait 1");
		Assert.Equal("Total : 0", Play.Text("Total Stars"));
		Assert.Equal(1, PlayerPrefs.GetInt("ExploredLevels", 0));
		Assert.Null(PlayerPrefs.GetString("Achievements", null));
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void BuyingBoxesUnlocksOnlyWhenBillingReportsPaid()
	{
		// Sixty stars is more than enough for box 2, yet it stays disabled until billing reports
		// the purchase as paid.
		Play.Start(16, 4);
		Play.Run("tap Box 2 Buy");
		Assert.True(Host.Find("In App Screen").active);
		Play.Run("tap Unlock All");
		Assert.True(Play.Printed("billing purchase " + Variables.unlockAllInAppIdentifier + ": unpaid"));
		Assert.Equal(0, Game.isSecondBoxAvailable);
		Assert.Equal(UIButton.CONTROL_STATE.DISABLED, Play.Get<UIButton>("Box 2").controlState);
		// The flag is set after the purchase call, and within 0.1 s the listener saves "Is Third
		// Box Available" as 1. Box 2 then opens and its Buy button is removed.
		IABAndroidEventListener.isPurchased = true;
		Play.Run("wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("Is Third Box Available", 0));
		Assert.Equal(UIButton.CONTROL_STATE.NORMAL, Play.Get<UIButton>("Box 2").controlState);
		Assert.Empty(Host.FindAll("Box 2/Box 2 Buy"));
	}

	[Fact]
	public void BackgroundsScrollWithTime()
	{
		Play.Start();
		// The background texture offset moves on both the menu and a loaded level.
		Assert.True(Play.Get<Renderer>("BackGround").material.GetTextureOffset("_MainTex").x > 0);
		Play.Run("tap Start Button", "tap Box 1", "tap 1", "wait 1");
		Assert.True(Play.Get<Renderer>("BackGround").material.GetTextureOffset("_MainTex").x > 0);
	}

	[Fact]
	public void TiltMovesTheBackground()
	{
		Play.Start();
		// A tilt of 1 moves the background 0.15 units along x.
		Play.Run("tilt 1");
		Assert.Equal(0.15f, GameObject.Find("BackGround").transform.position.x, 3);
	}
}
