/// <summary>
/// Static flags, counters and per-level arrays that the scripts set and read across frames; loading
/// a scene leaves them as they are, and Level's constructor clears them.
/// </summary>
public static class GlobalVars {
	public static bool GBDead;
	public static bool CrushDown;
	public static bool dragon;
	public static bool GB_exiting;
	public static bool DoorOpen;
	public static int runningScore;
	public static int lives_ad_counter;
	public static int levels_ad_counter;
	public static int LevelNo;
	public static int level_just_completed;
	public static int numberOfLevelsOpened;
	public static int LD;
	// Indexed by level number, 1 to 40.
	public static int[] levelscores = new int[41];
	public static bool[] levelComplete = new bool[41];
}
