/*
 * Shows the map pieces found in one world and the button to the next world, re-checked each frame
 * against GameInformation. Maps and their buttons are shown in order up to the pieces found, and
 * all of them when the world's extras are unlocked. checkpieces shows a delayed hint when not
 * enough pieces are found, at most once per component.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Map control Component.
/// </summary>
public class mapcontrol : MonoBehaviour {

    int currentshown = 0; 

    public GameObject[] maps;
    public GameObject[] buttons;
    /// <summary>
    /// The world number.
    /// </summary>
    public int world = 1;

    public Text morepieces;

    public GameObject nextWorldButton;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Pieces beyond ten per world count toward this world, for example 23 found in world 2
        // gives 3 shown.
        int piecesInWorld = (GameInformation.MapPiecesFound - (10*world));

        if (GameInformation.ExtrasMap >= world)
        {
            updatemaps(maps.Length);
        }
        else
        {
            if (currentshown !=piecesInWorld)
            {
                updatemaps(piecesInWorld);
            }
        }

        // The next world opens at ten pieces per following world, so world 1 needs 20 pieces.
        bool isInAdvance = (10 * (world + 1) ) <= GameInformation.MapPiecesFound;

        checkpieces();
      
        if(nextWorldButton!=null)
        {
            nextWorldButton.SetActive(isInAdvance);
        }
    }

    /// <summary>
    /// Updates UI maps in one world to show, but the one's required
    /// </summary>
    private void updatemaps(int show)
    {
        currentshown = show;
        

        if( (maps ==null) || maps.Length==0)
        {
            return;
        }

        for (int i = 0; i < maps.Length ; i++)
        {
            // The first map and button stay visible even when no pieces are found; buttons must be
            // at least as long as maps.
            maps[i].SetActive(i < show || i==0);
            buttons[i].SetActive(i < show || i == 0);
        }

        checkpieces();
    }

    bool morepiecesneededshown = false;
    private void checkpieces()
    {
        // Passes when more pieces are found than the last level number plus ten per last started
        // world.
        bool pass = (GameInformation.LevelLastStarted + GameInformation.WorldLastStarted * 10) < GameInformation.MapPiecesFound;

        if (morepieces != null)
        {
            if (!pass && GameInformation.ExtrasMap == 0)
            {
                // The flag is never cleared, so the hint coroutine starts at most once per
                // component.
                if (!morepiecesneededshown)
                {
                    morepiecesneededshown = true;
                    StartCoroutine(ShowMoreNeededWait());
                }
            }
            else
            {
                morepieces.gameObject.SetActive(false);
            }
        }
    }

	private IEnumerator ShowMoreNeededWait () {
		yield return new WaitForSeconds (1);
		morepieces.gameObject.SetActive (true);
	}
}
