using UnityEngine;

/// <summary>
/// World end criterium. Show something based on the criterium. must be placed on a object on the scene
/// </summary>
public class WorldEndCriterium : MonoBehaviour {

    /// <summary>
    /// The object to show - Deactivated at Start.
    /// </summary>
    public GameObject target;

    bool treasureNotFoundYet;

    /// <summary>
    /// The world number.
    /// </summary>
    public int world = 1;

	// Use this for initialization
	void Start () {
        // This is taken once at start, so the target shows only when the 10*world-1 threshold is
        // crossed during this scene.
        treasureNotFoundYet = GameInformation.MapPiecesFound < (world*10 -1);
	}
	
	// Update is called once per frame
	void Update () {
        bool pieceFound = treasureNotFoundYet && (GameInformation.MapPiecesFound >= (world * 10 - 1));

        if (target != null)
        {
            target.SetActive(pieceFound);
        }
	}
}
