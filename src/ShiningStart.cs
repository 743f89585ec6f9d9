using UnityEngine;

/// <summary>
/// Shining start.
/// </summary>
public class ShiningStart : MonoBehaviour {

	
}
