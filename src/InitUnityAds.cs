/*
 * Lets the screen auto-rotate only between the two landscape orientations. When the component
 * wakes, it starts Unity Ads with a game ID chosen by runtime platform, in test mode exactly when
 * the build is a debug build.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class InitUnityAds: MonoBehaviour {

	// Use this for initialization
	void Start () {

		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Awake ()
	{
		string gameId = getGameId ();
		bool testMode = Debug.isDebugBuild;
		if (Debug.isDebugBuild)
			Debug.Log (string.Format ("Initializing Unity Ads for game ID {0} with test mode {1}.", 
				gameId, (testMode) ? "enabled" : "disabled"));
		// Checking isInitialized keeps a second instance of this component from initializing the
		// ads again.
		if (!Advertisement.isInitialized && Advertisement.isSupported) {
			Advertisement.Initialize (gameId, testMode);
		}
	}

	/// <summary>
	/// Android and any unmatched platform share one ID; the iPhone and WP8 players share the other.
	/// </summary>
	string getGameId ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			return "YOUR_DEFAULT_GAME_ID";
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			return "YOUR_IOS_GAME_ID";
		}
		if (Application.platform == RuntimePlatform.WP8Player) {
			return "YOUR_IOS_GAME_ID";
			
		}
		return "YOUR_DEFAULT_GAME_ID";
	}
}
