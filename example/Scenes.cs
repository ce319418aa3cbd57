/*
 * Register gives the engine one builder per scene name, and each builder creates GameObjects with
 * Make, adds the game's components and fills the fields those components read. Objects that
 * scripts copy at run time, such as lane sets, drops, effects and instructions, go through Prefab
 * so they stay out of the running scene and only serve as originals for Instantiate. Pieces shown
 * later are switched off with Inactive and tweens are stopped with Stopped, so nothing appears or
 * plays until a script turns it on. The heights in laneY are shared by the lanes, the lane sets
 * and their kangkungs and hazards, so these line up.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds in code the three scenes that the scripts load by name, with only the objects and fields
/// that the scripts use, as a loaded scene would hold them. All art and sound is blank.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Bottom, middle and top lane heights; index 0 is the bottom, which is why GameScene makes
	/// lanes[0] the bottomPos and lanes[2] the topPos.
	/// </summary>
	static readonly float[] laneY = { -3, 0, 3 };

	/// <summary>
	/// Must run before Engine.Start, because loading a scene looks its name up in the engine's
	/// dictionary, and a name not registered here throws there.
	/// </summary>
	public static void Register () {
		// Program starts this scene by name, so its builder is the first to run.
		Engine.RegisterScene("Loader", Loader);
		Engine.RegisterScene("TitleScene", TitleScene);
		Engine.RegisterScene("GameScene", GameScene);
	}

	static void Loader () {
		GameObject loader = Make("GameLoader", 0, 0);
		loader.AddComponent<GameLoader>();
		loader.AddComponent<FpsInitializer>();
	}

	static void TitleScene () {
		GameObject managerObject = Make("CharacterSelectorManager", 0, 0);
		var manager = managerObject.AddComponent<CharacterSelectorManager>();
		managerObject.AddComponent<AudioSource>();
		// The transition starts off, as a child of the manager.
		manager.transitionOut = Inactive(Make("TransitionOut", 0, 0, managerObject.transform));
		var picks = new List<Collider>();
		string[] names = { "Jib", "Anwar", "Lim", "Mat" };
		for (int i = 0; i < names.Length; i++) {
			// i from 0 to 3 places the four characters at x -6, -2, 2 and 6.
			GameObject character = Make(names[i], -6 + 4 * i, 0);
			// Each character gets a Collider, and the click command ignores a character whose
			// Collider is off; the array of them is handed to the manager below.
			picks.Add(character.AddComponent<Collider>());
			var selector = character.AddComponent<CharacterSelector>();
			// The lower-cased name must match a PlayableCharacter member ("Jib" gives jib),
			// otherwise Enum.Parse throws and the scene build stops.
			selector.character = (PlayableCharacter)System.Enum.Parse(typeof(PlayableCharacter), names[i].ToLower());
			selector.characterSelectorManager = manager;
		}
		manager.characterSelection = picks.ToArray();

		GameObject news = Make("News", 0, 0);
		var promo = Make("PromoButton", 0, 0).AddComponent<PromoButton>();
		// Opened leaves both news tweens at factor 1 and stopped, so in the NGUI stub they sit at
		// their end until something plays them.
		promo.newsTweenPosition = Opened(news.AddComponent<TweenPosition>());
		promo.newsTweenScale = Opened(news.AddComponent<TweenScale>());
		promo.dims = Make("Dims", 0, 0);
		promo.exitButton = Inactive(Make("ExitButton", 0, 0));

		// The button is given a fixed url string.
		Make("OpenUrlButton", 0, 0).AddComponent<OpenUrlButton>().url = "https://example.com/news";
		GameObject leaderboards = Make("LeaderboardsButton", 0, 0);
		leaderboards.AddComponent<LeaderboardsButton>();
		leaderboards.AddComponent<AudioSource>();
		Make("GameCenterInitializer", 0, 0).AddComponent<GameCenterInitializer>();
		Make("TitleScreenAdListener", 0, 0).AddComponent<TitleScreenAdListener>();
		Make("FlurryAdListener", 0, 0).AddComponent<FlurryAdListener>();
	}

	static void GameScene () {
		GameObject manager = Make("GameManager", 0, 0);
		manager.AddComponent<GameManager>();
		manager.AddComponent<EndGameManager>();
		manager.AddComponent<EndGameAdListener>();

		// The MainCamera tag is how Camera.main finds a camera in Unity, and the tap command
		// converts world points through Camera.main.
		GameObject cameraObject = Make("Main Camera", 0, 1, null, "MainCamera");
		// Make always sets z to 0, so the camera's depth is set afterwards, keeping the (0, 1)
		// height.
		cameraObject.transform.position = new Vector3(0, 1, -20);
		cameraObject.AddComponent<Camera>();
		// The boundary and the instructions point are children of the camera, so their positions
		// are relative to it.
		cameraObject.AddComponent<CameraZoom>().playerBoundary = Make("PlayerBoundary", 0, -2, cameraObject.transform).transform;
		Transform instructionsPoint = Make("InstructionsPoint", 0, 3, cameraObject.transform).transform;

		GameObject lanesObject = Make("Lanes", 0, 0);
		var lanesPosition = lanesObject.AddComponent<LanesPosition>();
		var lanes = new Transform[3];
		// Gives Lane0 at y -3, Lane1 at 0 and Lane2 at 3, all under the Lanes object.
		for (int i = 0; i < 3; i++) lanes[i] = Make("Lane" + i, 0, laneY[i], lanesObject.transform).transform;
		lanesPosition.newPos = new Vector3(40, 0, 0);
		lanesPosition.topAndBottomOffset = 4;
		lanesPosition.topPos = lanes[2];
		lanesPosition.bottomPos = lanes[0];

		GameObject enablerObject = Make("CharacterEnabler", 0, 0);
		var enabler = enablerObject.AddComponent<CharacterEnabler>();
		// All four heroes are built and left inactive by Rig, and all four share the same lanes
		// array.
		enabler.jib = Rig("Jib", enablerObject.transform, lanes);
		enabler.anwar = Rig("Anwar", enablerObject.transform, lanes);
		enabler.lim = Rig("Lim", enablerObject.transform, lanes);
		enabler.mat = Rig("Mat", enablerObject.transform, lanes);

		var pool = Make("LanePool", 0, 0).AddComponent<LanePool>();
		// Hazard lanes per set: none for super easy, the top lane for easy, the middle for medium,
		// bottom and middle for hard, and middle and top for super hard.
		pool.superEasySet = new[] { Prefab(LaneSet("SuperEasySet", true, 0)).transform };
		pool.easySet = new[] { Prefab(LaneSet("EasySet", true, 2)).transform };
		pool.mediumSet = new[] { Prefab(LaneSet("MediumSet", true, 1)).transform };
		pool.hardSet = new[] { Prefab(LaneSet("HardSet", true, 0, 1)).transform };
		pool.superHardSet = new[] { Prefab(LaneSet("SuperHardSet", true, 1, 2)).transform };
		// The empty set has neither kangkungs nor hazards.
		pool.emptySet = Prefab(LaneSet("EmptySet", false)).transform;
		GameObject endSet = LaneSet("EndSet", false);
		// A 12-high box at y 0 reaches from -6 to 6, so it covers all three lane heights.
		Box(Make("EndBlockade", 0, 0, endSet.transform, "EndBlockade"), 1, 12);
		pool.endSet = Prefab(endSet).transform;
		// This one is not a prefab: it is the set already in place when the scene starts, at x 30,
		// and its LandSpawner raises SpawnLand once it has moved 10 units from there.
		LaneSet("EmptySet", false).transform.position = new Vector3(30, 0, 0);

		GameObject dropperObject = Make("KangkungDropper", 40, 15);
		var dropper = dropperObject.AddComponent<KangkungDropper>();
		dropper.minRange = 35;
		dropper.maxRange = 45;
		// Tagged KangkungDrop; the same object is both the prefab and its own _model.
		GameObject drop = Prefab(Make("DroppingKangkung", 0, 0, null, "KangkungDrop"));
		var droppingKangkung = drop.AddComponent<DroppingKangkung>();
		droppingKangkung._model = drop.transform;
		droppingKangkung.offset = new Vector2(1, 0.5f);
		droppingKangkung.kangkungChunksEffect = Effect("Chunks");
		drop.AddComponent<Rigidbody2D>();
		Box(drop, 1, 1);
		dropper.droppingKangkung = drop.transform;
		// The hazard prefab's root carries the Rigidbody2D, while its child tagged ExplosiveHazard
		// holds the collider and DroppingHazard; Instantiate copies the whole tree.
		GameObject hazard = Prefab(Make("DroppingHazard", 0, 0));
		hazard.AddComponent<Rigidbody2D>();
		GameObject explosive = Make("Hazard", 0, 0, hazard.transform, "ExplosiveHazard");
		explosive.AddComponent<DroppingHazard>().explosion = Explosion();
		Box(explosive, 1, 1);
		dropper.droppingHazard = hazard.transform;
		// The third argument decides the removal: these wheelbarrow instructions get a
		// SelfDestruct with life 3, while the jetpack ones below get
		// DisableInstructionsOnFirstSwipe.
		dropper.wheelbarrowInstructions = Instructions("WheelbarrowInstructions", true, false);
		dropper.wheelbarrowKeyboardInstructions = Instructions("WheelbarrowKeyboardInstructions", false, false);
		// Local y -10 under the dropper at (40, 15) puts the spawn point at (40, 5).
		dropper.wheelbarrowInstructionsSpawnPoint = Make("InstructionsSpawnPoint", 0, -10, dropperObject.transform).transform;

		GameObject spawnerObject = Make("AirborneKangkungSpawner", 0, 104);
		var spawner = spawnerObject.AddComponent<AirborneKangkungSpawner>();
		GameObject airborne = Prefab(Make("AirborneKangkung", 0, 0, null, "Kangkung"));
		// The layer number is looked up by name.
		airborne.layer = LayerMask.NameToLayer("Tapable");
		airborne.AddComponent<AirborneKangkung>();
		Box(airborne, 1.5f, 1.5f);
		spawner.airborneKangkung = airborne.transform;
		spawner.jetPackInstructions3 = Instructions("JetPackInstructions", true, true);
		spawner.jetPackKeyboardInstructions3 = Instructions("JetPackKeyboardInstructions", false, true);
		spawner.instructionsPoint = instructionsPoint;

		// The floor at y -8 is 400 wide.
		Box(Make("Floor", 0, -8, null, "Floor"), 400, 1);
		// The walls stand at x -12 and 12 with bounce values of opposite sign.
		Wall("LeftWall", -12, 500);
		Wall("RightWall", 12, -500);
		// The flight disabler is 40 wide at y 130, inside the walls' 260-high boxes, which reach
		// from y -30 to 230.
		Box(Make("FlightDisabler", 0, 130, null, "FlightDisabler"), 40, 1);
		// The truck sits at the bottom lane's height, and a gravity scale of 0 keeps its body from
		// falling.
		GameObject truck = Make("Truck", 30, -3);
		truck.AddComponent<LyrasTrucks>();
		truck.AddComponent<Rigidbody2D>().gravityScale = 0;

		GameObject counterObject = Make("KangkungCounter", 0, 0);
		var counter = counterObject.AddComponent<KangkungCounter>();
		// The label is a child of the frame, so both belong to the counter object's tree.
		counter.kangkungCounterFrame = Make("CounterFrame", 0, 0, counterObject.transform);
		counter.kangkungCounterLabel = Make("CounterLabel", 0, 0, counter.kangkungCounterFrame.transform).AddComponent<UILabel>();
		counter.shakePosition = Stopped(counterObject.AddComponent<TweenPosition>());
		counter.shakeScale = Stopped(counterObject.AddComponent<TweenScale>());

		GameObject fanfareObject = Make("VictoryFanfare", 0, 0);
		var fanfare = fanfareObject.AddComponent<VictoryFanfare>();
		fanfare._audio = fanfareObject.AddComponent<AudioSource>();
		// The round score, the new highscore and the total roots start inactive, and each carries
		// its own label.
		fanfare.playerScoreThisRound = Inactive(Make("PlayerScoreThisRound", 0, 0, fanfareObject.transform));
		fanfare.scoreThisRoundLabel = fanfare.playerScoreThisRound.AddComponent<UILabel>();
		fanfare.allTimeHighscoreLabel = Make("HighscoreLabel", 0, 0, fanfare.playerScoreThisRound.transform).AddComponent<UILabel>();
		fanfare.newHighscore = Inactive(Make("NewHighscore", 0, 0, fanfareObject.transform));
		fanfare.newHighscorePointsLabel = fanfare.newHighscore.AddComponent<UILabel>();
		fanfare.totalKangkungsRoot = Inactive(Make("TotalKangkungsRoot", 0, 0, fanfareObject.transform));
		fanfare.totalKangkungsLabel = fanfare.totalKangkungsRoot.AddComponent<UILabel>();
		// Button leaves each button inactive with its name as label text.
		fanfare.restartButton = Button("RestartButton");
		fanfare.restartButton.AddComponent<RestartButton>().transitionOut = Inactive(Make("RestartTransition", 0, 0, fanfare.restartButton.transform));
		fanfare.characterSelectionButton = Button("CharacterSelectionButton");
		fanfare.characterSelectionButton.AddComponent<CharacterSelectionButton>().transitionOut = Inactive(Make("CharacterSelectionTransition", 0, 0, fanfare.characterSelectionButton.transform));
		fanfare.shareButton = Button("ShareButton");
		fanfare.shareButton.AddComponent<ShareButton>();
		fanfare.jibTransform = enabler.jib.transform;
		fanfare.anwarTransform = enabler.anwar.transform;
		fanfare.limTransform = enabler.lim.transform;
		fanfare.matTransform = enabler.mat.transform;
		// This field receives the counter's frame object, not its UILabel.
		fanfare.kangkungCounterLabel = counter.kangkungCounterFrame;
		fanfare.kangkungVictoryEffect = Effect("Victory");

		GameObject pauseButton = Make("PauseButton", 0, 0);
		pauseButton.AddComponent<PauseButton>();
		pauseButton.AddComponent<AudioSource>();
		GameObject pauseMenuObject = Make("PauseMenu", 0, 0);
		var pauseMenu = pauseMenuObject.AddComponent<PauseMenu>();
		// The fade runs 0.3 s of unscaled time, about 18 frames at 60 a second in the NGUI stub,
		// and then sends UnfreezeTime to the PauseMenu object, so it finishes even while the game
		// is paused.
		pauseMenu.tweenAlpha = Stopped(pauseMenuObject.AddComponent<TweenAlpha>());
		pauseMenu.tweenAlpha.duration = 0.3f;
		pauseMenu.tweenAlpha.eventReceiver = pauseMenuObject;
		pauseMenu.tweenAlpha.callWhenFinished = "UnfreezeTime";
		pauseMenu.buttonSet = Inactive(Make("PauseMenuButtons", 0, 0, pauseMenuObject.transform));
		// The label gives the show command a "Paused" line.
		pauseMenu.buttonSet.AddComponent<UILabel>().text = "Paused";
	}

	/// <summary>
	/// A hero with its four models; the chosen one is turned on by CharacterEnabler.
	/// </summary>
	static GameObject Rig (string name, Transform parent, Transform[] lanes) {
		// Every hero root is tagged Player, and its body has no gravity.
		GameObject root = Make(name, 0, 0, parent, "Player");
		var body = root.AddComponent<Rigidbody2D>();
		body.gravityScale = 0;
		body.mass = 0.5f;
		var swapper = root.AddComponent<JibModelSwapper>();

		GameObject running = Make("Running", 0, 0, root.transform);
		var run = running.AddComponent<PlayerRun>();
		// The run input reads the shared lane transforms.
		run.playerRunInput = LaneInput<PlayerRunInput>(running, lanes);
		run.anim = running.AddComponent<Animator>();
		running.AddComponent<AudioSource>();
		Box(running, 1, 1);
		GameObject collector = Make("KangkungCollector", 0, 0, running.transform);
		// A 3-wide box offset by 1.5 reaches from x 0 to 3 and y -0.75 to 0.75 relative to the
		// runner, ahead of the hero.
		run.kangkungCollector = Box(collector, 3, 1.5f, 1.5f, 0);
		collector.AddComponent<KangkungCollector>();
		run.leftSideRunTrailEffect = Make("RunTrail", 0, 0, running.transform);
		run.smokeEffect = Effect("Smoke");

		GameObject wheelbarrow = Make("Wheelbarrow", 0, 0, root.transform);
		var player = wheelbarrow.AddComponent<PlayerWheelbarrow>();
		player.playerWheelbarrowInput = LaneInput<PlayerWheelbarrowInput>(wheelbarrow, lanes);
		wheelbarrow.AddComponent<Animator>();
		wheelbarrow.AddComponent<AudioSource>();
		Box(wheelbarrow, 1, 1);
		GameObject collectorBox = Make("WheelbarrowCollector", 0, 0, wheelbarrow.transform);
		// Width 3 and offset (0, 1) give x -1.5 to 1.5 and y 0.5 to 1.5, above the wheelbarrow.
		Box(collectorBox, 3, 1, 0, 1);
		var wheelbarrowCollector = collectorBox.AddComponent<KangkungWheelbarrowCollector>();
		wheelbarrowCollector.splashEffect = Effect("Splash");
		wheelbarrowCollector.splashPoint = collectorBox.transform;
		wheelbarrowCollector.characterTransform = root.transform;
		player.rightSideRunTrailEffect = Inactive(Make("WheelbarrowTrail", 0, 0, wheelbarrow.transform));
		player.explosionEffect = Explosion();

		GameObject ninjaObject = Make("Ninja", 0, 0, root.transform);
		var ninja = ninjaObject.AddComponent<PlayerNinja>();
		ninja.playerNinjaSwipeInput = ninjaObject.AddComponent<PlayerNinjaSwipeInput>();
		ninjaObject.AddComponent<PlayerNinjaInput>();
		ninjaObject.AddComponent<Animator>();
		ninjaObject.AddComponent<AudioSource>();
		Box(ninjaObject, 1, 1);
		// The hinge sits 1 above the ninja model, and the exhaust 1 below it.
		ninja.hinge = Make("Hinge", 0, 1, ninjaObject.transform).AddComponent<HingeJoint2D>();
		ninja.explosionEffect = Explosion();
		ninja.kangkungSaveEffect = Effect("Save");
		Transform thrusters = Effect("Thrusters");
		thrusters.gameObject.AddComponent<AudioSource>();
		// One blank clip is enough for Thrusters to have something to pick.
		thrusters.gameObject.AddComponent<Thrusters>().thrusterClips = new[] { new AudioClip() };
		ninja.playerNinjaSwipeInput.thrustersEffect = thrusters;
		ninja.playerNinjaSwipeInput.jetPackExhaust = Make("Exhaust", 0, -1, ninjaObject.transform).transform;

		GameObject endGame = Make("EndGame", 0, 0, root.transform);
		endGame.AddComponent<EndGameJib>();
		endGame.AddComponent<Animator>();

		// Running is the only model left on, so a hero turned on shows the running model first.
		swapper.runningModel = running;
		swapper.wheelbarrowModel = Inactive(wheelbarrow);
		swapper.ninjaModel = Inactive(ninjaObject);
		swapper.endGameModel = Inactive(endGame);
		return Inactive(root);
	}

	/// <summary>
	/// The constraint admits PlayerWheelbarrowInput because it derives from PlayerRunInput; the
	/// stub GestureSystem is added to the same model that the input sits on.
	/// </summary>
	static T LaneInput<T> (GameObject model, Transform[] lanes) where T : PlayerRunInput, new() {
		var input = model.AddComponent<T>();
		input.lanes = lanes;
		input.swishSound1 = new AudioClip();
		input.swishSound2 = new AudioClip();
		model.AddComponent<GestureSystem>();
		return input;
	}

	/// <summary>
	/// A set of three lanes: a kangkung at x 2 in each lane when asked, and a hazard at x 7 in each
	/// lane listed.
	/// </summary>
	static GameObject LaneSet (string name, bool kangkungs, params int[] hazardLanes) {
		// Each set moves 10 units before asking for the next one, and carries a SelfDestruct with
		// life 12.
		GameObject set = Make(name, 0, 0);
		set.AddComponent<LandSpawner>().length = 10;
		set.AddComponent<SelfDestruct>().life = 12;
		// When kangkungs is false the loop condition fails at once, so no kangkung is made.
		for (int lane = 0; kangkungs && lane < 3; lane++) {
			GameObject kangkungObject = Make("Kangkung", 2, laneY[lane], set.transform, "Kangkung");
			var kangkung = kangkungObject.AddComponent<Kangkung>();
			kangkung.spriteRenderer = kangkungObject.AddComponent<SpriteRenderer>();
			kangkung.harvestedKangkung = new Sprite();
			Box(kangkungObject, 1, 1);
		}
		// Each listed lane indexes laneY, so it must be 0, 1 or 2; HardSet (0, 1) gives hazards at
		// (7, -3) and (7, 0).
		foreach (int lane in hazardLanes) Box(Make("Hazard", 7, laneY[lane], set.transform, "Hazard"), 1, 1);
		return set;
	}

	static void Wall (string name, float x, float bounce) {
		GameObject wall = Make(name, x, 100, null, "FlightBlocks");
		var block = wall.AddComponent<FlightBlocks>();
		block.bounce = bounce;
		// A 260-high box centred at y 100.
		block._collider = Box(wall, 1, 260);
	}

	static Transform Instructions (string name, bool isMobile, bool hideOnFirstSwipe) {
		GameObject instructions = Prefab(Make(name, 0, 0));
		instructions.AddComponent<SelfDestructInstructions>().isMobile = isMobile;
		// Hidden on the first swipe, or else removed by a SelfDestruct with life 3.
		if (hideOnFirstSwipe) instructions.AddComponent<DisableInstructionsOnFirstSwipe>();
		else instructions.AddComponent<SelfDestruct>().life = 3;
		return instructions.transform;
	}

	static GameObject Button (string name) {
		GameObject button = Make(name, 0, 0);
		button.AddComponent<AudioSource>();
		button.AddComponent<UILabel>().text = name;
		return Inactive(button);
	}

	static Transform Effect (string name) {
		GameObject effect = Prefab(Make(name, 0, 0));
		// The SelfDestruct's life is left at its default.
		effect.AddComponent<SelfDestruct>();
		return effect.transform;
	}

	/// <summary>
	/// Every call makes a separate prefab: two per hero plus one for the dropping hazard.
	/// </summary>
	static Transform Explosion () {
		Transform explosion = Effect("Explosion");
		explosion.gameObject.AddComponent<AudioSource>();
		explosion.gameObject.AddComponent<SoundRandomizer>().clips = new[] { new AudioClip() };
		return explosion;
	}

	/// <summary>
	/// The parent is set before localPosition, so x and y are relative to the parent; z is always 0
	/// and the tag is changed only when given.
	/// </summary>
	static GameObject Make (string name, float x, float y, Transform parent = null, string tag = null) {
		var go = new GameObject(name);
		if (tag != null) go.tag = tag;
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static BoxCollider2D Box (GameObject go, float width, float height, float offsetX = 0, float offsetY = 0) {
		var box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.offset = new Vector2(offsetX, offsetY);
		return box;
	}

	/// <summary>
	/// In the engine a prefab is never updated or found, only copied by Instantiate.
	/// </summary>
	static GameObject Prefab (GameObject go) {
		Engine.MakePrefab(go);
		return go;
	}

	/// <summary>
	/// The engine's loading flag ignores activity changes while a builder runs, and it activates
	/// only the roots that are still active once the build is done, so objects switched off here
	/// get no Awake or OnEnable.
	/// </summary>
	static GameObject Inactive (GameObject go) {
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// A disabled tween gets no Update, so it holds its factor.
	/// </summary>
	static T Stopped<T> (T tween) where T : UITweener {
		tween.enabled = false;
		return tween;
	}

	static T Opened<T> (T tween) where T : UITweener {
		// Factor 1 is the end of a forward play.
		tween.tweenFactor = 1;
		return Stopped(tween);
	}
}
