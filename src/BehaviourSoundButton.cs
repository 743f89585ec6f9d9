/*
 * Sound-effects counterpart of the music button: it swaps the on/off objects, saves 1 or 0, and
 * passes the flag to the manager.
 */
using UnityEngine;

public class BehaviourSoundButton : MonoBehaviour {

	public GameObject buttonOn;
	public GameObject buttonOff;
	public bool  isSoundOn;
	// Use this for initialization
	void Start () {
		isSoundOn = GameInformation.IsSoundOn == 1;
		UpdateView ();
	}

	void UpdateView ()
	{
		buttonOn.SetActive (isSoundOn);
		buttonOff.SetActive (!isSoundOn);
		SoundManagerSelnorio.instance.MuteSFX(isSoundOn);
	}
	
	public void toggle() {
		// The new state comes from the saved value, so the public field never drives the toggle.
		isSoundOn = !(GameInformation.IsSoundOn == 1);
		GameInformation.IsSoundOn = isSoundOn ? 1:0;
		UpdateView ();
	}
}
