/*
 * Adds healthBonus to the player's health, keeping it within 0 to 100, then plays effects and
 * records the pickup.
 */
using UnityEngine;

public class PickupHealth : PickupTrigger
{
	public float healthBonus = 10f;

	public override bool Pickup(GameObject caller)
	{
		if (base.isPickedUp)
		{
			return false;
		}
		base.isPickedUp = true;
		GameInformation.PlayerHealth += this.healthBonus;
		// For example, 95 plus 10 is clamped to 100.
		GameInformation.PlayerHealth = Mathf.Clamp(GameInformation.PlayerHealth, 0f, 100f);
		base.playAudioIfPossible(caller.transform.position);
		base.playAnimationIfPossible();
		base.showScoring(this.points);
		base.registerPickup(PickupControl.PICKUP_HEALTH);
		return true;
	}
}
