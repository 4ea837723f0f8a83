using System;
using System.IO;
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
		Scene.Build();
		game = Scene.Find("gameManager").GetComponent<startScript>();
	}

	public void Dispose() { File.Delete(prefs); }

	protected static T Get<T>(string obj) where T : Component { return Scene.Find(obj).GetComponent<T>(); }
	protected static string Text(string label) { return Get<UILabel>(label).text; }
}
