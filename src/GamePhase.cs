/// <summary>
/// The rounds and the pauses between them, in the order they are played.
/// </summary>
public enum GamePhase {
	one,
	oneEnd,
	two,
	twoEnd,
	three,
	threeEnd,
	endGame
}
