/*
 * Loads single levels with Play.Level and checks each obstacle by sending scripted contacts,
 * leaves and taps between named objects and the ball that Play.Food spawns. Some tests call
 * Engine.Contact directly and place the ball by hand first. Results are read from the ball's
 * rigidbody, colour and sprite, from the obstacles' transforms, and from static counters that the
 * achievement code counts.
 */
using UnityEngine;
using Xunit;

public class ObstacleTests
{
	[Fact]
	public void ABubbleCarriesAFreeBallUpUntilTappedAndComesBack()
	{
		Play.Level(1);
		PlayingObject food = Play.Food();
		Vector3 start = GameObject.Find("Bubble").transform.position;
		// A caught ball is held kinematic at mass 2 while the bubble rises. A tap frees it, counts
		// one squish, and sends the bubble back to its start within a second.
		Play.Run("contact Bubble Food");
		Assert.True(food.rigidbody.isKinematic);
		Assert.Equal(2, food.rigidbody.mass);
		Assert.True(GameObject.Find("Bubble").transform.position.y > start.y);
		Play.Run("tap Bubble Collider");
		Assert.False(food.rigidbody.isKinematic);
		Assert.Equal(1, BubbleScript.numOfTimesBubbleSquished);
		Play.Run("wait 1");
		Assert.Equal(start, GameObject.Find("Bubble").transform.position);
		// A ball held when the bubble reaches the top marker returns to mass 1, the same as a
		// tapped release.
		Play.Run("contact Bubble Food", "contact Bubble Top FTop");
		Assert.Equal(1, food.rigidbody.mass);
	}

	[Fact]
	public void BumpersAndBouncyFishSendABallBackAtSpeedFour()
	{
		Play.Level(1);
		PlayingObject food = Play.Food();
		// The ball is placed at (-3, -1, 0) before the bumper hit, and the bumper sends it
		// straight down at speed 4. The bouncy fish keeps speed 4 but picks its own direction, and
		// it also plays its panel.
		food.transform.position = new Vector3(-3, -1, 0);
		Engine.Contact(GameObject.Find("Bumper"), food.gameObject, true);
		Assert.Equal(new Vector3(0, -4, 0), food.rigidbody.velocity);
		Engine.Contact(GameObject.Find("Bouncy Fish"), food.gameObject, true);
		Assert.Equal(4, food.rigidbody.velocity.magnitude, 3);
		Assert.Equal(UIPanelManager.SHOW_MODE.BringInForward, Play.Get<UIPanel>("Bouncy Fish").lastMode);
	}

	[Fact]
	public void ElectricFieldsSparkOnAndOffAndBreakBallsWhileSparking()
	{
		Play.Level(1);
		// Two balls are spawned so that the assertions can tell one broken ball from none.
		Play.Food();
		Play.Food();
		Assert.True(Host.Find("Electric Field/Spark 1").active);
		// While spark 1 is showing, a contact breaks one ball, sets isBallBroken and counts one
		// attack. The spark is then gone, and a second contact leaves the last ball alone.
		Play.Run("contact Electric Field Food");
		Assert.Single(GameObject.FindGameObjectsWithTag("Ball"));
		Assert.True(PlayingObject.isBallBroken);
		Assert.Equal(1, AchievementsScript.numOfTimesElectricFieldAttacked);
		Assert.Empty(Host.FindAll("Electric Field/Spark 1"));
		Play.Run("contact Electric Field Food");
		Assert.Single(GameObject.FindGameObjectsWithTag("Ball"));
	}

	[Fact]
	public void AFanPushesABallInsideIt()
	{
		Play.Level(1);
		PlayingObject food = Play.Food();
		// The ball is made kinematic while it is moved, and then its velocity is zeroed, so it
		// starts inside the fan at rest.
		food.rigidbody.isKinematic = true;
		food.transform.position = new Vector3(-1, -1.5f, 0);
		food.rigidbody.isKinematic = false;
		food.rigidbody.velocity = Vector3.zero;
		Play.Run("contact Fan Food");
		float speed = food.rigidbody.velocity.y;
		Assert.True(speed > 0);
		Assert.Equal(0, food.rigidbody.velocity.x, 3);
		// The fan pushes only straight up while the ball is inside. After the ball leaves its
		// vertical speed stays unchanged, so no further push is applied.
		Play.Run("leave Fan Food");
		Assert.Equal(speed, food.rigidbody.velocity.y);
	}

	[Fact]
	public void FoodChangersTurnAsAPairAndCarryTheirColourToTheExit()
	{
		Play.Level(1);
		// Tapping one changer turns both to 90 degrees.
		Play.Run("tap Food Changer 1");
		Assert.Equal(90, GameObject.Find("Food Changer 1").transform.eulerAngles.z, 1);
		Assert.Equal(90, GameObject.Find("Food Changer 2").transform.eulerAngles.z, 1);
		PlayingObject food = Play.Food();
		food.rigidbody.velocity = Vector3.zero;
		// A ball reaching collider 1 is carried to collider 2, then released: its target is
		// cleared and physics is back on.
		Play.Run("contact Collider 1 Food", "wait 2");
		Assert.Null(food.targetTransform);
		Assert.False(food.rigidbody.isKinematic);
		Assert.Equal(GameObject.Find("Collider 2").transform.position, food.transform.position);
		// A yellow ball at the origin is not moved by the same contact.
		food.ballColor = Game.ObjectColor.Yellow;
		food.transform.position = Vector3.zero;
		Play.Run("contact Collider 1 Food");
		Assert.Equal(0, food.transform.position.x);
	}

	[Fact]
	public void ColourPointsRecolourHeldBallsAndGatesOpenForTheirColour()
	{
		Play.Level(1);
		PlayingObject food = Play.Food();
		// An uncoloured ball turns red at the colour point, and the red ball finds gate 1 solid. A
		// ball held in a bubble instead becomes green and plays its "Green" sprite, and then the
		// gate lets it through.
		Play.Run("contact Color Point Food");
		Assert.Equal(Game.ObjectColor.Red, food.ballColor);
		Play.Run("contact Entry Gate Food");
		Assert.False(Play.Get<BoxCollider>("Gate 1").isTrigger);
		Play.Run("contact Bubble Food", "contact Color Point Food");
		Assert.Equal(Game.ObjectColor.Green, food.ballColor);
		Assert.Equal("Green", food.mySprite.playing);
		Play.Run("tap Bubble Collider", "contact Entry Gate Food");
		Assert.True(Play.Get<BoxCollider>("Gate 1").isTrigger);
	}

	[Fact]
	public void TheEatingFishSwimsTurnsAndEatsFreeBalls()
	{
		Play.Level(1);
		GameObject fish = GameObject.Find("Eating Fish");
		float x = fish.transform.position.x;
		// The fish first swims left. Touching the left marker turns it right, and its mouth
		// destroys a free ball and counts one eat.
		Play.Run("wait 1");
		Assert.True(fish.transform.position.x < x);
		Play.Run("contact Fish Mouth FLeft");
		x = fish.transform.position.x;
		Play.Run("wait 1");
		Assert.True(fish.transform.position.x > x);
		Play.Food();
		Play.Run("contact Fish Mouth Food");
		Assert.Null(GameObject.Find("Food"));
		Assert.Equal(1, AchievementsScript.numOfTimesEatinFishEat);
	}

	[Fact]
	public void EyesBlinkAndTheGoldfishGivesAnAwardForALongTouch()
	{
		Play.Level(1);
		Play.Run("wait 1");
		Assert.Equal("0", Play.Get<PackedSprite>("Eye").playing);
		Play.Food();
		// Holding a ball against the small goldfish for 11 seconds posts achievement 30 once the
		// contact ends.
		Play.Run("contact GoldFish Small Food", "wait 11", "leave GoldFish Small Food");
		Assert.True(Play.Posted(30));
	}

	[Fact]
	public void FingersSendDownUpAndCancelToWhatTheyTouch()
	{
		Play.Level(1);
		// A tap plays the generator's "0" animation, and a drag away from it plays "1".
		Play.Run("tap Food Generator");
		Assert.Equal("0", Play.Get<PackedSprite>("Food Generator").playing);
		Play.Run("drag Food Generator 0 2");
		Assert.Equal("1", Play.Get<PackedSprite>("Food Generator").playing);
	}

	[Fact]
	public void TheUnlockOfferAsksBillingWhichAnswersUnpaid()
	{
		Play.Level(15);
		// Winning level 15 and going on offers the unlock screen, because the next box has not
		// been bought. Buy gets an unpaid answer and leaves box 2 locked.
		Play.Feed(4);
		Play.Run("wait 4", "tap Next Level", "wait 2");
		Assert.NotNull(GameObject.Find("Unlock(Clone)"));
		Play.Run("tap Buy");
		Assert.True(Play.Printed("billing purchase " + Variables.unlockAllInAppIdentifier + ": unpaid"));
		Play.Run("wait 1");
		Assert.Equal(0, Game.isSecondBoxAvailable);
	}

	[Fact]
	public void ClosingTheUnlockOfferGoesToTheMenuScrolledToTheNextBox()
	{
		Play.Level(15);
		Play.Feed(4);
		// Closing the offer loads the menu with the camera on the box list. Two seconds later the
		// carousel has brought box 2 to the centre.
		Play.Run("wait 4", "tap Next Level", "wait 2", "tap Close", "wait 2");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(20, GameObject.Find("GUI Camera").transform.position.x);
		Play.Run("wait 2");
		Assert.Equal(20, GameObject.Find("Box 2").transform.position.x, 0);
	}

	[Fact]
	public void ActThreeShowsTheAskedColourUntilTheNextFood()
	{
		Play.Level(31);
		// At the start of level 31 a popup asks for red and is turned 180 degrees about y. The
		// next spawned ball removes it.
		Play.Run("wait 1");
		Assert.NotNull(GameObject.Find("Thinking Popup(Clone)"));
		Assert.Equal("Red", Play.Get<PackedSprite>("Feed Symbol").playing);
		Assert.Equal(180, GameObject.Find("Thinking Popup(Clone)").transform.eulerAngles.y, 1);
		Play.Food();
		Assert.Null(GameObject.Find("Thinking Popup(Clone)"));
	}
}
