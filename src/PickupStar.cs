/*
 * Adds a star through the StarsControl on the object named StarsHolder, then plays effects and
 * records the pickup.
 */
using UnityEngine;

public class PickupStar : PickupTrigger
{
	public override bool Pickup(GameObject caller)
	{
		if (base.isPickedUp)
		{
			return false;
		}
		base.isPickedUp = true;
		// If the holder or its control is missing, the item is still consumed and its effects
		// still play.
		GameObject starsHolder = GameObject.Find("StarsHolder");
		if (starsHolder != null)
		{
			StarsControl starsControl = starsHolder.GetComponent<StarsControl>();
			if (starsControl != null)
			{
				starsControl.increase();
			}
		}
		base.playAudioIfPossible(caller.transform.position);
		base.playAnimationIfPossible();
		base.showScoring(this.points);
		base.registerPickup(PickupControl.PICKUP_STAR);
		return true;
	}
}
