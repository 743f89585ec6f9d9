using UnityEngine;
using UnityEngine.UI;
public class HighscoreControl : MonoBehaviour {


	/// <summary>
	/// {0} is replaced by the stored high score.
	/// </summary>
	public string label = "High score {0}";
	// Use this for initialization
	void Start () {
		// Set only at start; a later high score shows after this object starts again.
		this.gameObject.GetComponent<Text>().text = string.Format(label,GameInformation.HighScore );
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
