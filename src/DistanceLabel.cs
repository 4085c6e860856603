/*
 * Shows the tagged player's travelled distance on a UILabel every frame, as a whole number.
 */
using UnityEngine;

[AddComponentMenu("Mech-A-Pult Scripts/Gameplay/GUI/Distance Label")]
public class DistanceLabel : MonoBehaviour
{
	private UILabel label;
	private GamePlayer player;

	private void Awake()
	{
		label = GetComponent<UILabel>();
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<GamePlayer>();
	}

	private void Update()
	{
		if (!player)
		{
			Debug.LogWarning("Variable player not initialized. Reinitializing.");
			player = GameObject.FindGameObjectWithTag("Player").GetComponent<GamePlayer>();
		}
		// F0 rounds to no decimals and Distance never goes below zero, so 12.6 shows as 13.
		label.text = player.Distance.ToString("F0");
	}
}
