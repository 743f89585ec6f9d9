using UnityEngine;

/// <summary>
/// Relay of the on-screen search button to the player's search.
/// </summary>
public class PlayerRelay : MonoBehaviour {

	public void DownSearchButton(){
		PlayerSearchControl search = getSearchControl();
		if (search != null) {
			search.startSearch();
		}
	}

	public void UpSearchButton(){
		PlayerSearchControl search = getSearchControl();
		if (search != null) {
			search.stopSearch();
		}
	}

	PlayerSearchControl getSearchControl(){
		GameObject player = GameObject.Find("Player");
		return player != null ? player.GetComponent<PlayerSearchControl>() : null;
	}
}
