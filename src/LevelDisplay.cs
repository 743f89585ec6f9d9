/*
 * Shows labeltext followed by GameInformation.LevelLastStarted in the attached Text, and redraws
 * only when that number changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelDisplay : MonoBehaviour {

	private Text label;
	private int value_to_display=-1;
	public  string labeltext="";

	// Use this for initialization
	void Start () {

		// The label has to be fetched here before updateView, which writes to it.
		label = (Text)GetComponent (typeof(Text));
		updateView ();
	}
	
	// Update is called once per frame
	void Update () {
		if (value_to_display != GameInformation.LevelLastStarted) {
			updateView ();	
		}
	}

	private void updateView(){
		value_to_display = GameInformation.LevelLastStarted;
		label.text = string.Format ("{0}{1}", labeltext, value_to_display);
	}
}
