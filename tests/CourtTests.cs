/*
 * Checks the court-side scripts: the rule's state machine and no-attack zone, and the main
 * camera's targeting. It also covers the name tag's facing, the restricted circle and the ball
 * shadow, the crosshair and aiming arc, and the street cars. Most tests open a mode through the
 * game manager, reach scripts by object name with Get, and step or run frames before asserting.
 * The player root is looked up by the "Player" tag on every use, so it reflects the current scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CourtTests : GameTest
{
	static Transform root { get { return GameObject.FindGameObjectWithTag("Player").transform; } }

	[Fact]
	public void RuleStatesShowTheRingAndGuardTheNoAttackZone()
	{
		Engine.Run(0.1f);
		SingletonRule rule = SingletonRule.Instance();
		Assert.True(rule.CheckState(GameState.wait));
		Assert.False(rule.ringEffect.activeSelf);
		// Every GameState value is set in turn. The ring effect must be shown only in noattack and
		// notStart.
		foreach (GameState s in System.Enum.GetValues(typeof(GameState)))
		{
			rule.ChangeState(s);
			Assert.True(rule.CheckState(s));
			Assert.Equal(s == GameState.noattack || s == GameState.notStart, rule.ringEffect.activeSelf);
		}
		// Points 5.9 and 6.1 units from the rule along x bracket the zone edge. The near point is
		// refused only once the state is noattack.
		Vector3 near = rule.transform.position + new Vector3(5.9f, 0, 0), far = rule.transform.position + new Vector3(6.1f, 0, 0);
		Assert.True(rule.NoAttackCheck(near));
		rule.ChangeState(GameState.noattack);
		Assert.False(rule.NoAttackCheck(near));
		Assert.True(rule.NoAttackCheck(far));
	}

	[Fact]
	public void CameraFramesTheHoopThenFollowsThePlayer()
	{
		Open(g => g.QucikPlay());
		newCamera cam = Get<newCamera>("mainCamera");
		cam.StartCoroutine(cam.TurnOn());
		Assert.Same(cam.lankuang, cam.target);
		Engine.Run(0.7f);
		Assert.Same(root, cam.target);
		// The camera's goal adds offsetX + 2 to the player's x, puts camHeight + offsetZ in y and
		// adds offsetY to z, as the camera script's fields are used here. The test only checks
		// that the camera moves closer to it over one second.
		Vector3 goal = new Vector3(root.position.x + cam.offsetX + 2, cam.camHeight + cam.offsetZ, root.position.z + cam.offsetY);
		float before = Vector3.Distance(cam.transform.position, goal);
		Engine.Run(1);
		Assert.True(Vector3.Distance(cam.transform.position, goal) < before);
		// A dot product above 0.999 keeps the view within about 2.6 degrees of the direction given
		// by Euler(30, 270, 0).
		Assert.True(Vector3.Dot(cam.transform.forward, Quaternion.Euler(30, 270, 0) * Vector3.forward) > 0.999f);
		Assert.False(cam.cCamera.GetComponent<AudioListener>().enabled);

		// changeTarget shows the hoop and returns to the player within 1.5 s. changeTargetNR keeps
		// the hoop after 1.6 s, and playerTarget switches back at once.
		cam.StartCoroutine(cam.changeTarget(cam.lankuang));
		Assert.Same(cam.lankuang, cam.target);
		Engine.Run(1.5f);
		Assert.Same(root, cam.target);
		cam.changeTargetNR(cam.lankuang);
		Engine.Run(1.6f);
		Assert.Same(cam.lankuang, cam.target);
		cam.playerTarget();
		Assert.Same(root, cam.target);
	}

	[Fact]
	public void NameTagFacesTheChosenCameraAndCarriesTheName()
	{
		Open(g => g.QucikPlay());
		tagControl tag = Get<tagControl>("nameTag");
		// Camera 1 is tested before camera 0, so the check also covers switching back. After one
		// Step, the tag's forward must point along the line from that camera to the tag.
		foreach (int index in new[] { 1, 0 })
		{
			player.changeCamera(index);
			Engine.Step();
			Vector3 cam = player.cController.cameras[index].transform.position;
			Assert.True(Vector3.Dot(tag.transform.forward, (tag.transform.position - cam).normalized) > 0.999f);
		}
		Assert.Equal("Player", tag.askName());
		tag.setName("Jordan");
		Assert.Equal("Jordan", tag.askName());
	}

	[Fact]
	public void RestrictedCircleHoldsThePlayerAndTheShadowFollowsItsBall()
	{
		Open(g => g.QucikPlay());
		roateAround circle = Get<roateAround>("roateAround");
		circle.restricted = true;
		Vector3 center = circle.transform.position;
		// The player is placed 5 units from the centre, along (3, 4). The circle pulls the player
		// in along the same direction to (1.2, 1.6), which is 3/5 and 4/5 of a radius of 2. The
		// height is kept.
		root.position = center + new Vector3(3, 0, 4);
		float y = root.position.y;
		Engine.Step();
		Assert.Equal(center + new Vector3(1.2f, y - center.y, 1.6f), root.position);
		// A point already inside, at about 1.41 units, is left unchanged.
		root.position = center + new Vector3(1, 0, 1);
		Engine.Step();
		Assert.Equal(center + new Vector3(1, 0, 1), root.position);

		Transform shadow = Scene.Find("shadow").transform, ball = mainBall.transform;
		Engine.Run(1);
		// The shadow tracks the main ball's x and z at height 0. After ThreePlay, the shadow
		// object is gone from the scene.
		Assert.Equal(new Vector3(ball.position.x, 0, ball.position.z), shadow.position);
		game.ThreePlay();
		Engine.Run(0.1f);
		Assert.Null(Scene.Find("shadow"));
	}

	[Fact]
	public void CrossHairAndAimArcFollowTheScreenAndMouse()
	{
		Engine.Run(0.1f);
		Assert.False(Screen.showCursor);
		Texture xhair = Get<CrossHair>("mainCamera").xhair;
		// GUI.drawn maps rectangles to textures. Single finds the one rectangle holding the
		// crosshair, which sits an eighth of its width right of the screen centre and is an eighth
		// of its width wide.
		Rect at = GUI.drawn.Single(d => d.Value == xhair).Key;
		Assert.Equal(Screen.width / 2 + xhair.width / 8f, at.x);
		Assert.Equal(xhair.width / 8f, at.width);

		ArcBehaviour arc = Get<ArcBehaviour>("arc");
		Bezier bezier = Get<Bezier>("arc");
		// A mouse at a quarter of the screen height raises the arc's middle point to a quarter of
		// maxHeight. A mouse at twice the screen height is capped at maxHeight.
		Input.mousePosition = new Vector3(0, Screen.height / 4f, 0);
		Engine.Step();
		Assert.Equal(arc.maxHeight / 4, arc.middle.position.y, 3);
		Input.mousePosition = new Vector3(0, Screen.height * 2, 0);
		Engine.Step();
		Assert.Equal(arc.maxHeight, arc.middle.position.y, 3);
		Vector3 p0 = arc.start.position, c0 = arc.middle.position, p1 = arc.end.position;
		Assert.Equal(bezier.transform.position, bezier.points[0]);
		// Point 0 of the Bezier is its own position, and point 5 is the quadratic curve evaluated
		// at t = 5/9.
		Assert.Equal(bezier.GetQuadraticCoordinates(5 / 9f, p0, c0, p1), bezier.points[5]);
		// The line shows a truncated share of the sections that grows with accuracy. For example,
		// 10 sections with accurate at 0.5 give (int)(10 * 0.6) = 6 points, so 7 positions, and
		// the last effect sits on the last shown point.
		int shown = (int)(bezier.sections * (0.4f + startScript.accurate * 0.4f));
		Assert.Equal(shown + 1, Get<LineRenderer>("arc").positions.Length);
		Assert.Equal(bezier.points[shown], bezier.lastEffect.transform.position);
	}

	[Fact]
	public void CarsCrossTheStreetEveryTwoHundredFrames()
	{
		CarGo cars = Get<CarGo>("cars");
		float left = cars.start.position.x, right = cars.end.position.x;
		Engine.Run(4.02f);
		// After 4.02 s, exactly one car from either list must be strictly between the start and
		// end x. One second later, that car must have moved.
		Transform[] moving = cars.carTo.Concat(cars.carFrom).Where(c => c.position.x > left && c.position.x < right).ToArray();
		Assert.Single(moving);
		float x = moving[0].position.x;
		Engine.Run(1);
		Assert.NotEqual(x, moving[0].position.x);
	}
}
