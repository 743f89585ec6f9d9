/*
 * Ends the level when the player reaches this marker. It disables player control, plays the Vortex
 * animation, moves the player onto the marker and plays a sound. After 0.85 seconds it asks the
 * MainManager on the EventSystem object to show the win screen.
 */
using UnityEngine;
using System.Collections;

public class LevelEndControl : MonoBehaviour {

	private MainManager mainManager;
	public AudioClip wooshClip;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void hitTheEndLevelMark(GameObject player){
		mainManager= GameObject.Find("EventSystem").GetComponent<MainManager>();

		// A disabled PlayerControl means the end has already been triggered, so repeat hits return
		// here before anything else happens.
		if(player.GetComponent<PlayerControl>().enabled==false){
			return;
		}
		player.GetComponent<PlayerControl> ().enabled = false;
		Animator playerAnimator=player.GetComponent<Animator>();
		if(playerAnimator!=null)
		{
			playerAnimator.Play(Animator.StringToHash("Vortex"));
		}
		// center player onto the mark:
		Vector3 markerPosition = this.gameObject.transform.position;
		player.transform.position = markerPosition;

		StartCoroutine ("ShowWin");
		
		if (Debug.isDebugBuild) {
			Debug.Log ("Level end!");
		}
		SoundManagerSelnorio.instance.PlaySingle (wooshClip);
	}

	IEnumerator ShowWin() {
		yield return new WaitForSeconds(0.85f);
		mainManager.showWin ();
	}
	
}
