/*
 * Builds the whole scene in code between Engine.BeginLoad and Engine.EndLoad, so Awake and
 * OnEnable run only after Add has set each component's fields. The game manager comes first, then
 * sound, ads, and the canvas with one panel per MenuMode. Next come the theme renderers, whose
 * materials the obstacles reuse, and finally one level template per game mode plus three
 * challenges. Segments, loot and the player are built once, on the first Level call, and shared by
 * all levels. The order matters: the static materials must be taken from the theme before any
 * Level call, and the first level is cloned as the current game before loading ends.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the scene that Unity would load: every script placed and its fields set as the
/// inspector would, with blank placeholders for art and sound.
/// </summary>
public static class Scene
{
	/// <summary>
	/// These are filled from the theme renderers partway through Build. Catcher, Group, Jumpers,
	/// Player and Level read them, so those must run afterwards or their renderers get a null
	/// material.
	/// </summary>
	static Material obstacleMaterial, playerMaterial, blockerMaterial;

	/// <summary>
	/// The object is placed at x and y relative to its parent and scaled in x and y only;
	/// Obj("Background", null, 0, 0, 12) gets scale (12, 12, 1).
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float scale = 1)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		g.transform.localPosition = new Vector3(x, y, 0);
		g.transform.localScale = new Vector3(scale, scale, 1);
		return g;
	}

	/// <summary>
	/// The set callback runs right after AddComponent. Since Build works between BeginLoad and
	/// EndLoad, the component has not woken yet, so its script finds these inspector-style fields
	/// already filled when Awake runs.
	/// </summary>
	static T Add<T>(GameObject g, Action<T> set = null) where T : Component
	{
		T c = g.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	static Text Label(string name, GameObject parent, string text = "") => Add<Text>(Obj(name, parent), t => t.text = text);
	static GUIText Gui(string name, GameObject parent) => Add<GUIText>(Obj(name, parent));
	static Image Picture(string name, GameObject parent) => Add<Image>(Obj(name, parent));
	/// <summary>
	/// An asset object with only its name set, for fields that need an asset reference.
	/// </summary>
	static T Blank<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

	/// <summary>
	/// A template object marked through Engine.MakePrefab; the levels, segments, loot, player and
	/// star animation are all built this way.
	/// </summary>
	static GameObject Prefab(string name)
	{
		GameObject g = new GameObject(name);
		Engine.MakePrefab(g);
		return g;
	}

	static GameObject Look(GameObject g, Material material)
	{
		Add<SpriteRenderer>(g, s => s.sharedMaterial = material);
		return g;
	}

	public static void Build()
	{
		Engine.BeginLoad();
		Screen.width = 1080;
		Screen.height = 1920;
		// First, so that level 0 is unlocked before the level buttons look.
		GameManagerSlingshot manager = Add<GameManagerSlingshot>(Obj("GameManager"));
		Add<SoundScript>(Obj("Sound"), s =>
		{
			s.hitWallSound = Blank<AudioClip>("hitWall"); s.takeStar = Blank<AudioClip>("takeStar");
			s.startButtonSound = Blank<AudioClip>("startButton"); s.buyNewBallSound = Blank<AudioClip>("buyNewBall");
			s.clickButtonSound = Blank<AudioClip>("click"); s.openInventoryClip = Blank<AudioClip>("openInventory");
			s.bgMusic = Blank<AudioClip>("music"); s.LootSound1 = Blank<AudioClip>("loot");
		});
		Add<AdManager>(Obj("Ads"));
		Add<ChangeScreenOrientation>(Obj("Orientation"), c => c.screenOrientation = ScreenOrientation.Portrait);

		GameObject canvas = Obj("Canvas");
		UIManager ui = Add<UIManager>(canvas);
		// Built from the enum names in declaration order, so panels[(int)mode] is that mode's
		// panel: PlayGame is 4, so panels[4] is PlayGamePanel, and None's slot stays null.
		ui.panels = Enum.GetNames(typeof(MenuMode)).Select(n => n == "None" ? null : Obj(n + "Panel", canvas)).ToArray();
		// Only the PlayGame panel, UIManager's default menuMode, starts shown. EndLoad activates
		// only components active in the hierarchy, so scripts on the other panels are not awoken
		// at load.
		foreach (GameObject p in ui.panels.Where(p => p != null)) p.SetActive(p.name == "PlayGamePanel");
		Func<MenuMode, GameObject> panel = m => ui.panels[(int)m];

		GameObject play = panel(MenuMode.PlayGame);
		Text highScore = Label("HighScore", play);
		GameObject playButton = Obj("PlayButton", play);
		Add<GUITexture>(playButton);
		Add<Animator>(playButton);
		Add<PlayButtonAnimation>(playButton, b =>
		{
			b.gameManager = manager; b.idleTexture = Blank<Texture>("idle"); b.pressedTexture = Blank<Texture>("pressed");
		});
		Add<ShowHighscoresScript>(Label("HighScores", play, "high scores").gameObject);
		for (int i = 1; i <= 3; i++)
		{
			int level = i;
			Add<StartLevel>(Label("Level" + i, play).gameObject, s => s.level = level);
		}

		GameObject playing = panel(MenuMode.IsPlaying);
		Text runScore = Label("RunScore", playing);
		GameObject pause = Obj("Pause", playing);
		Image pauseImage = Add<Image>(pause);
		Add<PauseGame>(pause, p => { p.img = pauseImage; p.playIcon = Blank<Sprite>("play"); p.pauseIcon = Blank<Sprite>("pause"); });
		Add<IncreaseGameDifficulty>(Label("ModeName", playing).gameObject);

		GameObject scoreScreen = panel(MenuMode.ScoreScreen);
		GameObject newRecord = Label("NewRecord", scoreScreen, "new record!").gameObject;
		Text comment = Label("Comment", scoreScreen);
		Add<UpdateScoreText>(Label("FinalScore", scoreScreen).gameObject, u => { u.highScoreStar = newRecord; u.GameCommentText = comment; });
		GameObject legacyMenu = Obj("LegacyMenu", scoreScreen);
		Add<MenuScript>(legacyMenu, m =>
		{
			m.lastRunCongratulationsText = Gui("Message", legacyMenu); m.highScore = Gui("Best", legacyMenu); m.lastRunScore = Gui("LastScore", legacyMenu);
		});
		Look(Obj("Defeat", scoreScreen), Blank<Material>("defeat")).AddComponent<DefeatAnimation>();
		Add<RestartGameFastButton>(Label("Restart", scoreScreen, "restart").gameObject);
		GameObject adOffer = Obj("AdOffer", scoreScreen);
		// HideAdButtonIfAdNotReady sits on AdOffer and switches this child button on only while an
		// ad is ready and the cooldown is over.
		Add<HideAdButtonIfAdNotReady>(adOffer, h => h.adButton = Label("AdButton", adOffer, "watch an ad: +30 stars").gameObject);

		GameObject shopPanel = panel(MenuMode.Shop);
		int[] costs = { 0, 50, 100, 250 };
		// items[i] and balls[i] describe the same ball, so the costs array fixes both the number
		// of shop rows and their prices; ball 0 costs 0.
		BuyBall[] items = costs.Select((cost, i) => ShopItem(shopPanel, i)).ToArray();
		Add<BuyBallsShop>(Obj("Shop"), s =>
		{
			s.ballGOs = items; s.balls = costs.Select(c => new Ball { cost = c }).ToArray(); s.unknownBallImage = Blank<Sprite>("unknown");
			s.backgroundWhenBallOwned = Blank<Texture>("owned"); s.backgroundWhenBallNotOwned = Blank<Texture>("notOwned"); s.backgroundActiveBall = Blank<Texture>("active");
		});
		Add<BackToMainMenuButton>(Label("ShopBack", shopPanel, "back").gameObject);
		// One sprite per ball, with the same index as the costs, registered so that Resources
		// lookups by these paths find them.
		for (int i = 0; i < costs.Length; i++) Resources.Register("BallSprites/Ball " + i, Blank<Sprite>("Ball " + i));
		GameObject star = Prefab("StarAnimation");
		star.AddComponent<RectTransform>();
		Add<Image>(star);
		Resources.Register("Prefabs/ShopPrefabs/StarAnimation", star);

		// One button per GameMode, named after the mode. Each has its best and mode labels and a
		// Current marker, which ChangeGameMode gets as activeButton.
		foreach (GameManagerSlingshot.GameMode mode in Enum.GetValues(typeof(GameManagerSlingshot.GameMode)))
		{
			GameObject button = Obj(mode.ToString(), panel(MenuMode.GameModes));
			Label("BestText", button); Label("BestNumber", button); Label("ModeText", button);
			GameObject current = Label("Current", button, "<- current").gameObject;
			Add<Image>(current);
			Add<ChangeGameMode>(button, c => { c.gameMode = mode; c.activeButton = current; });
		}

		GameObject options = panel(MenuMode.Options);
		GameObject sound = Obj("Options", options);
		Add<EnableDisableSound>(sound, e => { e.soundText = Label("SoundText", sound); e.soundTextOnOff = Label("SoundState", sound); });
		Text themeLabel = Label("ThemeLabel", options);
		GameObject account = Obj("Account", options);
		Add<UpdateLogoutButton>(account, u => u.text = Label("AccountText", account));
		Add<VersionButton>(Label("Version", options, "version").gameObject);
		Add<ChangeMenuMode>(Label("OptionsBack", options, "back").gameObject, c => c.menuMode = MenuMode.Endless);
		Add<BackToMenuButton>(Label("BackToMenu", panel(MenuMode.Endless), "back to the game").gameObject);
		Label("Challenge", panel(MenuMode.ChallengesPlaying), "challenge");
		GameObject won = panel(MenuMode.CompletedChallenge);
		Add<ChallengeHighscoreButton>(Label("ChallengeHighscore", won, "leaderboard").gameObject);
		Label("Next", won, "next"); Label("Replay", won, "replay");
		Add<UpdateStarText>(Label("Stars", canvas).gameObject);
		GameObject fade = Obj("Fade", canvas);
		// The fade image starts fully transparent, so the screen stays clear until a fade in
		// raises its alpha.
		Image fadeImage = Add<Image>(fade, i => i.color = new Color(0, 0, 0, 0));
		Add<FadeInAndOutScript>(fade, f => f.fadeImage = fadeImage);

		GameObject theme = Obj("Theme");
		GameObject uiCamera = Obj("UICamera");
		// The order of these names fixes the indexes used below: 0 is the blocker, 1 the player
		// and 6 the obstacles, which also supply the static materials.
		SpriteRenderer[] looks = new[] { "Blocker", "PlayerLook", "ButtonIcons", "ButtonBackgrounds", "TextLook", "Bars", "Obstacles", "MenuBackground" }
			.Select(n => Look(Obj(n, theme), Blank<Material>(n)).GetComponent<SpriteRenderer>()).ToArray();
		Add<ChangeThemeScript>(theme, t =>
		{
			t.cam = Add<Camera>(uiCamera); t.blockerMesh = looks[0]; t.playerMesh = looks[1]; t.CanvasInnerButtonsMesh = looks[2];
			t.CanvasBGButtonsMesh = looks[3]; t.TextMesh = looks[4]; t.CanvasBars = looks[5]; t.ObstacleMesh = looks[6]; t.MenuBG = looks[7];
			t.themeTextButton = new[] { themeLabel };
		});
		playerMaterial = looks[1].sharedMaterial;
		blockerMaterial = looks[0].sharedMaterial;
		obstacleMaterial = looks[6].sharedMaterial;

		GameObject background = Obj("Background", null, 0, 0, 12);
		Add<MeshRenderer>(background, m => m.sharedMaterial = Blank<Material>("background"));
		Add<ScaleAccordingToScreen>(background);
		Add<AccountForThemeColor>(background);
		Picture("BlockerImage", canvas).gameObject.AddComponent<UpdateToBlockerColor>();
		Picture("ObstacleImage", canvas).gameObject.AddComponent<UpdateToObstacleMat>();
		// The sun sits 3 units above its anchor, which is at y 12, so it starts at y 15; it spins
		// at speed 450, like the catchers.
		GameObject sunAnchor = Obj("SunAnchor", null, 0, 12);
		RotateGameobject sun = Add<RotateGameobject>(Look(Obj("Sun", sunAnchor, 0, 3), Blank<Material>("sun")), r => r.rotationSpeed = 450);
		Add<RotateSunAnchor>(sunAnchor, r => r.sunRotation = sun);
		GameObject reporter = Obj("Reporter");
		Add<Reporter>(reporter);
		Add<ReporterGUI>(reporter);

		// One level template per GameMode, in enum value order; only Jump gets the Jump camera
		// strategy, and each level starts with one catcher.
		GameObject[] levels = Enum.GetValues(typeof(GameManagerSlingshot.GameMode)).Cast<GameManagerSlingshot.GameMode>()
			.Select(m => Level("Level" + m, m == GameManagerSlingshot.GameMode.Jump ? CamFollowStrategy.Jump : CamFollowStrategy.Normal, 1)).ToArray();
		GameObject spawn = Obj("GameSpawn");
		manager.scoreGUI = runScore;
		manager.highScore = highScore;
		manager.gui = Gui("LeaderboardStatus", null);
		manager.endlessGamesPrefab = spawn;
		manager.Levels = levels;
		// Challenges 1 to 3 start with 2, 3 and 4 catchers.
		manager.challenges = Enumerable.Range(1, 3).Select(n => Level("Challenge" + n, CamFollowStrategy.Normal, n + 1)).ToArray();
		manager.testLevel = levels[0];
		manager.Shop = shopPanel;
		manager.gameModes = panel(MenuMode.GameModes);
		// The game starts on a clone of the first level, placed at GameSpawn, which is the origin;
		// Engine.Clone points the clone's internal references at its own objects.
		manager.currentGame = (GameObject)UnityEngine.Object.Instantiate(levels[0], spawn.transform.position, Quaternion.identity);
		Engine.EndLoad();
	}

	/// <summary>
	/// One shop row: BuyBall gets the row's images, the cost label, and the Image on the InUse
	/// label as its in-use line.
	/// </summary>
	static BuyBall ShopItem(GameObject shopPanel, int i)
	{
		GameObject item = Obj("Ball" + i, shopPanel);
		item.AddComponent<RectTransform>();
		GameObject inUse = Label("InUse", item, "in use").gameObject;
		Add<BuyBallButton>(item);
		return Add<BuyBall>(item, b =>
		{
			b.bgTop = Picture("BgTop", item); b.bgBottom = Picture("BgBottom", item); b.ballImage = Picture("BallImage", item);
			b.usingLine = Add<Image>(inUse); b.costText = Label("Cost", item);
		});
	}

	/// <summary>
	/// A spinning trigger circle carrying BallCatcher, which BallMovement.OnTriggerEnter2D looks
	/// for to stop the ball and hand it over.
	/// </summary>
	static GameObject Catcher(GameObject segment, float x, float y)
	{
		GameObject c = Look(Obj("Catcher", segment, x, y, 1.2f), obstacleMaterial);
		Add<CircleCollider2D>(c, col => col.isTrigger = true);
		Add<BallCatcher>(c);
		Add<RotateGameobject>(c, r => r.rotationSpeed = 450);
		return c;
	}

	/// <summary>
	/// One obstacle per x, all at y 2 and all with the same name.
	/// </summary>
	static GameObject[] Group(GameObject parent, string name, params float[] xs) =>
		xs.Select(x => Look(Obj(name, parent, x, 2), obstacleMaterial)).ToArray();

	/// <summary>
	/// One jumper per y, at x 0 and half scale; ObstacleSpawnStrategy.RandomizeJumpers later moves
	/// them to a random x within the screen limits.
	/// </summary>
	static JumperObstacle[] Jumpers(GameObject parent, params float[] ys) =>
		ys.Select(y => Add<JumperObstacle>(Look(Obj("Jumper", parent, 0, y, 0.5f), obstacleMaterial))).ToArray();

	/// <summary>
	/// Builds the two segment templates and returns them as Alternate, then UpAndDown. Each has two
	/// catchers 4.5 apart in y. UpAndDown adds hinges and a spinner; Alternate adds the jumper, bar
	/// and variation groups that it hands to its alternate scripts.
	/// </summary>
	static GameObject[] Segments()
	{
		GameObject upAndDown = Prefab("UpAndDown");
		Add<UpAndDownObstacle>(upAndDown);
		Catcher(upAndDown, 0, 0);
		Catcher(upAndDown, 0, 4.5f);
		GameObject line = Obj("Line", upAndDown);
		Add<LineHinges>(line, l => l.lineHinges = new[] { Obj("HingeA", line, -2, 2), Obj("HingeB", line, 2, 2) });
		Add<Rotate>(Look(Obj("Spinner", upAndDown, 0, 2.2f, 0.4f), obstacleMaterial));

		GameObject alternate = Prefab("Alternate");
		Add<AlternateObstacle>(alternate, a => { a.length = 9; a.length2 = 6; });
		Catcher(alternate, -2, 0);
		Catcher(alternate, 2, 4.5f);
		GameObject jumpers = Obj("Jumpers", alternate);
		Add<AlternateOnScore>(jumpers, a =>
		{
			a.jumpers_even = Jumpers(jumpers, 1); a.jumpers_odd = Jumpers(jumpers, 3);
			a.jumpers_RandomIfEvenOrOdd = Jumpers(jumpers, 6); a.fiftyPercentChanceToSpawn = Jumpers(jumpers, 7.5f);
		});
		GameObject bars = Obj("Bars", alternate);
		Add<AlternateGameObjectOnScore>(bars, a =>
		{
			a.active_Even = Group(bars, "EvenBar", -3); a.active_Odd = Group(bars, "OddBar", 3);
			a.RandomIf_OddOrEven = Group(bars, "RandomBar", 0); a.fiftyPercentChanceToSpawn = Group(bars, "ChanceBar", 1.5f);
		});
		GameObject variations = Obj("Variations", alternate);
		Add<ChooseAVariation>(variations, c => c.Variations = Group(variations, "Variation", -1, 1));
		foreach (GameObject v in variations.GetComponent<ChooseAVariation>().Variations) v.SetActive(false);
		return new[] { alternate, upAndDown };
	}

	/// <summary>
	/// The ball template is tagged Player and has a circle of radius 0.25. Its Handle child has its
	/// own circle of the same size and a ControlPlayer that points at the ball's BallMovement.
	/// </summary>
	static GameObject Player()
	{
		GameObject player = Look(Prefab("Player"), playerMaterial);
		player.tag = "Player";
		Add<CircleCollider2D>(player, c => c.radius = 0.25f);
		BallMovement ball = Add<BallMovement>(player);
		GameObject handle = Obj("Handle", player);
		Add<CircleCollider2D>(handle, c => c.radius = 0.25f);
		Add<ControlPlayer>(handle, c => c.player = ball);
		Resources.Register("Prefabs/Player", player);
		return player;
	}

	/// <summary>
	/// Shared templates, built on the first Level call and reused by every later level and
	/// challenge.
	/// </summary>
	static GameObject[] segments, loot;
	static GameObject player;

	/// <summary>
	/// A level: the camera rig, the track generator, the Destroyer under the view and a start segment
	/// with its own catchers. The camera's trigger ends just above the Destroyer, so a falling ball
	/// meets the Destroyer before it leaves the trigger, and the two never touch.
	/// </summary>
	static GameObject Level(string name, CamFollowStrategy strategy, int startCatchers)
	{
		// player doubles as the built-once flag for all three templates.
		if (player == null)
		{
			segments = Segments();
			GameObject timeLoot = Look(Prefab("TimeLoot"), obstacleMaterial);
			Add<RotateTimeObject>(timeLoot);
			loot = new[] { timeLoot };
			player = Player();
		}
		GameObject level = Prefab(name);
		GameObject rig = Obj("CameraRig", level, 0, 4);
		// Replaces the position set by Obj to add z -10, which puts the camera in front of the
		// sprites at z 0.
		rig.transform.localPosition = new Vector3(0, 4, -10);
		Add<CameraFollow>(rig, c => c.camFollowStrategy = strategy);
		GameObject cam = Obj("MainCamera", rig);
		cam.tag = "MainCamera";
		Add<Camera>(cam, c => c.orthographicSize = 8);
		Add<Rigidbody2D>(cam, r => r.isKinematic = true);
		// Worked through: the camera sits at level y 4, so this box spans 4 + 16.175 ± 23.825,
		// from -3.65 to 44. The Destroyer's box reaches up to -4.67 + 1 = -3.67, which is 0.02
		// below.
		Add<BoxCollider2D>(cam, b => { b.isTrigger = true; b.size = new Vector2(14, 47.65f); b.offset = new Vector2(0, 16.175f); });
		GameObject destroyer = Obj("Destroyer", level, 0, -4.67f);
		Add<MeshRenderer>(destroyer);
		Add<BoxCollider2D>(destroyer, b => { b.isTrigger = true; b.size = new Vector2(30, 2); });
		Add<DestroyerScript>(destroyer);
		Look(Obj("TrailBlocker", level), blockerMaterial).AddComponent<TrailBlocker>();
		GameObject track = Obj("Track", level, 0, 3);
		GenerateLevel generator = Add<GenerateLevel>(Obj("Generator", level), g =>
		{
			g.playerPrefab = player; g.segmentPrefabs = segments; g.lootPrefabs = loot; g.Level = track;
		});
		// The camera's edge colliders and background cleanup are wired to this level's own
		// Destroyer and generator.
		Add<ScreenEdgeColliders>(cam, s => { s.DestroyerGO = destroyer; s.levelGenerator = generator; });
		Add<DestroyAllBGScript>(cam, d => d.levelGO = generator);
		GameObject start = Obj("StartSegment", level, 0, 5);
		// Catchers are spread 2.5 apart around x 0, with y alternating 0 and 3. For 3 catchers, x
		// is -2.5, 0, 2.5 and y is 0, 3, 0; for 1 catcher it is (0, 0).
		for (int i = 0; i < startCatchers; i++) Catcher(start, (i - (startCatchers - 1) / 2f) * 2.5f, i % 2 * 3);
		return level;
	}
}
