/*
 * Exercises the player's controls by feeding simulated axes, buttons and mouse positions through
 * Input and stepping engine time. It covers D-pad movement and pickup, power-meter, hold and
 * skill-icon shots, the hyper dunk, animator actions, pause and quit, and the tutorial. Each test
 * checks the ball's hold flag and velocity, the player's grounded state and the game's shared
 * counters afterwards. Shots are judged by direction, taken as horizontal unit vectors, or by
 * speed measured against BallisticVel, so the checks do not depend on exact positions.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
	/// <summary>
	/// Looked up on every use, so it always follows whichever object currently carries the Player
	/// tag.
	/// </summary>
	static Transform root { get { return GameObject.FindGameObjectWithTag("Player").transform; } }
	/// <summary>
	/// Horizontal unit direction. Dot products of two of these near 1 mean the two point the same
	/// way on the floor.
	/// </summary>
	static Vector3 Flat(Vector3 v) { v.y = 0; return v.normalized; }
	/// <summary>
	/// World point that the skill-icon aim is expected to land near when dragged onto the basket.
	/// </summary>
	static readonly Vector3 hoop = new Vector3(-2.1f, -1.5f, -0.7f);

	[Fact]
	public void DPadMovesThePlayerWhoPicksUpTheBallAndMustTakeItOut()
	{
		Open(g => g.QucikPlay());
		Engine.Run(1);
		mainBall.transform.position = new Vector3(1, -4.8f, 0);
		Vector3 start = root.position;
		// Turns the camera's floor forward 90 degrees to get its right; a view of (0,0,1) gives
		// right (1,0,0).
		Vector3 view = Flat(Camera.main.transform.forward), right = new Vector3(view.z, 0, -view.x);
		Input.Set("Vertical", 1);
		Engine.Run(0.5f);
		// Forward input moves the player along the camera's floor forward without changing its
		// height.
		Assert.True(Vector3.Dot(Flat(root.position - start), view) > 0.999f);
		Assert.Equal(start.y, root.position.y);
		Assert.True(root.GetComponent<FPS>().CheckMove());

		Vector3 toBall = Flat(mainBall.transform.position - root.position);
		// The direction to the ball is split into camera forward and right, so the two axes walk
		// the player straight onto it.
		Input.Set("Vertical", Vector3.Dot(toBall, view));
		Input.Set("Horizontal", Vector3.Dot(toBall, right));
		Assert.True(Until(() => player.HasBall == 1, 5));
		Input.Set("Vertical", 0);
		Input.Set("Horizontal", 0);
		Assert.Equal(1, mainBall.IsHold);
		Assert.Equal("Player", mainBall.Owner);
		// Taking the ball puts the rule state in noattack. The next frame carries the ball at
		// ballLocation with its ballRun animation playing.
		Assert.True(SingletonRule.Instance().CheckState(GameState.noattack));
		Engine.Step();
		Assert.Equal(player.pickUp.ballLocation.position, mainBall.transform.position);
		Assert.True(mainBall.animation.IsPlaying("ballRun"));

		// Walking back until more than 6 units from the rule object's position switches the state
		// to attack1.
		Input.Set("Vertical", -1);
		Assert.True(Until(() => SingletonRule.Instance().CheckState(GameState.attack1), 3));
		Assert.True(Vector3.Distance(SingletonRule.Instance().transform.position, root.position) > 6);
	}

	[Fact]
	public void PowerMeterShotJumpsAndThrowsTowardTheHoop()
	{
		Open(g => g.QucikPlay());
		TakeBall(mainBall);
		Player p = player;
		// After 0.8 seconds the bar is about half full. stopPower then freezes it, so another 0.1
		// seconds leaves the same amount.
		p.StartCoroutine(p.fillPower());
		Assert.True(p.powerlevel.activeSelf);
		Engine.Run(0.8f);
		Assert.InRange(p.filled.fillAmount, 0.45f, 0.55f);
		p.StartCoroutine(p.stopPower());
		float fill = p.filled.fillAmount;
		Engine.Run(0.1f);
		Assert.Equal(fill, p.filled.fillAmount);
		// Shoot stops the carry animation, jumps, releases the ball flat toward Aim, clears the
		// power bar, then lands.
		p.StartCoroutine(p.Shoot());
		Engine.Step();
		Assert.False(mainBall.animation.IsPlaying("ballRun"));
		Assert.True(Until(() => !p.FPSControl.grounded, 1));
		Assert.True(Until(() => mainBall.IsHold == 0, 1));
		Assert.True(Vector3.Dot(Flat(mainBall.rigidbody.velocity), Flat(p.Aim.position - mainBall.transform.position)) > 0.999f);
		Assert.Equal(0, p.HasBall);
		Assert.False(p.powerlevel.activeSelf);
		Assert.True(Until(() => p.FPSControl.grounded, 1));
	}

	[Theory]
	[InlineData("below")]
	[InlineData("above")]
	[InlineData("critical")]
	public void ShotForceFollowsWhereTheBarStopped(string where)
	{
		Open(g => g.QucikPlay());
		TakeBall(mainBall);
		Player p = player;
		p.minAngle = p.maxAngle = 45;
		p.StartCoroutine(p.fillPower());
		Engine.Run(0.35f);
		p.StartCoroutine(p.stopPower());
		// Picks a fill below minForce, between maxForce and 1, or inside the critical band. The
		// expected speed ratio is fill times mForce, that value times 1.2 clamped to 1.2..1.4, or
		// exactly 1. For example, fill 0.2 with mForce 2 would give 0.4 of full speed.
		float fill = where == "below" ? p.minForce * 0.5f : where == "above" ? (p.maxForce + 1) / 2 : (p.cminForce + p.cmaxForce) / 2;
		float force = where == "below" ? fill * p.mForce : where == "above" ? Mathf.Clamp(fill * p.mForce * 1.2f, 1.2f, 1.4f) : 1;
		// The fill is overwritten after the bar is stopped, so the case tested is exact and does
		// not depend on where the bar stopped.
		p.filled.fillAmount = fill;
		p.StartCoroutine(p.Shoot());
		Assert.True(Until(() => mainBall.IsHold == 0, 2));
		// BallisticVel at 45 degrees is the full-speed throw; the shot's speed is compared to it
		// as a ratio to three places.
		Vector3 full = mainBall.BallisticVel(p.Aim, 45);
		Assert.Equal(force, mainBall.rigidbody.velocity.magnitude / full.magnitude, 3);
	}

	[Fact]
	public void HoldShotThrowsOnReleaseAndTheHeldThrowIsThenSkipped()
	{
		Open(g => g.QucikPlay());
		TakeBall(mainBall);
		Player p = player;
		p.StartCoroutine(p.down());
		Engine.Run(0.5f);
		// Releasing mid-hold throws at once toward Aim. The held coroutine's later throw then
		// finds the ball not held and logs "ball.IsHold error" instead of throwing.
		p.up();
		Assert.Equal(0, p.HasBall);
		Assert.Equal(0, mainBall.IsHold);
		Assert.True(Vector3.Dot(Flat(mainBall.rigidbody.velocity), Flat(p.Aim.position - mainBall.transform.position)) > 0.999f);
		Assert.Contains("ball.IsHold error", Log(() => Engine.Run(1.6f)));
	}

	[Fact]
	public void SkillIconDragMovesTheCircleAndReleaseThrowsAtItEvenCloseBy()
	{
		Open(g => g.QucikPlay());
		TakeBall(mainBall);
		Player p = player;
		LaserArc arc = root.GetComponent<LaserArc>();
		// Pressing the skill icon while Fire1 is held lets the mouse move the target circle. At
		// this position it lands near the basket's floor point, the player turns toward tarMov and
		// CheckThrow reports aiming.
		game.skillPressed();
		Input.Set("Fire1", 1);
		Input.mousePosition = new Vector3(400, 357, 0);
		Engine.Run(0.3f);
		Assert.True(arc.endPoint.gameObject.activeSelf);
		Assert.True(Vector3.Distance(arc.endPoint.position, new Vector3(hoop.x, -5.1f, hoop.z)) < 0.2f);
		Assert.True(Vector3.Dot(root.forward, Flat(arc.tarMov - root.position)) > 0.99f);
		Assert.True(p.FPSControl.CheckThrow());

		Input.mousePosition = new Vector3(500, 300, 0);
		Engine.Run(0.3f);
		Vector3 circle = arc.endPoint.position;
		// Dragged close, the circle ends within one unit of the player. Releasing still throws at
		// it, counts one shot and one throw, and ends the aim.
		Assert.True(Vector3.Distance(circle, root.position) < 1);
		int shots = startScript.shootNumber;
		Input.Set("Fire1", 0);
		Assert.True(Until(() => mainBall.IsHold == 0, 2));
		Assert.True(Vector3.Dot(Flat(mainBall.rigidbody.velocity), Flat(circle - mainBall.transform.position)) > 0.999f);
		Assert.Equal(shots + 1, startScript.shootNumber);
		Assert.Equal(1, Groundhit.s_ThrowCount);
		Assert.False(startScript.pressed);
		Assert.False(p.FPSControl.CheckThrow());
	}

	[Fact]
	public void FullHyperTurnsTheAimedShotAtTheBasketIntoAMadeSlamDunkAndThePlayerLandsAfterIt()
	{
		Open(g => g.QucikPlay());
		TakeBall(mainBall);
		Player p = player;
		// A full hyper bar turns the effect on, and the skill aim dragged onto the basket becomes
		// a dunk.
		p.hyper = 100;
		p.HyperKeep();
		Assert.True(p.hyperEffect.activeSelf);
		Vector3 from = root.position, rig = p.mainCamera.transform.localPosition;
		game.skillPressed();
		Input.Set("Fire1", 1);
		Input.mousePosition = new Vector3(400, 463, 0);
		Engine.Run(0.3f);
		Vector3 aim = root.GetComponent<LaserArc>().tarMov;
		Assert.True(Vector3.Distance(aim, hoop) < 0.5f);
		// The expected dunk point lies 90% of the way from the start to the aim, 1.2 lower, with x
		// not below -1. For example, a start x of 3 and aim x of -2.1 gives -1.59, clamped to -1.
		Vector3 dunk = Vector3.Lerp(from, aim, 0.9f);
		dunk = new Vector3(Mathf.Max(dunk.x, -1), dunk.y - 1.2f, dunk.z);
		int score = startScript.score;
		Input.Set("Fire1", 0);
		Engine.Run(0.6f);
		// During the dunk camera 1 zooms in, camera index 0 is active and the melee trail is on.
		// On release hyper drops to 60, the effect ends, camera 1 takes over and the boom sound
		// plays.
		Assert.True(p.cController.cameras[1].fieldOfView < 60);
		Assert.Equal(0, p.cController.cameraIndex);
		Assert.True(p.FPSControl.meleeTrail.enabled);
		Assert.True(Until(() => mainBall.IsHold == 0, 2));
		Assert.Equal(60, p.hyper);
		Assert.False(p.hyperEffect.activeSelf);
		Assert.Equal(1, p.cController.cameraIndex);
		Assert.Equal(mainBall.boomSound, mainBall.audio.lastOneShot);
		Assert.True(Until(() => startScript.score > score, 1));
		Assert.Equal(score + (int)(mainBall.distance * 100), startScript.score);
		Assert.Equal(1, startScript.playLevel);
		// The player is still airborne at the dunk point. A second later it stands at that point's
		// floor spot with its start height, the camera rig and pickup box are restored and the
		// trail is off.
		Assert.True(Until(() => (root.position - dunk).magnitude < 1e-3f, 1));
		Assert.False(p.FPSControl.grounded);
		Engine.Run(1);
		Assert.Equal(new Vector3(dunk.x, from.y, dunk.z), root.position);
		Assert.True(p.FPSControl.grounded && p.pickUp.box.enabled);
		Assert.Equal(rig, p.mainCamera.transform.localPosition);
		Assert.False(p.FPSControl.meleeTrail.enabled);
	}

	[Fact]
	public void DirectedShotNearTheHoopThrowsAlongItsDirection()
	{
		Open(g => g.QucikPlay());
		Engine.Run(1);
		mainBall.transform.position = new Vector3(0, -4.8f, -0.7f);
		TakeBall(mainBall);
		Vector3 dir = new Vector3(-1, 1, 0);
		// The throw animation flag is set at once and the jump starts the next frame. The released
		// ball moves at exactly dir times 4.
		player.StartCoroutine(player.sShoot(dir, 16));
		Assert.True(player.Animat.GetBool("isThrow"));
		Engine.Step();
		Assert.False(player.FPSControl.grounded);
		Assert.True(Until(() => mainBall.IsHold == 0, 2));
		Assert.Equal(dir * 4, mainBall.rigidbody.velocity);
	}

	[Fact]
	public void PlayerActionsSetTheAnimatorCamerasAndFacing()
	{
		Open(g => g.QucikPlay());
		Player p = player;
		Animator a = p.Animat;
		// Defending sets the Def flag and weights animator layer 1 fully, and E_Def undoes both.
		p.S_Def();
		Assert.True(a.GetBool("Def"));
		Assert.Equal(1, a.GetLayerWeight(1));
		p.E_Def();
		Assert.False(a.GetBool("Def"));
		Assert.Equal(0, a.GetLayerWeight(1));
		p.S_Att();
		Assert.True(p.inAction && a.GetBool("isAttack"));
		p.E_Att();
		Assert.False(p.inAction || a.GetBool("isAttack"));
		// A second S_Jump one frame later clears the Jump flag instead of setting it again.
		p.S_Jump();
		Assert.True(a.GetBool("Jump"));
		Engine.Step();
		p.S_Jump();
		Assert.False(a.GetBool("Jump"));

		// changeCamera enables only the camera at that index.
		p.changeCamera(0);
		Assert.True(p.cController.cameras[0].enabled);
		Assert.False(p.cController.cameras[1].enabled);
		p.changeCamera(1);
		Assert.False(p.cController.cameras[0].enabled);
		Assert.True(p.cController.cameras[1].enabled);

		Transform marker = root.GetComponent<LaserArc>().endPoint;
		marker.position = root.position + new Vector3(0, 0, -3);
		// lookAtPoint turns the player to face the marker. After clearPoint, moving the marker no
		// longer turns it.
		p.lookAtPoint();
		Engine.Step();
		Assert.True(Vector3.Dot(root.forward, new Vector3(0, 0, -1)) > 0.999f);
		p.clearPoint();
		marker.position = root.position + new Vector3(3, 0, 0);
		Engine.Step();
		Assert.True(Vector3.Dot(root.forward, new Vector3(0, 0, -1)) > 0.999f);

		// HealthKeep clamps health into 0..100.
		p.Health = 150;
		p.HealthKeep();
		Assert.Equal(100, p.Health);
		p.Health = -20;
		p.HealthKeep();
		Assert.Equal(0, p.Health);
	}

	[Fact]
	public void PauseStopsThePlayerAndTheClockUntilResumeAndQuitSaves()
	{
		Open(g => g.QucikPlay());
		Engine.Run(1);
		// While paused, neither input nor time moves the player or the clock.
		Get<timeup>("pause").OnClick();
		Assert.True(startScript.paused);
		string clock = Text("clock");
		Vector3 at = root.position;
		Input.Set("Vertical", 1);
		Engine.Run(1);
		Assert.Equal(at, root.position);
		Assert.Equal(clock, Text("clock"));
		Get<stopResume>("resume").OnClick();
		Assert.False(startScript.paused);
		Engine.Run(0.5f);
		Assert.NotEqual(at, root.position);
		Input.Set("Vertical", 0);

		// Pausing the application pauses the game and starts a 3-second ready countdown that ends
		// the pause by itself.
		game.OnApplicationPause();
		Engine.Step();
		Assert.True(startScript.paused);
		Assert.EndsWith("Ready to go?  3 ", Text("hitTap"));
		Engine.Run(3.3f);
		Assert.False(startScript.paused);

		game.tName = "Shaq";
		int launches = game.countGame;
		ContinueCoin.coin = 1;
		// Quit loads level 1 and saves the name to the prefs file as a string entry.
		Program.Execute("call quit stopResume OnClick");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("name\tstring\tShaq", File.ReadAllText(prefs));
		// The reloaded scene has a new game manager, so the reference is fetched again. It reports
		// mode 10, no player, one more launch, and the same name and coins.
		game = Get<startScript>("gameManager");
		Engine.Run(0.1f);
		Assert.Equal(10, startScript.mode);
		Assert.Null(GameObject.FindGameObjectWithTag("Player"));
		Assert.Equal(launches + 1, game.countGame);
		Assert.Equal("Shaq", game.tName);
		Assert.Equal(1, ContinueCoin.coin);
		Assert.True(Until(() => Active("Basketballpre").Any(b => b.rigidbody.velocity.y > 1), 30));
	}

	[Fact]
	public void TutorialStepsFromMoveToBallToAimAndHoldsTheRivalUntilTheShot()
	{
		// Opening with the extra flag starts in GameState.first. The rival does not think until
		// the tutorial ends.
		Open(g => g.Acade(), true);
		int firstPlay = game.firstPlay;
		Assert.True(SingletonRule.Instance().CheckState(GameState.first));
		Engine.Run(3.3f);
		AImanager rival = Get<AImanager>("rival");
		Assert.Equal(0, rival.isThink);
		Input.Set("Vertical", 1);
		// Moving reaches the second step, whose hints lead to the ball and then to dragging the
		// skill icon.
		Assert.True(Until(() => SingletonRule.Instance().CheckState(GameState.second), 3));
		Input.Set("Vertical", 0);
		Assert.True(Until(() => Text("hitTap") == "Go closer to get the ball  ", 3));
		TakeBall(mainBall);
		Assert.True(Until(() => Text("hitTap") == "Drag the skill icon to basket for aiming ", 3));
		game.skillPressed();
		Input.Set("Fire1", 1);
		Assert.True(Until(() => SingletonRule.Instance().CheckState(GameState.third), 3));
		Assert.True(startScript.tutorial);
		Assert.Equal(0, rival.isThink);
		// Releasing the aimed shot moves to start, ends the tutorial, lets the rival think and
		// counts one more first play.
		Input.Set("Fire1", 0);
		Assert.True(Until(() => SingletonRule.Instance().CheckState(GameState.start), 4));
		Assert.False(startScript.tutorial);
		Assert.Equal(1, rival.isThink);
		Assert.Equal(firstPlay + 1, game.firstPlay);
	}
}
