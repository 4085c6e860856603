/*
 * Keeps the saved state of the two double power-ups, gems and XP. Awake copies six PlayerPrefs
 * integers into the two PowerUp objects, and SavePrefs writes them back under the same keys. Other
 * scripts change those objects and then call SavePrefs so that the change persists.
 */
using UnityEngine;

public class DoublePowerUps : MonoBehaviour {
    
    public PowerUp doubleGems;
    public PowerUp doubleXP;

    /// <summary>
    /// A key that has never been saved reads as 0, which means no level, no runs and no cooldown.
    /// Each key has to match its SavePrefs key exactly, including the casing of "Gem"/"Gems" and
    /// "Xp"/"XP".
    /// </summary>
    void Awake()
    {
        doubleGems.currentRuns = PlayerPrefs.GetInt("NumRunsLeftDoubleGem", 0);
        doubleGems.currentPULevel = PlayerPrefs.GetInt ("CurrentPowerLevelDoubleGems", 0);
        doubleGems.currentCooldown = PlayerPrefs.GetInt("CurrentCooldownRunsGems", 0);

        doubleXP.currentRuns = PlayerPrefs.GetInt("NumRunsLeftDoubleXp", 0);
        doubleXP.currentPULevel = PlayerPrefs.GetInt("CurrentPowerLevelDoubleXp", 0);
        doubleXP.currentCooldown = PlayerPrefs.GetInt("CurrentCooldownRunsXP", 0);
    }

    public void SavePrefs()
    {
        PlayerPrefs.SetInt("NumRunsLeftDoubleGem", doubleGems.currentRuns);
        PlayerPrefs.SetInt("CurrentPowerLevelDoubleGems", doubleGems.currentPULevel);
        PlayerPrefs.SetInt("CurrentCooldownRunsGems", doubleGems.currentCooldown);

        PlayerPrefs.SetInt("NumRunsLeftDoubleXp", doubleXP.currentRuns);
        PlayerPrefs.SetInt("CurrentPowerLevelDoubleXp", doubleXP.currentPULevel);
        PlayerPrefs.SetInt("CurrentCooldownRunsXP", doubleXP.currentCooldown);
    }
}

/// <summary>
/// Holds the data for one power-up level, and each array entry is one level. The class is
/// serializable, so Unity can show and edit these arrays in the Inspector.
/// </summary>
[System.Serializable]
public class PowerUpLevel
{
    public int aquiredRuns;
    public int cooldownRuns;
    public int powerupCost;
}
