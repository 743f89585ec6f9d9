using UnityEngine;

/// <summary>
/// Shows an upgrade's rate, 0 to 4, as that many lit segments of the bar.
/// </summary>
public class RateBarScript : MonoBehaviour {

	public GameObject[] segments;
	public int rate;

	void Update () {
		for (int n = 0; n < segments.Length; n++) {
			segments[n].SetActive(n < rate);
		}
	}
}
