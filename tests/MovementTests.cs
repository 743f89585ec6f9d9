// Moving, jumping, pausing, platforms and searching, through PlayerControl in the level scene.
using UnityEngine;
using Xunit;

public class MovementTests : SceneTest
{
	/// <summary>
	/// Looks the player up by name on every access, so it always refers to the Player object in the
	/// scene built most recently.
	/// </summary>
	static Transform P { get { return GameObject.Find("Player").transform; } }
	static PlayerControl Control() { return P.GetComponent<PlayerControl>(); }
	static SearchButtonControl Search() { return GameObject.Find("SearchButton").GetComponent<SearchButtonControl>(); }
	/// <summary>
	/// Returns the first PickupTrigger found, or null when none exists; the tests use null to show
	/// that no item has been revealed.
	/// </summary>
	static PickupTrigger Item() { PickupTrigger[] a = Object.FindObjectsOfType<PickupTrigger>(); return a.Length > 0 ? a[0] : null; }

	static int Items() { return Object.FindObjectsOfType<PickupTrigger>().Length; }
	/// <summary>
	/// True while any SearchBar has its whole bar active, which is how the tests tell that a search
	/// is in progress.
	/// </summary>
	static bool Bar() { return System.Array.Exists(Object.FindObjectsOfType<SearchBar>(), b => b.wholeSearchBar.activeSelf); }

	static void Level() { LevelScene.Build("http://127.0.0.1:1/"); }

	static GameObject Box(string name, GameObject parent)
	{
		GameObject box = LevelScene.Child(name, parent, Vector3.zero);
		// A 3 by 0.5 collider centred on its object, so its top edge sits 0.25 above the object's
		// position.
		box.AddComponent<Collider2D>().size = new Vector2(3, 0.5f);
		return box;
	}

	// Drops the player onto a platform whose top is at y=2, x=-6, left of the spawn.
	static void DropOnto(GameObject platform)
	{
		// With the box's half height of 0.25, a centre at y=1.75 puts the top at 2. Two frames
		// then pass with the platform in place before the player is moved.
		platform.transform.position = new Vector3(-6, 1.75f, 0);
		Step(2);
		// The player starts 1 unit above the top and has 30 frames to fall and settle before the
		// landing height is checked to two decimals.
		P.position = new Vector3(-6, 3, 0);
		Step(30);
		Assert.Equal(2f, P.position.y, 2);
	}

	/// <summary>
	/// Holds Space for the given number of frames, releases it, and runs 100 more frames so the
	/// jump can land. It returns the highest y seen. Jump(100) runs 200 frames, 100 of them with
	/// the key down.
	/// </summary>
	static float Jump(int frames)
	{
		float top = 0;
		for (int n = 0; n < frames + 100; n++)
		{
			Input.SetKey(KeyCode.Space, n < frames);
			Step();
			top = Mathf.Max(top, P.position.y);
		}
		return top;
	}

	/// <summary>
	/// One frame pressed and one released, so each call gives exactly one press of P.
	/// </summary>
	static void PressP() { Input.SetKey(KeyCode.P, true); Step(); Input.SetKey(KeyCode.P, false); Step(); }

	// Walks past the spot at x=4, comes back and stands idle 1.3 to its right, not touching what it hides.
	static void StandRightOfFirstSpot()
	{
		Level();
		Step(2);
		// Each walk stops on its position condition or after 400 frames. The final 10 frames let
		// the player come to rest.
		Hold(() => P.position.x >= 6.5f, 400, KeyCode.RightArrow);
		Hold(() => P.position.x <= 5.6f, 400, KeyCode.LeftArrow);
		Step(10);
	}

	[Fact]
	public void RightWalksWithTheCameraFollowingJumpLandsAndPPausesAndResumes()
	{
		Level();
		Add<Pauser>("Pauser");
		Step(2);
		Transform camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
		// A condition that is never true makes Hold keep the key down for the full 60 frames.
		Hold(() => false, 60, KeyCode.RightArrow);
		Assert.Equal(PlayerStatus.running, Control().status);
		Assert.InRange(P.position.x, 5f, 10f);
		// The camera follows from behind, so it must lie between x=3 and the player's own x.
		Assert.InRange(camera.position.x, 3f, P.position.x);

		float top = Jump(100);
		Assert.InRange(top, 4f, 5.01f);
		Assert.Equal(0f, P.position.y, 3);
		Assert.Equal(PlayerStatus.idle, Control().status);

		// Right stays held through the pause, so any movement while paused would show in the
		// positions compared after 30 frames. The key is still held after resuming, which is what
		// moves the player more than 1 unit in 20 frames.
		Input.SetKey(KeyCode.RightArrow, true);
		PressP();
		Assert.Equal(0f, Time.timeScale);
		float x = P.position.x, cx = camera.position.x;
		Step(30);
		Assert.Equal(x, P.position.x);
		Assert.Equal(cx, camera.position.x);
		PressP();
		Assert.Equal(1f, Time.timeScale);
		Step(20);
		Assert.True(P.position.x > x + 1);
	}

	[Fact]
	public void JumpPowerAboveTheTableJumpsHighestAndALetGoJumpIsCutShort()
	{
		// Set before the level is built, so the player starts with jump power 9. A full jump then
		// peaks between 7.5 and 8.01, against 4 to 5.01 in the default case.
		PlayerPrefs.SetInt("JUMPPOWER", 9);
		Level();
		Step(2);
		Assert.InRange(Jump(100), 7.5f, 8.01f);
		// Released after 3 frames, the jump only reaches 0.5 to 1.5.
		Assert.InRange(Jump(3), 0.5f, 1.5f);
		// Still held well after landing, the key does not jump again, and letting go there gives no kick.
		Hold(() => false, 130, KeyCode.Space);
		Assert.Equal(0f, P.position.y, 3);
		// One more frame after the key is released confirms that the release does not lift the
		// player.
		Step();
		Assert.Equal(0f, P.position.y, 3);
		Assert.Equal(PlayerStatus.idle, Control().status);
	}

	[Fact]
	public void AMovingPlatformCarriesThePlayerStandingOnIt()
	{
		Level();
		GameObject mover = new GameObject("Mover");
		GameObject platform = Box("Platform", mover);
		platform.AddComponent<PlatformControl>().parent = mover;
		DropOnto(platform);
		// Sixty moves of 0.05 shift the platform by 3. The player, dropped at x=-6, should end
		// near -3 and still rest at y=2.
		for (int n = 0; n < 60; n++)
		{
			platform.transform.position += new Vector3(0.05f, 0, 0);
			Step();
		}
		Assert.Equal(-3f, P.position.x, 1);
		Assert.Equal(2f, P.position.y, 2);
	}

	[Fact]
	public void LandingOnAFallingPlatformDropsItsPiecesThenHidesIt()
	{
		Level();
		GameObject faller = new GameObject("Faller");
		PlatformControlFaller fall = faller.AddComponent<PlatformControlFaller>();
		// The trigger collider and both pieces are children of the faller, so DropOnto moves them
		// all together.
		fall.colliderTrigger = Box("Collider", faller);
		fall.pieces = new[] { LevelScene.Child("Piece0", faller, Vector3.zero), LevelScene.Child("Piece1", faller, Vector3.zero) };
		foreach (GameObject piece in fall.pieces) piece.AddComponent<Animator>();
		DropOnto(faller);
		// The 2000-frame cap turns a platform that never hides into a failed assert instead of an
		// endless loop.
		for (int n = 0; n < 2000 && faller.activeSelf; n++) Step();
		Assert.False(faller.activeSelf);
		Assert.False(fall.colliderTrigger.activeSelf);
		foreach (GameObject piece in fall.pieces)
		{
			Assert.True(piece.transform.position.y < -390);
			Assert.True(piece.GetComponent<Animator>().GetBool("doShake"));
		}
		Assert.Equal(0f, P.position.y, 3);
	}

	// Holds S until one more item has appeared; returns the frames it took.
	static int SearchFrames()
	{
		// frames increases only while no new item has appeared, so it counts the frames the search
		// took. Once it passes 200, the condition ends the hold before Hold's own 300-frame cap.
		int items = Items(), frames = 0;
		Hold(() => Items() > items || ++frames > 200, 300, KeyCode.S);
		return frames;
	}

	[Fact]
	public void IdleNearAShinerShowsSearchHoldingSRevealsTheItemAndWalkingIntoItCollectsIt()
	{
		StandRightOfFirstSpot();
		Assert.True(Search().searchButtons[0].activeSelf);
		// A completed search takes 90 to 110 frames and leaves exactly one item, placed at (4, 2,
		// 0) above the spot.
		Assert.InRange(SearchFrames(), 90, 110);
		PickupTrigger item = Item();
		Assert.NotNull(item);
		Assert.Equal(new Vector3(4, 2, 0), item.transform.position);
		Assert.False(item.isPickedUp);
		Assert.False(Bar());
		// Two frames after the reveal, the search button is off for the spot that has been used.
		Step(2);
		Assert.False(Search().isSearchButtonActive);

		int score = GameInformation.Score;
		// Walking left into the revealed item picks it up within 100 frames and raises the score.
		Hold(() => item.isPickedUp, 100, KeyCode.LeftArrow);
		Assert.True(item.isPickedUp);
		Assert.True(GameInformation.Score > score);

		// The next spot has a full bar of its own.
		Hold(() => P.position.x >= 8.9f, 400, KeyCode.RightArrow);
		Step(10);
		Assert.True(Search().isSearchButtonActive);
		Assert.InRange(SearchFrames(), 90, 110);
		// The first item plus the one from the second spot make two.
		Assert.Equal(2, Items());
	}

	[Fact]
	public void LettingGoOfTheSearchButtonEarlyStopsTheSearch()
	{
		StandRightOfFirstSpot();
		PlayerRelay relay = Search().playerRelay;
		// The relay is driven directly instead of the S key. Fifty frames shows the bar; releasing
		// and waiting 100 frames, longer than a full search, must leave no item.
		relay.DownSearchButton();
		Step(50);
		Assert.True(Bar());
		relay.UpSearchButton();
		Step(100);
		Assert.False(Bar());
		Assert.Null(Item());
	}

	[Fact]
	public void RunningOrStandingAwayFromAShinerGivesNoSearch()
	{
		Level();
		Step(2);
		// While the player is still running past x=3.5 no search is offered; after 10 idle frames
		// one is.
		Hold(() => P.position.x >= 3.5f, 400, KeyCode.RightArrow);
		Assert.False(Search().isSearchButtonActive);
		Step(10);
		Assert.True(Search().isSearchButtonActive);
		// A search begun here must not go on once the player has walked away from the shiner.
		Input.SetKey(KeyCode.S, true);
		Step(20);
		Hold(() => P.position.x <= 1.5f, 400, KeyCode.LeftArrow);
		// S is still held here, and 200 frames is well beyond the 90 to 110 a search needs, so a
		// search that kept going would have produced an item.
		Step(200);
		Assert.False(Search().isSearchButtonActive);
		Assert.Null(Item());
	}
}
