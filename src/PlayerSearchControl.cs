using UnityEngine;

/// <summary>
/// The search mini game on the player: while the search is held and the player stands idle near a
/// shiner, the search bar drains; when it is empty the hidden item appears.
/// </summary>
public class PlayerSearchControl : MonoBehaviour {

	public SearchBar searchBar;

	GameObject shinerAtClose;
	bool searching;

	public void setShinerAtClose(GameObject pickupObject){
		shinerAtClose = pickupObject;
	}

	public void startSearch(){
		searching = true;
	}

	public void stopSearch(){
		searching = false;
		searchBar.hideSearchBar();
	}

	void Update () {
		if (!searching || shinerAtClose == null) {
			return;
		}
		// Moving away ends the search; the search button starts it again.
		bool moved = GetComponent<PlayerControl>().status != PlayerStatus.idle;
		if (moved || searchBar.UpdateSearchBar(-Time.deltaTime)) {
			if (!moved) {
				shinerAtClose.GetComponent<PickupControl>().showPickupItem();
			}
			shinerAtClose = null;
			stopSearch();
		}
	}
}
