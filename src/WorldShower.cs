using UnityEngine;

/// <summary>
/// World shower to be used on Mapsearch Scene
/// </summary>
public class WorldShower : MonoBehaviour {

    /// <summary>
    /// Parent gameObjects with all maps for one world. 
    /// </summary>
    public GameObject[] worlds;

    public int world_num = 1;

	// Use this for initialization
	void Start () {
        world_num = GameInformation.WorldLastStarted;
        // A world below 1 is raised to 1; worlds are counted from 1 but the array from 0.
        if (world_num < 1) {
            world_num = 1;
        }

        showWorld(world_num);
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    /// <summary>
    /// Nexts the world to display. change it's parent active to true
    /// </summary>
    public void nextWorld()
    {
        // The world number stays from 1 to worlds.Length.
        if (world_num < worlds.Length)
        {
            world_num++;
        }
        showWorld(world_num);
    }

    /// <summary>
    /// Changes to the prev world Available. change it's parent active to true
    /// </summary>   
    public void prevWorld()
    {
        if (world_num > 1)
        {
            world_num--; 
        }
        showWorld(world_num);
    }

    /// <summary>
    /// Shows the world indicated.
    /// </summary>
    private void showWorld(int world)
    {       
        for (int i = 0; i<worlds.Length; i++)
        {
            worlds[i].SetActive( i == (world - 1));
        }
    }
}
