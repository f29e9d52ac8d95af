// Stand-in for the game engine's physics (UnityEngine): Rigidbody integrates forces and torques each
// fixed step (no gravity, no collision detection: the host sends OnTrigger*/OnCollision* messages),
// colliders keep their shape values.
using System;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
	public enum RigidbodyInterpolation { None = 0, Interpolate = 1, Extrapolate = 2 }
	public enum CollisionDetectionMode { Discrete = 0, Continuous = 1, ContinuousDynamic = 2 }
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16,
		FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1, drag, angularDrag = 0.05f, maxAngularVelocity = 7;
		public bool isKinematic, useGravity = true, freezeRotation, detectCollisions = true;
		public RigidbodyInterpolation interpolation;
		public CollisionDetectionMode collisionDetectionMode;
		public RigidbodyConstraints constraints;
		public float sleepVelocity, sleepAngularVelocity;
		Vector3 com;
		bool comSet;
		Vector3 dv, dw;        // velocity changes from this step's forces and impulses
		Vector3 acc, angAcc;   // accelerations from this step's forces

		public Vector3 centerOfMass
		{
			get { if (comSet) return com; BoxCollider b = GetComponent<BoxCollider>(); return b != null ? b.center : Vector3.zero; }
			set { com = value; comSet = true; }
		}
		public Vector3 worldCenterOfMass { get { return transform.TransformPoint(centerOfMass); } }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void MovePosition(Vector3 p) { transform.position = p; }
		public void MoveRotation(Quaternion r) { transform.rotation = r; }
		public void Sleep() { velocity = angularVelocity = Vector3.zero; }
		public void WakeUp() { }
		public bool IsSleeping() { return false; }

		// Inertia of the body's box (or a unit box) about its axes.
		public Vector3 inertiaTensor
		{
			get
			{
				BoxCollider b = GetComponent<BoxCollider>();
				Vector3 s = b != null ? Vector3.Scale(b.size, transform.lossyScale) : Vector3.one;
				float k = mass / 12f;
				return new Vector3(k * (s.y * s.y + s.z * s.z), k * (s.x * s.x + s.z * s.z), k * (s.x * s.x + s.y * s.y));
			}
		}

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
		public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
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
		public void AddRelativeForce(Vector3 force) { AddRelativeForce(force, ForceMode.Force); }
		public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.TransformDirection(force), mode); }
		public void AddRelativeForce(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddRelativeForce(new Vector3(x, y, z), mode); }

		public void AddTorque(Vector3 torque) { AddTorque(torque, ForceMode.Force); }
		public void AddTorque(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddTorque(new Vector3(x, y, z), mode); }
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
		public void AddRelativeTorque(Vector3 torque) { AddRelativeTorque(torque, ForceMode.Force); }
		public void AddRelativeTorque(Vector3 torque, ForceMode mode) { AddTorque(transform.TransformDirection(torque), mode); }
		public void AddRelativeTorque(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddRelativeTorque(new Vector3(x, y, z), mode); }
		public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForceAtPosition(force, position, ForceMode.Force); }
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
		{
			AddForce(force, mode);
			AddTorque(Vector3.Cross(position - worldCenterOfMass, force), mode);
		}
		public Vector3 GetPointVelocity(Vector3 worldPoint) { return velocity + Vector3.Cross(angularVelocity, worldPoint - worldCenterOfMass); }
		public Vector3 GetRelativePointVelocity(Vector3 p) { return GetPointVelocity(transform.TransformPoint(p)); }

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
			if (freezeRotation || (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation)
				angularVelocity = Vector3.zero;
			if (angularVelocity.magnitude > maxAngularVelocity)
				angularVelocity = angularVelocity.normalized * maxAngularVelocity;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
			transform.position += velocity * dt;
			float w = angularVelocity.magnitude;
			if (w > 1e-9f)
				transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public PhysicMaterial material, sharedMaterial;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f, height = 2;
		public int direction = 1;
	}

	public class MeshCollider : Collider
	{
		public bool convex, smoothSphereCollisions;
		public Mesh sharedMesh;
	}

	public class PhysicMaterial : Object
	{
		public float dynamicFriction, staticFriction, bounciness;
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
		public Collider thisCollider, otherCollider;
	}

	// What the engine passes to OnCollisionEnter/Stay/Exit. The host makes one for the collider it hit
	// (the constructor with the collider is the host's, not the engine's).
	public class Collision
	{
		public Collider collider { get; private set; }
		public Vector3 relativeVelocity { get; set; }
		public ContactPoint[] contacts { get; set; }
		public Collision() { contacts = new ContactPoint[0]; }
		public Collision(Collider other) : this() { collider = other; }
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { LayerMask m; m.value = v; return m; }
		public static int NameToLayer(string layerName) { return layerName == "Default" ? 0 : -1; }
	}

	// No collision detection: rays hit nothing.
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public static bool Raycast(Vector3 origin, Vector3 direction) { return false; }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { return false; }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { hitInfo = new RaycastHit(); return false; }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { hitInfo = new RaycastHit(); return false; }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = new RaycastHit(); return false; }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { hitInfo = new RaycastHit(); return false; }
		public static void IgnoreCollision(Collider a, Collider b) { }
		public static void IgnoreLayerCollision(int a, int b) { }
		public static void IgnoreLayerCollision(int a, int b, bool ignore) { }
	}
}
