/*
 * Drives one level button on the level-select screen. It shows a lock overlay while the level is
 * locked and switches the star images between on and off sprites. A tap starts the level through
 * MainManager when unlocked, or shakes the lock otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeveltagControl : MonoBehaviour {

	public int levelnum;
	public bool isUnlocked;
	public int worldnum=1;
	public GameObject[] stars;
	public GameObject levellock;

	public Sprite starSpriteOn;
	public Sprite starSpriteOff;

	// Use this for initialization
	void Start () {
		setUnlocked (isUnlocked);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setUnlocked(bool unlocked)
	{
		isUnlocked = unlocked;
		if (levellock != null) {
			levellock.SetActive (!unlocked);
		}
	}

	/// <summary>
	/// The first starscount images get the on sprite. Example: 2 stars across three images gives
	/// on, on, off.
	/// </summary>
	public void setStars(int starscount){
		for (int n=0; n<stars.Length; n++) {
			stars[n].GetComponent<Image>().sprite=n<starscount?starSpriteOn:starSpriteOff;
		}
	}

	public void StartThisLevel()
	{
		GameObject gmain = GameObject.Find ("EventSystem");
		if (gmain != null && isUnlocked) {
			MainManager mmanager=gmain.GetComponent<MainManager> ();
			mmanager.StartPlayLevel(levelnum,worldnum);

		}
		if (levellock != null && !isUnlocked) {
			Animator lockAnimator=levellock.GetComponent<Animator>();
			lockAnimator.Play("shake");
		}
	}
}
