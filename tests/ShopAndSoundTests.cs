// The upgrade shop (buying, bar, cost, character bonus, tabs) and sound, music, settings and info tabs.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopAndSoundTests : SceneTest
{
	/// <summary>
	/// Makes n new GameObjects named o0, o1 and so on; Shown reads their activeSelf flags in the
	/// same order.
	/// </summary>
	static GameObject[] Objects(int n) { return Enumerable.Range(0, n).Select(i => new GameObject("o" + i)).ToArray(); }
	static bool[] Shown(GameObject[] objects) { return objects.Select(o => o.activeSelf).ToArray(); }

	static UpgradeControl Upgrade(string key)
	{
		// The upgrade's key is both its object name and its upgradeKey. Its bar has four segments
		// and it has separate markers for upgraded and fully upgraded.
		UpgradeControl u = Add<UpgradeControl>(key);
		u.upgradeKey = key;
		u.ratebar = Add<RateBarScript>("Bar").gameObject;
		Bar(u).segments = Objects(4);
		u.cost = Add<Text>("Cost");
		u.upgradeButton = Add<Button>("Buy");
		u.upgraded = new GameObject("Upgraded");
		u.maxupgraded = new GameObject("Max");
		return u;
	}

	static RateBarScript Bar(UpgradeControl u) { return u.ratebar.GetComponent<RateBarScript>(); }
	/// <summary>
	/// Counts the lit segments of the upgrade's bar.
	/// </summary>
	static int Lit(UpgradeControl u) { return Shown(Bar(u).segments).Count(b => b); }

	[Fact]
	public void BuyingAnUpgradeTakesItsCostAndTheBarCostAndButtonFollow()
	{
		GameInformation.Coins = 40;
		UpgradeControl u = Upgrade("stamina");
		Step();
		Assert.Equal("10", u.cost.text);
		Assert.True(u.upgradeButton.interactable);

		// Costs double with each level: 10, 20, 40, 80. Starting from 40 coins, two buys leave 10,
		// and the next cost of 40 cannot be paid.
		u.requestBuy();
		Step();
		Assert.Equal(1, GameInformation.Stamina);
		Assert.Equal(30, GameInformation.Coins);
		Assert.Equal(1, Bar(u).rate);
		Assert.Equal(1, Lit(u));
		Assert.Equal("20", u.cost.text);

		u.requestBuy();
		// No frame is run here, so requestBuy itself updates the coins, the cost text and the
		// button.
		Assert.Equal(10, GameInformation.Coins);
		Assert.Equal("40", u.cost.text);
		Assert.False(u.upgradeButton.interactable);
		u.requestBuy(); // not enough coins: nothing is bought
		Step();
		Assert.Equal(2, GameInformation.Stamina);
		Assert.Equal(10, GameInformation.Coins);
		Assert.Equal(2, Lit(u));

		GameInformation.Coins = 120; // the view follows coins won elsewhere
		Step();
		Assert.True(u.upgradeButton.interactable);
		// From 120 coins, buying at 40 and 80 reaches the fourth and last level with 0 coins left.
		u.requestBuy();
		u.requestBuy();
		Step();
		Assert.Equal(4, GameInformation.Stamina);
		Assert.Equal(0, GameInformation.Coins);
		Assert.Equal(4, Lit(u));
		Assert.False(u.upgraded.activeSelf);
		Assert.True(u.maxupgraded.activeSelf);

		GameInformation.Coins = 200; // at the maximum nothing more is sold
		Step();
		// At the maximum the cost shows 100 and the button stays off, even with 200 coins.
		Assert.Equal("100", u.cost.text);
		Assert.False(u.upgradeButton.interactable);
		u.requestBuy();
		GameInformation.PlayersPlaySelected = (int)PlayerType.Leo; // Leo's bonus shows level 5
		Step();
		// Leo's bonus changes only what the bar shows; a buy is still refused.
		u.requestBuy();
		Assert.Equal(200, GameInformation.Coins);
		Assert.Equal(4, GameInformation.Stamina);
	}

	[Fact]
	public void LeoShowsStaminaAndBunnyJumpOneLevelHigherWithoutSavingTheBonus()
	{
		GameInformation.Coins = 100;
		UpgradeControl stamina = Upgrade("stamina"), jump = Upgrade("jump");
		GameInformation.PlayersPlaySelected = (int)PlayerType.Leo;
		Step();
		// With Leo, stamina's bar reads 1 while no stamina has been bought; with Bunny the bonus
		// moves to jump.
		Assert.Equal(1, Bar(stamina).rate);
		Assert.Equal(0, Bar(jump).rate);

		GameInformation.PlayersPlaySelected = (int)PlayerType.Bunny;
		Step();
		Assert.Equal(0, Bar(stamina).rate);
		Assert.Equal(1, Bar(jump).rate);
		jump.requestBuy();
		// Buying jump shows 2 on the bar but stores JumpPower 1, so the bonus is not saved.
		Assert.Equal(2, Bar(jump).rate);
		Assert.Equal(1, GameInformation.JumpPower);
	}

	[Fact]
	public void APurchaseAndASoundChoiceOutliveTheNextSceneAndAreSavedWhenALevelStarts()
	{
		// The shop's new MainManager loads 75 coins from the prefs, and the purchase leaves 65.
		// The values survive into the menu scene and are written to PlayerPrefs only by
		// StartPlayLevel.
		PlayerPrefs.SetInt("coins_overall", 75);
		Scene("shop");
		UpgradeControl u = Upgrade("stamina");
		Add<SoundManagerSelnorio>("SoundManager").musicSource = Add<AudioSource>("Music");
		BehaviourSoundButton sfx = Add<BehaviourSoundButton>("SoundButton");
		sfx.buttonOn = new GameObject("SoundOn");
		sfx.buttonOff = new GameObject("SoundOff");
		Step();
		u.requestBuy();
		sfx.toggle();

		MainManager menu = Scene("menu");
		Step();
		Assert.Equal(65, GameInformation.Coins);
		Assert.Equal(1, GameInformation.Stamina);
		Assert.Equal(0, GameInformation.IsSoundOn);
		menu.StartPlayLevel(1, 1);
		Assert.Equal(65, PlayerPrefs.GetInt("coins_overall"));
		Assert.Equal(1, PlayerPrefs.GetInt("STAMINA"));
		Assert.Equal(0, PlayerPrefs.GetInt("settings_sound"));
	}

	[Fact]
	public void ShopTabsSwitchAndTheLastOneIsRemembered()
	{
		// The remembered index starts at 1, so the second tab shows first. Each switch stores its
		// tab's zero-based index.
		GameInformation.storetablast = 1;
		UpgradeSwitches tabs = Add<UpgradeSwitches>("Tabs");
		tabs.upgradeTabs = Objects(3);
		Step();
		Assert.Equal(new[] { false, true, false }, Shown(tabs.upgradeTabs));
		tabs.switchToTab3();
		Assert.Equal(new[] { false, false, true }, Shown(tabs.upgradeTabs));
		Assert.Equal(2, GameInformation.storetablast);
		tabs.switchToTab1();
		Assert.Equal(new[] { true, false, false }, Shown(tabs.upgradeTabs));
		Assert.Equal(0, GameInformation.storetablast);
	}

	[Fact]
	public void MusicAndSoundButtonsFlipTheFlagsShowTheirStateAndMuteTheSources()
	{
		Application.LoadLevel("menu");
		SoundManagerSelnorio sound = Add<SoundManagerSelnorio>("SoundManager");
		sound.musicSource = Add<AudioSource>("Music");
		// With music listed for the menu scene, the music source plays once the scene's frame has
		// run.
		sound.musicScenes = new[] { "menu" };
		sound.musicClips = new[] { new AudioClip("theme") };
		AudioSource menuMusic = Add<AudioSource>("MenuMusic");
		menuMusic.gameObject.AddComponent<MusicManager>();
		BehaviourMusicButton music = Add<BehaviourMusicButton>("MusicButton");
		music.buttonOn = new GameObject("MusicOn");
		music.buttonOff = new GameObject("MusicOff");
		BehaviourSoundButton sfx = Add<BehaviourSoundButton>("SoundButton");
		sfx.buttonOn = new GameObject("SoundOn");
		sfx.buttonOff = new GameObject("SoundOff");
		Step();
		AudioSource[] effects = sound.GetComponentsInChildren<AudioSource>();
		// The sound manager has six effect sources under it, and each one follows the sound flag.
		Assert.Equal(6, effects.Length);
		Assert.True(sound.musicSource.isPlaying);
		Assert.False(sound.musicSource.mute);
		Assert.False(menuMusic.mute);
		Assert.True(music.buttonOn.activeSelf && sfx.buttonOn.activeSelf);
		Assert.All(effects, a => Assert.False(a.mute));

		music.toggle();
		sfx.toggle();
		Step();
		Assert.Equal(0, GameInformation.IsMusicOn);
		Assert.Equal(0, GameInformation.IsSoundOn);
		Assert.False(sound.musicSource.isPlaying);
		Assert.True(sound.musicSource.mute);
		Assert.True(menuMusic.mute);
		Assert.True(music.buttonOff.activeSelf && !music.buttonOn.activeSelf);
		Assert.True(sfx.buttonOff.activeSelf && !sfx.buttonOn.activeSelf);
		Assert.All(effects, a => Assert.True(a.mute));

		// Turning music back on restarts the music source and unmutes the menu music; sound stays
		// off.
		music.toggle();
		Step();
		Assert.Equal(1, GameInformation.IsMusicOn);
		Assert.True(sound.musicSource.isPlaying);
		Assert.False(menuMusic.mute);
	}

	[Fact]
	public void SettingsTogglesAndInfoTabsSwitchWhatTheyShow()
	{
		ToggleButtonScript toggle = Add<ToggleButtonScript>("Controls");
		toggle.pref_key = "controls";
		// The controls pref defaults to 1, so the second button shows. Each toggle moves to the
		// next of three: 1 to 2 to 0.
		toggle.defaultVal = 1;
		toggle.buttons = Objects(3);
		SettingsDisplayOrNot stick = Add<SettingsDisplayOrNot>("Joystick");
		stick.pref_key = "controls";
		// The joystick objects show only while the pref equals 2. They are checked again only when
		// the object is re-enabled, so disabling and re-enabling it picks up the new value.
		stick.value = 2;
		stick.objects = Objects(1);
		InfoSwitchControl info = Add<InfoSwitchControl>("Info");
		info.infos = Objects(2);
		Step();
		Assert.Equal(new[] { false, true, false }, Shown(toggle.buttons));
		Assert.False(stick.objects[0].activeSelf);
		Assert.Equal(new[] { true, false }, Shown(info.infos));

		toggle.toggle();
		Assert.Equal(new[] { false, false, true }, Shown(toggle.buttons));
		stick.gameObject.SetActive(false);
		stick.gameObject.SetActive(true);
		Assert.True(stick.objects[0].activeSelf);
		toggle.toggle();
		Assert.Equal(new[] { true, false, false }, Shown(toggle.buttons));

		// Credits and how-to each show only their own info page; how-to is the one shown at start.
		info.switchToCredits();
		Assert.Equal(new[] { false, true }, Shown(info.infos));
		info.switchToHowto();
		Assert.Equal(new[] { true, false }, Shown(info.infos));
	}
}
