/// <summary>
/// The characters, in GameInformation's order; the value is what PlayersPlaySelected holds.
/// </summary>
public enum PlayerType {
	Bear = 1,
	Bunny,
	Leo,
	Croc,
	Badger,
	Puppy,
	Ginger,
	Owl,
	Bull,
	Kitty,
	Fox,
	Ronny,
	Beaver,
	Snowman,
	Turtle,
	Gorilla
}
