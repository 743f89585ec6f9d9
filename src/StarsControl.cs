/*
 * Shows up to three star animators for the stars collected in GameInformation. Update polls the
 * shared count and, when it rises, fires the show trigger on each star below it; a drop in the
 * count does not hide stars. With checkState on, the shown count is re-read now and then from
 * which animators have left their idle state, so a lost animation is shown again on the next
 * frame.
 */
using UnityEngine;

/// <summary>
/// Stars control UI.
/// </summary>
public class StarsControl : MonoBehaviour {

    /// <summary>
    /// Array with Animators to display stars
    /// </summary>
    public Animator[] stars;
    /// <summary>
    /// The number of stars last shown; Update compares it with the shared count.
    /// </summary>
    int currentValue = 0;

    public bool checkState;
    int checkCounter;

	// Use this for initialization
	void Awake () {
      
	}

    private void Start()
    {
        reset();
    }

    
    public void reset()
    {
        currentValue = 0;
        clearStars();
    }

    /// <summary>
    /// Update per frame.
    /// </summary>
    void Update () {
        int gistar = GameInformation.PlayerCollectedStars; 
        if ( gistar> currentValue)
        {
            if (Debug.isDebugBuild)
            {
                Debug.Log(string.Format("updateStars up from {0} to {1}  with gi={2}", currentValue, gistar, gistar));
            }

            currentValue = gistar;           
            updateStars(currentValue);
        }

        if (checkState)
        {
            // The counter counts down from 100 and fires once it goes below zero, so a resync runs
            // once per 102 frames after the first.
            if (checkCounter-- < 0) {
                checkCounter = 100;
                currentValue = nowStars();
            }
        }
    }

    /// <summary>
    /// Increase the stars count.
    /// </summary>
    public void increase()
    {
        // The shared count is capped at 3, so repeated calls beyond three change nothing.
        GameInformation.PlayerCollectedStars = Mathf.Clamp(GameInformation.PlayerCollectedStars + 1, 0, 3);
    }

    private void updateStars(int toShow)
    {
        if (Debug.isDebugBuild)
        {
            Debug.Log(string.Format("updateStars exec. {0}", toShow));
        }

        if (stars != null)
        {
            int i = stars.Length;
            for (int j = 0; j < i; j++)
            {
                if (j < toShow)
                {
                    // Each star gets its own delay step, star 0 getting 1, so the animator can
                    // stagger them; every star below toShow is triggered again, not only the new
                    // ones.
                    stars[j].SetInteger("delaystep", j + 1);
                    stars[j].SetTrigger("show");

                    if (Debug.isDebugBuild)
                    {
                        Debug.Log(string.Format("trigger Star {0}", j));
                    }
                }
            }
        }
    }

    private void clearStars()
    {
        if (Debug.isDebugBuild)
        {
            Debug.Log(string.Format("clear stars exec."));
        }

        if (stars != null)
        {
            int i = stars.Length;
            for (int j = 0; j < i; j++)
            {
               stars[j].Play("idle");
            }
        }
    }

    /// <summary>
    /// Counts stars whose layer-0 state is not named idle as displayed.
    /// </summary>
    private int nowStars() {
        int count = 0;
        int i = stars.Length;

        for (int j = 0; j < i; j++)
        {
            if(!stars[j].GetCurrentAnimatorStateInfo(0).IsName("idle"))
            count++;
        }

        if (Debug.isDebugBuild)
        {
            Debug.Log(string.Format("checked stars displayed= {0}", count));
        }
        return count;
    }
}
