/*
 * Keeps a floor piece ahead of the player by stepping it forward in 10-unit jumps once the player
 * passes it, and returns it to its start on reset.
 */
using UnityEngine;

[AddComponentMenu("Mech-A-Pult Scripts/Gameplay/Floor Wrap")]
public class FloorWrap : MonoBehaviour
{
	#region Attributes
	private Transform player;
	private Vector3 initialPosition;
	#endregion

	#region Initialization Functions
	private void Awake()
	{
		player = GameObject.FindGameObjectWithTag("Player").transform;

		initialPosition = transform.position;
	}

	private void Start()
	{
		GameEventManager.Reset += GameEventManager_Reset;
	}

	private void OnDestroy()
	{
		GameEventManager.Reset -= GameEventManager_Reset;
	}
	#endregion

	#region Update Function
	private void Update()
	{
		// A loop rather than one step, so a player 25 units past gets three steps in a single
		// frame.
		while(player.position.x > transform.position.x)
		{
			transform.position += new Vector3(10f, 0f, 0f);
		}
	}
	#endregion

	#region Game Event Handler
	private void GameEventManager_Reset()
	{
		transform.position = initialPosition;
	}
	#endregion
}
