/*
 * Streams pooled objects ahead of the player and returns them to their pools once they fall
 * behind. Each SpawnableItem keeps its own next x position. The object spawns when that position
 * comes within 50 units ahead of the player, and the position then moves forward by a random gap.
 * Every spawned object joins itemList, which Update culls and the Reset handler empties. When a
 * black hole starts, spawning pauses and every object except the one passed in is returned. When
 * it ends, spawning resumes from the player's current x.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("Mech-A-Pult Scripts/Managers/Object Spawner")]
public class ObjectSpawn : MonoBehaviour
{
	[SerializeField] private List<SpawnableItem> spawnItem;

    private GamePlayer player;

    //Item List
    private List<GameObject> itemList = new List<GameObject>();

    private bool itemSpawn = true;
	
	void Awake()
	{
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<GamePlayer>();
	}
	
    void Start()
    {
		foreach(SpawnableItem si in spawnItem)
		{
			// Creates each pool before anything spawns and places the first position a random gap
			// past x = 0.
			si.Obj.CreatePool();
			si.GenerateSpawnPos(0);
		}

        GameEventManager.Reset += GameEventManager_Reset;
        GameEventManager.BlackHoleStart += GameEventManager_BlackHoleStart;
        GameEventManager.BlackHoleEnd += GameEventManager_BlackHoleEnd;
    }

    void Update()
    {
        if (!player)
        {
            Debug.LogWarning("Variable player not initialized. Reinitializing.");
            player = GameObject.FindGameObjectWithTag("Player").GetComponent<GamePlayer>();
        }

        if (itemSpawn)
        {
			foreach(SpawnableItem si in spawnItem)
			{
				// A loop rather than an if, so after a long frame several objects of the same kind
				// can be placed at once; each pass either spawns or shifts Next by 10.
				while (si.Next < player.transform.position.x + 50)
	            {
	                Vector3 spawnPos;
	
	                if (si.AirSpawn)
	                {
	                    // Air objects get a random height between the player's y plus the relative
	                    // bounds, with a floor at minHeight. For example, a player y of 20,
	                    // relative bounds of -5 to 15 and a minHeight of 2 give a height from 15
	                    // to 35.
	                    float randHeight = Random.Range(Mathf.Max(player.transform.position.y + si.MinRelativeHeight, si.MinHeight), player.transform.position.y + si.MaxRelativeHeight);
	                    spawnPos = new Vector3(si.Next, randHeight, 0);
	                }
	                else
	                {
	                    // Ground objects keep the y of the prefab.
	                    spawnPos = new Vector3(si.Next, si.Obj.transform.position.y, 0);
	                }
	
	
	                //Check if there are any items on the ground close to the spawn position
	                bool spawn = true;
	                // Only ground objects are spaced out. If any tracked object below y = 1 lies
	                // within 10 units in x, the slot moves 10 units further and the while loop
	                // tries again.
	                if (itemList.Count > 0 && !si.AirSpawn)
	                {
	                    foreach (GameObject item in itemList)
	                    {
	                        if (Mathf.Abs(item.transform.position.x - spawnPos.x) < 10)
	                        {
	                            if (item.transform.position.y < 1)
	                            {
	                                si.Next += 10.0f;
	                                spawn = false;
	                                break;
	                            }
	                        }
	                    }
	                }
	
	
	                if (spawn)
	                {
	                    itemList.Add(si.Obj.Spawn(spawnPos, si.Obj.transform.rotation));
	                    // The next gap is measured from the position just used.
	                    si.GenerateSpawnPos(si.Next);
	                }
	            }
			}
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            // Objects more than 50 units behind the player are reset and returned; i-- rechecks
            // the element that shifted into the removed slot.
            if (itemList[i].transform.position.x + 50 < player.transform.position.x)
            {
                ItemReset(itemList[i]);
                itemList.RemoveAt(i);
                i--;
            }
        }
    }
	
	void OnDestroy()
	{
		GameEventManager.Reset -= GameEventManager_Reset;
        GameEventManager.BlackHoleStart -= GameEventManager_BlackHoleStart;
        GameEventManager.BlackHoleEnd -= GameEventManager_BlackHoleEnd;
	}

    void GameEventManager_Reset()
    {
        while (itemList.Count > 0)
        {
            ItemReset(itemList[0]);
            itemList.RemoveAt(0);
        }

		foreach(SpawnableItem si in spawnItem)
		{
			si.GenerateSpawnPos(0);
		}
    }

    void GameEventManager_BlackHoleStart(GameObject obj)
    {
        itemSpawn = false;

        // The object passed in stays in the list; every other one is reset and returned.
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i] != obj)
            {
                ItemReset(itemList[i]);
                itemList.RemoveAt(i);
                i--;
            }
        }
    }

    void GameEventManager_BlackHoleEnd()
    {
        itemSpawn = true;

		foreach(SpawnableItem si in spawnItem)
			si.GenerateSpawnPos(player.transform.position.x);
    }

    /// <summary>
    /// Prepares an object for reuse. An EnvironmentObject resets itself; otherwise the collider is
    /// re-enabled and any particles are cleared. The object then goes back to its pool.
    /// </summary>
    void ItemReset(GameObject obj)
    {
        EnvironmentObject env = obj.GetComponent<EnvironmentObject>();
        if (env)
        {
            env.ResetItem();
        }
        else if (obj.collider || obj.particleEmitter || obj.particleSystem)
        {
            if (obj.collider)
                obj.collider.enabled = true;

            if (obj.particleEmitter)
                obj.particleEmitter.ClearParticles();

            if (obj.particleSystem)
                obj.particleSystem.Clear();
        }

        obj.Recycle();
    }
	
	/// <summary>
	/// Inspector settings for one spawnable prefab, plus its next spawn x at runtime.
	/// </summary>
	[System.Serializable]
	private class SpawnableItem
	{
		[SerializeField] private float minDistance;
		[SerializeField] private float maxDistance;
		[SerializeField] private GameObject obj;
		[SerializeField] private bool airSpawn;
		
		[SerializeField] private float minHeight;
		[SerializeField] private float minRelativeHeight;
		[SerializeField] private float maxRelativeHeight;
		
		private float nextSpawnPos;
		
		public void GenerateSpawnPos(float next)
		{
			// The float overload of Random.Range includes both ends, so a next of 100 with
			// distances of 20 to 40 gives 120 to 140.
			nextSpawnPos = next + Random.Range(minDistance, maxDistance);
		}
		
		public GameObject Obj { get { return obj; } }
		public float Next { get { return nextSpawnPos; } set { nextSpawnPos = value; } }
		public bool AirSpawn { get { return airSpawn; } }
		public float MinHeight { get { return minHeight; } }
		public float MinRelativeHeight { get { return minRelativeHeight; } }
		public float MaxRelativeHeight { get { return maxRelativeHeight; } }
	}
}
