/*
 * Holds one level's fixed pickup counts and caps together with the player's progress on it: the
 * unlock flag, the current run's stars and pickup tallies, and the best star count. preparePlay
 * clears the run's stars, registerPickup counts what is collected, and Apply folds the run into
 * the best score. requestPickupFromPool is asked while pickups are placed, and it turns a coin,
 * life or health into nothing once that kind's tally reaches its cap. The class is marked
 * serializable so arrays of levels can be saved and loaded again.
 */
using UnityEngine;

[System.Serializable]
public class LevelDef {

	public int world;
	public int level;
	public int step;
	private bool isunlocked;
	/// <summary>
	/// starsCollected counts the current run only; starsCollectedHighest keeps the best run, which
	/// Apply caps at 3.
	/// </summary>
	private int starsCollected;
	private int starsCollectedHighest;
	/// <summary>
	/// preparePlay leaves these three tallies untouched, so they carry over between runs on the
	/// same object.
	/// </summary>
	private int lifeCollected;
	private int healthCollected;
	private int coinsCollected;

	//Collectables
	public int pickups_star=3;
	public int pickups_life=1;
	public int pickups_health=2;
	public int pickups_coin=10;
	//Max effective collectables
	public int pickup_lifeMax=1;
	/// <summary>
	/// These caps are checked by requestPickupFromPool. Once the matching tally reaches a cap,
	/// further requests for that kind yield nothing.
	/// </summary>
	public int pickup_healthMax=5;
	public int pickup_coinMax=25;
	/// <summary>
	/// The best star count must reach this value for gotRequiredStars to be true, and that result
	/// gates unlockNextLevel.
	/// </summary>
	public int required_stars=1;




	private bool	improvedStars;

	/// <summary>
	/// Used by Levels.getDefaultLevels before SetDefaults copies in the real values. It also sets
	/// the MONO_REFLECTION_SERIALIZER environment variable.
	/// </summary>
	public LevelDef(int _world,int _level, int _reserved){
		System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
		world = _world;
		level = _level;
		step = 0;
	}

	public LevelDef(int _world,int _level
	                ,int _pickups_life
	                ,int _pickups_health
	                ,int _pickups_coin
	                ,int _pickups_stars
	                ,int max_life
	                ,int max_health
	                ,int max_coins,int _required_stars
	                ){
		SetDefaults (_world, _level, _pickups_life, _pickups_health, _pickups_coin, _pickups_stars, max_life, max_health, max_coins, _required_stars);
	}

	/// <summary>
	/// The parameter order (life, health, coin, stars) differs from the field order. Example:
	/// Levels' first entry (1,1,0,1,5,2,0,1,10,1) gives 0 lives, 1 health, 5 coins and 2 stars,
	/// caps of life 0, health 1 and coins 10, and 1 required star.
	/// </summary>
	public void SetDefaults(int _world,int _level
	                ,int _pickups_life
	                ,int _pickups_health
	                ,int _pickups_coin
	                ,int _pickups_stars
	                ,int max_life
	                ,int max_health
	                ,int max_coins,int _required_stars
	                ){
		world = _world;
		level = _level;
		step = 0;
		pickups_star = _pickups_stars;
		pickups_life = _pickups_life;
		pickups_health = _pickups_health;
		pickups_coin = _pickups_coin;
		pickup_lifeMax = max_life;
		pickup_healthMax = max_health;
		pickup_coinMax = max_coins;
		required_stars = _required_stars;
	}

	/// <summary>
	/// Copies only the counts, caps and required stars. World, level, the unlock flag and collected
	/// progress stay as they are, so saved progress survives a refresh of the defaults.
	/// </summary>
	public void SetDefaults(LevelDef ld){
		step = 0;
		pickups_star = ld.pickups_star;
		pickups_life = ld.pickups_life;
		pickups_health = ld.pickups_health;
		pickups_coin = ld.pickups_coin;
		pickup_lifeMax = ld.pickup_lifeMax;
		pickup_healthMax = ld.pickup_healthMax;
		pickup_coinMax = ld.pickup_coinMax;
		required_stars=ld.required_stars;
	}


	public void preparePlay(){
		starsCollected = 0;
	}

	public string getSceneName(){
		return Levels.getSceneNameByLevelnum (world, level);
	}

	public void Apply(){
		// improvedStars has to be computed before the best is updated. Example: with a best of 1,
		// a run of 3 sets improvedStars to true and the best to 3; a run of 4 would still store 3.
		improvedStars = starsCollected > starsCollectedHighest;
		starsCollectedHighest = Mathf.Min(Mathf.Max (starsCollectedHighest, starsCollected),3);

	}

	public bool isStarsNow(){
		return improvedStars;
	}
	public void setUnlocked(){
		isunlocked = true;
	}

	/// <summary>
	/// The first level of each world is always unlocked; the others once unlockNextLevel has set the flag.
	/// </summary>
	public bool isUnlocked(){
		return isunlocked || level==1;
	}

	public int getStars(){
		return starsCollectedHighest;
	}
	public bool gotRequiredStars(){
		return starsCollectedHighest >= required_stars;
	}

	/// <summary>
	/// A coin, life or health is granted while its tally is under its cap, and otherwise the result
	/// is PickupKind.nothing. Stars are never capped, and unknown kinds give nothing. Example: with
	/// pickup_coinMax 10 and 10 coins collected, a coin request returns nothing.
	/// </summary>
	public int requestPickupFromPool(int kind){
		switch(kind){
		case PickupKind.coin :{
			if (coinsCollected < pickup_coinMax) {
				return PickupKind.coin;
			} else {
				return PickupKind.nothing;
			}
		}
		case PickupKind.life:
		{
			if (lifeCollected < pickup_lifeMax) {
				return PickupKind.life;
			} else {
				return PickupKind.nothing;
			}}
		case PickupKind.health:
		{
			if (healthCollected < pickup_healthMax) {
				return PickupKind.health;
			} else {
				return PickupKind.nothing;
			}}
		case PickupKind.star: return PickupKind.star;
		default: return PickupKind.nothing;
		}
	}

	public bool needMapPieceToFind(){
		return NeedMapPieces(level,world);
	}

	/// <summary>
	/// Compares the found-pieces counter with world*10+level. Example: world 2 level 3 gives 23, so
	/// the result is true while MapPiecesFound is 23 or less.
	/// </summary>
	public static bool NeedMapPieces(int lvl,int wrld){
		int FoundMapPiecesValue= GameInformation.MapPiecesFound;
		int NeedValue = wrld*10 + lvl;
		return FoundMapPiecesValue<=NeedValue;
	}

	/// <summary>
	/// Kinds not listed fall through the switch and change nothing.
	/// </summary>
	public void registerPickup(int kind){
		switch(kind){
			case PickupKind.coin : {
				coinsCollected++;
				}break;
			case PickupKind.life: { 
				lifeCollected++;
				}break;
				case PickupKind.health: { 
					healthCollected++;
				}break;
				case PickupKind.star: { 
					starsCollected++;
				}break;
			}
	}
}
