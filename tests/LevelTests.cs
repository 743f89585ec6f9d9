// The start and the end of a level, through MainManager as the scene joins it (issue: the start).
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
	static GameObject Player() { return GameObject.Find("Player"); }
	static MainManager Main() { return GameObject.Find("EventSystem").GetComponent<MainManager>(); }

	[Fact]
	public void StartSpawnsTheChosenCharacterAtThePlayerSpawnAndHandsOutPickups()
	{
		LevelScene.Build("http://127.0.0.1:1/");
		Step(2);

		Assert.Equal(0f, Player().transform.position.x);
		Assert.Equal(0f, Player().transform.position.y);
		Assert.NotNull(Player().GetComponent<PlayerControl>());
		Assert.True(Main().isPlay());
		Assert.True(Main().mission.activeSelf);
		Assert.Equal(100f, GameInformation.PlayerHealth);
		PickupControl[] spots = Object.FindObjectsOfType<PickupControl>();
		Assert.Equal(4, spots.Length);
		// World 1 level 1 plans 2 stars, then 1 health, then coins, shuffled over the spots.
		Assert.Equal(2, System.Array.FindAll(spots, s => s.pickupItemUI.name == "ui_pickupStar").Length);
		Assert.Single(System.Array.FindAll(spots, s => s.pickupItemUI.name == "ui_pickupHealth"));
		Assert.Single(System.Array.FindAll(spots, s => s.pickupItemUI.name == "ui_pickupCoin"));

		Hold(() => false, 5, KeyCode.RightArrow);
		Assert.False(Main().mission.activeSelf);
	}
}
