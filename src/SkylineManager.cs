/*
 * Builds an endless row of background blocks from a fixed set of instances that cycle through a
 * queue. Recycle takes the front block, gives it a random size and centres it half its width right
 * of nextPosition and half its height up. It then advances nextPosition by that width and puts the
 * block at the back. Update recycles blocks that have fallen recycleOffset behind the camera, and
 * Reset rebuilds the row from startPosition.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("Mech-A-Pult Scripts/Managers/Skyline Manager")]
public class SkylineManager : MonoBehaviour
{
	[SerializeField] private Transform prefab;
	[SerializeField] private int numberOfObjects;
	[SerializeField] private float recycleOffset;
	
	[SerializeField] private Vector3 startPosition;
	[SerializeField] private Vector3 minSize;
	[SerializeField] private Vector3 maxSize;
	
	private Vector3 nextPosition;
	private Queue<Transform> objectQueue;
	private Transform mainCamera;
	
	void Start()
	{
		mainCamera = Camera.main.transform;
		
		objectQueue = new Queue<Transform>(numberOfObjects);
		for(int i = 0; i < numberOfObjects; i++)
		{
			objectQueue.Enqueue((Transform)Instantiate(prefab));
		}
		
		nextPosition = startPosition;
		for(int i = 0; i < numberOfObjects; i++)
		{
			Recycle();
		}
		
		GameEventManager.Reset += GameEventManager_Reset;
	}
	
	void Update()
	{
		// Blocks are placed left to right in queue order, so the front block is always the
		// leftmost and checking it alone is enough.
		while(objectQueue.Peek().localPosition.x + recycleOffset < mainCamera.position.x)
		{
			Recycle();
		}
	}
	
	void OnDestroy()
	{
		GameEventManager.Reset -= GameEventManager_Reset;
	}
	
	void Recycle()
	{
		Vector3 scale = new Vector3(Random.Range(minSize.x, maxSize.x), 
							 Random.Range(minSize.y, maxSize.y), 
							 Random.Range(minSize.z, maxSize.z));
		
		
		Vector3 position = nextPosition;
		// For example, a nextPosition x of 10 with a width of 4 puts the centre at 12, and the
		// next block starts at 14.
		position.x += scale.x * 0.5f;
		position.y += scale.y * 0.5f;
		
		Transform obj = objectQueue.Dequeue();
		obj.localScale = scale;
		obj.localPosition = position;
		
		nextPosition.x += scale.x;
		
		objectQueue.Enqueue(obj);
	}
	
	void GameEventManager_Reset()
	{
		nextPosition = startPosition;
		// Every block is placed again from startPosition once the current frame has ended.
		StartCoroutine(RecycleAllWithDelay());
	}
	
	System.Collections.IEnumerator RecycleAllWithDelay()
	{
		yield return new WaitForEndOfFrame();
		
		for(int i = 0; i < numberOfObjects; i++)
		{
			Recycle();
		}
	}
}
