// Collect pickups and stomp enemies and the HUD that shows them, in the level scene.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PickupTests : SceneTest
{
	/// <summary>
	/// Every test in this class starts from a freshly built level with two frames run.
	/// </summary>
	public PickupTests()
	{
		LevelScene.Build("http://127.0.0.1:1/");
		Step(2);
	}

	// As the player's controller calls it on a trigger enter.
	static bool Touch(GameObject col, float vy = 0, PlayerStatus status = PlayerStatus.idle)
	{
		return GameObject.Find("Player").GetComponent<Pickups>().TriggerEnter(col.GetComponent<Collider2D>(), new Vector3(0, vy, 0), status);
	}

	// Far from the player, so its controller does not touch it on its own.
	static GameObject Item(string prefab)
	{
		// Loads the named prefab from Resources and places the copy at (50, 50).
		return (GameObject)Object.Instantiate(Resources.Load(prefab), new Vector3(50, 50, 0), Quaternion.identity);
	}

	static GameObject Item<T>(int value) where T : PickupTrigger
	{
		// Builds a pickup by hand: tagged Pickup, with a trigger collider. The given value goes
		// into the map piece's value or the treasure's mapPieceValue, depending on the component
		// type.
		GameObject item = new GameObject("item") { tag = "Pickup" };
		item.transform.position = new Vector3(50, 50, 0);
		item.AddComponent<Collider2D>().isTrigger = true;
		PickupTrigger p = item.AddComponent<T>();
		if (p is PickupMappiece m) m.value = value;
		if (p is PickupTreasure t) t.mapPieceValue = value;
		return item;
	}

	/// <summary>
	/// Finds the animator of the HUD star named Star0, Star1 and so on.
	/// </summary>
	static Animator Star(int n) { return GameObject.Find("Star" + n).GetComponent<Animator>(); }

	[Fact]
	public void EachKindChangesItsValuesOnceAndTheLevelCountsIt()
	{
		LevelDef level = GameObject.Find("EventSystem").GetComponent<LevelManager>().loadLevel(1, 1);
		GameObject coin = Item("ui_pickupCoin");
		Assert.True(Touch(coin));
		// Touching the same coin again still returns true but adds nothing: CoinsThisLevel stays
		// at 1 and the score at 10.
		Assert.True(Touch(coin));
		Assert.Equal(7, GameInformation.Coins);
		Assert.Equal(1, GameInformation.CoinsThisLevel);
		Assert.Equal(10, GameInformation.Score);
		Assert.Equal(10, GameInformation.ScoreThisLevel);
		// World 1 level 1 hands out at most 10 coins and 1 health.
		for (int n = 0; n < 8; n++) Touch(Item("ui_pickupCoin"));
		Assert.Equal(PickupKind.coin, level.requestPickupFromPool(PickupKind.coin));
		Assert.Equal(PickupKind.health, level.requestPickupFromPool(PickupKind.health));
		Touch(Item("ui_pickupCoin"));
		Assert.Equal(PickupKind.nothing, level.requestPickupFromPool(PickupKind.coin));
		Assert.Equal(10, GameInformation.CoinsThisLevel);

		// 95 plus a health pickup is held at 100, and the pool has no health left afterwards.
		GameInformation.PlayerHealth = 95;
		Touch(Item("ui_pickupHealth"));
		Assert.Equal(100f, GameInformation.PlayerHealth);
		Assert.Equal(PickupKind.nothing, level.requestPickupFromPool(PickupKind.health));

		// Four star touches count only three stars. After Apply the level records those three.
		for (int n = 0; n < 4; n++) Touch(Item("ui_pickupStar"));
		Assert.Equal(3, GameInformation.PlayerCollectedStars);
		level.Apply();
		Assert.Equal(3, level.getStars());

		for (int n = 0; n < 7; n++) Touch(Item("ui_pickupLife"));
		// One frame is needed before the lives label shows the new count.
		Step();
		Assert.Equal(9, GameInformation.Lives);
		Assert.Equal("9", GameObject.Find("LivesLabel").GetComponent<Text>().text);

		Touch(Item<PickupMappiece>(23));
		Assert.Equal(23, GameInformation.MapPiecesFound);
		// The treasure replaces MapPiecesFound with 24 and also adds coins, raising CoinsThisLevel
		// from 10 to 20.
		Touch(Item<PickupTreasure>(24));
		Assert.Equal(24, GameInformation.MapPiecesFound);
		Assert.Equal(80, GameInformation.Coins);
		Assert.Equal(20, GameInformation.CoinsThisLevel);

		// 10 points a pickup: 10 coins, 1 health, 4 stars, 7 lives, map, treasure; nothing gives none.
		Assert.True(Touch(Item("ui_pickupNothing")));
		Assert.Equal(240, GameInformation.Score);
	}

	[Fact]
	public void AnEnemyIsHurtOnlyByAFallFastEnoughForTheBootPower()
	{
		GameObject enemy = new GameObject("Enemy") { tag = "Enemy" };
		enemy.transform.position = new Vector3(50, 50, 0);
		enemy.AddComponent<Collider2D>();
		Enemy e = enemy.AddComponent<Enemy>();
		e.health = 100;
		// The fall speed each boot power needs, from 18 at power 0 down to 1 at power 3.
		float[] speed = { 18, 11, 5, 1 };
		for (int power = 0; power < 4; power++)
		{
			GameInformation.BootPower = power;
			int health = e.health;
			// For each power, falling 0.5 slower than the threshold does no harm, and a jump does
			// none even at speed. Falling 0.5 faster removes power+1 health. For example, power 0
			// at vy -18.5 takes health from 100 to 99, and the four powers together leave 90.
			Assert.False(Touch(enemy, 0.5f - speed[power], PlayerStatus.falling));
			Assert.False(Touch(enemy, -speed[power] - 0.5f, PlayerStatus.jumping));
			Assert.Equal(health, e.health);
			Assert.True(Touch(enemy, -speed[power] - 0.5f, PlayerStatus.falling));
			Assert.Equal(health - power - 1, e.health);
		}
		// From boot power 4 any downward touch hurts, by power + 1.
		GameInformation.BootPower = 4;
		// With 5 health and power 4 the hit does 5 damage, so the enemy is destroyed; Unity's
		// overloaded == reports a destroyed object as null.
		e.health = 5;
		Assert.False(Touch(enemy, -0.5f, PlayerStatus.falling));
		Assert.True(Touch(enemy, -1.5f, PlayerStatus.running));
		Assert.True(enemy == null);
	}

	[Fact]
	public void HudShowsHealthStaminaScoreAndStarsAfterFrames()
	{
		GameObject bar = new GameObject("Bar");
		bar.transform.localScale = new Vector3(2, 1, 1);
		bar.AddComponent<HoldOriginalScale>();
		HealthBarControl health = new GameObject("Health").AddComponent<HealthBarControl>();
		health.healthBar = bar.AddComponent<SpriteRenderer>();
		health.icon = health.gameObject.AddComponent<Animator>();
		HealthScaleByPower width = health.gameObject.AddComponent<HealthScaleByPower>();
		width.BarHolder = new GameObject("Holder").AddComponent<RectTransform>();
		width.BarFiller = new GameObject("Filler").AddComponent<RectTransform>();
		width.BarHolder.offsetMax = new Vector2(10, 5);
		GameInformation.Stamina = 2;
		GameInformation.PlayerHealth = 50;
		GameInformation.Score = 295;
		// One health pickup and two stars are collected, then 120 frames let the HUD catch up.
		Touch(Item("ui_pickupHealth"));
		Touch(Item("ui_pickupStar"));
		Touch(Item("ui_pickupStar"));
		Step(120);

		// 1.2 is the original width 2 times 0.6, the same fraction the green channel shows, with
		// red as its complement, 0.4.
		Assert.Equal(1.2f, bar.transform.localScale.x, 3);
		Assert.Equal(0.4f, health.healthBar.material.color.r, 3);
		Assert.Equal(0.6f, health.healthBar.material.color.g, 3);
		Assert.True(health.icon.GetBool("increase"));
		Assert.False(health.icon.GetBool("decrease"));
		Assert.Equal(new Vector2(110, 5), width.BarHolder.offsetMax);
		Assert.Equal(67f, width.BarFiller.offsetMax.x);
		GameInformation.Stamina = 9;
		Step();
		Assert.Equal(210f, width.BarHolder.offsetMax.x);
		Assert.Equal(132f, width.BarFiller.offsetMax.x);

		// 325 shown from the ones digit up, higher digits hidden.
		SpriteRenderer[] digits = GameObject.Find("Score").GetComponent<SetPoints>().numerics;
		// 295 plus three pickups at 10 points each gives 325.
		Assert.Equal("5 2 3", string.Join(" ", System.Array.ConvertAll(digits[..3], d => d.sprite.name)));
		Assert.True(digits[2].enabled);
		Assert.False(digits[3].enabled);

		// With two stars collected, the first two stars get delay steps 1 and 2, and only they are
		// set to show.
		Assert.Equal(1, Star(0).GetInteger("delaystep"));
		Assert.Equal(2, Star(1).GetInteger("delaystep"));
		Assert.True(Star(1).GetBool("show"));
		Assert.False(Star(2).GetBool("show"));
	}

	[Fact]
	public void LevelLabelShowsTheLevelStartedAndFollowsTheNextStart()
	{
		Text label = Add<Text>("LevelLabel");
		// The label's prefix comes before the level number. initLevel(3, 1, true) changes the
		// number shown on the next frame.
		label.gameObject.AddComponent<LevelDisplay>().labeltext = "Level ";
		Step();
		Assert.Equal("Level 1", label.text);
		GameObject.Find("EventSystem").GetComponent<LevelManager>().initLevel(3, 1, true);
		Step();
		Assert.Equal("Level 3", label.text);
	}

	[Fact]
	public void SortingScriptsPutTheirRendererOnTheirLayer()
	{
		GameObject sprite = new GameObject("Sprite");
		SpriteRenderer sr = sprite.AddComponent<SpriteRenderer>();
		SetSortingLayer sorting = sprite.AddComponent<SetSortingLayer>();
		sorting.sortingLayerName = "Foreground";
		sorting.sortingOrder = 5;
		GameObject particles = new GameObject("Particles");
		particles.AddComponent<ParticleSystem>();
		// The particle script sets its renderer's layer to Foreground without any name being given
		// to it.
		Renderer pr = particles.AddComponent<Renderer>();
		particles.AddComponent<ParticleSortLayerScript>();
		Step();

		Assert.Equal("Foreground", pr.sortingLayerName);
		Assert.Equal("Foreground", sr.sortingLayerName);
		Assert.Equal(5, sr.sortingOrder);
		Assert.Equal("Foreground", sorting.sort_name);
	}
}
