using UnityEngine;

/// <summary>
/// A double power-up. Levels are 1-based, so level N reads powerUpLevelArray[N - 1]; level 0 means
/// not bought. Once activated it runs for its level's runs, then cools down for its level's
/// cooldown runs, and is ready again at zero.
/// </summary>
[System.Serializable]
public class PowerUp
{
	public string name = string.Empty;
	public UIAtlas atlas;
	public string spriteName = string.Empty;
	public int currentPULevel;
	public int currentRuns;
	public int currentCooldown;
	public PowerUpLevel[] powerUpLevelArray;

	public void LevelUp()
	{
		currentPULevel++;
	}

	public void Activate()
	{
		currentRuns = powerUpLevelArray[currentPULevel - 1].aquiredRuns;
	}

	/// <summary>
	/// Called at each run's end: counts down the runs, and the cooldown once they are used up.
	/// </summary>
	public void Run()
	{
		if (currentRuns > 0)
		{
			currentRuns--;
			if (currentRuns == 0)
			{
				currentCooldown = powerUpLevelArray[currentPULevel - 1].cooldownRuns;
			}
		}
		else if (currentCooldown > 0)
		{
			currentCooldown--;
		}
	}
}
