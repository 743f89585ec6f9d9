// Replacement of the PlayerPrefsX plug-in: int arrays kept in PlayerPrefs, written from its callers.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	/// <summary>Stores the ints as one string; a null array is stored empty.</summary>
	public static bool SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join(",", intArray ?? new int[0]));
		return true;
	}

	/// <summary>A key never saved reads as an empty array.</summary>
	public static int[] GetIntArray(string key)
	{
		string s = PlayerPrefs.GetString(key, "");
		return s.Length == 0 ? new int[0] : s.Split(',').Select(int.Parse).ToArray();
	}
}
