/// <summary>
/// These are the player's movement states; a search goes on only while the status is idle.
/// </summary>
public enum PlayerStatus {
	idle,
	running,
	jumping,
	falling
}
