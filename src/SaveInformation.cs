/*
 * Writes every GameInformation field back to Unity PlayerPrefs under the keys
 * LoadInformation.LoadAllInformation reads, so a later load restores the same values. Renaming a
 * key on only one side makes the load fall back to that key's default.
 */
using UnityEngine;
public class SaveInformation {
	public SaveInformation(){
	}

	/// <summary>
	/// This method does not call PlayerPrefs.Save. The values stay in PlayerPrefs memory until
	/// Unity flushes them, which it does on an orderly quit.
	/// </summary>
	public static void SaveAllInformation(){
		
		PlayerPrefs.SetInt ("PLAYERLEVEL", GameInformation.PlayerLevel);
		PlayerPrefs.SetInt ("PLAYERSELECTED", GameInformation.PlayersPlaySelected);

		PlayerPrefs.SetInt ("PLAYERPLAYBEAR", GameInformation.PlayersPlayBear);
		PlayerPrefs.SetInt ("PLAYERPLAYBUNNY", GameInformation.PlayersPlayBunny);
		PlayerPrefs.SetInt ("PLAYERPLAYLEO", GameInformation.PlayersPlayLeo);
		PlayerPrefs.SetInt ("PLAYERPLAYCROC", GameInformation.PlayersPlayCroc);
		PlayerPrefs.SetInt ("PLAYERPLAYBADGER", GameInformation.PlayersPlayBadger);
		PlayerPrefs.SetInt ("PLAYERPLAYPUPPY", GameInformation.PlayersPlayPuppy);
		PlayerPrefs.SetInt ("PLAYERPLAYGINGER", GameInformation.PlayersPlayGinger);
		PlayerPrefs.SetInt ("PLAYERPLAYOWL", GameInformation.PlayersPlayOwl);
		PlayerPrefs.SetInt ("PLAYERPLAYBULL", GameInformation.PlayersPlayBull);
		PlayerPrefs.SetInt ("PLAYERPLAYKITTY", GameInformation.PlayersPlayKitty);
		PlayerPrefs.SetInt ("PLAYERPLAYFOX", GameInformation.PlayersPlayFox);
		PlayerPrefs.SetInt ("PLAYERPLAYRONNY", GameInformation.PlayersPlayRonny);
		PlayerPrefs.SetInt ("PLAYERPLAYBEAVER", GameInformation.PlayersPlayBeaver);
		PlayerPrefs.SetInt ("PLAYERPLAYSNOWMAN", GameInformation.PlayersPlaySnowman);
		PlayerPrefs.SetInt ("PLAYERPLAYTURTLE", GameInformation.PlayersPlayTurtle);
		PlayerPrefs.SetInt ("PLAYERPLAYGORILLA", GameInformation.PlayersPlayGorilla);

		PlayerPrefs.SetInt ("coins_overall", GameInformation.Coins);
		PlayerPrefs.SetInt ("score_overall", GameInformation.Score);
		PlayerPrefs.SetInt ("HIGHSCORE", GameInformation.HighScore);
		PlayerPrefs.SetInt ("current_lives", GameInformation.Lives);
		PlayerPrefs.SetInt ("MAPPIECESFOUND", GameInformation.MapPiecesFound);

		PlayerPrefs.SetInt ("LEVELLASTSTARTED", GameInformation.LevelLastStarted);
		PlayerPrefs.SetInt ("WORLDLASTSTARTED", GameInformation.WorldLastStarted);

		PlayerPrefs.SetString ("PLAYERNAME", GameInformation.PlayerName);
		// Writing the GUID here is what keeps an id generated during loading the same in later
		// sessions.
		PlayerPrefs.SetString ("GUID", GameInformation.GUID);

		PlayerPrefs.SetInt ("STAMINA", GameInformation.Stamina);
		PlayerPrefs.SetInt ("SHIELD", GameInformation.Shield);
		PlayerPrefs.SetInt ("JUMPPOWER", GameInformation.JumpPower);
		PlayerPrefs.SetInt ("BOOTPOWER", GameInformation.BootPower);
		PlayerPrefs.SetInt ("SEARCHPOWER", GameInformation.SearchPower);
		PlayerPrefs.SetInt ("GOLDPLIER", GameInformation.GoldPlier);

		PlayerPrefs.SetInt ("EXTRASMAP", GameInformation.ExtrasMap);
		PlayerPrefs.SetInt ("EXTRASLAMP", GameInformation.ExtrasLamp);
		PlayerPrefs.SetInt ("EXTRASCOMPAS", GameInformation.ExtrasCompas);

		// Sound and music settings are stored as ints, the form the load reads them back in.
		PlayerPrefs.SetInt ("settings_sound", GameInformation.IsSoundOn);
		PlayerPrefs.SetInt ("settings_music", GameInformation.IsMusicOn);

		// Save the one time use items
		PlayerPrefsX.SetIntArray("ONETIMEPICKUPS", GameInformation.OneTimePickups);

		// The log appears only in the Editor and in development builds.
		if(Debug.isDebugBuild){
			Debug.Log("Saved all information");
		}
	}
}
