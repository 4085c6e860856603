// Stand-in for Unity's physics: rigidbodies with gravity and impulses, box colliders with
// collision and trigger enter messages, and the layer collision matrix. Not Unity's code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		private Vector3 bodyVelocity;
		private bool kinematic;
		public float mass = 1f;
		public bool useGravity = true;

		public Vector3 velocity { get { return bodyVelocity; } set { bodyVelocity = value; } }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		/// <summary>A kinematic body is moved only by its transform, so it keeps no velocity.</summary>
		public bool isKinematic
		{
			get { return kinematic; }
			set { kinematic = value; if (value) bodyVelocity = Vector3.zero; }
		}

		/// <summary>
		/// Moves the transform at once, whereas Unity applies the move during the next physics
		/// step.
		/// </summary>
		public void MovePosition(Vector3 target) { transform.position = target; }

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			// Changes the velocity at once, whereas Unity applies the force during the next
			// physics step.
			if (kinematic) return;
			float scale = mode == ForceMode.Impulse ? 1f / mass : mode == ForceMode.VelocityChange ? 1f : Time.deltaTime / (mode == ForceMode.Force ? mass : 1f);
			bodyVelocity += force * scale;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = Vector3.one;

		internal Vector3 Min { get { return transform.position - Vector3.Scale(size, transform.lossyScale) * 0.5f; } }
		internal Vector3 Max { get { return transform.position + Vector3.Scale(size, transform.lossyScale) * 0.5f; } }

		/// <summary>
		/// An axis-aligned box test that ignores rotation, unlike Unity's box collider, which turns
		/// with its transform.
		/// </summary>
		internal bool Overlaps(Collider other)
		{
			Vector3 a = Min, b = Max, c = other.Min, d = other.Max;
			return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
		}
	}

	public class BoxCollider : Collider { }

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
		/// <summary>The other body's velocity less this one's; a static floor gives minus the fall.</summary>
		public Vector3 relativeVelocity;
	}

	public static class LayerMask
	{
		public static int NameToLayer(string layerName) { return System.Array.IndexOf(Engine.Layers, layerName); }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		internal static readonly HashSet<int> ignored = new HashSet<int>();
		private static readonly HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			foreach (int key in new[] { layer1 * 32 + layer2, layer2 * 32 + layer1 })
			{
				if (ignore) ignored.Add(key);
				else ignored.Remove(key);
			}
		}

		public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return ignored.Contains(layer1 * 32 + layer2); }

		/// <summary>
		/// Moves each moving body, pushes it out of the solid colliders it enters and sends
		/// OnCollisionEnter or OnTriggerEnter for each pair that starts to touch.
		/// </summary>
		internal static void Simulate(float dt)
		{
			List<Collider> colliders = Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			foreach (Rigidbody body in Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.rigidbody).Where(r => r).ToList())
			{
				if (!body.isKinematic)
				{
					if (body.useGravity) body.velocity += gravity * dt;
					body.position += body.velocity * dt;
				}
				Collider own = body.collider;
				if (!own || !own.enabled) continue;
				foreach (Collider other in colliders)
				{
					if (other == own || !other || !other.enabled || !own.gameObject.activeInHierarchy) continue;
					if (GetIgnoreLayerCollision(own.gameObject.layer, other.gameObject.layer) || !own.Overlaps(other)) continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(own, other);
					if (own.isTrigger || other.isTrigger)
					{
						now.Add(pair);
						if (!touching.Contains(pair))
						{
							own.SendMessage("OnTriggerEnter", other);
							other.SendMessage("OnTriggerEnter", own);
						}
					}
					else if (!body.isKinematic)
					{
						Vector3 hit = body.velocity;
						PushOut(body, own, other);
						own.SendMessage("OnCollisionEnter", new Collision { gameObject = other.gameObject, collider = other, relativeVelocity = -hit });
						other.SendMessage("OnCollisionEnter", new Collision { gameObject = own.gameObject, collider = own, relativeVelocity = hit });
					}
				}
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		/// <summary>Moves the body out along the axis of least overlap and stops its motion into the other.</summary>
		private static void PushOut(Rigidbody body, Collider own, Collider other)
		{
			// Only x and y are tried, so a body is never pushed along z, unlike Unity, which
			// separates bodies in all three axes.
			Vector3 a = own.Min, b = own.Max, c = other.Min, d = other.Max;
			float[] pushes = { d.x - a.x, c.x - b.x, d.y - a.y, c.y - b.y };
			int axis = 0;
			for (int i = 1; i < pushes.Length; i++)
				if (Mathf.Abs(pushes[i]) < Mathf.Abs(pushes[axis])) axis = i;
			Vector3 v = body.velocity;
			if (axis < 2)
			{
				body.position += new Vector3(pushes[axis], 0f, 0f);
				if (v.x * pushes[axis] < 0f) v.x = 0f;
			}
			else
			{
				body.position += new Vector3(0f, pushes[axis], 0f);
				if (v.y * pushes[axis] < 0f) v.y = 0f;
			}
			body.velocity = v;
		}
	}
}
