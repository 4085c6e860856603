using UnityEngine;

/// <summary>
/// Gems kept per game level, and the lifetime total across levels. Gems come from the run's
/// distance and from time in a black hole, doubled while double gems has runs left.
/// </summary>
public static class CurrencyManager
{
	#region Attributes
	private const float DISTANCE_PER_GEM = 25f;
	private const float BLACK_HOLE_GEMS_PER_SECOND = 5f;

	private static int gems;
	private static int lifetimeGems;
	private static int newCurrency;
	private static int blackHoleGems;
	private static float blackHoleStartTime;
	#endregion

	static CurrencyManager()
	{
		lifetimeGems = PlayerPrefs.GetInt("LifetimeGems", 0);
		LoadLevel();
	}

	private static string GemsKey()
	{
		return XPManager.LevelKey("Gems", Toolbox.Levels.CurrentLevelID);
	}

	public static void LoadLevel()
	{
		gems = PlayerPrefs.GetInt(GemsKey(), 0);
	}

	#region Run Functions
	public static void StartGemCount()
	{
		newCurrency = 0;
		blackHoleGems = 0;
	}

	/// <summary>
	/// One gem for every DISTANCE_PER_GEM units flown, e.g. 255 units give 10.
	/// </summary>
	public static void EndCurrency(float distance)
	{
		AddGems(Double(Mathf.RoundToInt(distance / DISTANCE_PER_GEM)));
		PlayerPrefs.Save();
	}

	public static void StartBlackHole()
	{
		blackHoleStartTime = Time.time;
	}

	public static void EndBlackHole()
	{
		blackHoleGems = Double(Mathf.RoundToInt((Time.time - blackHoleStartTime) * BLACK_HOLE_GEMS_PER_SECOND));
		AddGems(blackHoleGems);
	}

	private static int Double(int amount)
	{
		return Toolbox.DPU.doubleGems.currentRuns > 0 ? amount * 2 : amount;
	}

	private static void AddGems(int amount)
	{
		newCurrency += amount;
		Gems += amount;
		LifetimeGems += amount;
	}
	#endregion

	#region Properties
	/// <summary>
	/// The store spends through the setter, which stores the new count for the current level.
	/// </summary>
	public static int Gems
	{
		get { return gems; }
		set
		{
			gems = value;
			PlayerPrefs.SetInt(GemsKey(), gems);
		}
	}

	/// <summary>
	/// Each change is posted to the leaderboard only while signed in.
	/// </summary>
	public static int LifetimeGems
	{
		get { return lifetimeGems; }
		private set
		{
			lifetimeGems = value;
			PlayerPrefs.SetInt("LifetimeGems", lifetimeGems);

			if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
				Toolbox.Leaderboards.LifetimeGems(lifetimeGems);
		}
	}

	public static int NewCurrency { get { return newCurrency; } }
	public static int BlackHoleGems { get { return blackHoleGems; } }
	#endregion
}
