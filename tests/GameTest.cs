using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test is a new run of the game: fresh preferences file, seeded Random, the example host's
/// scenes, and the host's commands to drive them as a person would.
/// </summary>
public abstract class GameTest
{
	protected readonly List<string> Log = new List<string> ();

	protected GameTest ()
	{
		PlayerPrefs.path = Path.Combine (Path.GetTempPath (), "minion-test-" + GetType ().Name + ".prefs");
		File.Delete (PlayerPrefs.path);
		Host.Output = Log.Add;
		Host.Reset ();
		Random.InitState (1);
		Scenes.Register ();
	}

	/// <summary>Loads a scene and runs its first frame.</summary>
	protected void Load (string scene)
	{
		Host.LoadScene (scene);
		Host.Frame ();
	}

	/// <summary>A command typed at the host's prompt.</summary>
	protected void Run (params string[] commands)
	{
		foreach (string c in commands)
			Program.Run (c);
	}

	protected static GameObject Find (string path) { return Host.Find (path); }

	protected bool Printed (string text) { return Log.Exists (l => l.Contains (text)); }
}
