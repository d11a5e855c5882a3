/*
 * Checks game rules that run across levels and menus: which box opens, the rating and unlock
 * prompts after a win, Act 3 colour feeding, and achievements. Two helpers chain the common steps:
 * FeedGreen scripts a green ball into the bucket, and WinAndGoOn feeds a level to a win and
 * presses Next Level.
 */
using UnityEngine;
using Xunit;

public class RuleTests
{
	static void FeedGreen()
	{
		// The ball is caught by the bubble so that the colour point turns it green, and only then
		// is it freed and landed in the bucket.
		Play.Run("tap Food Generator", "contact Bubble Food", "contact Color Point Food", "tap Bubble Collider", "contact BucketCollider Food");
	}

	static void WinAndGoOn(int feeds)
	{
		Play.Feed(feeds);
		// The waits give the win screen time to appear and Next Level time to act.
		Play.Run("wait 4", "tap Next Level", "wait 2");
	}

	[Fact]
	public void ABoxOpensOnlyWithItsStarsAndItsPurchase()
	{
		// Fifteen levels at 2 stars make 30, so box 2 stays shut even when bought. At 3 stars the
		// 45 needed is reached, and box 3 still stays disabled.
		Play.Start(16, 2);
		Play.BuyAll();
		Assert.Equal(UIButton.CONTROL_STATE.DISABLED, Play.Get<UIButton>("Box 2").controlState);
		Play.Start(16, 3);
		Play.BuyAll();
		Assert.Equal(UIButton.CONTROL_STATE.NORMAL, Play.Get<UIButton>("Box 2").controlState);
		Assert.Equal(UIButton.CONTROL_STATE.DISABLED, Play.Get<UIButton>("Box 3").controlState);
	}

	[Fact]
	public void BeforeLevelElevenTheRatePromptComesFirst()
	{
		Play.Level(10);
		// The rate prompt appears on level 10 itself. Rate Later loads level 11, whose title is
		// "Act 1  -  11" with two spaces around the dash.
		WinAndGoOn(4);
		Assert.Equal(10, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("Rate It(Clone)"));
		Play.Run("tap Rate Later");
		Assert.Equal(11, Application.loadedLevel);
		Play.Run("wait 1");
		Assert.Equal("Act 1  -  11", Play.Text("Level Text"));
	}

	[Fact]
	public void AnActsEndAsksForARatingOnceTheNextBoxIsBought()
	{
		Play.Level(30);
		WinAndGoOn(3);
		Assert.NotNull(GameObject.Find("Rate It(Clone)"));
		Assert.Null(GameObject.Find("Unlock(Clone)"));
		Play.Level(30);
		// With rateItStatus already 2 the prompt is skipped, and the menu loads and flags a move
		// to the next box.
		Game.rateItStatus = 2;
		WinAndGoOn(3);
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(BoxColliderScript.moveToNextBox);
	}

	[Fact]
	public void TheRatePromptKeepsARatingAndGoesOnToTheLevelOrTheNextBox()
	{
		Play.Level(10);
		WinAndGoOn(4);
		// Rate opens the market link, stores 2 in "Rate It Status" and still goes on to level 11.
		// After the last level of box 1, Rate Later goes to the menu and moves to the next box.
		Play.Run("tap Rate");
		Assert.True(Play.Printed("open " + Variables.marketLink));
		Assert.Equal(11, Application.loadedLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("Rate It Status", 0));
		Play.Start(15, 2);
		Play.BuyAll();
		Play.Run("tap Start Button", "tap Box 1", "tap 15");
		WinAndGoOn(4);
		Play.Run("tap Rate Later");
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(BoxColliderScript.moveToNextBox);
	}

	[Fact]
	public void TheLastActEndsWithTheNewspaper()
	{
		Play.Level(45);
		Play.Feed(1);
		// The last level needs a green ball between two normal feeds. Next Level then stays on
		// scene 45 and shows the newspaper at full scale.
		FeedGreen();
		Play.Feed(1);
		Play.Run("wait 4", "tap Next Level", "wait 3");
		Assert.Equal(45, Application.loadedLevel);
		Assert.Equal(new Vector3(9.1f, 6.1f, 0.01f), GameObject.Find("News Paper").transform.localScale);
	}

	[Fact]
	public void ActThreeEatsOnlyTheAskedColourAndStompsAtAWrongOne()
	{
		Play.Level(31);
		// A green ball when red is asked is not counted: the count stays "X 3", one stomp is
		// counted, and the ball is knocked up at 2 or more. The fish then eats it before the right
		// colour is fed.
		FeedGreen();
		Assert.Equal("X 3", Play.Text("Food Count"));
		Assert.Equal(1, AchievementsScript.numOfTimesAlienStomped);
		Assert.True(GameObject.Find("Food").rigidbody.velocity.y >= 2);
		Play.Run("contact Fish Mouth Food");
		Play.Feed(1);
		Assert.Equal("X 2", Play.Text("Food Count"));
		// One correct feed brings the count to "X 2" and the generation index to 1. Two seconds
		// later green is asked next.
		Assert.Equal(1, Play.Get<GameUIController>("GUI Camera").foodGenerationIndex);
		Play.Run("wait 2");
		Assert.Equal("Green", Play.Get<PackedSprite>("Feed Symbol").playing);
	}

	[Fact]
	public void CountersPostTheirAchievementOnceAtTheThresholdAndKeepIt()
	{
		Play.Level(1);
		// Starting at 49, one landed ball reaches 50 and posts achievement 9. It shows "Feeder
		// Award", unlocks it on OpenFeint, sets index 9 in the GameCenter array, and shows then
		// hides the info panel.
		PlayerPrefs.SetInt("Number Of Balls Landed", 49);
		Play.Run("wait 3", "tap Home", "tap Restart", "wait 3");
		Play.Feed(1);
		Assert.True(Play.Posted(9));
		Assert.Equal("Feeder Award", Play.Text("Achievement Text"));
		Assert.True(Play.Printed("OpenFeint unlock achievement 1236792"));
		Assert.True(PlayerPrefsX.GetBoolArray("Achievements GameCenter", false, 40)[9]);
		Assert.Equal(UIPanelManager.SHOW_MODE.BringInForward, Play.Get<UIPanel>("Achievement Info").lastMode);
		Play.Run("wait 1");
		Assert.Equal(UIPanelManager.SHOW_MODE.BringInBack, Play.Get<UIPanel>("Achievement Info").lastMode);
		// Posting the same achievement a second time returns false, and the restart has made the
		// play count 2.
		Assert.False(GameUIController.achievementScript.PostAchievement(9));
		Assert.Equal(2, AchievementsScript.numberOfTimesLevelPlayed);
	}

	[Fact]
	public void AnActsStarAwardCountsOnlyThatActsStars()
	{
		Play.Level(30);
		// Three stars are saved for another act's level before level 30 is played for its four
		// stars.
		Game.starsCollected[0] = 3;
		Play.Food();
		Play.Run("contact Star 1 Food", "contact Star 2 Food", "contact Star 3 Food", "contact Star 4 Food");
		Play.Feed(3);
		Assert.True(Play.Posted(4));
	}

	[Fact]
	public void FastFeedingAwardsDependOnTheQuarterAndTheLevel()
	{
		Play.Level(1);
		// After 26 seconds, four quick feeds give no fast award on level 1 but give award 15 on
		// level 3.
		Play.Run("tap Food Generator", "wait 26");
		Play.Feed(4);
		Play.Run("wait 4");
		Assert.False(Play.Posted(14) || Play.Posted(15));
		Play.Level(3);
		Play.Run("tap Food Generator", "wait 26");
		Play.Feed(4);
		Play.Run("wait 4");
		Assert.True(Play.Posted(15));
	}

	[Fact]
	public void AnActTwoLevelWonWithoutBreakingFoodGivesTheHoudiniAward()
	{
		// Level 16 is titled "Act 2  -  1" with 80 seconds of play time. Winning it with no broken
		// ball posts award 32.
		Play.Level(16);
		Play.Run("wait 1");
		Assert.Equal("Act 2  -  1", Play.Text("Level Text"));
		Assert.Equal(80, Game.gamePlayTime);
		Play.Feed(3);
		Play.Run("wait 1");
		Assert.True(Play.Posted(32));
	}
}
