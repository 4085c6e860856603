/*
 * Keeps the lifetime counters shown on the loading screen and the distance records, read from
 * PlayerPrefs once when the class is first used. Each setter updates its cached field and writes
 * it to PlayerPrefs at once, without calling Save. Setting LifetimeDistance also reports to the
 * leaderboard when signed in and grants achievement 121 at 100000 or more. BestRun only stores the
 * value.
 */
using UnityEngine;

public static class RandomStats
{
	private static int timesElectrocuted;
	private static int acidBaths;
	private static int timesKicked;
	private static int birdsKilled;
	private static int antimatterHit;
	private static int barrelsExploded;
	private static int timesMagnetized;
	private static int trampolineBounces;
	
	private static float lifetimeDistance;
	private static float bestDistance;
	
	/// <summary>
	/// The static constructor runs before first access, so a missing key starts its counter at
	/// zero.
	/// </summary>
	static RandomStats()
	{
		timesElectrocuted = PlayerPrefs.GetInt("TimesElectrocuted", 0);
		acidBaths = PlayerPrefs.GetInt("AcidBaths", 0);
		timesKicked = PlayerPrefs.GetInt("TimesKicked", 0);
		birdsKilled = PlayerPrefs.GetInt("BirdsKilled", 0);
		antimatterHit = PlayerPrefs.GetInt("AntimatterHit", 0);
		barrelsExploded = PlayerPrefs.GetInt("BarrelsExploded", 0);
		timesMagnetized = PlayerPrefs.GetInt("TimesMagnetized", 0);
		trampolineBounces = PlayerPrefs.GetInt("TrampolineBounces", 0);
		
		lifetimeDistance = PlayerPrefs.GetFloat("LifetimeDistance", 0);
		// BestRun is stored under the key BestDistance.
		bestDistance = PlayerPrefs.GetFloat("BestDistance", 0);
	}
	
	public static int TimesElectrocuted
	{
		get { return timesElectrocuted; }
		set 
		{ 
			timesElectrocuted = value;
			PlayerPrefs.SetInt("TimesElectrocuted", timesElectrocuted);
		}
	}
	
	public static int AcidBaths
	{
		get { return acidBaths; }
		set 
		{
			acidBaths = value;
			PlayerPrefs.SetInt("AcidBaths", acidBaths);
		}
	}
	
	public static int TimesKicked
	{
		get { return timesKicked; }
		set 
		{ 
			timesKicked = value;
			PlayerPrefs.SetInt("TimesKicked", timesKicked);
		}
	}
	
	public static int BirdsKilled
	{
		get { return birdsKilled; }
		set 
		{ 
			birdsKilled = value;
			PlayerPrefs.SetInt("BirdsKilled", birdsKilled);
		}
	}
	
	public static int AntimatterHit
	{
		get { return antimatterHit; }
		set 
		{ 
			antimatterHit = value;
			PlayerPrefs.SetInt("AntimatterHit", antimatterHit);
		}
	}
	
	public static int BarrelsExploded
	{
		get { return barrelsExploded; }
		set 
		{ 
			barrelsExploded = value;
			PlayerPrefs.SetInt("BarrelsExploded", barrelsExploded);
		}
	}
	
	public static int TimesMagnetized
	{
		get { return timesMagnetized; }
		set 
		{ 
			timesMagnetized = value;
			PlayerPrefs.SetInt("TimesMagnetized", timesMagnetized);
		}
	}
	
	public static int TrampolineBounces
	{
		get { return trampolineBounces; }
		set 
		{ 
			trampolineBounces = value;
			PlayerPrefs.SetInt("TrampolineBounces", trampolineBounces);
		}
	}
	
	public static float LifetimeDistance
	{
		get { return lifetimeDistance; }
		set 
		{ 
			lifetimeDistance = value;
			PlayerPrefs.SetFloat("LifetimeDistance", lifetimeDistance);
			
			if(GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
				Toolbox.Leaderboards.LifetimeDistance(lifetimeDistance);
			
			// This is checked on every assignment, so once the total passes 100000 each later
			// update calls AddAcheievement again.
			if(lifetimeDistance >= 100000)
				Toolbox.Achievements.AddAcheievement(121);
		}
	}
	
	public static float BestRun
	{
		get { return bestDistance; }
		set 
		{ 
			// No comparison is made here; the caller decides whether the new value beats the old
			// one.
			bestDistance = value;
			PlayerPrefs.SetFloat("BestDistance", bestDistance);
			
		}
	}
}
