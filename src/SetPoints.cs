using UnityEngine;

/// <summary>
/// Set points for UI elements
/// </summary>
public class SetPoints : MonoBehaviour
{

    public SpriteRenderer[] numerics;
    public Sprite[] numbers;
    
    /// <summary>
    /// Use this for initialization
    /// </summary>
    void Start()
    {
    }
    
    void Update()
    {
    }

    /// <summary>
    /// Sets the points for all SpriteRenders on numeric array
    /// </summary>
	public void points (int points) {
        int pts = points;
        int r = 0;

        // Only the debug build logs the value, so release builds do no string work here.
        if (Debug.isDebugBuild)
        {
            Debug.Log("points for this=" + points);
        }

        // Digits are filled from the lowest one up, so numerics[0] is the ones digit; for example
        // 305 shows 5, 0, 3.
        for (r = 0; r < numerics.Length; r++)
        {
            // Once the remaining value is zero, higher slots are hidden. A zero inside the number
            // still shows, but a points value of 0 shows nothing.
            if (pts > 0)
            {
                // The numbers array has to hold ten sprites, for digits 0 to 9 in order.
                numerics[r].sprite = numbers[pts % 10];               
                numerics[r].enabled = true;
            }
            else
            {
                numerics[r].enabled = false;
            }
            pts /= 10;
        }
    }
}
