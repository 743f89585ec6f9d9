using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Win feedback.
/// </summary>
public class WinFeedback : MonoBehaviour {

    /// <summary>
    /// UI Text fields for win feedback.
    /// </summary>
    public Text textFeedback;
    public Text scoreFeedback;
    public Text coinsFeedback;

    /// <summary>
    /// Inits the feedback.
    /// </summary>
    public void initFeedback(int score, int coins, int stars)
    {
        // The stars argument is not shown, and fields left unassigned are skipped.
        if (scoreFeedback != null)
        {
            scoreFeedback.text = string.Format("Score : {0}", score);
        }
        if (coinsFeedback != null)
        {
            coinsFeedback.text = string.Format("Coins : {0}", coins);
        }
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
