/*
 * Fills one leaderboard row from a rank, a name, a score and an icon id, and shows the highlight
 * frame only on the current player's row.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeadboardScore : MonoBehaviour {

	public Text rank;
	public Text labelName;
	public Text labelScore;
	public GameObject thisplayerframe;

	public LiveIconAnimScript icon;

	public void setNameScore(int num,string name,int score, int playerIcon,bool isPlayer){
		rank.text = num.ToString ();
		labelName.text = name;
		labelScore.text = score.ToString ();
		thisplayerframe.SetActive (isPlayer);

		// The icon is optional; rows without one skip setting the character id.
		if (icon != null) {
			icon.characterId = playerIcon;
		}
	}

	// Use this for initialization
	void Start () {
	}

	void Update () {
	}
}
