/// <summary>
/// Two named modes, loop and pingPong, with underlying values 0 and 1.
/// </summary>
public enum LoopType {
	loop,
	pingPong
}
