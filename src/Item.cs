/*
 * Inspector-edited item record; EffectValueToString formats its effect strength for display.
 */
using UnityEngine;

[System.Serializable]
public class Item
{
    public string name = string.Empty;
    public string description = string.Empty;
	public GameObject prefab1;
	public GameObject prefab2;
    public ItemSlot slot;
    public EffectType effect;
    public int effectPoints = 1;
    public int levelReq;
    public int gameLevelID;
    public int cost;
    [HideInInspector]
    public bool purchased;
    public bool launchAnim;
	public UIAtlas atlas;
	public string spriteName;
	

	public int id;

    /// <summary>
    /// Gliding and Boost show the raw points. Bounce and Gravity show points times the per-point
    /// stat as a percentage of the default, using the absolute default gravity. LaunchPower shows
    /// the multiplier raised to the points, so 1.5 with 2 points gives "2.25 x". Any other effect
    /// returns null.
    /// </summary>
    public string EffectValueToString()
    {
        switch (effect)
        {
		case EffectType.Gliding:
		case EffectType.Boost:
            return effectPoints.ToString();
        case EffectType.Bounce:
            return ((Toolbox.EquipStats.Bounce * effectPoints) / Toolbox.EquipStats.DefaultBounce).ToString("P1");
        case EffectType.Gravity:
            return ((Toolbox.EquipStats.Gravity * effectPoints) / Mathf.Abs(Toolbox.EquipStats.DefaultGravity)).ToString("P1");
        case EffectType.LaunchPower:
            return Mathf.Pow(Toolbox.EquipStats.LaunchMultiplier,effectPoints).ToString("F2") + " x";
        default:
            return null;
        }
    }
}
