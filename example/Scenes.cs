// The scenes, built in code with the names, tags, fields and prefabs that the scripts look up:
// 0 the menu, 1 to 45 the levels, 46 the intro. No art: objects are plain. Prefabs are kept as
// inactive objects.
using UnityEngine;

/// <summary>
/// Helpers first create bare objects and components. Menu, Intro and Level then use them to place
/// objects and fill the public fields and arrays the scripts read, so a renamed object or a skipped
/// field shows up only when a script uses it.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Only 0 and 46 are special. Every other index, including ones below 0 or above 46, falls
	/// through to Level, so all levels share a single layout.
	/// </summary>
	public static void Build(int level)
	{
		if (level == 0) Menu();
		else if (level == 46) Intro();
		else Level();
	}

	/// <summary>
	/// Offsets are added to the parent's world position only, ignoring its rotation and scale; with
	/// no parent they are world coordinates. The parent is set before the position because the
	/// parent setter keeps the world position the object already had, so assigning position
	/// afterwards lands it at origin plus offset. Example: Box 2 under the carousel at (20, -2),
	/// with x 4 and y 2, ends at (24, 0).
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x, float y, float z = 0)
	{
		GameObject g = new GameObject(name);
		Vector3 origin = parent ? parent.transform.position : Vector3.zero;
		if (parent) g.transform.parent = parent.transform;
		g.transform.position = origin + new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Templates start inactive, so Find, tag searches and the frame loop skip them and their
	/// scripts never wake. Engine.Clone, used by Instantiate, makes only the copy's root active;
	/// children that were inactive stay inactive.
	/// </summary>
	static GameObject Prefab(string name)
	{
		GameObject g = new GameObject(name);
		g.active = false;
		return g;
	}

	static T Add<T>(GameObject g) where T : Component, new() { return g.AddComponent<T>(); }

	/// <summary>
	/// Depth is always 1. Width and height are in world units, centred on the object's position.
	/// </summary>
	static BoxCollider Box(GameObject g, float width, float height, bool isTrigger)
	{
		BoxCollider box = Add<BoxCollider>(g);
		box.size = new Vector3(width, height, 1);
		box.isTrigger = isTrigger;
		return box;
	}

	/// <summary>
	/// A 0.5 by 0.5 trigger, so contacts with it send trigger messages rather than collisions.
	/// </summary>
	static GameObject Trigger(string name, GameObject parent, float x, float y)
	{
		GameObject g = Make(name, parent, x, y);
		Box(g, 0.5f, 0.5f, true);
		return g;
	}

	/// <summary>
	/// The method is stored by name, not bound. UIControl.Press looks it up on target through
	/// Invoke only when the control is pressed, so a wrong name goes unnoticed here. UIManager
	/// finds the control by hitting this solid 0.8 by 0.4 box and reading the UIControl on the same
	/// object.
	/// </summary>
	static T Control<T>(string name, GameObject parent, float x, float y, MonoBehaviour target, string method) where T : UIControl, new()
	{
		GameObject g = Make(name, parent, x, y);
		Box(g, 0.8f, 0.4f, false);
		T control = Add<T>(g);
		control.scriptWithMethodToInvoke = target;
		control.methodToInvoke = method;
		return control;
	}

	static UIButton Button(string name, GameObject parent, float x, float y, MonoBehaviour target, string method)
	{
		return Control<UIButton>(name, parent, x, y, target, method);
	}

	static UIStateToggleBtn Toggle(string name, GameObject parent, float x, float y, MonoBehaviour target, string method)
	{
		return Control<UIStateToggleBtn>(name, parent, x, y, target, method);
	}

	static TextMesh Text(string name, GameObject parent, float x, float y)
	{
		GameObject g = Make(name, parent, x, y);
		Add<Renderer>(g);
		return Add<TextMesh>(g);
	}

	/// <summary>
	/// Makes a new child at the parent's own position, or at the origin when parent is null, with
	/// one component of type T. It returns that component rather than the object.
	/// </summary>
	static T Part<T>(string name, GameObject parent) where T : Component, new() { return Add<T>(Make(name, parent, 0, 0)); }

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static AudioClip[] Clips(string name, int count)
	{
		AudioClip[] clips = new AudioClip[count];
		// Names are numbered from 1: Clips("fart", 2) gives "fart 1" and "fart 2". A count of 0
		// gives an empty array.
		for (int i = 0; i < count; i++) clips[i] = Clip(name + " " + (i + 1));
		return clips;
	}

	/// <summary>An audio source with the clip it plays, named for what it is.</summary>
	static AudioSource Sound(GameObject g, string clip)
	{
		AudioSource source = Add<AudioSource>(g);
		source.clip = Clip(clip);
		return source;
	}

	static GameObject Camera(string name, string tag)
	{
		// Cameras have no parent and sit at z -10, while the menu and intro backgrounds are at z
		// 10.
		GameObject g = Make(name, null, 0, 0, -10);
		g.tag = tag;
		Add<Camera>(g);
		return g;
	}

	static void Menu()
	{
		// MainCamera is the tag Camera.main looks up, so only this camera answers it; the GUI
		// camera below stays Untagged.
		GameObject mainCamera = Camera("Main Camera", "MainCamera");
		// The theme source must exist before startingMusic is assigned below, because that
		// assignment reads it back through mainCamera.audio.
		Sound(mainCamera, "menu theme");
		Add<CameraRotationScript>(mainCamera);
		GameObject guiCamera = Camera("GUI Camera", "Untagged");
		GameObject background = Make("BackGround", null, 0, 0, 10);
		Add<Renderer>(background);
		Add<UVScroller>(background);
		Sound(Make("Audio Bubble", null, 0, 0), "bubble");
		// The menu's UIManager gets no uiCameras, unlike the level scene's.
		UIManager uiManager = Part<UIManager>("UIManager", null);

		GameObject menu = Make("UIController", null, 0, 0);
		UIController ui = Add<UIController>(menu);
		ui.GUICamera = guiCamera;
		ui.uiManager = uiManager;
		ui.startingMusic = mainCamera.audio;
		// The menu's fader is a UIButton on its own object at the origin; the intro's fader is a
		// UIPanel.
		ui.fader = Part<UIButton>("Fader", null);
		ui.processingIcon = Make("Processing Icon", null, 0, 0);
		ui.buyButtonParticles = Make("Buy Particles", null, 0, 0);
		ui.boxRevolvingBackground = Make("Box Background", null, 20, 0);

		// Main menu, around x 0.
		ui.mainMenuPosition = Make("Main Menu Position", null, 0, 0).transform;
		ui.startBubble = Button("Start Button", null, 0, -1, ui, "StartButtonClicked").gameObject;
		Add<Animation>(ui.startBubble);
		// Panels here are empty objects at the origin, and their buttons are created unparented
		// beside them. Hiding a panel's object therefore leaves those buttons live.
		ui.optionsPanel = Part<UIPanel>("Options Panel", null);
		ui.optionsImage = Make("Options Image", null, -4, -3);
		Button("Settings", null, -4, -2, ui, "SettingsButtonClicked");
		ui.musicButton = Toggle("Music", null, -4, -1, ui, "MusicONOFFButtonClicked");
		ui.soundButton = Toggle("Sound", null, -4, 0, ui, "SoundONOFFButtonClicked");
		Button("Reset", null, -4, 1, ui, "ResetButtonClicked");
		ui.resetPanel = Part<UIPanel>("Reset Panel", null);
		Button("Reset Yes", null, -2, 2, ui, "ResetYesButtonClicked");
		Button("Reset No", null, -1, 2, ui, "ResetNoButtonClicked");
		ui.socialOptionsPanel = Part<UIPanel>("Social Panel", null);
		Button("Social", null, 4, -2, ui, "SocialOptionsButtonClicked");
		// Only this button and the leaderboard button are kept as objects; the other social
		// buttons are stored nowhere.
		ui.heyZapGameButton = Button("HeyZap", null, 4, -1, ui, "HeyZapButtonClicked").gameObject;
		Button("Facebook", null, 4, 0, ui, "FaceBookButtonClicked");
		Button("Twitter", null, 4, 1, ui, "TwitterButtonClicked");
		Button("Rate It", null, 4, 2, ui, "RateItButtonClicked");
		ui.openFeintButton = Button("Leaderboard", null, 2, -2, ui, "OpenFientButtonClicked").gameObject;
		Button("Credits", null, 0, -2, ui, "CreditsButtonClicked");

		// In-app screen; BoxBuyButtonClicked brings it in.
		GameObject inApp = Make("In App Screen", null, 0.825f, 10.8f);
		ui.inAppScreenPanel = Add<UIPanel>(inApp);
		// Children take offsets from the screen's point, so Unlock All lands at (0.825, 9.8) and
		// In App Close at (2.825, 9.8).
		Button("Unlock All", inApp, 0, -1, ui, "UnlockAllButtonClicked");
		Button("In App Close", inApp, 2, -1, ui, "DisableInappBackGround");

		// Box list, around x 20: the carousel holds the boxes.
		ui.listBoxPositionFullVersion = Make("Box List Position", null, 20, 0).transform;
		Button("Box List Home", null, 16, -3.5f, ui, "HomeButtonClicked");
		GameObject carousel = Make("Carousel", null, 20, -2);
		// A solid 14 by 1.5 strip centred at (20, -2), so it spans x 13 to 27. The boxes made
		// below sit at x 20, 24, 28 and 32, at y 0.
		Box(carousel, 14, 1.5f, false);
		Sound(carousel, "swipe");
		BoxColliderScript boxes = Add<BoxColliderScript>(carousel);
		boxes.guiCamera = guiCamera.camera;
		boxes.boxListCameraPosition = ui.listBoxPositionFullVersion;
		// Every array here is sized 4 to match the loop, and index i in each array belongs to the
		// same box.
		boxes.buttonsPosition = new Transform[4];
		boxes.boxesPanel = new UIPanel[4];
		ui.boxColliderScript = boxes;
		ui.boxButtons = new UIButton[4];
		ui.happyMeter = new UISlider[4];
		ui.boxesUnlockConditions = new TextMesh[4];
		ui.boxesText = new TextMesh[4];
		ui.boxesScoreText = new TextMesh[4];
		ui.locks = new GameObject[4];
		ui.boxesBuyButtons = new GameObject[4];
		ui.boxesInappImages = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			string box = "Box " + (i + 1);
			// Each box calls its own handler, Box1Clicked through Box4Clicked.
			ui.boxButtons[i] = Button(box, carousel, i * 4, 2, ui, "Box" + (i + 1) + "Clicked");
			// Control added a BoxCollider before anything else, so collider returns it and the
			// cast below holds. The 0.8 by 0.4 button box is then widened to 2 by 2.
			GameObject boxObject = ui.boxButtons[i].gameObject;
			((BoxCollider)boxObject.collider).size = new Vector3(2, 2, 1);
			boxes.buttonsPosition[i] = boxObject.transform;
			// The panel, slider and button share the box's object, so they share its position and
			// active state.
			boxes.boxesPanel[i] = Add<UIPanel>(boxObject);
			ui.happyMeter[i] = Add<UISlider>(boxObject);
			// The three texts sit 0.5 below the box centre and 0.5 and 0.8 above it.
			ui.boxesUnlockConditions[i] = Text(box + " Stars Needed", boxObject, 0, -0.5f);
			ui.boxesText[i] = Text(box + " Stars", boxObject, 0, 0.5f);
			ui.boxesScoreText[i] = Text(box + " Score", boxObject, 0, 0.8f);
			ui.locks[i] = Make(box + " Lock", boxObject, 0, 0);
			// The star is a child of the lock, so it follows the lock's active state.
			Make("Star", ui.locks[i], 0, 0);
			// The buy button is a child 2.5 above its box, so Box 1's buy button is at (20, 2.5).
			ui.boxesBuyButtons[i] = Button(box + " Buy", boxObject, 0, 2.5f, ui, "BoxBuyButtonClicked").gameObject;
			ui.boxesInappImages[i] = Make(box + " In App Image", boxObject, 0, 0);
		}
		ui.totalNumberOfStarsCollectedFullVersion = Text("Total Stars", null, 20, 3);

		// Level grid, around x 40.
		ui.levelBoxPosition = Make("Level Box Position", null, 40, 0).transform;
		ui.levelBackGroundPosition = Make("Level Background", null, 40, 0).transform;
		ui.boxFirstButtonPosition = Make("First Level Position", null, 43.2f, 2).transform;
		ui.actsTextSprite = Part<PackedSprite>("Act Text", null);
		ui.alienInfoSprite = Part<PackedSprite>("Alien Info", null);
		ui.actTextPanel = Part<UIPanel>("Act Text Panel", null);
		ui.boxesStarCollectedText = Text("Box Stars", null, 40, 3);
		Button("Box Back", null, 40, -3, ui, "BoxBackClicked");
		GameObject levelButton = Prefab("Level Button");
		Box(levelButton, 1, 1, false);
		Add<UIButton>(levelButton);
		Add<UIPanel>(levelButton);
		Add<LevelButtonMovement>(levelButton);
		Add<Renderer>(levelButton);
		Add<TextMesh>(levelButton);
		// Adds five children, StarsCollected 0 to 4, all 0.4 below the button.
		// LevelButtonMovement.HideLevelsStars finds each one by exactly this name, so renaming or
		// dropping one breaks that loop.
		for (int i = 0; i <= 4; i++) Make("StarsCollected " + i, levelButton, 0, -0.4f);
		ui.levelButtonPrefab = levelButton;

		// Credits, around x -30.
		ui.creditScreenPosition = Make("Credits Position", null, -30, 0).transform;
		Button("Credits Home", null, -25, -3, ui, "HomeButtonClicked");
		// Kept as a template like the level button; its text child stays inactive with it until it
		// is copied.
		GameObject credits = Prefab("Credits");
		Box(credits, 6, 6, false);
		CreditScreen creditScreen = Add<CreditScreen>(credits);
		creditScreen.guiCamera = guiCamera.camera;
		creditScreen.uiPanel = Add<UIPanel>(credits);
		creditScreen.blackTexts = new TextMesh[] { Text("Credits Text", credits, 0, 0) };
		ui.creditScreenObject = credits;
	}

	static void Intro()
	{
		// The intro builds no UIManager, so nothing in it turns touches into control presses.
		Add<CameraRotationScript>(Camera("Main Camera", "MainCamera"));
		GameObject background = Make("BackGround", null, 0, 0, 10);
		Box(background, 10, 7, false);
		Add<Renderer>(background);
		Add<BackGroundScroller>(background).fader = Part<UIPanel>("Fader", null);
	}

	static void Level()
	{
		GameObject mainCamera = Camera("Main Camera", "MainCamera");
		Add<UIPanel>(mainCamera);
		UIManager uiManager = Part<UIManager>("UIManager", null);
		// Two entries: the first holds the main camera, the second has no camera.
		uiManager.uiCameras = new UIManager.CameraSettings[] { new UIManager.CameraSettings { camera = mainCamera.camera }, new UIManager.CameraSettings() };
		Part<FingerManager>("FingerManager", null);
		// This exact name is what Instructions.HideInstructions finds and deactivates.
		Make("Instructions", null, 0, 0);
		Sound(Make("Audio Fan", null, 0, 0), "fan");
		Sound(Make("AudioBubble", null, 0, 0), "bubble");
		Make("News Paper", null, 0, -6);

		// The tank: frame, corners and the water that takes pushes.
		Add<FTopScript>(Wall("FTop", 0, 3.5f, 9, 0.5f));
		Wall("FBottom", 0, -3.5f, 9, 0.5f);
		Wall("FLeft", -4.5f, 0, 0.5f, 7);
		Wall("FRight", 4.5f, 0, 0.5f, 7);
		Make("Left Corner", null, -4, -3);
		Make("Right Corner", null, 4, -3);
		foreach (string side in new string[] { "BubblesLeft", "BubblesRight" })
		{
			// The name picks the side: x -3.5 for the left emitter, 3.5 for the right.
			GameObject bubbles = Make(side, null, side == "BubblesLeft" ? -3.5f : 3.5f, -3);
			Add<Renderer>(bubbles);
			Add<ParticleEmitter>(bubbles);
		}
		// A solid 8 by 5 box at z 1, centred 0.5 up, so it covers x -4 to 4 and y -2 to 3, inside
		// the frame.
		GameObject water = Make("Water", null, 0, 0.5f, 1);
		Box(water, 8, 5, false);
		CoverScript cover = Add<CoverScript>(water);
		// Sound returns the AudioSource it adds, so belowWaterAudio is the ripple source itself.
		cover.belowWaterAudio = Sound(water, "ripple");
		// Both push positions are the same point, (0, 2.8).
		cover.leftButtonPos = Make("Left Push", null, 0, 2.8f).transform;
		cover.rightButtonPos = Make("Right Push", null, 0, 2.8f).transform;
		// The ripple template is an empty inactive object.
		cover.pushButtonPrefab = Prefab("Ripple");

		// The food and its generator.
		GameObject food = Prefab("Food");
		// Food has a solid box. Meeting another solid collider sends collisions, and meeting a
		// trigger sends trigger messages.
		food.tag = "Ball";
		Box(food, 0.4f, 0.4f, false);
		Add<Rigidbody>(food);
		Add<BallCollider>(food);
		// A ball's sprite plays its colour, red until a colour point changes it.
		PackedSprite foodSprite = Add<PackedSprite>(food);
		// ToString gives the enum member's name, so the animation name is "Red".
		foodSprite.PlayAnim(Game.ObjectColor.Red.ToString());
		Add<PlayingObject>(food).mySprite = foodSprite;
		// The generator at (0, -3) is its own parentTransform, and its sprite is separate from the
		// food's.
		GameObject generatorObject = Make("Food Generator", null, 0, -3);
		Box(generatorObject, 1, 0.8f, false);
		Sound(generatorObject, "food");
		FoodGenerator generator = Add<FoodGenerator>(generatorObject);
		generator.foodPrefab = food;
		generator.parentTransform = generatorObject.transform;
		generator.mySprite = Add<PackedSprite>(generatorObject);

		// The creature: its trigger under a parent tagged "Alien".
		GameObject alien = Make("Alien", null, 3, -2);
		alien.tag = "Alien";
		// The bucket trigger sits at (3, -1.7), 0.3 above the alien's origin.
		GameObject bucketObject = Trigger("BucketCollider", alien, 0, 0.3f);
		AudioSource bucketAudio = Sound(bucketObject, "grab");
		Bucket bucket = Add<Bucket>(bucketObject);
		// The grab sound is the very clip on the bucket's own source; the other sounds are loose
		// clips with no source.
		bucket.foodGrabingSound = bucketAudio.clip;
		bucket.foodEatingSound = Clip("eat");
		bucket.stompSound = Clip("stomp");
		bucket.fartSounds = Clips("fart", 2);
		bucket.angrySounds = Clips("angry", 2);
		bucket.happySounds = Clips("happy", 2);
		bucket.feedMeSounds = Clips("feed me", 2);
		bucket.headSprite = Part<PackedSprite>("Head", alien);
		bucket.headBack = Make("Head Back", alien, 0, 0);
		bucket.mouthSprite = Part<PackedSprite>("Mouth", alien);
		bucket.eyeSprite = Part<PackedSprite>("Eye", alien);
		bucket.legSprite = Part<PackedSprite>("Leg", alien);
		bucket.fartParticleEmmiter = Part<ParticleEmitter>("Fart", alien);
		// The eye script goes on the eye sprite's own object and points back at that sprite.
		Add<AlienEyeScript>(bucket.eyeSprite.gameObject).eye = bucket.eyeSprite;

		GameObject achievements = Make("Achievement Info", null, 0, 5);
		AchievementsScript achievementsScript = Add<AchievementsScript>(achievements);
		achievementsScript.achievementPanel = Add<UIPanel>(achievements);
		achievementsScript.achievementText = Text("Achievement Text", achievements, 0, 0);
		Sound(achievements, "award");
		// Four star triggers at x = -3 + 1.2 i, which gives -1.8, -0.6, 0.6 and 1.8, all at y 2.
		for (int i = 1; i <= 4; i++) Add<StarPointsScript>(Trigger("Star " + i, null, -3 + i * 1.2f, 2));

		// The obstacles are built before the game manager is added, so they already exist when it
		// is.
		Obstacles();

		GameManager gameManager = Add<GameManager>(Make("Game Manager", null, 0, 0));
		// Gui returns an inactive template, and the manager holds that template, not a live GUI.
		gameManager.gameGUIBOX = Gui();
		// The colour names are spelled like the Game.ObjectColor members used elsewhere in this
		// builder.
		gameManager.carvingSequence = new string[] { "Red", "Green", "Red" };
		gameManager.generationSequence = new string[] { "Red", "Red", "Red" };
	}

	/// <summary>
	/// A solid box with no parent, centred at world (x, y).
	/// </summary>
	static GameObject Wall(string name, float x, float y, float width, float height)
	{
		GameObject wall = Make(name, null, x, y);
		Box(wall, width, height, false);
		return wall;
	}

	/// <summary>One of each obstacle.</summary>
	static void Obstacles()
	{
		// Left of the food changers, so the rising bubble stays clear of them.
		GameObject bubbleObject = Trigger("Bubble", null, -3.7f, -1.5f);
		// The tag and this trigger mark the bubble. Its two child triggers, one at its centre and
		// one 0.3 above, both point back to the same BubbleScript.
		bubbleObject.tag = "Bubble";
		Sound(bubbleObject, "bubble");
		BubbleScript bubble = Add<BubbleScript>(bubbleObject);
		bubble.mySprite = Add<PackedSprite>(bubbleObject);
		bubble.myTransform = bubbleObject.transform;
		// The pop sound sits on its own child object, separate from the bubble's own source.
		bubble.ballTapped = Sound(Make("Bubble Pop", bubbleObject, 0, 0), "pop");
		Add<CameraCollider>(Trigger("Bubble Top", bubbleObject, 0, 0.3f)).bubbleScript = bubble;
		Add<BubbleColliderScript>(Trigger("Bubble Collider", bubbleObject, 0, 0)).bubble = bubble;

		// The bumper and the bouncy fish mirror each other at x -3 and 3. Each is a solid 0.5
		// square with a UIPanel on the same object.
		GameObject bumper = Wall("Bumper", -3, 0, 0.5f, 0.5f);
		bumper.tag = "Bumper";
		Sound(bumper, "bump");
		Add<Bumper>(bumper).myPanel = Add<UIPanel>(bumper);
		GameObject bouncyFish = Wall("Bouncy Fish", 3, 0, 0.5f, 0.5f);
		bouncyFish.tag = "Fish";
		Sound(bouncyFish, "bounce");
		Add<BouncyFish>(bouncyFish).myPanel = Add<UIPanel>(bouncyFish);

		GameObject field = Trigger("Electric Field", null, 2, -1);
		Sound(field, "zap");
		ElectricField electricField = Add<ElectricField>(field);
		// Both spark points start at the field's centre, (2, -1).
		electricField.spark1 = Make("Spark 1", field, 0, 0).transform;
		electricField.spark2 = Make("Spark 2", field, 0, 0).transform;

		GameObject fanBody = Make("Fan Body", null, -1, -2);
		// The fan's trigger is a child 0.5 above its body, at (-1, -1.5), and Fan.parent points to
		// the body object.
		GameObject fanObject = Trigger("Fan", fanBody, 0, 0.5f);
		fanObject.tag = "Fan";
		Add<Fan>(fanObject).parent = fanBody;

		// The two detectors are triggers, so the Contact call below sends OnTriggerEnter to both,
		// each with the other's collider. If Build is run by Engine.LoadScene, those messages
		// arrive before LoadScene wakes the scripts, so the handlers run ahead of Awake and Start.
		// FindChild searches only the body's direct children, which is where FoodChanger puts each
		// detector.
		FoodChanger("Food Changer 1", -3, 1.5f, Game.ObjectColor.Red);
		FoodChanger("Food Changer 2", -2, 1.5f, Game.ObjectColor.Green);
		// The two detectors overlap, so the engine reports their contact as the level starts.
		Engine.Contact(GameObject.Find("Food Changer 1").transform.FindChild("FoodChangerDetector").gameObject,
			GameObject.Find("Food Changer 2").transform.FindChild("FoodChangerDetector").gameObject, true);

		GameObject colorPoint = Trigger("Color Point", null, -1, 0);
		Sound(colorPoint, "colour");
		Add<ColorChangePoint>(colorPoint).changedColor = Game.ObjectColor.Green;
		EntryPoint entry = Add<EntryPoint>(Trigger("Entry Gate", null, 1, 0));
		entry.entryColor = Game.ObjectColor.Green;
		// The gate is a separate solid bar at (1, 0.5), just above the entry trigger at (1, 0);
		// its collider is fetched back from the new wall.
		entry.gateCollider = Wall("Gate 1", 1, 0.5f, 0.5f, 0.2f).GetComponent<BoxCollider>();

		GameObject fish = Make("Eating Fish", null, 0, 1);
		// The Rigidbody is on the fish body, while the mouth trigger, its script and its sprite
		// sit on a child 0.3 to the left.
		Add<Rigidbody>(fish);
		GameObject mouth = Trigger("Fish Mouth", fish, -0.3f, 0);
		AudioSource mouthAudio = Sound(mouth, "chew");
		EatingFish eatingFish = Add<EatingFish>(mouth);
		eatingFish.fishParticle = Make("Fish Particle", fish, 0, 0);
		eatingFish.mySprite = Add<PackedSprite>(mouth);
		eatingFish.burpSound = Clip("burp");
		// eatingSound is the mouth source's own clip; burpSound has no source.
		eatingFish.eatingSound = mouthAudio.clip;

		Trigger("GoldFish Small", null, 1, -2);
		// Add returns the DestructiveBar, and its gameObject is the wall, which gets the D Bar
		// tag.
		Add<DestructiveBar>(Wall("D Bar", 0, -1, 1, 0.2f)).gameObject.tag = "D Bar";
		Add<Stone>(Wall("Stone", 1, 2.5f, 0.5f, 0.5f));
		Part<WLTime>("WLTime", null);
	}

	/// <summary>
	/// Builds one changer at z 0.2: two mouths 0.3 to either side, an entry trigger 0.4 below whose
	/// exitPoint is the trigger 0.4 above, and a detector 0.5 to the right. The detector's name
	/// must stay FoodChangerDetector for the lookup in Obstacles.
	/// </summary>
	static void FoodChanger(string name, float x, float y, Game.ObjectColor entryColor)
	{
		GameObject body = Make(name, null, x, y, 0.2f);
		body.tag = "Food Changer";
		Box(body, 0.6f, 0.6f, false);
		Sound(body, "turn");
		FoodChangerScript changer = Add<FoodChangerScript>(body);
		changer.mouth1 = Make("Mouth 1", body, -0.3f, 0);
		changer.mouth2 = Make("Mouth 2", body, 0.3f, 0);
		changer.collider1 = Trigger("Collider 1", body, 0, -0.4f);
		changer.collider2 = Trigger("Collider 2", body, 0, 0.4f);
		FoodChangerMovementPoint entry = Add<FoodChangerMovementPoint>(changer.collider1);
		entry.foodChangerScript = changer;
		entry.entryColor = entryColor;
		entry.exitPoint = changer.collider2.transform;
		Add<FoodChangerDetector>(Trigger("FoodChangerDetector", body, 0.5f, 0)).myFoodChangerScript = changer;
	}

	/// <summary>The GUI prefab that GameManager instantiates, with its panels, buttons, clock and popups.</summary>
	static GameObject Gui()
	{
		// Everything below is parented to this inactive root, so the GUI stays out of the frame
		// loop until it is copied. Engine.Clone makes only the copy's root active, so popups that
		// are inactive here stay hidden in the copy. Fields that point into this tree are remapped
		// to the copy's objects, while boxPrefab and foodCarvingPrefab live outside it and keep
		// pointing at the originals.
		GameObject gui = Prefab("gameGUIBOX");
		Add<Camera>(gui);
		GameUIController ui = Add<GameUIController>(gui);
		ui.boxPrefab = Prefab("Box");
		ui.nextLevelAudio = Sound(Make("Next Level Audio", gui, 0, 0), "level clear");
		ui.gameOverAudio = Sound(Make("Game Over Audio", gui, 0, 0), "game over");
		ui.themeSong = Sound(Make("Theme Song", gui, 0, 0), "theme");
		ui.fader = Part<UIButton>("Fader", gui);
		ui.starPointsObject = Make("Star Points", gui, 0, 4);
		ui.homeButton = Button("Home", gui, -3, 3, ui, "HomeButtonClicked").gameObject;
		ui.musicButton = Toggle("Music", gui, -2, 3, ui, "MusicONOFFButtonClicked");
		ui.soundButton = Toggle("Sound", gui, -1, 3, ui, "SoundONOFFButtonClicked");
		ui.remainingFoodCount = Text("Food Count", gui, 0, 3);
		ui.levelNotificationText = Text("Level Text", gui, 0, 2);
		ui.achievementText = Text("GUI Achievement Text", gui, 0, 2.5f);
		ui.feedSymbolSprite = Part<PackedSprite>("Feed Symbol", gui);

		GameObject clockObject = Make("Clock", gui, 3, 3);
		ui.clockPanel = Add<UIPanel>(clockObject);
		ui.clock = Add<Clock>(clockObject);
		ui.clock.needle = Make("Needle", clockObject, 0, 0).transform;
		ui.clock.clockSounds = Clips("tick", 2);
		ui.clock.notificationSounds = Clips("quarter", 3);
		// The clock's source starts with the first tick clip, "tick 1".
		Add<AudioSource>(clockObject).clip = ui.clock.clockSounds[0];

		// The popups are hidden until their panel is activated.
		GameObject pause = Make("Pause Panel", gui, 0, 0);
		// The pause buttons are children of this panel, so deactivating the panel's object hides
		// them too, unlike the menu's panels.
		pause.active = false;
		ui.pauseScreenPanel = Add<UIPanel>(pause);
		Button("Continue", pause, 0, 1.5f, ui, "ContinueButtonClicked");
		Button("Restart", pause, 0, 0.5f, ui, "RestartButtonClicked");
		Button("Level Select", pause, 0, -0.5f, ui, "LevelSelectButtonClicked");
		Button("Main Menu", pause, 0, -1.5f, ui, "MainMenuButtonClicked");

		GameObject nextLevel = Make("Next Level Popup", gui, 5, 0);
		nextLevel.active = false;
		ui.nextLevelGameObject = nextLevel;
		ui.nextLevelPanel = Add<UIPanel>(nextLevel);
		// One component fills two places: the controller's nextLevelPopup and the local popup.
		NextLevelPopup popup = ui.nextLevelPopup = Add<NextLevelPopup>(nextLevel);
		popup.starsText = Text("Popup Stars", nextLevel, 0, 1);
		popup.timeText = Text("Popup Time", nextLevel, 0, 0.5f);
		popup.scoreText = Text("Popup Score", nextLevel, 0, 0);
		Button("Next Level", nextLevel, 0, -1, ui, "NextLevelPopupClicked");

		GameObject gameOver = Make("Game Over Popup", gui, -5, 0);
		gameOver.active = false;
		ui.gameOverPanel = Add<UIPanel>(gameOver);
		// Retry reuses the same RestartButtonClicked handler as the pause screen.
		Button("Retry", gameOver, 0, -1, ui, "RestartButtonClicked");
		Button("Over Menu", gameOver, 0, -2, ui, "MainMenuButtonClicked");

		GameObject rateIt = Make("Rate It", gui, 0, 0);
		rateIt.active = false;
		RateItScript rateItScript = Add<RateItScript>(rateIt);
		// These buttons call RateItScript, not the controller.
		Button("Rate", rateIt, -1.5f, -3.5f, rateItScript, "RateClicked");
		Button("Rate Later", rateIt, 1.5f, -3.5f, rateItScript, "LaterClicked");
		// rateItPrefab is a child of the GUI, not a separate template, so it is copied along with
		// the GUI.
		ui.rateItPrefab = rateIt;

		GameObject unlock = Make("Unlock", gui, 0, 0);
		unlock.active = false;
		UnlockScript unlockScript = Add<UnlockScript>(unlock);
		unlockScript.texts = new TextMesh[] { Text("Unlock Text", unlock, 0, -2.5f) };
		unlockScript.processingIcon = Make("Unlock Processing", unlock, 0, 0);
		// Buy is index 0 and Close is index 1.
		unlockScript.buttons = new UIButton[] { Button("Buy", unlock, -1.5f, -3.5f, unlockScript, "BuyClicked"), Button("Close", unlock, 1.5f, -3.5f, unlockScript, "CloseClicked") };
		ui.unlockAllPrepab = unlock;

		// Unlike the popups above, this one is a standalone template outside the GUI tree,
		// carrying its own tag.
		GameObject thinking = Prefab("Thinking Popup");
		thinking.tag = "Thinking Popup";
		Add<ThinkingPopup>(thinking);
		ui.foodCarvingPrefab = thinking;
		return gui;
	}
}
