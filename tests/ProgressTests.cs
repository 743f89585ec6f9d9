// Saving and loading progress, levels per slot and world, clearing, and ads.
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class ProgressTests : SceneTest
{
	static bool Unlocked(LevelManager m, int level, int world)
	{
		// Reads the private isunlocked field of the level found by level and world among the
		// manager's levels.
		return (bool)typeof(LevelDef).GetField("isunlocked", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Levels.getlevel(level, world, m.getAllLevels()));
	}

	static LevelManager Manager(int level, int world)
	{
		// The current level and world are written to PlayerPrefs before prepareLevels runs. Each
		// call adds a separate EventSystem object with its own manager.
		PlayerPrefs.SetInt("current_level", level);
		PlayerPrefs.SetInt("current_world", world);
		LevelManager m = Add<LevelManager>("EventSystem");
		m.prepareLevels();
		return m;
	}

	[Fact]
	public void SavedProgressComesBackFromThePrefsFileAfterTheValuesAreWiped()
	{
		// Values only a running level uses are not saved.
		string[] runtime = { "CoinsThisLevel", "ScoreThisLevel", "GameGoingCode", "storetablast", "RequiredStarsToPassThisLevel", "PlayerCollectedStars", "ExtrasResv1" };
		// Every public static int of GameInformation outside the runtime list gets a different
		// value, 100+i, so a value saved under the wrong key would show up.
		PropertyInfo[] ints = typeof(GameInformation).GetProperties(BindingFlags.Public | BindingFlags.Static)
			.Where(p => p.PropertyType == typeof(int) && !runtime.Contains(p.Name)).ToArray();
		for (int i = 0; i < ints.Length; i++) ints[i].SetValue(null, 100 + i);
		GameInformation.PlayerName = "Ann";
		GameInformation.addOneTimePickedUp(7);
		GameInformation.addOneTimePickedUp(9);
		string guid = GameInformation.GUID;
		SaveInformation.SaveAllInformation();

		foreach (PropertyInfo p in ints) p.SetValue(null, -1);
		GameInformation.PlayerName = "";
		GameInformation.OneTimePickups = null;
		GameInformation.GUID = null;
		// The prefs file itself must contain the name after the save.
		Assert.Contains("Ann", File.ReadAllText(PlayerPrefs.path));
		LoadInformation.LoadAllInformation();

		// The property name is put into both compared strings, so a failure shows which value came
		// back wrong.
		for (int i = 0; i < ints.Length; i++) Assert.Equal(ints[i].Name + " " + (100 + i), ints[i].Name + " " + ints[i].GetValue(null));
		Assert.Equal("Ann", GameInformation.PlayerName);
		Assert.Equal(new[] { 7, 9 }, GameInformation.OneTimePickups);
		Assert.True(GameInformation.isOneTimePickedUp(9));
		Assert.False(GameInformation.isOneTimePickedUp(8));
		Assert.Equal(guid, GameInformation.GUID);
	}

	[Fact]
	public void LevelsKeepStarsAndUnlocksThroughSaveAndLoadAndClearLevelsResetsThem()
	{
		LevelManager first = Manager(1, 1);
		first.registerPickup(PickupKind.star);
		first.registerPickup(PickupKind.star);
		first.applyCurrentLevel();
		Assert.True(first.unlockNextLevel());
		first.loadLevel(1, 1).pickups_coin = 99; // stale settings in the save
		first.saveLevels();

		LevelManager second = Manager(1, 1);
		LevelDef l = second.loadLevel(1, 1);
		Assert.Equal(2, l.getStars());
		// Stars and unlocks come back from the save, but pickups_coin reads 5 rather than the
		// saved 99.
		Assert.Equal(5, l.pickups_coin);
		Assert.True(Unlocked(second, 2, 1));
		Assert.False(Unlocked(second, 3, 1));

		second.clearLevels();
		// clearLevels resets the manager's levels, and a manager prepared afterwards also sees no
		// stars and no unlock.
		Assert.Equal(0, second.loadLevel(1, 1).getStars());
		LevelManager third = Manager(1, 1);
		Assert.Equal(0, third.loadLevel(1, 1).getStars());
		Assert.False(Unlocked(third, 2, 1));
	}

	[Fact]
	public void UnlockNeedsTheRequiredStarsAndUnlocksOnlyInTheSameWorld()
	{
		LevelManager m = Manager(1, 2);
		// With no stars collected, level 1 of world 2 does not unlock; one star is enough.
		Assert.False(m.unlockNextLevel());
		m.registerPickup(PickupKind.star);
		m.applyCurrentLevel();
		Assert.True(m.unlockNextLevel());
		Assert.True(Unlocked(m, 2, 2));
		Assert.False(Unlocked(m, 2, 1));

		PlayerPrefs.SetInt("current_level", 7);
		m.prepareLevels();
		m.registerPickup(PickupKind.star);
		m.applyCurrentLevel();
		// With one star, level 7 does not unlock a next level.
		Assert.False(m.unlockNextLevel());
	}

	[Fact]
	public void AdsAreNotInitialisedWhereUnsupportedAndTheAdsButtonStaysDisabled()
	{
		Add<InitUnityAds>("Ads");
		Button button = Add<Button>("AdsButton");
		button.gameObject.AddComponent<AddButtonControl>();
		Step(2);

		// Ads stay uninitialised, portrait autorotation stays off and the ads button stays
		// disabled.
		Assert.False(Advertisement.isInitialized);
		Assert.False(Screen.autorotateToPortrait);
		Assert.False(button.interactable);
	}
}
