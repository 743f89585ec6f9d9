using UnityEngine;

public class PickupLife : PickupTrigger
{
	public PickupLife()
	{
	}

	public override bool Pickup(GameObject caller)
	{
		if (base.isPickedUp)
		{
			return false;
		}
		base.isPickedUp = true;
		GameObject gameObject = GameObject.Find("LivesHolder");
		if (gameObject != null)
		{
			LivesControl component = gameObject.GetComponent<LivesControl>();
			if (component != null)
			{
				component.increase();
			}
		}
		base.playAudioIfPossible(caller.transform.position);
		base.playAnimationIfPossible();
		base.showScoring(this.points);
		base.registerPickup(PickupControl.PICKUP_LIFE);
		return true;
	}
}
