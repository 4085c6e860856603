using UnityEngine;

/// <summary>
/// Player level and XP, kept per game level under keys built like ItemDatabase.IdToKey. XP comes
/// from the run's distance and from time in a black hole, doubled while double XP has runs left.
/// </summary>
public static class XPManager
{
	#region Attributes
	private const int MAX_LEVEL = 20;
	private const float DISTANCE_PER_XP = 10f;
	private const float BLACK_HOLE_XP_PER_SECOND = 20f;

	private static int level;
	private static int xpCurrent;
	private static int levelStart;
	private static int xpStart;
	private static int xpEarned;
	private static int blackHoleXP;
	private static float blackHoleStartTime;
	#endregion

	static XPManager()
	{
		LoadLevel();
	}

	#region Keys
	/// <summary>
	/// Same per-level scheme as the item keys, e.g. level ID 3 gives "PlayerLevel0003" and level 0
	/// just "PlayerLevel".
	/// </summary>
	public static string PlayerLevelKey(int levelID)
	{
		return LevelKey("PlayerLevel", levelID);
	}

	public static string LevelKey(string key, int levelID)
	{
		return levelID != 0 ? key + levelID.ToString("D4") : key;
	}
	#endregion

	/// <summary>
	/// XP needed to go from this level to the next: 100 at level 1, 50 more for each level after.
	/// </summary>
	public static int XPCalculator(int playerLevel)
	{
		return 100 + (playerLevel - 1) * 50;
	}

	public static void LoadLevel()
	{
		int id = Toolbox.Levels.CurrentLevelID;
		level = PlayerPrefs.GetInt(PlayerLevelKey(id), 1);
		xpCurrent = PlayerPrefs.GetInt(LevelKey("PlayerXP", id), 0);
	}

	#region Run Functions
	public static void StartExperience()
	{
		levelStart = level;
		xpStart = xpCurrent;
		xpEarned = 0;
		blackHoleXP = 0;
	}

	/// <summary>
	/// One XP for every DISTANCE_PER_XP units flown, e.g. 255 units give 26.
	/// </summary>
	public static void EndExperience(float distance)
	{
		AddXP(Double(Mathf.RoundToInt(distance / DISTANCE_PER_XP)));
		PlayerPrefs.Save();
	}

	public static void StartBlackHole()
	{
		blackHoleStartTime = Time.time;
	}

	public static void EndBlackHole()
	{
		blackHoleXP = Double(Mathf.RoundToInt((Time.time - blackHoleStartTime) * BLACK_HOLE_XP_PER_SECOND));
		AddXP(blackHoleXP);
	}

	private static int Double(int xp)
	{
		return Toolbox.DPU.doubleXP.currentRuns > 0 ? xp * 2 : xp;
	}

	/// <summary>
	/// Levels up as often as the XP reaches, up to MAX_LEVEL, where XP stops counting.
	/// </summary>
	private static void AddXP(int xp)
	{
		xpEarned += xp;
		xpCurrent += xp;
		while (level < MAX_LEVEL && xpCurrent >= XPCalculator(level))
		{
			xpCurrent -= XPCalculator(level);
			level++;
		}
		if (level >= MAX_LEVEL)
		{
			xpCurrent = 0;
		}

		int id = Toolbox.Levels.CurrentLevelID;
		PlayerPrefs.SetInt(PlayerLevelKey(id), level);
		PlayerPrefs.SetInt(LevelKey("PlayerXP", id), xpCurrent);
	}
	#endregion

	#region Properties
	public static int Level { get { return level; } }
	public static int XPCurrent { get { return xpCurrent; } }
	public static int XPMax { get { return XPCalculator(level); } }
	public static int MaxLevel { get { return MAX_LEVEL; } }
	public static bool LevelMaxed { get { return level >= MAX_LEVEL; } }
	public static int LevelStart { get { return levelStart; } }
	public static int XPStart { get { return xpStart; } }
	public static int XPEarned { get { return xpEarned; } }
	public static int BlackHoleXP { get { return blackHoleXP; } }
	#endregion
}
