/*
 * Static catalogue of the default level settings for three worlds of seven levels each, plus the
 * scene name for each world and level. Lookups by level and world work on the defaults or on any
 * array passed in, and return null when the pair is absent.
 */
using UnityEngine;

public class Levels  {

	/// <summary>
	/// Arguments follow LevelDef's ten-argument constructor: world and level; the counts of life,
	/// health, coin and star pickups; the caps for life, health and coins; and the required stars.
	/// </summary>
	static LevelDef[] default_worldLevels=
		 {
				new LevelDef(1,1,0,1,5,2,0,1,10,1)
				,new LevelDef(1,2,1,1,6,3,1,1,12,1),
				new LevelDef(1,3,0,2,7,3,1,1,15,1),
				new LevelDef(1,4,1,2,8,3,1,2,20,1),
				new LevelDef(1,5,0,2,15,3,1,2,40,1),
				new LevelDef(1,6,1,3,25,3,1,3,50,1),
				new LevelDef(1,7,1,3,30,3,1,3,60,1),

				new LevelDef(2,1,0,1,25,3,0,1,50,1),
				new LevelDef(2,2,1,1,25,3,1,1,50,1),
				new LevelDef(2,3,0,2,25,3,1,1,50,1),
				new LevelDef(2,4,1,2,25,3,1,2,50,1),
				new LevelDef(2,5,0,2,25,3,1,2,60,1),
				new LevelDef(2,6,1,3,25,3,1,3,60,1),
				new LevelDef(2,7,1,3,30,3,1,3,60,1),

				new LevelDef(3,1,0,1,25,2,0,1,50,1),
				new LevelDef(3,2,1,1,25,3,1,1,50,1),
				new LevelDef(3,3,0,2,25,3,1,1,50,1),
				new LevelDef(3,4,1,2,25,3,1,2,50,1),
				new LevelDef(3,5,0,2,25,3,1,2,40,1),
				new LevelDef(3,6,1,3,25,3,1,3,50,1),
				new LevelDef(3,7,1,3,30,3,1,3,60,1)
			};

	

	static string[] SceneNamesW1={"sceneryW1L1","sceneryW1L2","sceneryW1L3","sceneryW1L4","sceneryW1L5","sceneryW1L6","sceneryW1L7"};
	static string[] SceneNamesW2={"sceneryW2L1","sceneryW2L2","sceneryW2L3","sceneryW2L4","sceneryW2L5","sceneryW2L6","sceneryW2L7"};
	static string[] SceneNamesW3={"sceneryW3L1","sceneryW3L2","sceneryW3L3","sceneryW3L4","sceneryW3L5","sceneryW3L6","sceneryW3L7"};

	/// <summary>
	/// Worlds other than 2 and 3 use world 1's names, and a level outside 1 to 7 maps to the
	/// world's first scene. Example: (2,3) gives sceneryW2L3 and (2,9) gives sceneryW2L1.
	/// </summary>
	public static string getSceneNameByLevelnum(int w,int l){
		string[] SceneNames= SceneNamesW1;
		if (w == 2)
			SceneNames = SceneNamesW2;
		if (w == 3)
			SceneNames = SceneNamesW3;

		if ((l > 0) && (l <= SceneNames.Length)) {
			return SceneNames [l - 1];
				}
		return SceneNames [0];
	}

	/// <summary>
	/// Returns fresh copies, so progress made on them never changes the defaults.
	/// </summary>
	public static LevelDef[] getDefaultLevels(){
		return System.Array.ConvertAll(default_worldLevels, d => { LevelDef l = new LevelDef(d.world, d.level, 0); l.SetDefaults(d); return l; });
	}

	public static LevelDef getlevel(int level,int world)
	{
		return getlevel (level,world, default_worldLevels);
	}

	/// <summary>
	/// The first match wins. The arguments are level then world, the reverse of
	/// getSceneNameByLevelnum.
	/// </summary>
	public static LevelDef getlevel(int level,int world, LevelDef[] levels)
	{
		foreach (LevelDef l in levels) {
			if (l.world == world && l.level == level) {
				return l;	
			}
		}
		return null;
	}
	/// <summary>
	/// Checks the defaults only, not saved progress.
	/// </summary>
	public static bool isNextLevelInWorld(int level,int world){
		LevelDef def= getlevel(level+1,world);
		return def!=null;
	}

}
