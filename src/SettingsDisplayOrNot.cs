using UnityEngine;

/// <summary>
/// Settings display or not.
/// </summary>
public class SettingsDisplayOrNot : MonoBehaviour
{

    public GameObject[] objects;
    public int value;
    public string pref_key = "key";

    // Use this for initialization
    private void OnEnable()
    {
        // A key that was never saved reads as 0, so objects whose value is 0 show by default.
        int val = (PlayerPrefs.GetInt(pref_key));
        bool active = val == value;
        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(active);
        }
    }
}
