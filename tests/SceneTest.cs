// Base of the tests: each starts from an empty scene, fresh PlayerPrefs and fresh game state. The
// engine's scene and GameInformation are static, so the tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
	protected SceneTest()
	{
		Engine.Reset();
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-prefs-" + Environment.ProcessId + ".json");
		PlayerPrefs.DeleteAll();
		SoundManagerSelnorio.instance = null;
		// A new run: its first MainManager reads the saved values.
		typeof(MainManager).GetField("informationLoaded", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
		LoadInformation.LoadAllInformation();
		GameInformation.PlayerCollectedStars = 0;
		GameInformation.CoinsThisLevel = 0;
		GameInformation.ScoreThisLevel = 0;
		GameInformation.PlayerHealth = 0;
		GameInformation.storetablast = 0;
		LevelScene.RegisterPrefabs();
	}

	/// <summary>Runs frames and fails on any exception a script threw in them.</summary>
	protected static void Step(int frames = 1)
	{
		Engine.Step(frames);
		Assert.Empty(Engine.errors);
	}

	/// <summary>Holds the keys for at most the given frames, until the condition holds.</summary>
	protected static void Hold(Func<bool> until, int frames, params KeyCode[] keys)
	{
		foreach (KeyCode k in keys) Input.SetKey(k, true);
		for (int n = 0; n < frames && !until(); n++) Step();
		foreach (KeyCode k in keys) Input.SetKey(k, false);
	}

	protected static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>Loads a menu scene and builds its EventSystem with the managers.</summary>
	protected static MainManager Scene(string name)
	{
		Application.LoadLevel(name);
		GameObject events = new GameObject("EventSystem");
		events.AddComponent<LevelManager>();
		return events.AddComponent<MainManager>();
	}

	public void Dispose()
	{
		Engine.Reset();
	}
}
