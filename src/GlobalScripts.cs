/// <summary>
/// Static state shared across scripts; static fields survive scene reloads.
/// </summary>
public class GlobalScripts {
	public static int CurrLevelIndex;
	public static int countBottle;
	public static int Try;
	public static bool isreset;
	public static bool playerPassed;
}
