// The engine's part of loading the scene sceneryW1L1: what Unity would build from the scene file
// and the prefabs in Resources, built here by hand from what the scripts look for.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Program calls RegisterPrefabs, then Build, then steps frames so that the scripts wake on the
/// objects built here, which they find by name, tag and component.
/// </summary>
public static class LevelScene
{
	public const string Name = "sceneryW1L1";
	/// <summary>
	/// These are the x positions of the pickup spawn spots. Program walks to each one in turn and
	/// searches there, so changing them changes that run.
	/// </summary>
	public static readonly float[] PickupSpots = { 4, 8, 12, 16 };
	/// <summary>
	/// This is the x of the LevelEnd trigger, past the last pickup spot at 16 and inside the
	/// ground, which reaches to x 37.
	/// </summary>
	public const float LevelEndX = 22;

	/// <summary>Registers the prefabs that the scripts load by name.</summary>
	public static void RegisterPrefabs()
	{
		// Each prefab is registered under the same name its object carries.
		Resources.Register("PlayerLittleBear3", Character("PlayerLittleBear3"));
		Resources.Register("LevelObjectStar", new GameObject("LevelObjectStar"));
		Resources.Register("ui_pickupCoin", PickupItem<PickupCoin>("ui_pickupCoin"));
		Resources.Register("ui_pickupStar", PickupItem<PickupStar>("ui_pickupStar"));
		Resources.Register("ui_pickupLife", PickupItem<PickupLife>("ui_pickupLife"));
		Resources.Register("ui_pickupHealth", PickupItem<PickupHealth>("ui_pickupHealth"));
		Resources.Register("ui_pickupNothing", PickupItem<PickupNothing>("ui_pickupNothing"));
	}

	/// <summary>A character: its box, controller, input, pickups and search.</summary>
	public static GameObject Character(string name)
	{
		// The box is 1 wide and 2 high with its centre one unit up, so it spans y 0 to 2 at a
		// position of y 0. That puts the feet at the object's position.
		GameObject player = new GameObject(name);
		Collider2D box = player.AddComponent<Collider2D>();
		box.size = new Vector2(1, 2);
		box.offset = new Vector2(0, 1);
		player.AddComponent<Animator>();
		player.AddComponent<CharacterController2D>();
		player.AddComponent<Pickups>();
		player.AddComponent<MultiInput>();
		player.AddComponent<PlayerControl>();
		player.AddComponent<PlayerSearchControl>();
		return player;
	}

	/// <summary>
	/// Each item is a trigger box tagged Pickup, and the PickupTrigger subclass decides what it
	/// gives.
	/// </summary>
	static GameObject PickupItem<T>(string name) where T : PickupTrigger
	{
		GameObject item = new GameObject(name) { tag = "Pickup" };
		item.AddComponent<Collider2D>().isTrigger = true;
		item.AddComponent<T>();
		return item;
	}

	/// <summary>
	/// The parent is set before the local position, so the position is taken relative to the
	/// parent.
	/// </summary>
	public static GameObject Child(string name, GameObject parent, Vector3 localPosition)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child;
	}

	/// <summary>
	/// MainManager.Start treats a scene as a level only if it finds a SpawnLoc tag. The name comes
	/// from the enum, as in spawnPICKUP.
	/// </summary>
	static GameObject Spawn(SpawnType type, Vector3 position)
	{
		GameObject spot = new GameObject("spawn" + type) { tag = "SpawnLoc" };
		spot.transform.position = position;
		SpawnDef def = spot.AddComponent<SpawnDef>();
		def.level = 1;
		def.type = type;
		return spot;
	}

	/// <summary>Loads the scene and builds its objects; the first frame wakes them.</summary>
	public static void Build(string leaderboardUrl)
	{
		Application.LoadLevel(Name);

		GameObject sound = new GameObject("SoundManager");
		SoundManagerSelnorio soundManager = sound.AddComponent<SoundManagerSelnorio>();
		soundManager.musicSource = sound.AddComponent<AudioSource>();
		soundManager.musicScenes = new[] { "scenery" };
		soundManager.musicClips = new[] { new AudioClip("music") };

		// MainManager.Start fetches LevelManager and HighscoreManager with GetComponent, so all
		// three must sit on this one object. PickupTrigger also finds it by the name EventSystem.
		GameObject eventSystem = new GameObject("EventSystem");
		eventSystem.AddComponent<LevelManager>();
		eventSystem.AddComponent<HighscoreManager>().leaderboardUrl = leaderboardUrl;
		MainManager main = eventSystem.AddComponent<MainManager>();
		main.mission = new GameObject("Mission");
		// The mission starts inactive, and MainManager.Start turns it on only in a level scene.
		main.mission.SetActive(false);
		main.winScreen = new GameObject("WinScreen");
		WinFeedback feedback = main.winScreen.AddComponent<WinFeedback>();
		feedback.scoreFeedback = Child("ScoreFeedback", main.winScreen, Vector3.zero).AddComponent<Text>();
		feedback.coinsFeedback = Child("CoinsFeedback", main.winScreen, Vector3.zero).AddComponent<Text>();
		GameObject title = Child("Title", main.winScreen, Vector3.zero);
		title.AddComponent<Text>();
		title.AddComponent<WinTitleControl>();
		GameObject bonus = Child("Bonus", main.winScreen, Vector3.zero);
		bonus.AddComponent<Text>();
		bonus.AddComponent<BonusDisplay>().labeltext = "Bonus ";
		// The win screen is hidden only after its children are built. MainManager.showWin
		// activates it and fills WinFeedback from the level's score, coins and stars.
		main.winScreen.SetActive(false);

		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		CameraFollow follow = camera.AddComponent<CameraFollow>();
		follow.minXAndY = new Vector2(-100, -100);
		follow.maxXAndY = new Vector2(100, 100);
		follow.enabled = false;

		GameObject ground = new GameObject("Ground");
		ground.transform.position = new Vector3(12, -0.5f, 0);
		// The ground is centred at (12, -0.5) with size 50 by 1, so it spans x -13 to 37 and y -1
		// to 0. Its top at y 0 is where the player's feet stand at the spawn.
		ground.AddComponent<Collider2D>().size = new Vector2(50, 1);

		Spawn(SpawnType.PLAYER, new Vector3(0, 0, 0));
		foreach (float x in PickupSpots)
		{
			GameObject spot = Spawn(SpawnType.PICKUP, new Vector3(x, 0.5f, 0));
			spot.AddComponent<PickupControl>();
			// PlayerSearchControl drains the SearchBar found under the spot and calls the spot's
			// PickupControl, so both must stay on or under this spot object.
			Child("Shiner", spot, Vector3.zero).tag = "Shiner";
			SearchBar searchBar = Child("SearchBar", spot, new Vector3(0, 2.5f, 0)).AddComponent<SearchBar>();
			searchBar.defaultSpeed = 50;
			searchBar.wholeSearchBar = Child("Bar", searchBar.gameObject, Vector3.zero);
			searchBar.searchBarFiller = Child("Filler", searchBar.wholeSearchBar, Vector3.zero).AddComponent<SpriteRenderer>();
		}

		GameObject end = new GameObject("LevelEnd") { tag = "LevelEnd" };
		end.transform.position = new Vector3(LevelEndX, 1, 0);
		// This box has the default size of 1 by 1 at (22, 1), spanning y 0.5 to 1.5. The player's
		// box on the ground, y 0 to 2, walks into it.
		end.AddComponent<Collider2D>().isTrigger = true;
		end.AddComponent<LevelEndControl>().wooshClip = new AudioClip("woosh");

		GameObject stars = new GameObject("StarsHolder");
		StarsControl starsControl = stars.AddComponent<StarsControl>();
		starsControl.stars = new Animator[3];
		// There are exactly three star animators, Star0 to Star2.
		for (int n = 0; n < 3; n++) starsControl.stars[n] = Child("Star" + n, stars, Vector3.zero).AddComponent<Animator>();

		GameObject lives = new GameObject("LivesHolder");
		lives.AddComponent<LivesControl>().livesLabel = Child("LivesLabel", lives, Vector3.zero).AddComponent<Text>();

		GameObject score = new GameObject("Score");
		SetPoints points = score.AddComponent<SetPoints>();
		points.numerics = new SpriteRenderer[5];
		for (int n = 0; n < 5; n++) points.numerics[n] = Child("Digit" + n, score, Vector3.zero).AddComponent<SpriteRenderer>();
		points.numbers = new Sprite[10];
		// Sprite n is named after the digit n, so each index matches its digit.
		for (int n = 0; n < 10; n++) points.numbers[n] = new Sprite { name = n.ToString() };
		score.AddComponent<Score>();

		GameObject searchButton = new GameObject("SearchButton");
		SearchButtonControl searchControl = searchButton.AddComponent<SearchButtonControl>();
		searchControl.searchButtons = new[] { Child("SearchButtonImage", searchButton, Vector3.zero) };
		// The relay sits on the button and looks up the object named Player whenever the button is
		// pressed or released.
		searchControl.playerRelay = searchButton.AddComponent<PlayerRelay>();
	}
}
