using UnityEngine;

/// <summary>
/// One instance kept across level loads. Instance finds the scene's object, or makes one, and
/// initializes it at once, so a component's Awake may ask for it before its own Awake has run. A
/// second copy removes itself.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (T)FindObjectOfType(typeof(T));
				if (instance == null)
				{
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
				DontDestroyOnLoad(instance.gameObject);
				instance.Initialize();
			}
			return instance;
		}
	}

	protected virtual void Awake()
	{
		if (Instance != this)
		{
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Runs once, before the instance is first handed out.
	/// </summary>
	protected virtual void Initialize() {}
}
