using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a freshly built scene with an empty preferences file.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
	protected startScript game;

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs);
		startScript.tutorial = startScript.paused = startScript.gameOver = false;
		startScript.scoreBall = 0;
		Scene.Build();
		game = Scene.Find("gameManager").GetComponent<startScript>();
	}

	public void Dispose() { File.Delete(prefs); }

	protected static T Get<T>(string obj) where T : Component { return Scene.Find(obj).GetComponent<T>(); }
	protected static string Text(string label) { return Get<UILabel>(label).text; }
	protected static Player player { get { return Get<Player>("playerCamera"); } }
	protected static Ball mainBall { get { return Get<Ball>("basketball"); } }

	/// <summary>Lets the scene start, then opens a mode from its menu method, past the tutorial unless asked.</summary>
	protected void Open(Action<startScript> mode, bool tutorial = false)
	{
		Engine.Run(0.1f);
		if (!tutorial) game.firstPlay = 1;
		mode(game);
		Engine.Run(0.1f);
	}

	/// <summary>Puts the player where the ball lies and lets the pick-up trigger take it.</summary>
	protected void TakeBall(Ball ball)
	{
		Engine.Run(1);
		Vector3 at = ball.transform.position;
		Transform root = GameObject.FindGameObjectWithTag("Player").transform;
		root.position = new Vector3(at.x, root.position.y, at.z);
		for (int i = 0; i < 50 && player.HasBall == 0; i++) Engine.Step();
		Assert.Equal(1, player.HasBall);
	}

	/// <summary>The power meter as a player uses it: fills the bar, stops it on its critical mark, shoots.</summary>
	protected static void PowerShot()
	{
		Player p = player;
		p.StartCoroutine(p.fillPower());
		Assert.True(Until(() => p.filled.fillAmount >= (p.cminForce + p.cmaxForce) / 2, 2));
		p.StartCoroutine(p.stopPower());
		p.StartCoroutine(p.Shoot());
	}

	protected static bool Until(Func<bool> done, float seconds)
	{
		for (int i = 0; i < seconds * 50 && !done(); i++) Engine.Step();
		return done();
	}

	protected static string Log(Action action)
	{
		TextWriter old = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { action(); } finally { Console.SetOut(old); }
		return log.ToString();
	}

	protected static GameObject[] Active(string name)
	{
		return UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().Where(o => o.name == name).ToArray();
	}
}
