using UnityEngine;

public class PickupStar : PickupTrigger
{
	public PickupStar()
	{
	}

	public override bool Pickup(GameObject caller)
	{
		if (base.isPickedUp)
		{
			return false;
		}
		base.isPickedUp = true;
		GameObject gameObject = GameObject.Find("StarsHolder");
		if (gameObject != null)
		{
			StarsControl component = gameObject.GetComponent<StarsControl>();
			if (component != null)
			{
				component.increase();
			}
		}
		base.playAudioIfPossible(caller.transform.position);
		base.playAnimationIfPossible();
		base.showScoring(this.points);
		base.registerPickup(PickupControl.PICKUP_STAR);
		return true;
	}
}
