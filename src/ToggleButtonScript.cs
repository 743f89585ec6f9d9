using UnityEngine;

/// <summary>
/// Toggle button for several elements choices.
/// </summary>
public class ToggleButtonScript : MonoBehaviour {

    /// <summary>
    /// Combinde with another script to show correct state for Toggle button
    /// </summary>
    public GameObject[] buttons;

    public int defaultVal;

    int value;
    public string pref_key = "key";

	// Use this for initialization
	void Start () {
        // The saved index picks which button shows; defaultVal is used only when nothing was saved
        // yet.
        value = PlayerPrefs.GetInt(pref_key, defaultVal);
        UpdateView(value);
    }

    void UpdateView(int val)
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].SetActive(val == i);
        }
    }
	
    public void toggle()
    {
        // This reads the saved value again rather than the field, and goes back to 0 after the
        // last button.
        value = (PlayerPrefs.GetInt(pref_key, defaultVal))+1;
        if (value >= buttons.Length)
        {
            value = 0;
        }
        PlayerPrefs.SetInt(pref_key,value);
        UpdateView(value);
    }
}
