/*
 * Handles the player's trigger contacts. It decides whether a downward hit stomps an enemy, and
 * otherwise passes pickups and level-end marks to their own components.
 */
using UnityEngine;

public class Pickups : MonoBehaviour
{
	private Score score;

	private void Start()
	{
	}

	private void Update()
	{
		// Looks up the Score object each frame until it is found.
		if (this.score == null)
		{
			GameObject gameObject = GameObject.Find("Score");
			if (gameObject != null)
			{
				this.score = gameObject.GetComponent<Score>();
			}
		}
	}

	/// <summary>
	/// Returns true when the collider was an enemy that got stomped, a pickup or a level end;
	/// otherwise false.
	/// </summary>
	public bool TriggerEnter(Collider2D col, Vector3 velocity, PlayerStatus status)
	{
		// Higher BootPower lowers the falling speed needed to stomp. For example, at BootPower 2 a
		// fall at -7 stomps and deals 3 damage. From level 4 upward the player need not even be in
		// the falling state.
		bool stomping = false;
		if (GameInformation.BootPower == 0 && status == PlayerStatus.falling && velocity.y < -18f)
		{
			stomping = true;
		}
		if (GameInformation.BootPower == 1 && status == PlayerStatus.falling && velocity.y < -11f)
		{
			stomping = true;
		}
		if (GameInformation.BootPower == 2 && status == PlayerStatus.falling && velocity.y < -5f)
		{
			stomping = true;
		}
		if (GameInformation.BootPower == 3 && status == PlayerStatus.falling && velocity.y < -1f)
		{
			stomping = true;
		}
		if (GameInformation.BootPower >= 4 && velocity.y < -1f)
		{
			stomping = true;
		}
		if (stomping && col.tag == "Enemy")
		{
			// An Enemy-tagged collider is assumed to carry an Enemy component.
			Enemy enemy = col.GetComponent<Enemy>();
			enemy.Hurt(GameInformation.BootPower + 1);
			return true;
		}
		if (col.tag == "Pickup")
		{
			PickupTrigger pickupTrigger = col.GetComponent<PickupTrigger>();
			if (pickupTrigger != null)
			{
				pickupTrigger.Pickup(base.gameObject);
			}
			// A Pickup tag counts as handled even without a PickupTrigger component.
			return true;
		}
		if (col.tag == "LevelEnd")
		{
			LevelEndControl levelEnd = col.GetComponent<LevelEndControl>();
			if (levelEnd != null)
			{
				levelEnd.hitTheEndLevelMark(base.gameObject);
			}
			return true;
		}
		return false;
	}
}
