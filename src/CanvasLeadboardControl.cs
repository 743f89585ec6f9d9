using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fills the leaderboard rows with the board that HighscoreManager hands over.
/// </summary>
public class CanvasLeadboardControl : MonoBehaviour {

	public LeadboardScore[] rows;

	/// <summary>
	/// Rows are filled in order; the upload sends the character in "seconds", so it picks the icon.
	/// Rows with no entry are hidden.
	/// </summary>
	public void OnLeaderBoardData(List<LeaderboardData> data){
		for (int n = 0; n < rows.Length; n++) {
			rows[n].gameObject.SetActive(n < data.Count);
			if (n < data.Count) {
				LeaderboardData entry = data[n];
				rows[n].setNameScore(n + 1, entry.name, int.Parse(entry.score), int.Parse(entry.seconds), entry.isPlayer());
			}
		}
	}
}
