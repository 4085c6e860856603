/*
 * Keeps a jointed object hanging from its parent: its joint links to the nearest ancestor with a
 * rigidbody, its world rotation is pinned each frame, a string is drawn back to the parent, and a
 * reset stops it and puts it back at the parent's origin.
 */
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class Balloon : MonoBehaviour {
	
	[SerializeField]
	private Vector3 rotatePos;
	
	private Transform stringTarget;
	private LineRenderer stringRenderer;
	
	void Start()
	{
		stringRenderer = GetComponent<LineRenderer>();
		stringTarget = transform.parent;
		Joint joint = GetComponent<Joint>();
		// Walks up from the direct parent and stops at the first rigidbody found.
		for (Transform currOG = transform.parent; currOG != null; currOG = currOG.parent)
		{
			if (currOG.rigidbody)
			{
				joint.connectedBody = currOG.rigidbody;
				break;
			}
		}
		GameEventManager.Reset += GameEventManager_Reset;
	}
	
	void OnDestroy()
	{
		GameEventManager.Reset -= GameEventManager_Reset;
	}
	
	void Update ()
	{
		transform.rotation = Quaternion.Euler(rotatePos);
	}
	
	void LateUpdate()
	{
		// Point 1 is the parent's position converted into this object's local space, refreshed
		// after Update so it follows this frame's movement.
		stringRenderer.SetPosition(1,transform.InverseTransformPoint(stringTarget.position));
	}
	
	void GameEventManager_Reset ()
	{
		rigidbody.velocity = Vector3.zero;
		transform.localPosition = Vector3.zero;
	}
}
