/// <summary>
/// True while the level being played is a daily challenge.
/// </summary>
public class DailyChallangePage_BM
{
	public static bool isDailyChalLevelPlaying;
}
