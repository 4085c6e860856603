/*
 * Blends bones from their pose at StartAnim toward the Animator's pose, and the root toward
 * defaultRotation, over transitionTime seconds. StartAnim snapshots rotations, enables the
 * Animator and starts the blend; LateUpdate slerps from the snapshot each frame, then snaps the
 * root.
 */
using UnityEngine;

public class RagdollAnim : MonoBehaviour
{
	#region Private structs
	[System.Serializable] private struct Bone
	{
		public Transform transform;
		[HideInInspector]
		public Quaternion startRotation;
	}
	#endregion

	#region Attributes
	[SerializeField] private Vector3 defaultRotation;
	[SerializeField] private float transitionTime = 0.25f;
	[SerializeField] private Bone[] bones;
	private bool blending;
	private float animStartTime;
	private Quaternion transformStart = Quaternion.identity;
	#endregion

	#region LateUpdate Function
	private void LateUpdate()
	{
		if (blending)
		{
			if (Time.time >= animStartTime + transitionTime)
			{
				blending = false;
				transform.rotation = Quaternion.Euler(defaultRotation);
			}
			else
			{
				// Elapsed share of the transition: with 0.25 s and 0.1 s gone, 1 - 0.15 / 0.25 =
				// 0.4.
				float slerpParam = 1f - ((animStartTime + transitionTime - Time.time) / transitionTime);
				slerpParam = Mathf.Clamp01(slerpParam);
				foreach (Bone bone in bones)
				{
					bone.transform.localRotation = Quaternion.Slerp(bone.startRotation, bone.transform.localRotation, slerpParam);
				}
				transform.rotation = Quaternion.Slerp(transformStart, Quaternion.Euler(defaultRotation), slerpParam);
			}
		}
	}
	#endregion

	#region Anim Function
	public void StartAnim()
	{
		// Indexed loop because Bone is a struct, so writing through the array element is what
		// stores the snapshot.
		for (int i = 0; i < bones.Length; i++)
		{
			bones[i].startRotation = bones[i].transform.localRotation;
		}
		transformStart = transform.rotation;
		GetComponent<Animator>().enabled = true;
		blending = true;
		animStartTime = Time.time;
	}
	#endregion
}
