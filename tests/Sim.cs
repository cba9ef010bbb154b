using System;
using System.IO;
using ExitGames.Client.Photon.LoadBalancing;
using UnityEngine;
using Xunit;

// The engine is one static player: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the host as `dotnet run --project host` does, on a fresh engine, prefs file and servers, and drives it with
// the host's typed commands.
public sealed class Sim : IDisposable
{
	public readonly string PrefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	public Sim(int scene, Action seedPrefs = null, bool backend = true)
	{
		Engine.Reset();
		Engine.LogSink = null;
		UnityEngine.Random.seed = 7;
		LoadBalancingServer.Instance = new LoadBalancingServer();
		PlayerPrefs.Use(PrefsPath);
		if (seedPrefs != null) seedPrefs();
		Program.Start(scene, null, backend);
	}

	public void Do(params string[] lines) { foreach (string line in lines) Program.Command(line); }

	public void Click(string text)
	{
		Program.Command("click " + text);
		Assert.True(GUI.PressResult, "no button \"" + text + "\" on:\n" + Screen);
	}

	public void Wait(float seconds) { Engine.Run(seconds); }

	public string Screen { get { return Engine.DescribeScreen(); } }

	public static T Find<T>(string name) where T : Component
	{
		GameObject go = GameObject.Find(name);
		Assert.True(go != null, "no object " + name);
		return go.GetComponent<T>();
	}

	public void Dispose() { if (File.Exists(PrefsPath)) File.Delete(PrefsPath); }
}
