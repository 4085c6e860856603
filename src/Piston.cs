/*
 * Holds a target transform and two vectors set in the inspector; ExecuteInEditMode makes its
 * Update also run outside play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Mech-A-Pult Scripts/Gameplay/Player/Piston")]
public class Piston : MonoBehaviour
{
	#region Attributes

	[SerializeField] private Transform pointAtTarget;
	[SerializeField] private Vector3 pointVector;
	[SerializeField] private Vector3 rotateVector;
	#endregion

	#region Update Functions
	private void Update()
	{
		
	}
	#endregion
}
