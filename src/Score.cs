using UnityEngine;

/// <summary>
/// The HUD score on the object "Score": shows GameInformation.Score through the SetPoints beside it.
/// </summary>
public class Score : MonoBehaviour {

	int shown = -1;
	SetPoints setPoints;

	void Start () {
		setPoints = GetComponent<SetPoints>();
	}

	void Update () {
		if (shown != GameInformation.Score && setPoints != null) {
			shown = GameInformation.Score;
			setPoints.points(shown);
		}
	}
}
