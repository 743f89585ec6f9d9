using UnityEngine;

public class HoldOriginalScale : MonoBehaviour {


	/// <summary>
	/// Read by HealthBarControl to scale the bar from its size at start.
	/// </summary>
	public Vector3 originalScale;
	// Use this for initialization
	void Start () {
		originalScale = transform.localScale;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
