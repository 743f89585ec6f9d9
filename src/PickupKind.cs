/// <summary>
/// Kinds of pickup that a level hands out and counts; the values equal PickupControl's PICKUP_*.
/// </summary>
public static class PickupKind {
	public const int nothing = PickupControl.UNDEFINED;
	public const int star = PickupControl.PICKUP_STAR;
	public const int life = PickupControl.PICKUP_LIFE;
	public const int health = PickupControl.PICKUP_HEALTH;
	public const int coin = PickupControl.PICKUP_COIN;
}
