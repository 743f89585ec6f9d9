/*
 * Stores player progress, settings and per-level counters as static properties, so any script can
 * read and write them without a reference to an instance. The component itself only keeps its
 * GameObject alive across scene loads. Collected one-time pickups are an int array of ids:
 * isOneTimePickedUp scans it, and addOneTimePickedUp grows it by one element for each new id.
 */
using UnityEngine;

public class GameInformation : MonoBehaviour {
	
	/// <summary>
	/// HighscoreManager.doUpload skips the upload for this name and fetches the leaderboard
	/// instead.
	/// </summary>
	public static string DEBUG_PLAYERNAME = "debug86";

	void Awake()
	{
		// Without this the object would be destroyed along with the scene that loaded it.
		DontDestroyOnLoad(gameObject);
	}
	
	
	
	public static string PlayerName {get;set;}
	public static string PlayerId {get;set;}
	public static string GUID {get;set;}
	public static int GameGoingCode {get;set;}

	public static int PlayerLevel { get; set; }
	public static int LevelLastStarted { get; set; }
	public static int WorldLastStarted { get; set; }
	public static int MapPiecesFound { get; set; }
	public static int Lives { get; set; }
	public static int Coins { get; set; }
	public static int CoinsThisLevel { get; set; }
	public static int ScoreThisLevel { get;set; }
	public static int Score { get; set; }
	public static int HighScore { get; set; }
	public static int Stamina { get; set; }
	public static int Shield { get; set; }
	public static int JumpPower { get; set; }
	public static int BootPower { get; set; }
	public static int SearchPower { get; set; }
	public static int GoldPlier { get; set; }
	public static int PlayersPlaySelected { get; set; }
	public static int PlayersPlayBear { get; set; }
	public static int PlayersPlayBunny { get; set; }
	public static int PlayersPlayLeo { get; set; }
	public static int PlayersPlayCroc { get; set; }
	public static int PlayersPlayBadger { get; set; }
	public static int PlayersPlayPuppy { get; set; }
	public static int PlayersPlayGinger { get; set; }
	public static int PlayersPlayOwl { get; set; }
	public static int PlayersPlayBull { get; set; }
	public static int PlayersPlayKitty { get; set; }
	public static int PlayersPlayFox { get; set; }
	public static int PlayersPlayRonny { get; set; }
	public static int PlayersPlayBeaver { get; set; }
	public static int PlayersPlaySnowman { get; set; }
	public static int PlayersPlayTurtle { get; set; }
	public static int PlayersPlayGorilla { get; set; }
	public static int ExtrasMap { get; set; }
	public static int ExtrasLamp { get; set; }
	public static int ExtrasCompas { get; set; }
	public static int ExtrasResv1 { get; set; }	
	
	public static float PlayerHealth { get; set; }

	public static int PlayerCollectedStars { get; set; }

	public static int IsSoundOn{ get; set; }
	public static int IsMusicOn{ get; set; }
	public static int storetablast{ get; set; }
	public static int RequiredStarsToPassThisLevel{ get; set; }

	/// <summary>
	/// Null until the first addOneTimePickedUp call, and holds no duplicates as long as ids are
	/// added only through that method.
	/// </summary>
	public static int[] OneTimePickups {get;set;}
	//last checkpoint position
	public static Vector3 PlayerContinuePosition { get; set; }

	/// <summary>
	/// Linear search; a null or empty array returns false.
	/// </summary>
	public static bool isOneTimePickedUp(int id)
	{
		if(GameInformation.OneTimePickups!=null && GameInformation.OneTimePickups.Length>0)
		foreach(var gid in GameInformation.OneTimePickups)
		{
			if(gid == id)
				return true;
		}
		return false;
	}

	public static void addOneTimePickedUp(int id)
	{
		if(isOneTimePickedUp(id))
			return;

		// Starting from an empty array lets the copy below handle the first id like any other.
		if(GameInformation.OneTimePickups == null)
			GameInformation.OneTimePickups = new int[0];

		// Copies into an array one slot longer and appends the id. For example, {3, 7} plus 9
		// becomes {3, 7, 9}, while adding 7 returned early above. Each call replaces the array, so
		// a reference held to the old one does not see the new id.
		var newarray = new int[GameInformation.OneTimePickups.Length+1];
		for(var i=0;i<GameInformation.OneTimePickups.Length;i++)
		{
			newarray[i] = GameInformation.OneTimePickups[i];
		}
		newarray[GameInformation.OneTimePickups.Length] = id;
		GameInformation.OneTimePickups = newarray;
	}
}
