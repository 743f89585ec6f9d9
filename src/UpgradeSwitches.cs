using UnityEngine;

/// <summary>
/// Upgrade switches.
/// </summary>
public class UpgradeSwitches : MonoBehaviour {

	/// <summary>
	/// One of three tabs of upgrades that can be switched.
	/// </summary>
	public GameObject[] upgradeTabs;

	// Use this for initialization
	void Start () {
		// The last tab used is saved in GameInformation, so the shop opens on that tab.
		enableTab (GameInformation.storetablast);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void enableTab(int tab){
		for (int i=0; i < upgradeTabs.Length; i++) {
			upgradeTabs[i].SetActive(i == tab);
		}
	}

	/// <summary>
	/// Switchs to tab1.
	/// </summary>
	public void switchToTab1(){
		enableTab (0);
		GameInformation.storetablast = 0;
	}

	/// <summary>
	/// Switchs to tab2.
	/// </summary>
	public void switchToTab2(){
		enableTab (1);
		GameInformation.storetablast = 1;
	}

	/// <summary>
	/// Switchs to tab3.
	/// </summary>	
	public void switchToTab3(){
		enableTab (2);
		GameInformation.storetablast = 2;
	}
}
