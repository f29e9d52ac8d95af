// Stand-in for the game engine's physics (UnityEngine): Rigidbody integrates forces and torques each
// fixed step (no gravity, no collision detection: the host sends OnTrigger*/OnCollision* messages),
// colliders keep their shape values.

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1, drag, angularDrag = 0.05f, maxAngularVelocity = 7;
		public bool isKinematic, useGravity = true;
		Vector3 dv, dw;        // velocity changes from this step's impulses
		Vector3 acc, angAcc;   // accelerations from this step's forces

		// Inertia of the body's box (or a unit box) about its axes.
		Vector3 inertiaTensor
		{
			get
			{
				BoxCollider b = GetComponent<BoxCollider>();
				Vector3 s = b != null ? Vector3.Scale(b.size, transform.lossyScale) : Vector3.one;
				float k = mass / 12f;
				return new Vector3(k * (s.y * s.y + s.z * s.z), k * (s.x * s.x + s.z * s.z), k * (s.x * s.x + s.y * s.y));
			}
		}

		public void AddForce(Vector3 force, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: acc += force / mass; break;
				case ForceMode.Acceleration: acc += force; break;
				case ForceMode.Impulse: dv += force / mass; break;
				case ForceMode.VelocityChange: dv += force; break;
			}
		}
		public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.TransformDirection(force), mode); }

		public void AddTorque(Vector3 torque, ForceMode mode)
		{
			// world torque through the body's inertia (kept in its own axes)
			Vector3 change = torque;
			if (mode == ForceMode.Force || mode == ForceMode.Impulse)
			{
				Quaternion r = transform.rotation;
				Vector3 l = Quaternion.Inverse(r) * torque, i = inertiaTensor;
				change = r * new Vector3(Div(l.x, i.x), Div(l.y, i.y), Div(l.z, i.z));
			}
			if (mode == ForceMode.Force || mode == ForceMode.Acceleration)
				angAcc += change;
			else
				dw += change;
		}
		static float Div(float a, float b) { return b > 1e-9f ? a / b : a; }
		public void AddRelativeTorque(Vector3 torque, ForceMode mode) { AddTorque(transform.TransformDirection(torque), mode); }
		// One fixed step: forces into velocities, drag, then move and turn the body.
		internal void Integrate(float dt)
		{
			if (isKinematic)
			{
				acc = angAcc = dv = dw = Vector3.zero;
				return;
			}
			velocity += acc * dt + dv;
			angularVelocity += angAcc * dt + dw;
			acc = angAcc = dv = dw = Vector3.zero;
			velocity *= 1f / (1f + drag * dt);
			angularVelocity *= 1f / (1f + angularDrag * dt);
			if (angularVelocity.magnitude > maxAngularVelocity)
				angularVelocity = angularVelocity.normalized * maxAngularVelocity;
			transform.position += velocity * dt;
			float w = angularVelocity.magnitude;
			if (w > 1e-9f)
				transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
	}

	// What the engine passes to OnCollisionEnter/Stay/Exit. The host makes one for the collider it hit
	// (the constructor with the collider is the host's, not the engine's).
	public class Collision
	{
		public Collider collider { get; private set; }
		public Collision(Collider other) { collider = other; }
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
	}
}
