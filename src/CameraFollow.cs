using UnityEngine;

public class CameraFollow : MonoBehaviour {

	/// <summary>
	/// camera speed and perposition parameters.
	/// </summary>

	public Vector2 maxXAndY; // Maximum x and y coordinates the camera can have.
	public Vector2 minXAndY;  // Minimum x and y coordiates the camera can have.
	public float xMargin = 1f; // Distance in the x axis the  player can move before camera follows.
	public float yMargin = 1f; // Distance in the y axis the player can move before the camera follows.
	public float xSmooth = 8f; // How smoothly the camera catches up with it's target movement in the x axis.
	public float ySmooth = 8f; // How smoothly the camera catches up with it's target movement in the y axis.

	private Transform player;

	// Use this for initialization
	void Start () {
	}
	
	void update () {
	}

	public void immidiate() {
		if (player == null) {
			// Needs an object tagged Player to exist.
			player = GameObject.FindGameObjectWithTag ("Player").transform;
		}
		// Snaps straight to the player, with no margin, smoothing or bounds; z keeps the camera's
		// depth.
		transform.position = new Vector3(player.  position.x, player.position.y, transform.position.z);
	}

	bool CheckXMargin()
	{
		return Mathf.Abs (transform.position.x - player.position.x) > xMargin;
	}

	bool CheckYMargin()
	{
		return Mathf.Abs(transform.position.y - player.position.y) > yMargin;
	}

	void FixedUpdate ()
	{
		// Re-finds the player when the reference is lost or inactive, and keeps the old one if
		// none is tagged.
		if (player == null || player.gameObject == null || !player.gameObject.activeInHierarchy) {
			// in case a new player is instantified
			GameObject go = GameObject.FindGameObjectWithTag ("Player");
			if (go != null){
				player = go.transform;
			}
		} 
		TrackPlayer ();
	}

	void TrackPlayer()
	{
		if (player == null) {		
			return;
		}

		float xpos = transform.position.x;
		float ypos = transform.position.y;

		if (CheckXMargin ()) {
			// Time.deltaTime here is the physics step, so with 8 and a 0.02 s step each step
			// closes 16% of the gap.
			xpos = Mathf.Lerp (transform.position.x, player.position.x, xSmooth * Time.deltaTime);
		}

		if (CheckYMargin ()) {
			ypos = Mathf.Lerp (transform.position.y, player.position.y, ySmooth * Time.deltaTime);
		}

		// Bounds apply on every step, even when neither margin is exceeded.
		xpos = Mathf.Clamp (xpos, minXAndY.x, maxXAndY.x);
		ypos = Mathf.Clamp (ypos, minXAndY.y, maxXAndY.y);

		transform.position = new Vector3 (xpos, ypos, transform.position.z);
	}
}
