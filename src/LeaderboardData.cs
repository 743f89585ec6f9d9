/*
 * Holds one leaderboard entry as strings and decides whether that entry belongs to the local
 * player.
 */
using UnityEngine;

public class LeaderboardData {

	public string guid;
	public string name;
	public string score;
	public string seconds;
	public string text;
	public string date;



	/// <summary>
	/// True only when a player name other than "player" is set and a non-empty GUID exists that
	/// equals this entry's guid.
	/// </summary>
	public bool isPlayer () {
		return GameInformation.PlayerName != null &&
			!GameInformation.PlayerName.Equals ("player") &&
			GameInformation.GUID != null &&
			GameInformation.GUID.Length>0 &&
			this.guid!=null && this.guid.Equals(GameInformation.GUID);
	}
}
