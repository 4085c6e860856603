using UnityEngine;

/// <summary>
/// What one effect point of an item is worth, and the values without items. Gravity points lower
/// the pull by Gravity each, and launch power compounds by LaunchMultiplier per point.
/// </summary>
public class EquipmentStats : MonoBehaviour
{
	[SerializeField] private float bounce = 0.05f;
	[SerializeField] private float defaultBounce = 0.5f;
	[SerializeField] private float gravity = 0.5f;
	[SerializeField] private float defaultGravity = -9.81f;
	[SerializeField] private float launchMultiplier = 1.1f;

	public float Bounce { get { return bounce; } }
	public float DefaultBounce { get { return defaultBounce; } }
	public float Gravity { get { return gravity; } }
	public float DefaultGravity { get { return defaultGravity; } }
	public float LaunchMultiplier { get { return launchMultiplier; } }
}
