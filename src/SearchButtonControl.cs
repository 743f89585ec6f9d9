using UnityEngine;

/// <summary>
/// Search button control.
/// </summary>
public class SearchButtonControl : MonoBehaviour {

    /// <summary>
    /// Button to Activate or not the search mini game.
    /// </summary>
    public GameObject[] searchButtons;
    public bool isSearchButtonActive;

    /// <summary>
    /// Player reference.
    /// </summary>
    GameObject player;

    /// <summary>
    /// Distance to player to start search game.
    /// </summary>
    public float distanceToSearch = 1.7f;
    /// <summary>
    /// The player's Y axis offset to measure distance to shinner.
    /// </summary>
    public float player_offsetY = 1.0f;

	/// <summary>
	/// The player relay.
	/// </summary>
	public PlayerRelay playerRelay;

    // Use this for initialization
    void Awake()
    {
		player = GameObject.Find("Player");
    }

    void Start()
    {
    }

	// Update is called once per frame
	void Update () {

		// The release event is read before the press event, so when both happen in one frame the
		// relay gets Up before Down.
		if(isSearchButtonActive){
			if(Input.GetKeyUp(KeyCode.S)||
			    Input.GetKeyUp(KeyCode.DownArrow)||
			    Input.GetKeyUp(KeyCode.Joystick1Button1)
			){
				if(playerRelay!=null){
					playerRelay.UpSearchButton();
				}
			}
        }

		if(isSearchButtonActive){
			if(Input.GetKeyDown(KeyCode.S)||
				Input.GetKeyDown(KeyCode.DownArrow)||
				Input.GetKeyDown(KeyCode.Joystick1Button1)
			){
				if(playerRelay!=null){
					playerRelay.DownSearchButton();
				}
			}
		}
    }

    void FixedUpdate()
    {
        bool found = false;

        // The button starts hidden on every physics step and is shown again only if a nearby
        // Shiner is found on this step.
        setSearchButtonActive(false);

        if (player == null || !player.activeInHierarchy)
        {
            // The player is searched for again only when it is missing or inactive, and nothing is
            // shown on that step.
            player = GameObject.Find("Player"); return;
        }

        Vector3 playerPos = player.transform.position;
        playerPos.y += player_offsetY;

        // Only objects tagged "Shiner" are checked, and each is measured against the player
        // position raised by player_offsetY.
        GameObject[] shiners = GameObject.FindGameObjectsWithTag("Shiner");
        foreach (var shiner in shiners)
        {

            float dist = Vector3.Distance(playerPos, shiner.transform.position);
            // If the player is not idle the method returns, so no prompt is shown while the player
            // moves or acts.
            if	(player.GetComponent<PlayerControl>().status!=PlayerStatus.idle){
				return;	
			}

            if ((dist < distanceToSearch) && !found)
            {
                found = true;
                setSearchButtonActive(true);

                if (player.GetComponent<PlayerSearchControl>() != null)
                {
                    // The close shiner passed on is the parent of the tagged object, so each
                    // tagged object needs a parent.
                    player.GetComponent<PlayerSearchControl>().setShinerAtClose(shiner.transform.parent.gameObject);
                }
                // Only the first shiner in range is used, taken in the order the find call returns
                // them.
                break;
            }
        }
    }



    private void setSearchButtonActive(bool active)
    {
        isSearchButtonActive = active;
        foreach (GameObject obj in searchButtons)
        {
            obj.SetActive(active);
        }
    }
}
