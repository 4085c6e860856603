// Stand-in for the object pool plug-in that the game's scripts call: CreatePool, Spawn and
// Recycle as extension methods on a prefab and its copies. Not the plug-in's code.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool
{
	private static readonly Dictionary<GameObject, Stack<GameObject>> pooled = new Dictionary<GameObject, Stack<GameObject>>();
	private static readonly Dictionary<GameObject, GameObject> spawned = new Dictionary<GameObject, GameObject>();

	public static void CreatePool(this GameObject prefab)
	{
		if (!pooled.ContainsKey(prefab)) pooled[prefab] = new Stack<GameObject>();
	}

	public static GameObject Spawn(this GameObject prefab)
	{
		return prefab.Spawn(prefab.transform.position, prefab.transform.rotation);
	}

	/// <summary>Takes a recycled copy when the pool has one, else makes a new copy.</summary>
	public static GameObject Spawn(this GameObject prefab, Vector3 position, Quaternion rotation)
	{
		prefab.CreatePool();
		GameObject obj = null;
		while (!obj && pooled[prefab].Count > 0) obj = pooled[prefab].Pop();
		if (!obj) obj = (GameObject)Object.Instantiate(prefab);
		spawned[obj] = prefab;
		obj.transform.position = position;
		obj.transform.rotation = rotation;
		obj.SetActive(true);
		return obj;
	}

	/// <summary>Takes the copy off its parent and back into its pool; an object from no pool is destroyed.</summary>
	public static void Recycle(this GameObject obj)
	{
		GameObject prefab;
		if (!spawned.TryGetValue(obj, out prefab))
		{
			Object.Destroy(obj);
			return;
		}
		spawned.Remove(obj);
		obj.transform.parent = null;
		obj.SetActive(false);
		pooled[prefab].Push(obj);
	}
}
