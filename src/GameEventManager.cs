using UnityEngine;

/// <summary>
/// The game's events. Handlers are static, so each script removes its own in OnDestroy.
/// </summary>
public static class GameEventManager
{
	#region Delegates
	public delegate void GameEvent();
	public delegate void ObjectEvent(GameObject obj);
	public delegate void LaunchEvent(float angle, float power);
	#endregion

	#region Events
	public static event GameEvent GameEnd, Reset, LaunchPad, BlackHoleEnd;
	public static event ObjectEvent BlackHoleStart;
	public static event LaunchEvent Launched;
	#endregion

	#region Triggers
	public static void TriggerGameEnd()
	{
		if (GameEnd != null) GameEnd();
	}

	public static void TriggerReset()
	{
		if (Reset != null) Reset();
	}

	public static void TriggerLaunch(float angle, float power)
	{
		if (Launched != null) Launched(angle, power);
	}

	public static void TriggerLaunchPad()
	{
		if (LaunchPad != null) LaunchPad();
	}

	/// <summary>
	/// obj is the object that started the black hole; the spawner keeps it while the rest is cleared.
	/// </summary>
	public static void TriggerBlackHoleStart(GameObject obj)
	{
		if (BlackHoleStart != null) BlackHoleStart(obj);
	}

	public static void TriggerBlackHoleEnd()
	{
		if (BlackHoleEnd != null) BlackHoleEnd();
	}
	#endregion
}
