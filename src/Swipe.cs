/// <summary>
/// Three swipe values: none, a leftward one and a rightward one.
/// </summary>
public enum Swipe {
	None,
	Left,
	Right
}
