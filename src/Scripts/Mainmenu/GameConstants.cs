public class GameConstants
{
	public static int GetTotalGameLevels() {
		return 30;
	}
}
