// What every test starts from: the engine is one per process, so tests run one at a time, each
// from a fresh scene and empty PlayerPrefs, with the game's printed lines kept for reading.
using System.IO;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	readonly StringWriter log = new StringWriter();

	protected Play()
	{
		Engine.Log = log;
		System.Environment.SetEnvironmentVariable("GAME_SERVER", null);
		// The listener's "one per run" flag: each test is a new run of the game.
		typeof(SmartIAPListener).GetField("_instanceFound", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
	}

	protected string Log { get { return log.ToString(); } }

	protected static void Start(string scene) { Game.Start(scene, 1); }

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines) Game.Do(line);
	}

	// Opens a scene again, as the game does on its next visit, with the saved data as it is now.
	protected static void Reopen(string scene)
	{
		Application.LoadLevel(scene);
		Game.Run(0);
	}

	// Runs frames until the condition holds, at most the given seconds; says whether it held.
	protected static bool WaitFor(System.Func<bool> condition, float seconds)
	{
		for (int i = 0; i < seconds * 60; i++)
		{
			if (condition()) return true;
			Engine.Frame();
		}
		return condition();
	}

	// The main menu's tap to play, until the camera's turn ends and the run is on.
	protected static void TapToPlay(int seed = 1)
	{
		Game.Start("GameScene", seed);
		Do("click buttonEvents.hide_MainMenu_Elements");
		Assert.True(WaitFor(() => PlayerPrefs.GetString("MAINDONE") == "yes", 2));
	}

	// The name of the scene now loaded.
	protected static string Scene() { return Engine.Levels[Application.loadedLevel]; }

	protected static string Text(string name) { return Game.Find(name).GetComponent<Text>().text; }
	protected static bool Shown(string name) { return Game.Find(name).activeInHierarchy; }
}
