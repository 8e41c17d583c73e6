/// <summary>
/// The game's kill tallies, shared by every scene.
/// </summary>
public class Globle {
	public static int killcriminals;
	public static int killrobots;
}
