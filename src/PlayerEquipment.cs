using UnityEngine;

/// <summary>
/// Applies the equipped items to the player at the start of each run: bounce, gravity, launch
/// power, and the glide and boost points. In flight a tap glides while glide points are left, else
/// boosts while boost points are left; a tap during a glide ends it.
/// </summary>
[RequireComponent(typeof(GamePlayer))]
public class PlayerEquipment : MonoBehaviour
{
	#region Attributes
	[SerializeField] private float glideSpeed = 20f;
	[SerializeField] private float glideTime = 2f;
	[SerializeField] private Vector2 boost = new Vector2(10f, 10f);
	private GamePlayer player;
	private int glideAmount;
	private int boostAmount;
	private float glideEndTime;
	#endregion

	#region Initialization Functions
	private void Awake()
	{
		player = GetComponent<GamePlayer>();
	}

	private void Start()
	{
		GameEventManager.Reset += GameEventManager_Reset;
		ApplyEquipment();
	}

	private void OnDestroy()
	{
		GameEventManager.Reset -= GameEventManager_Reset;
	}
	#endregion

	#region Update Function
	private void Update()
	{
		bool tap = Input.GetKeyDown(KeyCode.Space) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began);
		if (!tap)
		{
			return;
		}

		if (player.CanGlideBoost())
		{
			if (glideAmount > 0)
			{
				glideAmount--;
				glideEndTime = Time.time + glideTime;
				player.Glide(glideSpeed, glideTime);
			}
			else if (boostAmount > 0)
			{
				boostAmount--;
				player.Boost(boost);
			}
		}
		else if (Time.time < glideEndTime)
		{
			glideEndTime = 0f;
			player.GlideInterrupt();
		}
	}
	#endregion

	/// <summary>
	/// Values as Item.EffectValueToString describes them: each bounce point adds Bounce to the
	/// default elasticity, each gravity point takes Gravity off the pull, and launch power
	/// compounds by LaunchMultiplier per point.
	/// </summary>
	private void ApplyEquipment()
	{
		EquipmentStats stats = Toolbox.EquipStats;
		player.Elasticity = stats.DefaultBounce + stats.Bounce * EquipmentSystem.StatBoost(EffectType.Bounce);
		player.powerMultiplier = Mathf.Pow(stats.LaunchMultiplier, EquipmentSystem.StatBoost(EffectType.LaunchPower));
		Physics.gravity = new Vector3(0f, stats.DefaultGravity + stats.Gravity * EquipmentSystem.StatBoost(EffectType.Gravity), 0f);
		glideAmount = EquipmentSystem.StatBoost(EffectType.Gliding);
		boostAmount = EquipmentSystem.StatBoost(EffectType.Boost);
	}

	#region Game Event Handler
	private void GameEventManager_Reset()
	{
		ApplyEquipment();
	}
	#endregion

	#region Properties
	public int GlideAmount { get { return glideAmount; } }
	public int BoostAmount { get { return boostAmount; } }
	#endregion
}
