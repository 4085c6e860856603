using UnityEngine;
using System.Collections;

/// <summary>
/// The RandomStats counter that a world object's hit adds one to.
/// </summary>
public enum RandomStat { None, TimesElectrocuted, AcidBaths, TimesKicked, BirdsKilled, AntimatterHit, BarrelsExploded, TimesMagnetized, TrampolineBounces }

/// <summary>
/// A spawned world object that acts on the player once per spawn, on contact, by its effect type.
/// A black hole object instead carries the player between BlackHoleStart and, after its time,
/// BlackHoleEnd.
/// </summary>
public class EnvironmentObject : MonoBehaviour
{
	#region Attributes
	[SerializeField] private EnvironmentEffectType effectType;
	[SerializeField] private VelocityDirection direction;
	[SerializeField] private Vector3 speedAdd;
	[SerializeField] private float speedMultiplier = 1f;
	[SerializeField] private float time = 1f;	// Pause, stop or black hole time, in seconds
	[SerializeField] private string animBool = string.Empty;
	[SerializeField] private bool blackHole;
	[SerializeField] private RandomStat stat;
	private GamePlayer player;
	#endregion

	private void OnDestroy()
	{
		GameEventManager.Launched -= GameEventManager_Launched;
	}

	#region Collision Function
	/// <summary>
	/// The collider goes off on contact, so the effect applies once until ResetItem. Timed effects
	/// run on the player, which stays in the scene while this object may be recycled.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
		if (!other.CompareTag("Player"))
		{
			return;
		}

		collider.enabled = false;
		player = other.GetComponent<GamePlayer>();
		AddStat();

		if (blackHole)
		{
			GameEventManager.TriggerBlackHoleStart(gameObject);
			player.StartCoroutine(BlackHoleTime());
			return;
		}

		Vector3 velocity = player.rigidbody.velocity;
		switch (effectType)
		{
			case EnvironmentEffectType.SpeedAdd:
				player.SetVelocity(velocity + speedAdd, 1f, direction);
				break;

			case EnvironmentEffectType.SpeedMultiply:
				player.SetVelocity(velocity, speedMultiplier, direction);
				break;

			case EnvironmentEffectType.PauseAdd:
				player.Pause(time, velocity + speedAdd, 1f, direction);
				break;

			case EnvironmentEffectType.PauseMultiply:
				player.Pause(time, velocity, speedMultiplier, direction);
				break;

			case EnvironmentEffectType.Stop:
				player.AnimStop(animBool);
				player.StartCoroutine(StopTime());
				break;

			case EnvironmentEffectType.Launch:
				GameEventManager.Launched += GameEventManager_Launched;
				GameEventManager.TriggerLaunchPad();
				break;
		}
	}
	#endregion

	/// <summary>
	/// Readies the object for its pool.
	/// </summary>
	public void ResetItem()
	{
		collider.enabled = true;
		GameEventManager.Launched -= GameEventManager_Launched;
	}

	/// <summary>
	/// Adds the hit to this object's lifetime counter; the loading screen shows it.
	/// </summary>
	private void AddStat()
	{
		switch (stat)
		{
			case RandomStat.TimesElectrocuted:
				RandomStats.TimesElectrocuted++;
				break;

			case RandomStat.AcidBaths:
				RandomStats.AcidBaths++;
				break;

			case RandomStat.TimesKicked:
				RandomStats.TimesKicked++;
				break;

			case RandomStat.BirdsKilled:
				RandomStats.BirdsKilled++;
				break;

			case RandomStat.AntimatterHit:
				RandomStats.AntimatterHit++;
				break;

			case RandomStat.BarrelsExploded:
				RandomStats.BarrelsExploded++;
				break;

			case RandomStat.TimesMagnetized:
				RandomStats.TimesMagnetized++;
				break;

			case RandomStat.TrampolineBounces:
				RandomStats.TrampolineBounces++;
				break;
		}
	}

	#region IEnumerators
	private IEnumerator StopTime()
	{
		yield return new WaitForSeconds(time);

		player.UnStop();
	}

	private IEnumerator BlackHoleTime()
	{
		yield return new WaitForSeconds(time);

		GameEventManager.TriggerBlackHoleEnd();
	}
	#endregion

	#region Game Event Handler
	/// <summary>
	/// The launch pad's next launch fires the player from where it stands.
	/// </summary>
	private void GameEventManager_Launched(float angle, float power)
	{
		GameEventManager.Launched -= GameEventManager_Launched;
		player.Launch(angle, power);
	}
	#endregion
}
