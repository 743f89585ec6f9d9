/*
 * On start, takes the level array from the LevelManager on the EventSystem object and updates each
 * configured level tag with that level's best stars and unlock state. Tags with no matching level
 * are left as they are.
 */
using UnityEngine;

public class LevelShower : MonoBehaviour {

	public LeveltagControl[] leveltags;
	private LevelManager _levelManager;
	LevelDef[] levels;

	// Use this for initialization
	void Start () {
		GameObject eventSystem=GameObject.Find("EventSystem");
		if (eventSystem != null) {
			_levelManager = eventSystem.GetComponent<LevelManager>();
			levels=_levelManager.getAllLevels();
		}

		if (leveltags != null && leveltags.Length > 0) {
			foreach (LeveltagControl ltag in leveltags) {
				LevelDef l=getLevel(ltag.levelnum, ltag.worldnum);
				if(l!=null){
					ltag.setStars(l.getStars());
					ltag.setUnlocked(l.isUnlocked());
				}
			}
		}
	}

	LevelDef getLevel(int level, int world)
	{
		// Linear search by level and world; returns null when nothing matches.
		foreach (LevelDef l in levels) {
			if (l.level == level && l.world == world) {
				return l;
			}
		}
		return null;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
