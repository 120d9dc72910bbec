/// <summary>
/// Level counts: 15 levels a world.
/// </summary>
public class CreateLevelButtons_BM
{
	public static int totalLevelsInGameW1 = 15;
	public static int totalLevelsInGameW2 = 15;
	// The current world's count, set when a level is cleared.
	public static int totalLevelsInGame = totalLevelsInGameW1;
}
