/*
 * Adds worth to both the total and this level's coin count, plays effects and records a treasure
 * pickup.
 */
using UnityEngine;

public class PickupTreasure : PickupTrigger
{
	public int mapPieceValue;

	public int worth = 10;

	public override bool Pickup(GameObject caller)
	{
		if (base.isPickedUp)
		{
			return false;
		}
		base.isPickedUp = true;
		GameInformation.Coins += this.worth;
		GameInformation.CoinsThisLevel += this.worth;
		base.playAudioIfPossible(caller.transform.position);
		base.playAnimationIfPossible();
		base.showScoring(this.points);
		// Like a map piece, this sets the found count rather than adding to it.
		if (this.mapPieceValue > 0)
		{
			GameInformation.MapPiecesFound = this.mapPieceValue;
		}
		base.registerPickup(PickupControl.PICKUP_TREASURE);
		return true;
	}
}
