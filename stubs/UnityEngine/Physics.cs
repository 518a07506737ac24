// Stand-in for UnityEngine's physics: bodies keep and integrate velocity; contacts come from the host, not a solver.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f, drag, angularDrag = 0.05f;
		public bool isKinematic, useGravity = true;

		/// <summary>
		/// Integrates linear velocity with drag only: useGravity adds no gravity and
		/// angularVelocity never turns the transform, whereas Unity applies both.
		/// </summary>
		internal override void Step()
		{
			if (isKinematic) return;
			velocity *= Mathf.Clamp01(1f - drag * Time.deltaTime);
			transform.position += velocity * Time.deltaTime;
		}

		Vector3 Change(Vector3 force, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: return force * Time.deltaTime / mass;
				case ForceMode.Acceleration: return force * Time.deltaTime;
				case ForceMode.Impulse: return force / mass;
				default: return force;
			}
		}

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		/// <summary>
		/// Velocity changes at once here, whereas Unity applies added forces during its next
		/// physics step.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode) { velocity += Change(force, mode); }
		public void AddRelativeForce(float x, float y, float z) { AddForce(transform.rotation * new Vector3(x, y, z)); }
		public void AddRelativeTorque(float x, float y, float z) { AddRelativeTorque(x, y, z, ForceMode.Force); }
		public void AddRelativeTorque(float x, float y, float z, ForceMode mode) { angularVelocity += Change(transform.rotation * new Vector3(x, y, z), mode); }

		// The push falls off linearly from the centre to the radius; nothing beyond it.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
		{
			// upwardsModifier is ignored here; Unity uses it to lift the body.
			Vector3 d = transform.position - explosionPosition;
			float dist = d.magnitude;
			if (explosionRadius > 0f && dist > explosionRadius) return;
			float falloff = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
			Vector3 dir = dist > 1e-4f ? d / dist : Vector3.up;
			AddForce(dir * explosionForce * falloff, mode);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody rb = t.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}
		internal bool Live { get { return Alive(this) && enabled && go.running; } }
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public Vector3 impactForceSum;

		// What `self` learns of touching `other`: the other's collider, a contact midway, the other's momentum toward it.
		internal Collision(Collider self, Collider other)
		{
			collider = other;
			Vector3 a = self.transform.position, b = other.transform.position;
			contacts = new[] { new ContactPoint { point = (a + b) * 0.5f, normal = (a - b).normalized } };
			Rigidbody ra = self.attachedRigidbody, rb = other.attachedRigidbody;
			Vector3 relative = (rb != null ? rb.velocity : Vector3.zero) - (ra != null ? ra.velocity : Vector3.zero);
			impactForceSum = relative * (rb != null ? rb.mass : 1f);
		}

		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> found = new List<Collider>();
			// Measures from each object's position only, whereas Unity tests collider shapes
			// against the sphere.
			foreach (GameObject g in World.objects.ToArray())
				foreach (Component c in g.components)
					if (c is Collider && ((Collider)c).Live && Vector3.Distance(g.transform.position, position) <= radius) found.Add((Collider)c);
			return found.ToArray();
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			World.ignoredPairs.Add(new KeyValuePair<Collider, Collider>(collider1, collider2));
		}

		internal static bool Ignored(Collider a, Collider b)
		{
			return World.ignoredPairs.Exists(p => p.Key == a && p.Value == b || p.Key == b && p.Value == a);
		}
	}

	public struct JointMotor
	{
		public float targetVelocity, force;
	}

	public class HingeJoint : Component
	{
		public JointMotor motor;
		public bool useMotor;
	}

	public class ConstantForce : Component
	{
		public Vector3 force;
	}
}
