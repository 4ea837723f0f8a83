/*
 * Checks the rival AImanager's possession cycle of taking the ball, moving to a spot and shooting,
 * along with its guarding and in-air blocking. It also covers EnemyPickBall's choice of ball,
 * level-up scaling and healing, and the separate Enemy component. Each test advances time and then
 * checks positions, timers and ball velocities; shot directions are compared on the floor plane.
 * Flat here only drops height and keeps the length, so it serves both for distances and, once
 * normalized, for directions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RivalTests : GameTest
{
	static Vector3 Flat(Vector3 v) { v.y = 0; return v; }

	[Fact]
	public void RivalWaitsOutThePauseThenTakesTheBallAndShootsFromASpotEveryPossession()
	{
		Open(g => g.Acade());
		AImanager rival = Get<AImanager>("rival");
		Vector3 start = rival.transform.position;
		Engine.Run(2);
		// During the ready pause canMove is 0 and the rival does not move.
		Assert.Equal(0, rival.canMove);
		Assert.Equal(start, rival.transform.position);

		// On taking the ball the rival owns it as "Com", dribbles and heads for LanKuang. It stops
		// within MaxDistance of a spot whose x lies in 4..8.
		Assert.True(Until(() => rival.HasBall == 1, 15));
		Assert.Same(mainBall, rival.ball);
		Assert.Equal("Com", mainBall.Owner);
		Engine.Step();
		Assert.True(rival.Body.GetBool("Dribble"));
		Assert.Same(rival.LanKuang, rival.target);
		Assert.True(Until(() => rival.endMove == 1, 15));
		Vector3 spot = new Vector3(rival.xPos, 0, rival.zPos);
		Assert.InRange(spot.x, 4, 8);
		Assert.True(Flat(rival.transform.position - spot).magnitude <= rival.MaxDistance);

		// It aims at AimRight when standing at z of 0 or more and at AimLeft otherwise.
		Transform aim = rival.transform.position.z >= 0 ? rival.AimRight : rival.AimLeft;
		Assert.True(Until(() => mainBall.IsHold == 0, 3));
		Assert.Equal(0, rival.HasBall);
		// Right after the release AttackTimer stands at CoolDown minus 0.5, and the rival then
		// goes after the ball again.
		Assert.Equal(rival.CoolDown - 0.5f, rival.AttackTimer, 2);
		Assert.True(Vector3.Dot(Flat(mainBall.rigidbody.velocity).normalized, Flat(aim.position - mainBall.transform.position).normalized) > 0.98f);
		Assert.True(Until(() => rival.target == mainBall.transform, 3));

		Assert.True(Until(() => rival.HasBall == 1, 15));
		Vector3 pick = rival.transform.position;
		Assert.True(Until(() => rival.endMove == 1 || mainBall.IsHold == 0, 15));
		Assert.Equal(1, mainBall.IsHold);
		spot = new Vector3(rival.xPos, 0, rival.zPos);
		Assert.InRange(spot.x, 4, 8);
		Assert.True(Flat(rival.transform.position - spot).magnitude <= rival.MaxDistance);
		// The second possession picks a spot more than MaxDistance from where the ball was taken,
		// and the rival still holds the ball on arrival.
		Assert.True(Flat(pick - spot).magnitude > rival.MaxDistance);
	}

	[Fact]
	public void RivalGuardsBetweenHoopAndBallAndJumpsToBlockAShotOnlyInTheAir()
	{
		Open(g => g.Acade());
		AImanager rival = Get<AImanager>("rival");
		Engine.Run(3.3f);
		Assert.True(Until(() => rival.target == mainBall.transform, 1));
		TakeBall(mainBall);
		// The rival guards the floor midpoint between LanKuang and the ball, then jumps, which
		// leaves AttackTimer within 0.75 of CoolDown.
		Vector3 guard = Flat((rival.LanKuang.position + mainBall.transform.position) / 2);
		Assert.True(Until(() => Flat(rival.transform.position - guard).magnitude <= rival.MaxDistance, 10));
		Assert.True(Until(() => rival.rigidbody.velocity.y > 0, 5));
		Assert.InRange(rival.AttackTimer, rival.CoolDown - 0.75f, rival.CoolDown);

		Engine.Step();
		Vector3 shot = ThrowThroughHands(rival);
		// In the air its hands knock the throw away horizontally at speed 5 with the boom sound.
		// Once grounded, the same throw passes with only one frame of gravity added.
		Vector3 away = Flat(mainBall.transform.position - rival.transform.position).normalized;
		Assert.Equal(away * 5, mainBall.rigidbody.velocity);
		Assert.Equal(mainBall.boomSound, mainBall.audio.lastOneShot);
		Assert.True(Until(() => rival.grounded, 2));
		shot = ThrowThroughHands(rival);
		Assert.True((mainBall.rigidbody.velocity - shot - Physics.gravity * Time.deltaTime).magnitude < 1e-3f);
	}

	/// <summary>The player's throw toward the hoop, put where the rival's raised hands are.</summary>
	static Vector3 ThrowThroughHands(AImanager rival)
	{
		// Freeing the ball first lets the rival's hands act on it. The single step gives the
		// collision one frame to happen.
		mainBall.IsHold = 0;
		mainBall.transform.position = rival.blockScript.transform.position;
		Vector3 shot = mainBall.rigidbody.velocity = mainBall.BallisticVel(rival.LanKuang.position, 45);
		Engine.Step();
		return shot;
	}

	[Fact]
	public void ClosestBallPrefersOneNotFlyingAndSkipsHeldOnes()
	{
		Open(g => g.BallRush());
		// Six oneLessBall calls bring the rival in rush mode. The balls are then sorted by
		// distance from the picker.
		for (int i = 0; i < 6; i++) game.oneLessBall();
		Engine.Step();
		EnemyPickBall pick = Get<EnemyPickBall>("enemyPickUp");
		Ball[] balls = Active("Basketballpre").Select(b => b.GetComponent<Ball>()).OrderBy(b => (b.transform.position - pick.transform.position).sqrMagnitude).ToArray();
		// The nearest ball is skipped while flying. It is chosen once all the others are held, and
		// null is returned when every ball is held.
		balls[0].hasFly = true;
		Assert.Same(balls[1].gameObject, pick.FindClosestBall());
		foreach (Ball b in balls.Skip(1)) b.IsHold = 1;
		Assert.Same(balls[0].gameObject, pick.FindClosestBall());
		balls[0].IsHold = 1;
		Assert.Null(pick.FindClosestBall());
	}

	[Fact]
	public void LevelUpSharpensTheRivalAndHitsShowAnEffect()
	{
		Open(g => g.Acade());
		AImanager rival = Get<AImanager>("rival");
		float speed = rival.MoveSpeed, cool = rival.CoolDown, fx = rival.playModel.factorX, def = rival.playModel.defRate;
		// Level 1 adds 0.3 to speed and takes 0.1 from cooldown and 0.02 each from factorX and
		// defRate. At level 4 factorX stays put while defRate drops a further 0.2.
		startScript.playLevel = 1;
		rival.playController.LevelUp();
		Assert.Equal(speed + 0.3f, rival.MoveSpeed, 4);
		Assert.Equal(cool - 0.1f, rival.CoolDown, 4);
		Assert.Equal(fx - 0.02f, rival.playModel.factorX, 4);
		Assert.Equal(def - 0.02f, rival.playModel.defRate, 4);
		startScript.playLevel = 4;
		rival.playController.LevelUp();
		Assert.Equal(fx - 0.02f, rival.playModel.factorX, 4);
		Assert.Equal(def - 0.22f, rival.playModel.defRate, 4);

		// Health is clamped to 100, and from 50 it regains about one point per second.
		rival.Health = 150;
		rival.playController.HealthKeep();
		Assert.Equal(100, rival.Health);
		rival.Health = 50;
		Engine.Run(1);
		Assert.Equal(51, rival.Health, 1);
		int effects = Active("effect(Clone)").Length;
		// Being hit spawns one more effect clone and plays beAttackSound.
		rival.playVisual.attacked();
		Assert.Equal(effects + 1, Active("effect(Clone)").Length);
		Assert.Equal(rival.playVisual.beAttackSound, rival.audio.lastOneShot);
	}

	[Fact]
	public void EnemyChasesTheBallThenTurnsAndShootsFromItsSpot()
	{
		Open(g => g.QucikPlay());
		Engine.Run(1);
		GameObject o = Scene.Find("enemy");
		// The enemy starts inactive. Once enabled it targets bBall and closes on it.
		o.SetActive(true);
		Enemy enemy = o.GetComponent<Enemy>();
		float before = Vector3.Distance(o.transform.position, mainBall.transform.position);
		Engine.Run(1);
		Assert.Same(enemy.bBall, enemy.target);
		Assert.True(Vector3.Distance(o.transform.position, mainBall.transform.position) < before);

		// Having the ball, and the ball being held, switch its target to LanKuang. It shoots
		// within 20 seconds, facing 300 or 240 degrees depending on the sign of z, and jumps.
		enemy.HasBall = 1;
		Engine.Step();
		mainBall.IsHold = 1;
		Engine.Run(0.04f);
		Assert.Same(enemy.LanKuang, enemy.target);
		Assert.True(Until(() => mainBall.IsHold == 0, 20));
		Assert.Equal(0, enemy.HasBall);
		Assert.Equal(o.transform.position.z < 0 ? 300 : 240, o.transform.eulerAngles.y, 0);
		Assert.True(o.rigidbody.velocity.y > 0);
		Vector3 from = mainBall.transform.position, to = (o.transform.position.z >= 0 ? enemy.AimRight : enemy.AimLeft).position - from;
		// Expected range back at launch height: the flat distance to the aim plus its height over
		// tan(ShootAngle). For example, 6 flat and 1 up at 45 degrees gives 7.
		float range = Flat(to).magnitude + to.y / Mathf.Tan(enemy.ShootAngle * Mathf.Deg2Rad);
		Assert.True(Until(() => mainBall.rigidbody.velocity.y <= 0 && mainBall.transform.position.y < from.y + 0.05f, 3));
		Assert.Equal(range, Flat(mainBall.transform.position - from).magnitude, 0);
	}

	[Fact]
	public void EnemyGuardsHalfwayAndJumpsAtAHigherTarget()
	{
		Open(g => g.QucikPlay());
		Engine.Run(1);
		GameObject o = Scene.Find("enemy");
		o.SetActive(true);
		Enemy enemy = o.GetComponent<Enemy>();
		Engine.Run(0.5f);
		Assert.Same(enemy.bBall, enemy.target);
		TakeBall(mainBall);
		Vector3 guard = Flat((enemy.LanKuang.position + mainBall.transform.position) / 2);
		Assert.True(Until(() => o.rigidbody.velocity.y > 0, 1));
		// With the player holding the ball the enemy jumps within a second, then stays within 1.5
		// of the floor midpoint between LanKuang and the ball.
		Assert.True(Until(() => Flat(o.transform.position - guard).magnitude <= 1.5f, 15));
	}
}
