using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Upgrade control.
/// </summary>
public class UpgradeControl : MonoBehaviour {

    public string upgradeKey;
    public GameObject ratebar;
    public Text cost;
    public Button upgradeButton;

    public GameObject upgraded;
    public GameObject maxupgraded;

    int upgradeValue;
    /// <summary>
    /// Index is the current upgrade level from 0 to 4; at 4 the level is at its maximum.
    /// </summary>
    int[] upgradeCosts = { 10, 20, 40, 80, 100 };
    int playerSelected = -1;
    int _coinsChanged = -1;

	// Use this for initialization
	void Start () {
        initValues();
	}

    void initValues()
    {
        if (upgradeKey.Equals("stamina"))
        {
            upgradeValue = GameInformation.Stamina;
        }
        else if (upgradeKey.Equals("jump"))
        {
            upgradeValue = GameInformation.JumpPower;
        }
        else if (upgradeKey.Equals("boot"))
        {
            upgradeValue = GameInformation.BootPower;
        }
        else if (upgradeKey.Equals("search"))
        {
            upgradeValue = GameInformation.SearchPower;
        }
        else if (upgradeKey.Equals("gold"))
        {
			upgradeValue = GameInformation.GoldPlier;
        }
        // The character bonus is added to the stored value, so the level shown and bought from can
        // be one above what was saved.
        upgradeValue += getBonusValue();
        updateView();
    }
    
    void updateView()
    {
		
        ratebar.GetComponent<RateBarScript>().rate = upgradeValue;
	    
        // The cost of the current level, as requestBuy reads it; a level above 4 shows the last cost.
        int realcost = upgradeCosts[Mathf.Min(upgradeValue, upgradeCosts.Length - 1)];

        cost.text = string.Format("{0}",realcost);
        // The coin count seen here is stored so Update redraws only when coins change.
        _coinsChanged = GameInformation.Coins;

        upgradeButton.interactable = (upgradeValue < 4 && realcost <= GameInformation.Coins);

        upgraded.SetActive(upgradeValue < 4);
        maxupgraded.SetActive(upgradeValue >= 4);

    }

    void updateValue()
    {
        // The character bonus is shown, not saved, so it is not added again at the next load.
        int stored = upgradeValue - getBonusValue();
        if (upgradeKey.Equals("stamina"))
        {
            GameInformation.Stamina = stored;
        }
        else if (upgradeKey.Equals("jump"))
        {
            GameInformation.JumpPower = stored;
        }
        else if (upgradeKey.Equals("boot"))
        {
            GameInformation.BootPower = stored;
        }
        else if (upgradeKey.Equals("search"))
        {
            GameInformation.SearchPower = stored;
        }
        else if (upgradeKey.Equals("gold"))
        {
			GameInformation.GoldPlier = stored;
        }

        if (Debug.isDebugBuild)
        {
            Debug.Log("collected coins="+GameInformation.Coins);
        }
    }

    private int getBonusValue()
    {
        //characters scpecific upgrades
        playerSelected = GameInformation.PlayersPlaySelected;
		
        if (upgradeKey.Equals("stamina"))
        {
            // Leo gets +1 on stamina and boot, and Bunny gets +1 on jump.
            return playerSelected == PlayerType.Leo.GetHashCode() ? 1 : 0;
        }
        else if (upgradeKey.Equals("jump"))
        {
            return playerSelected == PlayerType.Bunny.GetHashCode() ? 1 : 0;
        }
        else if (upgradeKey.Equals("boot"))
        {
            return playerSelected == PlayerType.Leo.GetHashCode() ? 1 : 0;
        }
        else if (upgradeKey.Equals("search"))
        {
            return 0; //Goofus
        }
        else if (upgradeKey.Equals("gold"))
        {
            return 0; // Fluffy
        }
        
        return 0;
    }

    
    // Update is called once per frame
    void Update () {
        if (GameInformation.Coins != _coinsChanged)
        {
            updateView();
        }

        if (playerSelected != GameInformation.PlayersPlaySelected)
        {
            initValues();
        }
	}

    /// <summary>
    /// Debugs the buy. Testing scenario3
    /// </summary>
    public void debugBuy()
    {
        // This works only in debug builds or for the debug player name, and it wraps from 4 back
        // to the character bonus, so nothing below 0 is saved.
        if (!(Debug.isDebugBuild || GameInformation.PlayerName.Equals(GameInformation.DEBUG_PLAYERNAME))) { return; }
        upgradeValue++;
        if (upgradeValue > 4)
        {
            upgradeValue = getBonusValue();
        }
        updateView();
        updateValue();
    }

    /// <summary>
    /// Request to buy the upgrade.
    /// </summary>
    public void requestBuy()
    {
        // The cost is read by the level directly, for example level 3 costs 80; at the maximum
        // level 4 nothing is bought.
        if (upgradeValue >= 4)
        {
            updateView();
            return;
        }
        int realcost = upgradeCosts[upgradeValue];

        if (GameInformation.Coins < realcost)
        {
            updateView();
            return;
        }

        GameInformation.Coins-= realcost;

        upgradeValue++;
        if (upgradeValue > 4)
        {
            upgradeValue = 4;
        }
        updateView();
        updateValue();
    }
}
