/*
 * Drives each game mode through the shared test harness and checks what the game manager, the
 * static startScript fields and the UI labels show as balls, levels and the clock advance. Each
 * test opens a mode with Open, then advances simulated time with Engine.Run or Engine.Step, or
 * polls with Until, so every assertion sees state only after the frames that update it have run.
 * Static fields such as startScript.score, playLevel, shootScored and ContinueCoin.coin are shared
 * by the whole scene. Tests write them directly to force a level change or a time-up outcome, then
 * check what the game derives from them.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ModeTests : GameTest
{
	/// <summary>
	/// Distance between two points on the floor plane, with height ignored, so placement around a
	/// spot is judged on the floor only; for example (1,5,0) and (0,0,0) are 1 apart.
	/// </summary>
	static float Flat(Vector3 a, Vector3 b) { return new Vector2(a.x - b.x, a.z - b.z).magnitude; }

	[Fact]
	public void QuickPlayLevelsUpByBallsAndBringsTheRivalAtLevelTwo()
	{
		Open(g => g.QucikPlay());
		Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
		Assert.Equal(1, game.scoreData);
		// Quick play starts with 180 seconds, so one simulated second later the clock label reads
		// 179.
		Assert.Equal(180, game.timeLeft.countDownSeconds);
		Engine.Run(1);
		Assert.Equal("179", Text("clock"));
		Assert.Equal("Score 1  balls in 3 minutes ", Text("hitTap"));
		TakeBall(mainBall);
		// Both angle limits are pinned to 45 so the shot always leaves on the same arc and scores.
		player.minAngle = player.maxAngle = 45;
		PowerShot();
		Assert.True(Until(() => startScript.playLevel == 1, 4));
		// A basket adds the throw distance times 100, so a throw from distance 5 adds 500.
		Assert.Equal((int)(mainBall.distance * 100), startScript.score);
		Assert.InRange(Array.FindIndex(game.infoLabel, l => l.activeSelf), 6, 8);
		// Reaching level 1 resets the countdown to 150 seconds.
		Assert.Equal(150, game.timeLeft.countDownSeconds);
		// The first oneLessBall leaves no rival. The second reaches level 2, and the rival appears
		// one frame later.
		game.oneLessBall();
		Assert.Null(GameObject.FindGameObjectWithTag("rival"));
		game.oneLessBall();
		Engine.Step();
		Assert.NotNull(GameObject.FindGameObjectWithTag("rival"));
		Assert.Equal("Level :2", Text("textLine1"));
		Assert.Equal("Next Level: 3  balls", Text("textLine2"));
		for (int i = 0; i < 3; i++) game.oneLessBall();
		// With shootScored 2 and aiScored 1 the label reads 4 and 2, which is twice each field.
		startScript.shootScored = 2;
		startScript.aiScored = 1;
		Engine.Step();
		Assert.Equal("Player: 4 Com: 2", Text("textLine2"));
		// Four more oneLessBall calls are enough to reach level 3.
		for (int i = 0; i < 4; i++) game.oneLessBall();
		Assert.Equal(3, startScript.playLevel);
	}

	[Fact]
	public void ThreePointContestLaysOutBallsPerLevelAndRefillsWhenTwoAreLeft()
	{
		Open(g => g.ThreePlay());
		// The three-point contest has no main ball. It racks five balls within 0.71 of
		// posGrounp[3] on the floor.
		Assert.Null(Scene.Find("mainBall"));
		GameObject[] balls = Active("Basketballpre");
		Assert.Equal(5, balls.Length);
		Assert.All(balls, b => Assert.True(Flat(b.transform.position, game.posGrounp[3].position) < 0.71f));
		Assert.Equal(5, game.threeThrowNumber);
		// With 3 of the 5 balls shot, two are left, so the next frame racks five more: 10 are
		// active and threeThrowNumber becomes 3 + 5 = 8.
		startScript.threeShootNumber = 3;
		Engine.Step();
		Assert.Equal(10, Active("Basketballpre").Length);
		Assert.Equal(8, game.threeThrowNumber);
		// The next level racks five new balls at posGrounp[1] or posGrounp[5], so the test takes
		// whichever side the first ball lies near.
		game.oneLessBall();
		Engine.Step();
		balls = Active("Basketballpre");
		Assert.Equal(5, balls.Length);
		Transform side = Flat(balls[0].transform.position, game.posGrounp[1].position) < 1 ? game.posGrounp[1] : game.posGrounp[5];
		Assert.All(balls, b => Assert.True(Flat(b.transform.position, side.position) < 0.71f));
		Assert.Equal(startScript.threeShootNumber + 5, game.threeThrowNumber);
	}

	[Fact]
	public void BallRushSpawnsBallsAtRandomSpotsRefillsAndBringsTheRivalAtLevelThree()
	{
		Open(g => g.BallRush());
		GameObject[] balls = Active("Basketballpre");
		Assert.Equal(5, balls.Length);
		// The balls sit under one parent whose random spot falls within x 4..8 and z -7..7.
		Vector3 spot = balls[0].transform.parent.position;
		Assert.InRange(spot.x, 4, 8);
		Assert.InRange(spot.z, -7, 7);
		// Four shot out of five leaves fewer than two, so the refill adds five and
		// threeThrowNumber becomes 4 + 5 = 9.
		startScript.threeShootNumber = 4;
		Engine.Step();
		Assert.Equal(10, Active("Basketballpre").Length);
		Assert.Equal(9, game.threeThrowNumber);
		// Five oneLessBall calls still leave no rival. The sixth reaches level 3, where the rival
		// arrives and picks up one of the rush balls instead of the main ball.
		for (int i = 0; i < 5; i++) game.oneLessBall();
		Engine.Step();
		Assert.Null(GameObject.FindGameObjectWithTag("rival"));
		Assert.Equal(5, Active("Basketballpre").Length);
		game.oneLessBall();
		Engine.Step();
		Assert.Equal(3, startScript.playLevel);
		AImanager rival = Get<AImanager>("rival");
		Assert.True(Until(() => rival.HasBall == 1, 20));
		Assert.Equal("Basketballpre", rival.bBall.name);
	}

	[Fact]
	public void ArcadeOpensWithAReadyCountdownGoesOnWhenNotBehindAtTimeUpAndOffersAContinueForACoin()
	{
		Open(g => g.Acade());
		// Arcade opens paused behind a 3-second ready countdown, with the player and the rival
		// already spawned.
		Assert.True(startScript.paused);
		Assert.StartsWith("Round 0\nReady to go?  3", Text("hitTap"));
		Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
		Assert.NotNull(GameObject.FindGameObjectWithTag("rival"));
		Engine.Run(3.2f);
		Assert.False(startScript.paused);
		AImanager rival = Get<AImanager>("rival");
		float speed = rival.MoveSpeed;
		game.timeLeft.countDownSeconds = 1;
		// Reset makes the countdown restart from the shortened value, so time runs out after one
		// second.
		game.timeLeft.Reset();
		Engine.Run(1);
		// At time-up the score is tied, so the game goes on to round 1. The clock shows 300, a
		// 10-second ready countdown runs, the banner ad is shown and the rival speeds up by 0.3.
		Assert.Equal(startScript.aiScored, startScript.shootScored);
		Engine.Run(0.04f);
		Assert.False(startScript.gameOver);
		Assert.Equal("300", Text("clock"));
		Assert.Equal("Round :1", Text("textLine1"));
		Assert.True(startScript.paused);
		Assert.StartsWith("Round 1\nReady to go?  10", Text("hitTap"));
		Assert.True(AdMobAndroid.bannerShown);
		Assert.Equal(speed + 0.3f, rival.MoveSpeed, 4);
		Engine.Run(10.3f);
		Assert.False(startScript.paused);

		// This time the player is behind by one and holds a coin. Time-up ends the game and offers
		// a continue, and revive spends the coin and grants 30 more seconds.
		ContinueCoin.coin = 1;
		startScript.aiScored = 1;
		game.timeLeft.countDownSeconds = 1;
		game.timeLeft.Reset();
		Engine.Run(1.1f);
		Assert.True(startScript.gameOver);
		Assert.True(game.continueControl.activeSelf);
		Assert.Contains("Coin = 1", Text("continueText"));
		game.revive();
		Assert.Equal(0, ContinueCoin.coin);
		Assert.False(startScript.gameOver);
		Assert.False(game.continueControl.activeSelf);
		Assert.Equal(30, game.timeLeft.countDownSeconds);

		Engine.Run(30.1f);
		Assert.True(startScript.gameOver);
		// The coin is already spent, so revive leaves the game over. After 16.5 seconds the
		// continue panel closes and the result panel opens.
		game.revive();
		Assert.True(startScript.gameOver);
		Engine.Run(16.5f);
		Assert.False(game.continueControl.activeSelf);
		Assert.True(game.result.activeSelf);
		Vector3 at = GameObject.FindGameObjectWithTag("Player").transform.position;
		// After continueGo the game is unpaused, yet half a second of forward input leaves the
		// player exactly where it was.
		Input.Set("Vertical", 1);
		game.continueGo();
		Assert.False(startScript.paused);
		Engine.Run(0.5f);
		Assert.Equal(at, GameObject.FindGameObjectWithTag("Player").transform.position);
	}

	/// <summary>Lets the main ball fall through the hoop's ring as a throw of that owner and distance.</summary>
	static void Drop(string owner, float distance, Vector3 above)
	{
		// The Owner string decides whose basket this counts as. "Player" counts for the player,
		// and the test uses "null" for the rival.
		mainBall.Owner = owner;
		mainBall.distance = distance;
		// The ball starts one unit above the point with no velocity, so it falls straight down.
		// One simulated second lets it pass the ring and be scored.
		mainBall.transform.position = above + Vector3.up;
		mainBall.rigidbody.velocity = Vector3.zero;
		Engine.Run(1);
	}

	[Fact]
	public void HoopScoresThePlayersBasketsByDistanceAtTheRateOfTheRunTheRivalsApartAndAMissEndsTheRun()
	{
		Vector3 ring = Scene.Find("ring").transform.position;
		// Before any mode is opened, a ball through the ring changes neither the score nor the
		// streak.
		Engine.Run(0.1f);
		int before = startScript.score, inRow = startScript.scoreBall;
		Drop("Player", 5, ring);
		Assert.Equal(before, startScript.score);
		Assert.Equal(inRow, startScript.scoreBall);

		Open(g => g.QucikPlay());
		Drop("Player", 5, ring);
		Assert.Equal(1, startScript.playLevel);
		Assert.Equal(500, startScript.score);
		Assert.InRange(Array.FindIndex(game.infoLabel, l => l.activeSelf), 6, 8);
		// Second basket in a row: distance 6.5 gives 650, doubled by the rate of 2, so 500 + 1300.
		// The rate then stands at 3, ready for a third basket.
		Drop("Player", 6.5f, ring);
		Assert.Equal(500 + 650 * 2, startScript.score);
		Assert.Equal(1, game.scoreData);
		Assert.Equal(3, game.scoreRate);
		Assert.True(game.scoreRateLabel.activeSelf);
		Assert.Equal("3X", Text("rateLabel"));
		// A ball owned by anything other than the player counts for the rival in aiScored and
		// leaves the player's score alone.
		Drop("null", 5, ring);
		Assert.Equal(1, startScript.aiScored);
		Assert.Equal(500 + 650 * 2, startScript.score);

		before = startScript.score;
		// The penalty is multiplied by the current rate of 3 and shown as "-3 " in black.
		// AddScoreMiss(1) gives the same 3 back.
		game.reduceScore(1);
		Assert.Equal(before - 3, startScript.score);
		Assert.Equal("-3 ", Text("scoreUpLabel"));
		Assert.Equal(Color.black, game.scoreUpLabel.effectColor);
		game.AddScoreMiss(1);
		Assert.Equal(before, startScript.score);

		Engine.Run(1.1f);
		// Marking the ball as thrown and in flight makes its landing on the floor a miss. The
		// streak and the rate drop back, a low-index info label shows and the rate label hides.
		Groundhit.s_ThrowCount = 1;
		mainBall.hasFly = true;
		Drop("Player", 5, new Vector3(1, -4.5f, 0));
		Assert.Equal(0, startScript.scoreBall);
		Assert.InRange(Array.FindIndex(game.infoLabel, l => l.activeSelf), 0, 5);
		Assert.Equal(1, game.scoreRate);
		Assert.False(game.scoreRateLabel.activeSelf);
		// The next basket scores 500 at rate 1 and shows 2X for the basket after it. Five seconds
		// later both kinds of label are hidden.
		Drop("Player", 5, ring);
		Assert.Equal(before + 500, startScript.score);
		Assert.Equal("2X", Text("rateLabel"));
		Engine.Run(5.1f);
		Assert.False(game.scoreRateLabel.activeSelf);
		Assert.DoesNotContain(game.infoLabel, l => l.activeSelf);

		// checkScore is true when the player is level with the rival and false when behind.
		startScript.shootScored = 2;
		startScript.aiScored = 2;
		Assert.True(startScript.checkScore());
		startScript.aiScored = 3;
		Assert.False(startScript.checkScore());
	}

	/// <summary>
	/// Each row gives level, score, baskets made and shots taken, then the expected grades for
	/// level, score, hit rate and total, and whether a coin is paid. The second and fourth rows
	/// differ only in level, 3 against 4, and only the fourth pays a coin.
	/// </summary>
	[Theory]
	[InlineData(0, 5999, 9, 100, "F", "F", "F", "F", false)]
	[InlineData(3, 45000, 1, 2, "C", "A", "A", "B", false)]
	[InlineData(4, 6000, 10, 100, "B", "E", "E", "F", false)]
	[InlineData(4, 45000, 1, 2, "B", "A", "A", "B", true)]
	[InlineData(8, 66000, 8, 10, "SSS", "SSS", "SSS", "SS", true)]
	public void TimeUpGradesTheRoundAndPaysACoinAboveSeventeen(int level, int score, int made, int shots, string gLevel, string gScore, string gHR, string gTotal, bool coin)
	{
		Open(g => g.QucikPlay());
		game.titleName.text = "Kobe";
		// OnSubmit stores the name field in tName, which still holds it on the result screen.
		game.OnSubmit();
		startScript.playLevel = level;
		startScript.score = score;
		startScript.shootScored = made;
		startScript.shootNumber = shots;
		int coins = ContinueCoin.coin;
		game.timeLeft.countDownSeconds = 1;
		game.timeLeft.Reset();
		Engine.Run(1.1f);
		Assert.Equal("0", Text("clock"));
		Assert.True(startScript.gameOver);
		Assert.True(game.timeUp.activeSelf);
		// The time-up panel shows first, and the result panel appears within 11 seconds.
		Engine.Run(11);
		Assert.True(game.result.activeSelf);
		Assert.Equal(level + " ", Text("levelResult"));
		Assert.Equal(score + " ", Text("scoreResult"));
		// The hit rate adds 0.001 to the shot count so that zero shots cannot divide by zero. For
		// example, 1 of 2 gives round(100 / 2.001) = 50%.
		Assert.Equal(Mathf.Round(100f * made / (shots + 0.001f)) + "% ", Text("HRResult"));
		Assert.Equal(new[] { gLevel, gScore, gHR, gTotal }, new[] { Text("levelScore"), Text("scoreScore"), Text("HRScore"), Text("resultScore") });
		Assert.Equal(coins + (coin ? 1 : 0), ContinueCoin.coin);
		Assert.True(startScript.paused);
		Assert.Equal("Kobe", game.tName);
	}
}
