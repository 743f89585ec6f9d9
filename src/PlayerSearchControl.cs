using UnityEngine;

/// <summary>
/// The search mini game on the player: while the search is held and the player stands idle near a
/// shiner, the search bar of that pickup spot drains; when it is empty the hidden item appears.
/// </summary>
public class PlayerSearchControl : MonoBehaviour {

	SearchBar searchBar;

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
		if (searchBar != null) {
			searchBar.hideSearchBar();
		}
	}

	void Update () {
		if (!searching || shinerAtClose == null) {
			return;
		}
		// Each pickup spot has its own bar, which keeps what was drained of it.
		searchBar = shinerAtClose.GetComponentInChildren<SearchBar>();
		// Moving away ends the search; the search button starts it again.
		bool moved = GetComponent<PlayerControl>().status != PlayerStatus.idle;
		if (moved || searchBar.UpdateSearchBar(Time.deltaTime)) {
			if (!moved) {
				shinerAtClose.GetComponent<PickupControl>().showPickupItem();
			}
			shinerAtClose = null;
			stopSearch();
		}
	}
}
