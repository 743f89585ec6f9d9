// The start: does what the engine does with the scene sceneryW1L1, then plays it with the keys.
using System;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// The object is looked up by name on every call, so this gives whichever object is named
	/// Player at that moment.
	/// </summary>
	static GameObject Player() { return GameObject.Find("Player"); }

	// Holds the keys for at most the given frames, until the condition holds.
	static void Hold(Func<bool> until, int frames, params KeyCode[] keys)
	{
		foreach (KeyCode k in keys) Input.SetKey(k, true);
		for (int n = 0; n < frames && !until(); n++) Engine.Step();
		foreach (KeyCode k in keys) Input.SetKey(k, false);
	}

	public static void Main(string[] args)
	{
		LevelScene.RegisterPrefabs();
		LevelScene.Build(args.Length > 0 ? args[0] : "http://127.0.0.1:8085/");
		// These five frames run Awake and Start on the built objects.
		Engine.Step(5);
		Console.WriteLine("== level {0} started, coins {1}, score {2}", Application.loadedLevelName, GameInformation.Coins, GameInformation.Score);

		foreach (float x in LevelScene.PickupSpots)
		{
			Hold(() => Player().transform.position.x >= x - 0.3f, 400, KeyCode.RightArrow);
			// No keys are held here, since PlayerSearchControl ends a search as soon as the player
			// is not idle.
			Hold(() => Player().GetComponent<PlayerControl>().status == PlayerStatus.idle, 100);
			Engine.Step(20);
			int coins = GameInformation.Coins, stars = GameInformation.PlayerCollectedStars, score = GameInformation.Score;
			int items = UnityEngine.Object.FindObjectsOfType<PickupTrigger>().Length, frames = 0;
			// The search counts as done when one more PickupTrigger exists than before, because
			// the hidden item was shown. The counter grows only while no new item has appeared, so
			// it gives the frames held, at most 400.
			Hold(() => UnityEngine.Object.FindObjectsOfType<PickupTrigger>().Length > items || ++frames >= 400, 400, KeyCode.S);
			Engine.Step(5);
			Console.WriteLine("== searched at x={0:F1} for {7} frames: coins {1}->{2}, stars {3}->{4}, score {5}->{6}",
				x, coins, GameInformation.Coins, stars, GameInformation.PlayerCollectedStars, score, GameInformation.Score, frames);
		}

		GameObject main = GameObject.Find("EventSystem");
		// MainManager.showWin clears the playing flag, so this walks right until the level end is
		// reached or 600 frames have passed.
		Hold(() => !main.GetComponent<MainManager>().isPlay(), 600, KeyCode.RightArrow);
		Engine.Step(10);

		LevelManager levels = main.GetComponent<LevelManager>();
		// The arguments are in the order level, then world, as in MainManager.StartPlayLevel.
		LevelDef level1 = levels.loadLevel(1, 1);
		Console.WriteLine("== level won: {0}", !main.GetComponent<MainManager>().isPlay());
		Console.WriteLine("== coins {0}, stars {1}, score {2}, high score {3}", GameInformation.Coins, GameInformation.PlayerCollectedStars, GameInformation.Score, GameInformation.HighScore);
		Console.WriteLine("== level 1 stars kept {0}, required {1}; level 2 unlocked: {2}", level1.getStars(), level1.required_stars, levels.unlockNextLevel());
		Console.WriteLine("== win title: {0}", GameObject.Find("Title").GetComponent<UnityEngine.UI.Text>().text);
		Console.WriteLine("== saved progress in {0}: coins {1}, score {2}, high score {3}, lives {4}",
			PlayerPrefs.path, PlayerPrefs.GetInt("coins_overall"), PlayerPrefs.GetInt("score_overall"), PlayerPrefs.GetInt("HIGHSCORE"), PlayerPrefs.GetInt("current_lives"));
	}
}
