/*
 * A singleton that gathers the game's managers in one place. RequireComponent makes Unity add the
 * eight manager components to the same GameObject. Initialize caches each one and logs an error
 * for any that is missing. The static properties then hand them out through Instance, which is how
 * other classes reach leaderboards, achievements, levels, items, ads and the double power-ups.
 */
using UnityEngine;

[RequireComponent (typeof (AchievementManager))]
[RequireComponent (typeof (LevelManager))]
[RequireComponent (typeof (DoublePowerUps))]
[RequireComponent (typeof (ItemDatabase))]
[RequireComponent (typeof (EquipmentStats))]
[RequireComponent (typeof (LoginManager))]
[RequireComponent (typeof (AdManager))]
[RequireComponent (typeof (LeaderboardManager))]
[AddComponentMenu("Mech-A-Pult Scripts/Managers/Toolbox")]
public class Toolbox : Singleton<Toolbox> {
	
	private AchievementManager achievementManager;
	private ItemDatabase itemDatabase;
	private EquipmentStats equipStats;
	private LoginManager login;
	private AdManager adManager;
	private LeaderboardManager leaderboardManager;
	private DoublePowerUps doublePowerUp;
	private LevelManager levelManager;
	
	/// <summary>
	/// The constructor is protected, so access goes through Instance rather than new.
	/// </summary>
	protected Toolbox() {}
	
	protected override void Initialize ()
	{
		// Keeps the device screen from sleeping while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// Each lookup is checked on its own, so a missing component is logged and the remaining
		// ones are still cached.
		achievementManager = this.GetComponent<AchievementManager>();
		if(!achievementManager)
		{
			Debug.LogError("[Toolbox] There is no AchievementManager on the toolbox.");
		}
		
		itemDatabase = this.GetComponent<ItemDatabase>();
		if(!itemDatabase)
		{
			Debug.LogError("[Toolbox] There is no ItemDatabase on the toolbox.");
		}
		
		equipStats = this.GetComponent<EquipmentStats>();
		if(!equipStats)
		{
			Debug.LogError("[Toolbox] There is no EquipmentStats on the toolbox.");
		}
		
		login = this.GetComponent<LoginManager>();
		if(!login)
		{
			Debug.LogError("[Toolbox] There is no LoginManager on the toolbox.");
		}
		
		adManager = this.GetComponent<AdManager>();
		if(!adManager)
		{
			Debug.LogError("[Toolbox] There is no AdManager on the toolbox.");
		}
		
		leaderboardManager = this.GetComponent<LeaderboardManager>();
		if(!leaderboardManager)
		{
			Debug.LogError("[Toolbox] There is no LeaderboardManager on the toolbox.");
		}
		
		doublePowerUp = this.GetComponent<DoublePowerUps>();
		if(!doublePowerUp)
		{
			Debug.LogError("[Toolbox] There is no DoublePowerUps on the toolbox.");
		}
		
		levelManager = this.GetComponent<LevelManager>();
		if(!levelManager)
		{
			Debug.LogError("[Toolbox] There is no LevelManager on the toolbox.");
		}
	}
	
	/// <summary>
	/// These return the cached references, so a component that was missing at Initialize comes back
	/// as null here.
	/// </summary>
	public static AchievementManager Achievements { get { return Instance.achievementManager; } }
	public static ItemDatabase Items { get { return Instance.itemDatabase; } }
	public static EquipmentStats EquipStats { get { return Instance.equipStats; } }
	public static LoginManager Login { get { return Instance.login; } }
	public static AdManager Ads { get { return Instance.adManager; } }
	public static LeaderboardManager Leaderboards { get { return Instance.leaderboardManager; } }
	public static DoublePowerUps DPU { get { return Instance.doublePowerUp; } }
	public static LevelManager Levels { get { return Instance.levelManager; } }
}
