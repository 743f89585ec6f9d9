/*
 * Adds worth to the total coins and one to this level's coin count, then plays effects and records
 * the pickup.
 */
using UnityEngine;

public class PickupCoin : PickupTrigger
{
	public int worth = 7;

	public override bool Pickup(GameObject caller)
	{
		// A second pickup of the same item returns false and changes nothing.
		if (base.isPickedUp)
		{
			return false;
		}
		base.isPickedUp = true;
		GameInformation.Coins += this.worth;
		GameInformation.CoinsThisLevel++;
		base.playAudioIfPossible(caller.transform.position);
		base.playAnimationIfPossible();
		base.showScoring(this.points);
		base.registerPickup(PickupControl.PICKUP_COIN);
		return true;
	}
}
