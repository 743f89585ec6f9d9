using UnityEngine;

/// <summary>
/// Base of every pickup: the player's Pickups hands it the touch, and Pickup says what it gives.
/// </summary>
public abstract class PickupTrigger : MonoBehaviour {

	public bool isPickedUp;
	public int points = 10;
	public AudioClip pickupClip;

	public abstract bool Pickup(GameObject caller);

	protected void playAudioIfPossible(Vector3 position){
		if (pickupClip != null && SoundManagerSelnorio.instance != null) {
			SoundManagerSelnorio.instance.PlaySingle(pickupClip);
		}
	}

	protected void playAnimationIfPossible(){
		Animator animator = GetComponent<Animator>();
		if (animator != null) {
			animator.SetTrigger("pickup");
		}
	}

	protected void showScoring(int points){
		GameInformation.Score += points;
		GameInformation.ScoreThisLevel += points;
	}

	/// <summary>
	/// The level counts its stars, coins, lives and health through the LevelManager.
	/// </summary>
	protected void registerPickup(int kind){
		GameObject eventSystem = GameObject.Find("EventSystem");
		if (eventSystem != null) {
			eventSystem.GetComponent<LevelManager>().registerPickup(kind);
		}
	}
}
