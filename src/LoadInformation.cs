/*
 * Copies saved game state from Unity PlayerPrefs into the static fields of GameInformation, so the
 * rest of the game reads progress, character unlocks, upgrades and settings from those fields.
 * Each key read here is also written by SaveInformation.SaveAllInformation, and a key never saved
 * yields the default given beside it.
 */
using UnityEngine;
public class LoadInformation {

	public LoadInformation(){
	}

	/// <summary>
	/// Call this before anything reads GameInformation. On a fresh install, it gives level 1, the
	/// bear flag and selection at 1, the other character flags at 0, three lives, one map piece,
	/// and sound and music at 1.
	/// </summary>
	public static void LoadAllInformation(){

		GameInformation.PlayerLevel = PlayerPrefs.GetInt ("PLAYERLEVEL", 1);
		GameInformation.PlayersPlaySelected = PlayerPrefs.GetInt ("PLAYERSELECTED", 1);

		GameInformation.PlayersPlayBear = PlayerPrefs.GetInt ("PLAYERPLAYBEAR", 1);
		GameInformation.PlayersPlayBunny = PlayerPrefs.GetInt ("PLAYERPLAYBUNNY", 0);
		GameInformation.PlayersPlayLeo = PlayerPrefs.GetInt ("PLAYERPLAYLEO", 0);
		GameInformation.PlayersPlayCroc = PlayerPrefs.GetInt ("PLAYERPLAYCROC", 0);
		GameInformation.PlayersPlayBadger= PlayerPrefs.GetInt ("PLAYERPLAYBADGER", 0);
		GameInformation.PlayersPlayPuppy= PlayerPrefs.GetInt ("PLAYERPLAYPUPPY", 0);
		GameInformation.PlayersPlayGinger= PlayerPrefs.GetInt ("PLAYERPLAYGINGER", 0);
		GameInformation.PlayersPlayOwl= PlayerPrefs.GetInt ("PLAYERPLAYOWL", 0);
		GameInformation.PlayersPlayBull= PlayerPrefs.GetInt ("PLAYERPLAYBULL", 0);
		GameInformation.PlayersPlayKitty= PlayerPrefs.GetInt ("PLAYERPLAYKITTY", 0);
		GameInformation.PlayersPlayFox = PlayerPrefs.GetInt ("PLAYERPLAYFOX", 0);
		GameInformation.PlayersPlayRonny = PlayerPrefs.GetInt ("PLAYERPLAYRONNY", 0);
		GameInformation.PlayersPlayBeaver = PlayerPrefs.GetInt ("PLAYERPLAYBEAVER", 0);
		GameInformation.PlayersPlaySnowman = PlayerPrefs.GetInt ("PLAYERPLAYSNOWMAN", 0);
		GameInformation.PlayersPlayTurtle = PlayerPrefs.GetInt ("PLAYERPLAYTURTLE", 0);
		GameInformation.PlayersPlayGorilla = PlayerPrefs.GetInt ("PLAYERPLAYGORILLA", 0);

		GameInformation.Coins = PlayerPrefs.GetInt ("coins_overall", 0);
		GameInformation.Score = PlayerPrefs.GetInt ("score_overall", 0);
		GameInformation.HighScore = PlayerPrefs.GetInt ("HIGHSCORE", 0);
		GameInformation.Lives = PlayerPrefs.GetInt ("current_lives", 3);
		GameInformation.MapPiecesFound = PlayerPrefs.GetInt ("MAPPIECESFOUND", 1);

		GameInformation.LevelLastStarted = PlayerPrefs.GetInt ("LEVELLASTSTARTED", 0);
		GameInformation.WorldLastStarted = PlayerPrefs.GetInt ("WORLDLASTSTARTED", 0);

		// A null default lets the check below treat a missing key and a stored empty string the
		// same way.
		GameInformation.GUID = PlayerPrefs.GetString ("GUID", null);
		// A new random Guid string made here lives only in memory until SaveAllInformation writes
		// it. Without a save in between, the next load produces a different id.
		if (GameInformation.GUID == null || GameInformation.GUID.Length < 1) {
			GameInformation.GUID = System.Guid.NewGuid().ToString();
		}
		GameInformation.PlayerName = PlayerPrefs.GetString ("PLAYERNAME", "player");

		GameInformation.Stamina = PlayerPrefs.GetInt ("STAMINA", 0);
		GameInformation.Shield = PlayerPrefs.GetInt ("SHIELD", 0);
		GameInformation.JumpPower = PlayerPrefs.GetInt ("JUMPPOWER", 0);
		GameInformation.BootPower = PlayerPrefs.GetInt ("BOOTPOWER", 0);
		GameInformation.SearchPower = PlayerPrefs.GetInt ("SEARCHPOWER", 0);
		GameInformation.GoldPlier = PlayerPrefs.GetInt ("GOLDPLIER", 0);

		GameInformation.ExtrasMap = PlayerPrefs.GetInt ("EXTRASMAP", 0);
		GameInformation.ExtrasLamp = PlayerPrefs.GetInt ("EXTRASLAMP", 0);
		GameInformation.ExtrasCompas = PlayerPrefs.GetInt ("EXTRASCOMPAS", 0);

		GameInformation.IsSoundOn = PlayerPrefs.GetInt ("settings_sound", 1);
		GameInformation.IsMusicOn = PlayerPrefs.GetInt ("settings_music", 1);

		// The pickup array goes through PlayerPrefsX rather than PlayerPrefs and passes no
		// default.
		GameInformation.OneTimePickups = PlayerPrefsX.GetIntArray("ONETIMEPICKUPS");

		// Debug.isDebugBuild is true in the Editor and in development builds, so release players
		// skip this log.
		if(Debug.isDebugBuild){
			Debug.Log("Loaded all information");
		}
	}
}
