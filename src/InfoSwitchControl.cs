using UnityEngine;

public class InfoSwitchControl : MonoBehaviour
{
	public GameObject[] infos;
	// Use this for initialization
	void Start ()
	{
		switchToHowto ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Shows only the entry at the given index and hides every other one; an index outside the
	/// array leaves all entries hidden.
	/// </summary>
	void switchToTab(int ix)
	{
		if (infos != null && infos.Length > 0) 
		{
			for (int n = 0; n < infos.Length; n++) {
				infos [n].SetActive (n == ix);
			}

		}
	}


	public  void switchToHowto ()
	{
		switchToTab (0);
	}

	public void switchToCredits ()
	{
		switchToTab (1);
	}
}
