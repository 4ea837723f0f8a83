// The scene, built as the engine's scene file would hold it: objects, tags, components and the
// inspector's field values, with blank placeholders for art, sounds and UI widgets. It is built under an
// inactive root and woken once wired, as a scene load does. The floor's top is at y = -5.1.
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the scene by hand through small helpers. Obj places each object relative to its parent
/// and Box adds colliders. Build fills in inspector fields only after the components exist. Order
/// matters: effect must be set before any builder reads it, and nothing under the inactive root
/// wakes until the last line of Build.
/// </summary>
public static class Scene
{
	/// <summary>
	/// The court's solid box is centred 0.5 below this and is 1 tall, so its top is at Floor; the
	/// ground trigger spans Floor to Floor + 0.3, from -5.1 to -4.8.
	/// </summary>
	const float Floor = -5.1f;
	/// <summary>
	/// Ball bodies go on this layer, and game.mask is built from it: 1 &lt;&lt; 8 = 256.
	/// </summary>
	const int BallLayer = 8;
	/// <summary>
	/// The court and the ring share this layer, so the player's courtMask, 1 &lt;&lt; 9 = 512,
	/// covers both.
	/// </summary>
	const int CourtLayer = 9;
	/// <summary>
	/// Shared placeholder for every effect field. Build sets it before BuildBall, BuildGameManager,
	/// BuildPlayer or BuildRival read it; calling them earlier would dereference null. It lives
	/// under the inactive prefabs object, so it never wakes.
	/// </summary>
	static GameObject effect;

	/// <summary>
	/// The parent is set before the position, so x, y, z are local to the parent, and world
	/// coordinates when there is none. A null tag leaves the default tag in place.
	/// </summary>
	static GameObject Obj(string name, GameObject parent, float x, float y, float z, string tag = null)
	{
		GameObject o = new GameObject(name);
		if (tag != null) o.tag = tag;
		if (parent) o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// Returns its argument so deactivation can be chained inside a call; an object switched off
	/// here stays inactive even after its parent is switched on.
	/// </summary>
	static GameObject Inactive(GameObject o) { o.SetActive(false); return o; }
	static UILabel Label(string name, GameObject parent) { return Obj(name, parent, 0, 0, 0).AddComponent<UILabel>(); }
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }
	/// <summary>
	/// Returns the collider so the pick-up builders can keep it; center and size are in the
	/// object's local space.
	/// </summary>
	static BoxCollider Box(GameObject o, Vector3 center, Vector3 size, bool trigger)
	{
		BoxCollider box = o.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>Clears the world, builds the game's scene and wakes it.</summary>
	public static void Build()
	{
		// Empties the world and resets the clock first, so a repeated Build starts from nothing.
		Engine.Clear();
		// Everything is parented here while inactive, so no Awake or OnEnable runs before the
		// fields below are filled in.
		GameObject root = Inactive(new GameObject("scene"));
		// Stays inactive after the root wakes, because its own active flag is off; its children
		// are templates for cloning, not live objects.
		GameObject prefabs = Inactive(Obj("prefabs", root, 0, 0, 0));
		effect = Obj("effect", prefabs, 0, 0, 0);

		GameObject court = Obj("court", root, 0, Floor - 0.5f, 0);
		court.layer = CourtLayer;
		Box(court, Vector3.zero, new Vector3(40, 1, 40), false);
		GameObject ground = Obj("ground", root, 0, Floor, 0);
		// A trigger, not solid, covering the 0.3 above the court's top; Groundhit is added to it
		// once the game manager exists.
		Box(ground, new Vector3(0, 0.15f, 0), new Vector3(40, 0.3f, 40), true);
		// Positions below reuse the hoop's x = -2.1 and z = -0.7 by hand: the aim points, rule,
		// roateAround and the spot circle.
		GameObject hoop = Obj("lankuang", root, -2.1f, -1.5f, -0.7f, "lankuang");
		GameObject ring = Obj("ring", hoop, 0, 0, 0);
		ring.layer = CourtLayer;
		// A trigger on the court layer, so it falls inside courtMask; HoopTrigger is added later,
		// once the game manager exists.
		Box(ring, Vector3.zero, new Vector3(0.6f, 0.2f, 0.6f), true);
		Obj("target", root, -2.085894966f, -1.540130019f, -0.6969669461f, "target");
		// aimC sits 0.2 above the hoop; aimL and aimR sit 0.4 to either side of it along z, at
		// -1.1 and -0.3.
		Obj("aimC", root, -2.1f, -1.3f, -0.7f, "aimC");
		Obj("aimL", root, -2.1f, -1.3f, -1.1f, "aimL");
		Obj("aimR", root, -2.1f, -1.3f, -0.3f, "aimR");

		SingletonRule rule = Obj("rule", root, -2.1f, Floor, -0.7f).AddComponent<SingletonRule>();
		rule.ringEffect = Obj("ringEffect", rule.gameObject, 0, 0, 0);

		GameObject mainBall = BuildMainBall(root);
		GameObject pool = Obj("pool", root, 0, -4.5f, 4, "pool");
		// The pool's only template is a ball holder under prefabs, with the pool's own transform
		// as its start point and selfDestory on; threePointBall later reads this same array entry.
		pool.AddComponent<ObjectPool>().objectPrefabs = new[] { BuildBall(Obj("3 point ball", prefabs, 0, 0, 0), "Basketballpre", pool.transform, true) };

		GameObject camRig = Obj("camRig", root, 0, 0, 0, "CamControl");
		GameObject mainCamera = Obj("mainCamera", camRig, 14, -1, -0.7f, "MainCamera");
		// The camera shares the hoop's z and sits 16.1 further along x; yaw 270 turns it to face
		// -x, toward the hoop, and pitch 30 tilts it down.
		mainCamera.transform.rotation = Quaternion.Euler(30, 270, 0);
		Camera main = mainCamera.AddComponent<Camera>();
		GameObject sideCamera = Obj("sideCamera", root, 2, -2, -8);
		sideCamera.transform.LookAt(hoop.transform);
		Camera side = sideCamera.AddComponent<Camera>();
		// Starts disabled, so only the main camera renders at first.
		side.enabled = false;
		sideCamera.AddComponent<AudioListener>();
		newCamera follow = mainCamera.AddComponent<newCamera>();
		// The three follow points lie on the hoop's line, z = -0.7, at 3.1, 6.1 and 10.1 along x
		// from the hoop's -2.1.
		follow.shortPos = Obj("shortPos", root, 1, Floor, -0.7f).transform;
		follow.medPos = Obj("medPos", root, 4, Floor, -0.7f).transform;
		follow.longPos = Obj("longPos", root, 8, Floor, -0.7f).transform;
		follow.cCamera = sideCamera.transform;
		follow.lankuang = hoop.transform;
		mainCamera.AddComponent<CrossHair>().xhair = new Texture2D(64, 64) { name = "crosshair" };
		AudioListener listener = mainCamera.AddComponent<AudioListener>();
		cControl cameras = Obj("themain", root, 0, 0, 0, "themain").AddComponent<cControl>();
		// Index 0 is the side camera and 1 is the main camera.
		cameras.cameras = new[] { side, main };

		GameObject powerLevel = Obj("powerLevel", root, 0, 0, 0, "powerLevel");
		powerLevel.AddComponent<TweenRotation>().duration = 0.3f;
		// Switched off before the root wakes, so the tween stays idle until something enables it.
		powerLevel.GetComponent<TweenRotation>().enabled = false;
		powerLevel.AddComponent<Animation>();
		Obj("pTarget", powerLevel, 0, 0, 0, "pTarget").transform.localScale = new Vector3(1, 160, 1);
		Obj("critial", powerLevel, 0, 0, 0, "critial").transform.localScale = new Vector3(1, 40, 1);
		GameObject power = Obj("power", powerLevel, 0, 0, 0, "power");
		power.transform.localScale = new Vector3(1, 800, 1);
		power.AddComponent<UIFilledSprite>();

		startScript game = BuildGameManager(root, cameras, pool, mainBall, listener);
		// The assignment runs right to left: the countDown from BuildGameManager, the ring's new
		// HoopTrigger and the ground's new Groundhit all get the same startScript.
		ground.AddComponent<Groundhit>().game = ring.AddComponent<HoopTrigger>().game = game.timeLeft.game = game;
		// Both characters are built under the inactive prefabs object, so they are templates that
		// stay asleep.
		game.playerPrefab = BuildPlayer(prefabs, cameras);
		game.rivalPrefab1 = BuildRival(prefabs);
		game.threePointBall = pool.GetComponent<ObjectPool>().objectPrefabs[0];

		Obj("admob", root, 0, 0, 0).AddComponent<admob>().initialScript = game;
		Obj("RateBasketball", root, 0, 0, 0).AddComponent<RateBasketball>();
		Obj("pause", root, 0, 0, 0).AddComponent<timeup>();
		stopResume resume = Obj("resume", root, 0, 0, 0).AddComponent<stopResume>();
		// Both buttons carry a stopResume pointing at the game; only this one sets resume.
		resume.resume = true;
		resume.startS = game;
		Obj("quit", root, 0, 0, 0).AddComponent<stopResume>().startS = game;

		GameObject arc = Obj("arc", root, 6, Floor, 0);
		arc.AddComponent<LineRenderer>();
		Bezier bezier = arc.AddComponent<Bezier>();
		bezier.lastEffect = Obj("arcEffect", root, 0, 0, 0);
		// Eleven points, all zero until a script fills them.
		bezier.points = new Vector3[11];
		ArcBehaviour arcAim = arc.AddComponent<ArcBehaviour>();
		// The arc starts at its own object, (6, Floor, 0), bends through arcMiddle at (2, 0, -0.7)
		// and ends at the hoop.
		arcAim.start = arc.transform;
		arcAim.middle = Obj("arcMiddle", root, 2, 0, -0.7f).transform;
		arcAim.end = hoop.transform;

		CarGo cars = Obj("cars", root, 0, 0, 0).AddComponent<CarGo>();
		// Two cars at x = 30 and two at x = -30, all at z = 25, matching carEnd and carStart.
		cars.carTo = new[] { Obj("car1", root, 30, Floor, 25).transform, Obj("car2", root, 30, Floor, 25).transform };
		cars.carFrom = new[] { Obj("car3", root, -30, Floor, 25).transform, Obj("car4", root, -30, Floor, 25).transform };
		cars.start = Obj("carStart", root, -30, Floor, 25).transform;
		cars.end = Obj("carEnd", root, 30, Floor, 25).transform;

		// The root is still inactive here, so the active-only name match in Find cannot hit and
		// the result comes from its later clauses; the object named basketball is the main ball
		// from BuildMainBall.
		Obj("shadow", mainBall, 0, 0, 0).AddComponent<shadow>().target = Find("basketball").transform;
		Obj("roateAround", root, -2.1f, Floor, -0.7f).AddComponent<roateAround>();
		BuildEnemy(root);
		// Wakes everything under root in one pass, except the prefabs and enemy subtrees, whose
		// own active flags are off.
		root.SetActive(true);
	}

	/// <summary>
	/// Returns the holder, not the ball; the start point is a separate object at the same spot.
	/// </summary>
	static GameObject BuildMainBall(GameObject root)
	{
		GameObject start = Obj("ballStart", root, 3, -4.5f, 2);
		GameObject holder = Obj("mainBall", root, 3, -4.5f, 2);
		BuildBall(holder, "basketball", start.transform, false);
		return holder;
	}

	/// <summary>A ball holder with its ball (tagged basketball0) as its child.</summary>
	static GameObject BuildBall(GameObject holder, string name, Transform startPoint, bool pooled)
	{
		// The tag is basketball0 whatever name is passed, so the main ball and the pool's ball
		// share it.
		GameObject o = Obj(name, holder, 0, 0, 0, "basketball0");
		o.layer = BallLayer;
		o.AddComponent<Rigidbody>();
		// A solid 0.24 cube centred on the ball, on the layer that game.mask selects.
		Box(o, Vector3.zero, new Vector3(0.24f, 0.24f, 0.24f), false);
		o.AddComponent<Animation>();
		o.AddComponent<AudioSource>();
		Ball ball = o.AddComponent<Ball>();
		ball.StartPoint = startPoint;
		// True only for the pool's template.
		ball.selfDestory = pooled;
		ball.ReturnEffect = effect.transform;
		ball.boomEffect = ball.boomEffect2 = ball.missEffect = effect;
		ball.ReturnSound = Clip("return");
		ball.boomSound = Clip("boom");
		ball.failSound = Clip("fail");
		// Returns the holder, so the pool keeps the holder with its ball child rather than the
		// bare ball.
		return holder;
	}

	/// <summary>
	/// Places the manager at (10, Floor, 0) and a UI object holding every label and panel it refers
	/// to. Each label sits at its parent's origin, and the lHR, lScore, lLevel and lResult fields
	/// reuse the result labels' own transforms.
	/// </summary>
	static startScript BuildGameManager(GameObject root, cControl cameras, GameObject pool, GameObject mainBall, AudioListener listener)
	{
		GameObject gm = Obj("gameManager", root, 10, Floor, 0);
		gm.AddComponent<AudioSource>();
		gm.AddComponent<ContinueCoin>();
		startScript game = gm.AddComponent<startScript>();
		GameObject ui = Obj("UI", root, 0, 0, 0);
		UILabel clock = Label("clock", ui);
		game.timeLeft = clock.gameObject.AddComponent<countDown>();
		game.textLine1 = Label("textLine1", ui);
		game.textLine2 = Label("textLine2", ui);
		game.scoreText = Label("scoreText", ui);
		game.watch = Obj("watch", ui, 0, 0, 0);
		game.timeUp = Obj("timeUp", ui, 0, 0, 0);
		GameObject result = game.result = Obj("result", ui, 0, 0, 0);
		game.levelResult = Label("levelResult", result);
		game.levelScore = Label("levelScore", result);
		game.scoreResult = Label("scoreResult", result);
		game.scoreScore = Label("scoreScore", result);
		game.HRResult = Label("HRResult", result);
		game.HRScore = Label("HRScore", result);
		game.resultScore = Label("resultScore", result);
		game.lHR = game.HRResult.transform;
		game.lScore = game.scoreResult.transform;
		game.lLevel = game.levelResult.transform;
		game.lResult = game.resultScore.transform;
		game.bgName = Obj("bgName", ui, 0, 0, 0);
		game.titleName = Label("titleName", game.bgName);
		game.question = Obj("question", ui, 0, 0, 0);
		game.questionText = Label("questionText", game.question);
		game.pointText = Label("pointText", ui);
		game.continueResume = Obj("continueResume", ui, 0, 0, 0);
		game.continueControl = Obj("continueControl", ui, 0, 0, 0);
		game.continueText = Label("continueText", game.continueControl);
		game.blockIcon = Obj("blockIcon", ui, 0, 0, 0);
		game.scoreUpObj = Obj("scoreUp", ui, 0, 0, 0);
		game.scoreUpLabel = Label("scoreUpLabel", game.scoreUpObj);
		game.levelUpObj = Obj("levelUp", ui, 0, 0, 0);
		game.levelUpLabel = Label("levelUpLabel", game.levelUpObj);
		game.scoreRateLabel = Obj("scoreRate", ui, 0, 0, 0);
		game.rateLabel = Label("rateLabel", game.scoreRateLabel);
		game.highLevel = Obj("highLevel", ui, 0, 0, 0);
		game.sider = Obj("sider", ui, 0, 0, 0).AddComponent<UISlider>();
		game.preStatus = Obj("preStatus", ui, 0, 0, 0).AddComponent<UISlider>();
		game.powStatus = Obj("powStatus", ui, 0, 0, 0).AddComponent<UISlider>();
		game.conStatus = Obj("conStatus", ui, 0, 0, 0).AddComponent<UISlider>();
		game.soundChecked = Obj("sound", ui, 0, 0, 0).AddComponent<UICheckbox>();
		game.pointChange = Obj("pointChange", ui, 0, 0, 0);
		game.overWinTitle = Obj("overWinTitle", ui, 0, 0, 0);
		game.overWinTitle.AddComponent<timeup>();
		game.helpWin = Obj("helpWin", ui, 0, 0, 0);
		game.helpText = Label("helpText", game.helpWin);
		game.smallInf = Obj("smallInf", ui, 0, 0, 0);
		game.hitTap = Label("hitTap", game.smallInf);
		game.effectInf = Obj("effectInf", ui, 0, 0, 0);
		string[] infos = { "Miss", "Oops", "Too bad", "Almost", "Again", "Bad luck", "Nice", "Great", "Perfect" };
		// Label names drop the spaces (Too bad becomes infoToobad) while the text keeps them; the
		// array keeps the list's order, with Miss at 0 and Perfect at 8.
		game.infoLabel = infos.Select(t => { UILabel l = Label("info" + t.Replace(" ", ""), game.effectInf); l.text = t; return l.gameObject; }).ToArray();
		game.threeGlass = Obj("threeGlass", ui, 0, 0, 0);
		game.hScore = Obj("hScore", ui, 0, 0, 0);
		// Empty arrays rather than null, so a loop over them simply finds nothing.
		game.ballGrounp = new GameObject[0];
		game.ballRushGrounp = new GameObject[0];
		game.posGrounp = Enumerable.Range(0, 7).Select(i =>
		{
			// Seven spots on a half circle of radius 6.5 around the hoop's x and z, at y = -4 (1.1
			// above the floor), from -90 to 90 degrees in steps of 30. For example, spot0 is at
			// (-2.1, -4, -7.2), spot3 at (4.4, -4, -0.7) and spot6 at (-2.1, -4, 5.8). They hang
			// off root, not the UI.
			float a = (-90 + 30 * i) * Mathf.Deg2Rad;
			return Obj("spot" + i, root, -2.1f + 6.5f * (float)System.Math.Cos(a), -4, -0.7f + 6.5f * (float)System.Math.Sin(a)).transform;
		}).ToArray();
		game.scoredEffect = game.levelUpEffect = effect;
		game.scoreEffect = effect.transform;
		game.mask = 1 << BallLayer;
		game.mainBall = mainBall;
		// The main camera's listener, passed in from Build.
		game.audioL = listener;
		game.coinAduio = Clip("coin");
		game.resultAduio = Clip("result");
		game.openAduio = Clip("open");
		game.bkAduio = Clip("background");
		game.t_pointAudio = Clip("threePoint");
		game.b_rushAudio = Clip("ballRush");
		game.b_acadeAudio = Clip("arcade");
		game.startLVsound = Clip("startLevel");
		return game;
	}

	/// <summary>
	/// FPS and LaserArc go on the template root and Player on a child body, with references both
	/// ways between FPS and Player. In a clone these point at the clone's own parts, while
	/// cController points outside the template and stays on the scene's cControl.
	/// </summary>
	static GameObject BuildPlayer(GameObject prefabs, cControl cameras)
	{
		GameObject root = Obj("Player", prefabs, 0, 0, 0, "Player");
		FPS fps = root.AddComponent<FPS>();
		fps.courtMask = 1 << CourtLayer;
		LaserArc laser = root.AddComponent<LaserArc>();
		// The laser's end point starts inactive.
		laser.endPoint = Inactive(Obj("endPoint", root, 0, 0, 0)).transform;
		fps.meleeTrail = Obj("trail", root, 0, 1, 0).AddComponent<TrailRenderer>();
		fps.meleeTrail.enabled = false;
		GameObject tag = Obj("nameTag", root, 0, 2.2f, 0);
		tag.AddComponent<TextMesh>().text = "Player";
		tag.AddComponent<tagControl>();

		GameObject body = Obj("playerBody", root, 0, 0, 0, "playerCamera");
		body.AddComponent<Camera>().enabled = false;
		body.AddComponent<AudioSource>();
		Player player = body.AddComponent<Player>();
		fps.play = player;
		player.Animat = body.AddComponent<Animator>();
		player.cController = cameras;
		player.FPSControl = fps;
		player.laserArc = laser;
		player.RightArm = Obj("rightArm", body, 0.3f, 1.3f, 0).AddComponent<Animation>().transform;
		player.LeftArm = Obj("leftArm", body, -0.3f, 1.3f, 0).AddComponent<Animation>().transform;
		player.hyperEffect = Obj("hyperEffect", body, 0, 0, 0);
		player.hyperSprite = player.flashSprite = effect;
		player.ShootSound = Clip("shoot");
		player.JumpSound = Clip("jump");
		player.fireSound = Clip("fire");
		player.flashSound = Clip("flash");

		GameObject pick = Obj("pickUp", body, 0, 0, 0);
		pick.AddComponent<AudioSource>();
		BallPickUp pickUp = player.pickUp = pick.AddComponent<BallPickUp>();
		// A trigger cube of side 1.6, centred 0.6 up, spans from 0.2 below the body's origin to
		// 1.4 above it; the hand sits 1.6 up and 0.5 forward.
		pickUp.box = Box(pick, new Vector3(0, 0.6f, 0), new Vector3(1.6f, 1.6f, 1.6f), true);
		pickUp.ballLocation = Obj("hand", body, 0, 1.6f, 0.5f).transform;
		pickUp.pickUpEffect = effect.transform;
		pickUp.pickSound = Clip("pick");
		return root;
	}

	/// <summary>
	/// All AI parts sit on the rival root; the chained assignment points each part's playAI back at
	/// the AImanager, and pickBall gets it separately.
	/// </summary>
	static GameObject BuildRival(GameObject prefabs)
	{
		GameObject root = Obj("Rival", prefabs, 0, 0, 0, "rival");
		root.AddComponent<Rigidbody>();
		root.AddComponent<AudioSource>();
		AImanager ai = root.AddComponent<AImanager>();
		ai.playController = root.AddComponent<AIcontroller>();
		ai.playModel = root.AddComponent<AImodel>();
		ai.playVisual = root.AddComponent<AIvisual>();
		GameObject block = Obj("block", root, 0, 2.4f, 0);
		// A trigger spanning 2.0 to 2.8 above the rival's origin.
		Box(block, Vector3.zero, new Vector3(1.2f, 0.8f, 1.2f), true);
		ai.blockScript = block.AddComponent<AIblock>();
		ai.Body = root.AddComponent<Animator>();
		ai.playController.playAI = ai.playModel.playAI = ai.playVisual.playAI = ai.blockScript.playAI = ai;
		ai.playVisual.beAttackEffect = ai.levelEffect = effect;
		ai.playVisual.beAttackSound = Clip("attacked");
		ai.bodyTrail = Obj("bodyTrail", root, 0, 1, 0);
		ai.meleeTrail = Obj("meleeTrail", root, 0, 1, 0);

		GameObject pick = Obj("enemyPickUp", root, 0, 0, 0);
		pick.AddComponent<AudioSource>();
		EnemyPickBall pickBall = ai.pickBall = pick.AddComponent<EnemyPickBall>();
		pickBall.playAI = ai;
		// Wider than the player's pick-up, 2.4 instead of 1.6 across x and z, with the same height
		// and centre.
		pickBall.box = Box(pick, new Vector3(0, 0.6f, 0), new Vector3(2.4f, 1.6f, 2.4f), true);
		pickBall.ballLocation = Obj("enemyHand", root, 0, 1.6f, 0.5f).transform;
		pickBall.pickUpEffect = effect.transform;
		pickBall.pickSound = Clip("enemyPick");
		return root;
	}

	static void BuildEnemy(GameObject root)
	{
		// Built inactive, so it stays asleep after the root wakes and gets no Awake until
		// something activates it.
		GameObject o = Inactive(Obj("enemy", root, 6, Floor, 3));
		o.AddComponent<Rigidbody>();
		Enemy enemy = o.AddComponent<Enemy>();
		enemy.MaxDistance = 1.5f; // measured in 3D from PosY: arrives 1.1 away flat, outside its turning circle
		enemy.Body = o.AddComponent<Animator>();
		enemy.Head = Obj("head", o, 0, 1.8f, 0).transform;
		enemy.rightHand = Obj("enemyRightHand", o, 0.3f, 1.3f, 0).AddComponent<Animation>().transform;
		enemy.leftHand = Obj("enemyLeftHand", o, -0.3f, 1.3f, 0).AddComponent<Animation>().transform;
		iTweenEvent turn1 = o.AddComponent<iTweenEvent>();
		turn1.tweenName = "turn1";
		// The two named tweens turn to y = 300 and y = 240, 60 degrees either side of 270.
		turn1.rotation = new Vector3(0, 300, 0);
		iTweenEvent turn2 = o.AddComponent<iTweenEvent>();
		turn2.tweenName = "turn2";
		turn2.rotation = new Vector3(0, 240, 0);
	}

	/// <summary>The object of that name, active ones first, else the active one with that tag.</summary>
	public static GameObject Find(string name)
	{
		// FindObjectsOfTypeAll includes inactive objects, which the last clause relies on; when an
		// active and an inactive object share a name, the active one wins.
		GameObject[] all = Resources.FindObjectsOfTypeAll(typeof(GameObject)).Cast<GameObject>().ToArray();
		return all.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? GameObject.FindGameObjectWithTag(name) ?? all.FirstOrDefault(o => o.name == name);
	}
}
