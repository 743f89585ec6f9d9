/// <summary>
/// These are the kinds of spawn location; LevelScene places one PLAYER spot and four PICKUP spots.
/// </summary>
public enum SpawnType {
	UNKNOWN,
	PICKUP,
	PLAYER
}
