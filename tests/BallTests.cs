/*
 * Drives the Ball script through the stubbed engine and checks its results. BallisticVel is
 * checked against a hand-computed flight time, and shoot is checked to stay near that speed.
 * Out-of-bounds returns, pool recycling and the block, boom, miss and slam-dunk helpers are also
 * checked. Each test lets the scene run with Engine.Run, or fetches pooled balls by name with
 * Active, before acting on a ball. It then asserts on velocity, position, activity or the last
 * one-shot sound.
 */
using UnityEngine;
using Xunit;

public class BallTests : GameTest
{
	[Fact]
	public void BallisticVelocityLandsOnTheTargetAndShootScattersItsLength()
	{
		Engine.Run(1);
		Ball ball = mainBall;
		Transform target = new GameObject("mark").transform;
		target.position = ball.transform.position + new Vector3(-5, 0, -3);
		Vector3 v = ball.BallisticVel(target, 40);
		Assert.True(ball.hasFly);
		// The target is offset only in x and z, so the ball lands at its launch height, and
		// vertical speed v.y gives a flight time of 2 * v.y / 9.81 under the default gravity. For
		// example, v.y = 9.81 gives t = 2 s, and the x and z drift over that time must reach the
		// mark to 2 decimals.
		float t = 2 * v.y / 9.81f;
		Assert.Equal(target.position.x, ball.transform.position.x + v.x * t, 2);
		Assert.Equal(target.position.z, ball.transform.position.z + v.z * t, 2);
		// The shoot check aims at the scene's "target" object rather than the throwaway mark.
		target = Scene.Find("target").transform;

		ball.shoot(target.position, 45);
		Assert.Equal("null", ball.Owner);
		// Shooting scatters the launch speed. The ratio to the plain BallisticVel speed for the
		// same target and 45 must stay between 0.95 and 1.2.
		float ratio = ball.rigidbody.velocity.magnitude / ball.BallisticVel(target.position, 45).magnitude;
		Assert.InRange(ratio, 0.95f, 1.2f);
	}

	[Fact]
	public void BallOutOfBoundsReturnsToItsStart()
	{
		Engine.Run(2);
		// Placing the ball at x = 50 and moving it outward puts it out of bounds. The asserts need
		// ReturnSound to have played, and the ball to be back over StartPoint and nearly at rest,
		// within 0.72 s.
		mainBall.transform.position = new Vector3(50, 0, 0);
		mainBall.rigidbody.velocity = new Vector3(5, 0, 0);
		Engine.Run(0.72f);
		Assert.Equal(mainBall.ReturnSound, mainBall.audio.lastOneShot);
		Vector3 back = mainBall.transform.position, start = mainBall.StartPoint.position;
		// Only x and z are compared, so the height the ball settles at after the return does not
		// matter.
		Assert.Equal(new Vector2(start.x, start.z), new Vector2(back.x, back.z));
		Assert.True(mainBall.rigidbody.velocity.magnitude < 1);

		Engine.Run(1.1f);
		// With returnTime set to 1, LateReturn started by hand must bring the ball back to
		// StartPoint within 1.72 s.
		mainBall.returnTime = 1;
		mainBall.transform.position = Vector3.zero;
		mainBall.StartCoroutine(mainBall.LateReturn());
		Engine.Run(1.72f);
		back = mainBall.transform.position;
		Assert.Equal(new Vector2(start.x, start.z), new Vector2(back.x, back.z));
	}

	[Fact]
	public void PooledBallThrownOffTheCourtComesBackToRestOnIt()
	{
		Open(g => g.ThreePlay());
		Ball ball = Active("Basketballpre")[0].GetComponent<Ball>();
		// A z speed of 30 throws the pooled ball well past 40 units from the origin. Calling
		// ThreePlay again and then Step must make the same ball active again.
		ball.rigidbody.velocity = new Vector3(0, 5, 30);
		Assert.True(Until(() => ball.transform.position.magnitude > 40, 3));
		game.ThreePlay();
		Engine.Step();
		Assert.True(ball.gameObject.activeInHierarchy);
		ball.rigidbody.velocity = new Vector3(0, 5, 30);
		Assert.True(Until(() => ball.transform.position.magnitude > 40, 3));
		// After the second throw, the ball must come to rest back within 40 units. After one more
		// second, it must sit within 1e-3 of the pool's x and z at the fixed height -5.1 + 0.12.
		Assert.True(Until(() => ball.rigidbody.velocity == Vector3.zero && ball.transform.position.magnitude < 40, 4));
		Engine.Run(1);
		Vector3 pool = Scene.Find("pool").transform.position;
		Assert.True((ball.transform.position - new Vector3(pool.x, -5.1f + 0.12f, pool.z)).magnitude < 1e-3f);
	}

	[Fact]
	public void PooledBallsGoBackToThePoolUnlessHeldAndAreReused()
	{
		Open(g => g.ThreePlay());
		GameObject[] balls = Active("Basketballpre");
		Ball first = balls[0].GetComponent<Ball>(), second = balls[1].GetComponent<Ball>(), third = balls[2].GetComponent<Ball>();
		// Pooled balls hang under a holder object. nowDestory deactivates the holder and moves it
		// under "pool", and GetObjectForType with true hands back that same holder, active again.
		GameObject holder = first.transform.parent.gameObject;
		first.nowDestory();
		Assert.False(holder.activeSelf);
		Assert.Equal(Scene.Find("pool").transform, holder.transform.parent);
		Assert.Same(holder, ObjectPool.instance.GetObjectForType("3 point ball", true));
		Assert.True(holder.activeSelf);

		first.returnTime = second.returnTime = third.returnTime = 1;
		// Only the held ball (IsHold = 1) survives LateDestory. The unheld one and the one sent
		// through LateReturn are both inactive 1.1 s later, after their 1-second returnTime.
		second.IsHold = 1;
		foreach (Ball b in new[] { first, second }) game.StartCoroutine(b.LateDestory());
		game.StartCoroutine(third.LateReturn());
		Engine.Run(1.1f);
		Assert.False(first.gameObject.activeInHierarchy);
		Assert.True(second.gameObject.activeInHierarchy);
		Assert.False(third.gameObject.activeInHierarchy);
	}

	[Fact]
	public void BlocksHitsMissesAndDunksActOnTheBall()
	{
		Engine.Run(1);
		Ball ball = mainBall;
		int effects = Active("effect(Clone)").Length;
		ball.BeBlocked(new Vector3(1, 0, 0));
		// BeBlocked scales the direction by 5: (1, 0, 0) gives a velocity of (5, 0, 0).
		Assert.Equal(new Vector3(5, 0, 0), ball.rigidbody.velocity);
		ball.Boom();
		Assert.Equal(ball.boomSound, ball.audio.lastOneShot);
		ball.Miss();
		Assert.Equal(ball.failSound, ball.audio.lastOneShot);
		// Boom and Miss together must add four "effect(Clone)" objects, on top of the count taken
		// before.
		Assert.Equal(effects + 4, Active("effect(Clone)").Length);

		Vector3 aim = Scene.Find("target").transform.position;
		ball.transform.position = aim + new Vector3(2.3f, 0, 0);
		// SDcheck passes at 2.3 units from the aim and fails at 2.5, so its range ends between
		// them. PowerThrow is ten times the step 90% of the way to the aim. At an offset of (2.3,
		// 0, 0), that is 0.9 * (-2.3, 0, 0) * 10 = (-20.7, 0, 0).
		Assert.True(ball.SDcheck());
		Assert.Equal((Vector3.Lerp(ball.transform.position, aim, 0.9f) - ball.transform.position) * 10, ball.PowerThrow(Vector3.zero));
		ball.transform.position = aim + new Vector3(2.5f, 0, 0);
		Assert.False(ball.SDcheck());
	}
}
