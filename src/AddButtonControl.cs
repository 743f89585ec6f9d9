using UnityEngine;
using UnityEngine.UI;

public class AddButtonControl : MonoBehaviour {
	public bool DisableAdsButton;
	
	private Button button;
	
	// Use this for initialization
	void Start () {
		button = gameObject.GetComponent<Button>();
	}
	
	// Update is called once per frame
	void Update () {
		// Polled every frame so the button enables as soon as an ad becomes ready.
		button.interactable = (!DisableAdsButton && UnityEngine.Advertisements.Advertisement.IsReady());
	}
}
