/*
 * Marks the item as picked up with no effect; later calls return false.
 */
using UnityEngine;

public class PickupNothing : PickupTrigger
{
	public override bool Pickup(GameObject caller)
	{
		if (base.isPickedUp)
		{
			return false;
		}
		base.isPickedUp = true;
		return true;
	}
}
