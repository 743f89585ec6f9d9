// The start and the end of a level, through MainManager as the scene joins it.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
	/// <summary>
	/// Looked up by name on each call, since a test may rebuild the scene.
	/// </summary>
	static GameObject Player() { return GameObject.Find("Player"); }
	static MainManager Manager() { return GameObject.Find("EventSystem").GetComponent<MainManager>(); }

	[Fact]
	public void StartSpawnsTheChosenCharacterAtThePlayerSpawnAndHandsOutPickups()
	{
		LevelScene.Build("http://127.0.0.1:1/");
		Step(2);

		Assert.Equal(0f, Player().transform.position.x);
		Assert.Equal(0f, Player().transform.position.y);
		Assert.NotNull(Player().GetComponent<PlayerControl>());
		Assert.True(Manager().isPlay());
		Assert.True(Manager().mission.activeSelf);
		Assert.Equal(100f, GameInformation.PlayerHealth);
		// A level has four pickup spots, which share out the pickups below.
		PickupControl[] spots = Object.FindObjectsOfType<PickupControl>();
		Assert.Equal(4, spots.Length);
		// World 1 level 1 plans 2 stars, then 1 health, then coins, shuffled over the spots.
		Assert.Equal(2, System.Array.FindAll(spots, s => s.pickupItemUI.name == "ui_pickupStar").Length);
		Assert.Single(System.Array.FindAll(spots, s => s.pickupItemUI.name == "ui_pickupHealth"));
		Assert.Single(System.Array.FindAll(spots, s => s.pickupItemUI.name == "ui_pickupCoin"));

		// Five frames of holding right are enough to close the mission panel.
		Hold(() => false, 5, KeyCode.RightArrow);
		Assert.False(Manager().mission.activeSelf);
	}

	[Fact]
	public void ReachingTheLevelEndWinsKeepsTheStarsUnlocksAndSavesTheNextLevel()
	{
		LevelScene.Build("http://127.0.0.1:1/");
		Step(2);
		// One star is registered before the run so that winning saves one star for level 1.
		GameObject.Find("EventSystem").GetComponent<LevelManager>().registerPickup(PickupKind.star);
		GameInformation.Score = 25;

		// Right is held for up to 400 frames, until the level stops being in play.
		Hold(() => !Manager().isPlay(), 400, KeyCode.RightArrow);
		Assert.False(Manager().isPlay());
		Assert.False(Player().GetComponent<PlayerControl>().enabled);
		Step(2);

		Assert.True(Manager().winScreen.activeSelf);
		// The feedback reads 0 while the 25 scored reaches both the saved high score and the
		// overall score below.
		Assert.Equal("Score : 0", GameObject.Find("ScoreFeedback").GetComponent<Text>().text);
		LevelDef[] saved = (LevelDef[])PPSerialization.load("SLOT0_LEVELS_WORLD1");
		Assert.Equal(1, Levels.getlevel(1, 1, saved).getStars());
		// isunlocked is private, so it is read by reflection on the saved level 2 of world 1.
		Assert.True((bool)typeof(LevelDef).GetField("isunlocked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Levels.getlevel(2, 1, saved)));
		Assert.Equal(25, PlayerPrefs.GetInt("HIGHSCORE"));
		Assert.Equal(25, PlayerPrefs.GetInt("score_overall"));
	}

	/// <summary>
	/// A tag with a lock child that can play "shake", two star images with no sprite yet, and a
	/// sprite for a lit star.
	/// </summary>
	static LeveltagControl Tag(int level)
	{
		LeveltagControl tag = Add<LeveltagControl>("tag" + level);
		tag.levelnum = level;
		tag.levellock = LevelScene.Child("lock", tag.gameObject, Vector3.zero);
		tag.levellock.AddComponent<Animator>();
		tag.stars = new[] { new GameObject("star"), new GameObject("star") };
		foreach (GameObject star in tag.stars) star.AddComponent<Image>();
		tag.starSpriteOn = new Sprite();
		return tag;
	}

	// The level menu: the EventSystem's managers and LevelShower with tags for levels 1 to 3 of world 1.
	static LeveltagControl[] Menu()
	{
		Scene("menu");
		LeveltagControl[] tags = { Tag(1), Tag(2), Tag(3) };
		Add<LevelShower>("shower").leveltags = tags;
		// One frame is run so that the tags show the saved state before the test reads them.
		Step(1);
		return tags;
	}

	// A locked tag shakes its lock and starts nothing.
	static void AssertShakes(LeveltagControl tag)
	{
		Assert.True(tag.levellock.activeSelf);
		tag.StartThisLevel();
		Assert.True(tag.levellock.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("shake"));
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelTagsOpenTheLevelsThatWinningUnlockedAndTheLockedOnesShake()
	{
		// On a fresh save only level 1 has its lock hidden.
		LeveltagControl[] tags = Menu();
		Assert.False(tags[0].levellock.activeSelf);
		AssertShakes(tags[1]);
		AssertShakes(tags[2]);
		tags[0].StartThisLevel();
		Assert.Equal("sceneryW1L1", Application.loadedLevelName);

		LevelScene.Build("http://127.0.0.1:1/");
		Step(2);
		GameObject.Find("EventSystem").GetComponent<LevelManager>().registerPickup(PickupKind.star);
		// Winning level 1 with one star, then rebuilding the menu, shows what the win saved.
		Manager().showWin();
		tags = Menu();

		// One star gives one lit sprite; the second image keeps none.
		Assert.Same(tags[0].starSpriteOn, tags[0].stars[0].GetComponent<Image>().sprite);
		Assert.Null(tags[0].stars[1].GetComponent<Image>().sprite);
		Assert.False(tags[1].levellock.activeSelf);
		AssertShakes(tags[2]);
		tags[1].StartThisLevel();
		Assert.Equal("sceneryW1L2", Application.loadedLevelName);
		// Opening a level also saves its number as the current level.
		Assert.Equal(2, PlayerPrefs.GetInt("current_level"));
	}

	[Fact]
	public void WorldAndMapScreensShowWhatTheMapPiecesAllow()
	{
		GameInformation.WorldLastStarted = 2;
		GameInformation.MapPiecesFound = 13;
		WorldShower worlds = Add<WorldShower>("worlds");
		worlds.worlds = new[] { new GameObject("w1"), new GameObject("w2"), new GameObject("w3") };
		mapcontrol map = Add<mapcontrol>("map");
		map.maps = new GameObject[5];
		map.buttons = new GameObject[5];
		for (int n = 0; n < 5; n++) { map.maps[n] = new GameObject("m" + n); map.buttons[n] = new GameObject("b" + n); }
		map.nextWorldButton = new GameObject("next");
		WorldEndCriterium end = Add<WorldEndCriterium>("end");
		end.target = new GameObject("treasure");
		end.world = 2;
		Step(1);

		// WorldLastStarted 2 shows the second of the three worlds, and only that one.
		Assert.True(worlds.worlds[1].activeSelf);
		Assert.False(worlds.worlds[0].activeSelf);
		// Two calls from the second world end on the third.
		worlds.nextWorld();
		worlds.nextWorld();
		Assert.True(worlds.worlds[2].activeSelf);
		// With 13 map pieces found, the first three maps show, while the next-world button and
		// world 2's treasure stay hidden.
		Assert.Equal(new[] { true, true, true, false, false }, System.Array.ConvertAll(map.maps, m => m.activeSelf));
		Assert.False(map.nextWorldButton.activeSelf);
		Assert.False(end.target.activeSelf);

		// At 20 pieces, both the next-world button and the treasure appear on the next frame.
		GameInformation.MapPiecesFound = 20;
		Step(1);
		Assert.True(map.nextWorldButton.activeSelf);
		Assert.True(end.target.activeSelf);
		// With ExtrasMap set to 1, the fifth map shows even though only 11 pieces are found.
		GameInformation.ExtrasMap = 1;
		GameInformation.MapPiecesFound = 11;
		Step(1);
		Assert.True(map.maps[4].activeSelf);
	}
}
