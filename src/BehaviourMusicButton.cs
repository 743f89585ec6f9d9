/*
 * Shows one of two on/off objects for music, stores the choice as 1 or 0, and passes the flag to
 * the sound manager.
 */
using UnityEngine;

public class BehaviourMusicButton : MonoBehaviour {

	public GameObject buttonOn;
	public GameObject buttonOff;
	public bool  isMusicOn;
	// Use this for initialization
	void Start () {
		isMusicOn = GameInformation.IsMusicOn == 1;
		UpdateView ();
	}

	void UpdateView ()
	{
		buttonOn.SetActive (isMusicOn);
		buttonOff.SetActive (!isMusicOn);
		SoundManagerSelnorio.instance.MuteMusic(isMusicOn);
	}

	public void toggle() {
		// Flips the stored value, not the field, so an inspector edit to isMusicOn is ignored.
		isMusicOn = !(GameInformation.IsMusicOn == 1);
		GameInformation.IsMusicOn = isMusicOn ? 1:0;
		UpdateView ();
	}
}
