/*
 * Keeps the level array for the current save slot and world, saved in PlayerPrefs through
 * PPSerialization, and sets up the scene for play. prepareLevels reads the current level and
 * world, loads the array if needed and gathers the SpawnLoc objects, hiding every spawn that is
 * not a pickup. initLevel then places the player, fills the pickup spawns on request and shows
 * that level's spawns again, so it depends on spawndefs that prepareLevels filled. loadLevel both
 * finds a level and records it as current, and registerPickup, applyCurrentLevel and
 * unlockNextLevel act on the level it returns.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
	/// <summary>
	/// Parallel arrays: spawndefs[n] holds the SpawnDef component of spawnlocs[n], or null if that
	/// object has none.
	/// </summary>
	GameObject[] spawnlocs;
	SpawnDef[] spawndefs;

	LevelDef[] levels;
	/// <summary>
	/// Both default to 1, matching the PlayerPrefs fallbacks used throughout.
	/// </summary>
	int current_levelnum=1;
	int current_worldnum = 1;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// DeleteAll wipes every PlayerPrefs key, so the reads that follow always get their fallbacks
	/// (world 1, slot 0). Fresh default levels are then saved under that key.
	/// </summary>
	public void clearLevels(){
		PlayerPrefs.DeleteAll();
		current_worldnum = PlayerPrefs.GetInt ("current_world", 1);
		int slot = PlayerPrefs.GetInt ("current_slot", 0);
		string keyword = getLevelKeyword (slot,0);
		levels = Levels.getDefaultLevels();
		PPSerialization.save(keyword, levels);
	}

	/// <summary>
	/// Returns the cached array itself, which is null until something has loaded it.
	/// </summary>
	public LevelDef[] getAllLevels(){
		return levels;
	}

	public LevelDef getLevel(){
		LevelDef l = loadLevel (current_levelnum, current_worldnum);
		return l;
	}

	/// <summary>
	/// Uses fresh defaults when nothing is saved under the key. A saved array keeps its progress
	/// but has its counts and caps refreshed from the defaults.
	/// </summary>
	void loadLevels(){
		int slot = PlayerPrefs.GetInt ("current_slot", 0);
		string keyword = getLevelKeyword (slot,current_worldnum);
		object old=PPSerialization.load (keyword);
		if (old != null) {
			levels = (LevelDef[])old;
			setDefaultValuesOfLevels ();
		} else {
			levels = Levels.getDefaultLevels();
		}
	}
	public void saveLevels(){
		if (levels != null) {
			int slot = PlayerPrefs.GetInt ("current_slot", 0);
			string keyword = getLevelKeyword (slot,current_worldnum);
			PPSerialization.save (keyword, levels);
		}
	}

	public void setDefaultValuesOfLevels () {
		// Each saved level takes its counts and caps from the default level with the same level
		// and world.
		foreach (LevelDef ldef in levels) {
			LevelDef defLevDef=Levels.getlevel(ldef.level,ldef.world);
			ldef.SetDefaults(defLevDef);
		}
	}

	/// <summary>
	/// Unlocks the next level number in the same world only when the current level's best stars
	/// meet required_stars. It returns false when the stars fall short or there is no such level;
	/// in the default set, finishing world 1 level 7 returns false.
	/// </summary>
	public bool unlockNextLevel(){
		LevelDef currLevelDef=loadLevel (current_levelnum, current_worldnum);
		if(currLevelDef.gotRequiredStars()){
			foreach (LevelDef ldef in levels) {
				if (ldef.level==currLevelDef.level+1 && ldef.world==currLevelDef.world) {
					ldef.setUnlocked();
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// The key is built from the slot and current_worldnum. Example: slot 0 and world 2 give
	/// SLOT0_LEVELS_WORLD2.
	/// </summary>
	string getLevelKeyword(int slot,int world){
		return string.Format("SLOT{0}_LEVELS_WORLD{1}",slot,current_worldnum);
	}


	public void prepareLevels () {
	
		// These values reflect the last level that loadLevel or initLevel stored as current.
		current_levelnum=PlayerPrefs.GetInt ("current_level",1);		
		current_worldnum = PlayerPrefs.GetInt ("current_world",1);		
		if (levels == 	null) {
			loadLevels ();
		}
		spawnlocs = GameObject.FindGameObjectsWithTag ("SpawnLoc");
		spawndefs = new SpawnDef[spawnlocs.Length];
		// Spawns that are not pickups are hidden here, and activateSpawnDefs shows them again for
		// the chosen level; pickup spawns stay active.
		for (int n=0; n<spawnlocs.Length; n++) {
			SpawnDef sd = spawnlocs [n].GetComponent<SpawnDef> ();
			// In debug builds, a tagged object without a SpawnDef is logged with its name and
			// position.
			if (sd == null && Debug.isDebugBuild) {
				Debug.Log ("SpawnLoc nuller!: " + spawnlocs [n].name);
				Debug.Log (string.Format("at position x={0}, y={1} ",spawnlocs [n].transform.position.x,spawnlocs [n].transform.position.y));
				Debug.Log ("Change the tag of this object to 'untagged'  ");
			}
			spawndefs [n] = sd;
			if (sd.type != SpawnType.PICKUP) {
				spawnlocs [n].SetActive (false);
			}
		}
	}

	/// <summary>
	/// Steps from the stored level to the next number and makes it current through loadLevel. Past
	/// the world's last level it returns null: PlayerPrefs keep the old level, while
	/// current_levelnum has already moved on.
	/// </summary>
	public LevelDef nextLevel(){
		current_levelnum = PlayerPrefs.GetInt("current_level",1);
		current_worldnum = PlayerPrefs.GetInt ("current_world",1);
		current_levelnum++;
		return loadLevel (current_levelnum, current_worldnum);

	}

	public LevelDef loadLevel(){
		return loadLevel(current_levelnum,current_worldnum);
	}

	/// <summary>
	/// Loads the array on first use, then finds the pair in it. A found level is written to
	/// PlayerPrefs as current, and later reads of current_level and current_world depend on that.
	/// An unknown pair returns null.
	/// </summary>
	public  LevelDef loadLevel(int level,int world){
		if (levels == null) {
			loadLevels();
		}

		LevelDef l= Levels.getlevel(level,world,levels);
		if (l != null) {
			PlayerPrefs.SetInt ("current_level", l.level);
			PlayerPrefs.SetInt ("current_world", l.world);
		}
		return l;
	}


	/// <summary>
	/// A null level falls back to the scene of world 1 level 1.
	/// </summary>
	public static string getCurrentSceneName(LevelDef current_level)
	{
		if (current_level == null) {
			return Levels.getSceneNameByLevelnum (1, 1);
				}
		return current_level.getSceneName ();
	}

	public void initLevel(bool resetPickups){
		initLevel (current_levelnum, current_worldnum, resetPickups);	
	}


	/// <summary>
	/// LevelLastStarted and WorldLastStarted come from the arguments, and LevelDisplay reads the
	/// level number. preparePlay runs before the pickups are placed, so each run starts with no
	/// stars.
	/// </summary>
	public void initLevel(int levelnum,int worldnum,bool resetPickups) {
		LevelDef current_level = loadLevel(levelnum, worldnum);
		current_level=Levels.getlevel(levelnum,worldnum,levels);
		if (current_level != null) {
			PlayerPrefs.SetInt ("current_level", current_level.level);
			PlayerPrefs.SetInt ("current_world", current_level.world);
			GameInformation.LevelLastStarted=levelnum;
			GameInformation.WorldLastStarted = worldnum;
		}

		if (Debug.isDebugBuild) {
			Debug.Log (string.Format("init: world={0} level={1},  scene={2}",current_level.world,current_level.level,current_level.getSceneName()));
		}
		
		setPlayer (current_level);
		GameInformation.RequiredStarsToPassThisLevel = current_level.required_stars;

		current_level.preparePlay ();
		// When resetPickups is false, pickup spawns keep whatever items they were given earlier.
		if (resetPickups) {
			setPickups (current_level);
		}
		activateSpawnDefs (current_level.level);

	}

	public void registerPickup(int kind){
		LevelDef current_level = loadLevel(current_levelnum,current_worldnum);
		current_level.registerPickup (kind);
	}

	/// <summary>
	/// Folds the run's stars into the current level's best. The result stays in memory until
	/// saveLevels writes the array.
	/// </summary>
	public void applyCurrentLevel(){
		LevelDef current_level = loadLevel(current_levelnum,current_worldnum);
		current_level.Apply ();
	}



	/// <summary>
	/// Any existing Player-tagged object is destroyed first. If the level has no PLAYER spawn the
	/// method stops there, leaving no player and the camera untouched. Otherwise the prefab named
	/// by getSelectedPlayerCharacter is created at the spawn's position and rotation, and the
	/// camera follow is enabled.
	/// </summary>
	void setPlayer(LevelDef level)
	{
		GameObject pplayer = GameObject.FindGameObjectWithTag ("Player");
		Destroy (pplayer);
		pplayer = null;
		SpawnDef sd = findSpawnDef (SpawnType.PLAYER, level.level);
		if (sd == null) {
			return;
		}

		if (pplayer == null) {
			pplayer = Instantiate (Resources.Load (getSelectedPlayerCharacter ())) as GameObject;				
		}
		pplayer.name = "Player";
		pplayer.tag = "Player";
		pplayer.SetActive (true);
		pplayer.transform.position = sd.gameObject.transform.position;
		pplayer.transform.rotation = sd.gameObject.transform.rotation;
		
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraFollow>().enabled=true;
	}



	/// <summary>
	/// Compares the selection with each PlayerType's GetHashCode value to pick a Resources path. A
	/// selection that matches none of them returns "player".
	/// </summary>
	string getSelectedPlayerCharacter(){
		if (GameInformation.PlayersPlaySelected == PlayerType.Bear.GetHashCode ()) {
			return "PlayerLittleBear3";	
		}
		
		if (GameInformation.PlayersPlaySelected == PlayerType.Bunny.GetHashCode ()) {
			return "PlayerLittleBunny3";	
		}
		
		if (GameInformation.PlayersPlaySelected == PlayerType.Leo.GetHashCode ()) {
			return "PlayerLittleLeo3";	
		}

		if (GameInformation.PlayersPlaySelected == PlayerType.Croc.GetHashCode ()) {
			return "PlayerLittleCroc3";	
		}

		if (GameInformation.PlayersPlaySelected == PlayerType.Badger.GetHashCode ()) {
			return "PlayerLittleBadger3";	
		}
		if (GameInformation.PlayersPlaySelected == PlayerType.Beaver.GetHashCode ()) {
			return "PlayerLittleBeaver3";			
		}
		if (GameInformation.PlayersPlaySelected == PlayerType.Bull.GetHashCode ()) {
			return "PlayerLittleBull3";	
		}
		if (GameInformation.PlayersPlaySelected == PlayerType.Fox.GetHashCode ()) {
			return "PlayerLittleFox3";			
		}
		if (GameInformation.PlayersPlaySelected == PlayerType.Ginger.GetHashCode ()) {
			return "PlayerLittleGinger3";			
		}		
		if (GameInformation.PlayersPlaySelected == PlayerType.Gorilla.GetHashCode ()) {
			return "PlayerLittleGorilla3";			
		}
		if (GameInformation.PlayersPlaySelected == PlayerType.Kitty.GetHashCode ()) {
			return "PlayerLittleKitty3";			
		}
		if (GameInformation.PlayersPlaySelected == PlayerType.Owl.GetHashCode ()) {
			return "PlayerLittleOwl3";			
		}				
		if (GameInformation.PlayersPlaySelected == PlayerType.Puppy.GetHashCode ()) {
			return "PlayerLittlePuppy3";			
		}
		if (GameInformation.PlayersPlaySelected == PlayerType.Ronny.GetHashCode ()) {
			return "PlayerLittleRonny3";			
		}		
		if (GameInformation.PlayersPlaySelected == PlayerType.Snowman.GetHashCode ()) {
			return "PlayerLittleSnowman3";			
		}
		if (GameInformation.PlayersPlaySelected == PlayerType.Turtle.GetHashCode ()) {
			return "PlayerLittleTurtle3";			
		}		
		return "player";
	}

	/// <summary>
	/// Collects the PickupControl of every pickup spawn in the level, then fills an array of that
	/// length with stars, lives, health and coins in that order, each through
	/// requestPickupFromPool, and shuffles it. Kinds that don't fit are dropped, coins first.
	/// Example: on a fresh world 1 level 1 (2 stars, 0 lives, 1 health, 5 coins) with 6 spawns, the
	/// array holds 2 stars, 1 health and 3 coins.
	/// </summary>
	void setPickups(LevelDef level)
	{
		System.Collections.Generic.List<PickupControl> plist=new System.Collections.Generic.List<PickupControl>();
		
		foreach (SpawnDef sd in spawndefs) {
			if(sd.level==level.level && sd.type==SpawnType.PICKUP)
			{
				
				PickupControl pc= sd.gameObject.GetComponent<PickupControl>();
				if(pc!=null)
				{
					plist.Add(pc);
				}
			}
		}
		int numberOfPickups = plist.Count;
		int[] rndPickups= new int[numberOfPickups];
		int arrayCounter=0;
		//add stars to random places
		for(int n=0;n<level.pickups_star;n++)
		{
			if(arrayCounter<numberOfPickups)
			{
				rndPickups[arrayCounter]=level.requestPickupFromPool(PickupKind.star);
			}
			// arrayCounter keeps counting past the array's end, and only the index check stops
			// writes beyond numberOfPickups. Slots beyond the requested total keep the default 0.
			arrayCounter++;
		}
		for(int n=0;n<level.pickups_life;n++)
		{
			if(arrayCounter<numberOfPickups)
			{
				rndPickups[arrayCounter]=level.requestPickupFromPool(PickupKind.life);
			}
			arrayCounter++;
		}
		for(int n=0;n<level.pickups_health;n++)
		{
			if(arrayCounter<numberOfPickups)
			{
				rndPickups[arrayCounter]=level.requestPickupFromPool(PickupKind.health);
			}
			arrayCounter++;
		}
		for(int n=0;n<level.pickups_coin;n++)
		{
			if(arrayCounter<numberOfPickups)
			{
				rndPickups[arrayCounter]=level.requestPickupFromPool(PickupKind.coin);
			}
			arrayCounter++;
		}
		
		Shuffle<int>(rndPickups);
		for (int n=0; n<numberOfPickups ; n++) {
			int pickupType = rndPickups[n];
			
			// Each pickup spawn gets the UI prefab for its kind, and a star slot also gets a
			// LevelObjectStar placed at its position.
			plist[n].pickupItemUI=getPickupItem(pickupType);
			if(pickupType==PickupKind.star)
			{
				GameObject m=Instantiate (Resources.Load ("LevelObjectStar")) as GameObject;
				m.transform.position = plist[n].transform.position;
				Debug.Log("stard added");
			}
		}
	}

	/// <summary>
	/// Returns the first match in spawndefs order, or null if there is none.
	/// </summary>
	SpawnDef findSpawnDef(SpawnType type,int level){
		foreach (SpawnDef sd in spawndefs) {
			if (sd.type == type && sd.level == level) {
				return sd;	
			}
		}
		return null;
	}

	void activateSpawnDefs (int level)
	{
		foreach (SpawnDef sd in spawndefs) {
			if(sd.level==level)
			{
				sd.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Any value other than the four kinds maps to ui_pickupNothing. The result is null when
	/// Resources has no prefab at that path.
	/// </summary>
	GameObject getPickupItem(int type)
	{

		string pickupSource = "ui_pickupNothing";
		switch (type) {
			case PickupKind.coin:
				pickupSource="ui_pickupCoin";
				break;
			case PickupKind.star:
				pickupSource="ui_pickupStar";
				break;
			case PickupKind.life:
				pickupSource="ui_pickupLife";
				break;
			case PickupKind.health:
				pickupSource="ui_pickupHealth";
				break;
			default:
				pickupSource="ui_pickupNothing";
				break;
		}
		GameObject pickupPrefab =Resources.Load(pickupSource) as GameObject;

		return pickupPrefab;
	}

	/// <summary>
	/// Fisher–Yates shuffle: each position i swaps with a random index from i to n-1, since
	/// Random.Range with ints excludes its upper bound, so every order is equally likely.
	/// </summary>
	static void Shuffle<T>(T[] array)
	{
		int n = array.Length;	
		for(int i = 0; i < n; ++i)
		{
			int randomIndex = Random.Range(i, n);
			T temp = array[randomIndex];
			array[randomIndex] = array[i];
			array[i] = temp;	
		}
	}
}
