/*
 * Plays the pickup effects and records how many map pieces have been found.
 */
using UnityEngine;

public class PickupMappiece : PickupTrigger
{
	public int value;

	public override bool Pickup(GameObject caller)
	{
		if (base.isPickedUp)
		{
			return false;
		}
		base.isPickedUp = true;
		base.playAudioIfPossible(caller.transform.position);
		base.playAnimationIfPossible();
		base.showScoring(this.points);
		// The count is set to value, not added to; a value of 0 or below leaves it unchanged.
		if (this.value > 0)
		{
			GameInformation.MapPiecesFound = this.value;
		}
		base.registerPickup(PickupControl.PICKUP_MAPPIECE);
		return true;
	}
}
