/*
 * Adds a life through the LivesControl on the object named LivesHolder, then plays effects and
 * records the pickup.
 */
using UnityEngine;

public class PickupLife : PickupTrigger
{
	public override bool Pickup(GameObject caller)
	{
		if (base.isPickedUp)
		{
			return false;
		}
		base.isPickedUp = true;
		// If LivesHolder or its LivesControl is missing, the item is still consumed and its
		// effects still play, but no life is added.
		GameObject livesHolder = GameObject.Find("LivesHolder");
		if (livesHolder != null)
		{
			LivesControl livesControl = livesHolder.GetComponent<LivesControl>();
			if (livesControl != null)
			{
				livesControl.increase();
			}
		}
		base.playAudioIfPossible(caller.transform.position);
		base.playAnimationIfPossible();
		base.showScoring(this.points);
		base.registerPickup(PickupControl.PICKUP_LIFE);
		return true;
	}
}
