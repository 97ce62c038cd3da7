public class GlobalVals {
	// The Game Center leaderboard that scores load from and that the leaderboard button shows.
	public static string GC_LB;
}
