/*
 * At scene start, shows a coins-times-stars bonus line when the current level reports stars. After
 * a delay it adds that bonus to the coin total. The level comes from a LevelManager on the
 * EventSystem object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class BonusDisplay : MonoBehaviour {

	public string labeltext = string.Empty;
	public Animator icon;
	
	Text label;

	LevelManager _levelManager;
	LevelDef level;	
	float delta;

	int bonus_coins;

	// Use this for initialization
	void Start () {
		GameObject o = GameObject.Find("EventSystem");
		// Without an EventSystem, level stays null, so the label is only hidden.
		if (o!=null) {
			_levelManager = o.GetComponent<LevelManager>();
			level = _levelManager.getLevel();
		}
		label = GetComponent<Text>();
		label.gameObject.SetActive(false);

		if (level!= null && level.isStarsNow()){
			updateView();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void updateView()
	{
		int numberOfStars = GameInformation.PlayerCollectedStars;
		// For example, 3 stars and 20 coins give a label ending "3x20=60", and 60 coins are added
		// later.
		bonus_coins = GameInformation.CoinsThisLevel * numberOfStars;
		label.text = string.Format("{0}{1}x{2}={3}",labeltext,numberOfStars,GameInformation.CoinsThisLevel,bonus_coins);
		// If there are zero stars or zero coins, the label stays hidden and nothing is added.
		if (bonus_coins>0) {
			label.gameObject.SetActive(true);			
			StartCoroutine("WaitAndAddBonus",3f);
		}
	}
	
	IEnumerator WaitAndAddBonus(float waitTime)
	{
		// Unity stops the coroutine if this object is deactivated or destroyed first, and then no
		// coins are added.
		yield return new WaitForSeconds(waitTime);
		GameInformation.Coins += bonus_coins;
	}
}
