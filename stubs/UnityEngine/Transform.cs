// Stand-in for the game engine's Transform (UnityEngine): the local pose, the parent and children,
// and the world pose computed from them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Vector3 localPos = Vector3.zero, localScl = Vector3.one;
		internal Quaternion localRot = Quaternion.identity;
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();

		internal Transform() { }

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		public Vector3 position
		{
			get { return parentT == null ? localPos : parentT.TransformPoint(localPos); }
			set { localPos = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		// Setting the parent keeps the world pose, as the engine does.
		public Transform parent { get { return parentT; } set { SetParent(value); } }
		void SetParent(Transform p)
		{
			if (ReferenceEquals(p, parentT))
				return;
			for (Transform t = p; t != null; t = t.parentT)
				if (ReferenceEquals(t, this))
					return;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (parentT != null)
				parentT.children.Remove(this);
			parentT = p;
			if (p != null)
				p.children.Add(this);
			position = pos;
			rotation = rot;
			Vector3 ps = p == null ? Vector3.one : p.lossyScale;
			localScl = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
		}
		static float Div(float a, float b) { return b == 0 ? a : a / b; }

		public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException here, while the
		/// engine throws a UnityException for it.
		/// </summary>
		public Transform GetChild(int index) { return children[index]; }

		// "a/b/c": a child named a, its child b, and so on.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				if (part.Length == 0)
					continue;
				Transform next = null;
				foreach (Transform c in t.children)
					if (c.name == part)
					{
						next = c;
						break;
					}
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3(Div(l.x, s.x), Div(l.y, s.y), Div(l.z, s.z));
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
	}
}
