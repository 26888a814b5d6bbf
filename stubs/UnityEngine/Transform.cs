// Stand-in for the Unity engine (UnityEngine): Transform (hierarchy, local and world position, rotation, scale)
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Vector3 localPositionRaw;
		internal Quaternion localRotationRaw = Quaternion.identity;
		internal Vector3 localScaleRaw = Vector3.one;
		internal Transform parentRaw;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform() { }

		// ---- hierarchy ----
		public Transform parent { get { return parentRaw; } set { SetParent(value, true); } }
		void SetParent(Transform parent, bool worldPositionStays) {
			if (ReferenceEquals(parent, parentRaw)) return;
			for (Transform p = parent; p != null; p = p.parentRaw)
				if (ReferenceEquals(p, this)) { Debug.LogError("Cannot make a transform a child of itself."); return; }
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			parentRaw?.children.Remove(this);
			parentRaw = parent;
			parent?.children.Add(this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				Vector3 ps = parent != null ? parent.lossyScale : Vector3.one;
				localScaleRaw = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			go.SyncTree();
		}
		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		public int childCount { get { return children.Count; } }
		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException; Unity throws a
		/// UnityException saying the child is out of bounds.
		/// </summary>
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Enumerates a snapshot, so reparenting children inside a foreach still visits every one;
		/// Unity walks the live list, where such changes skip children.
		/// </summary>
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public Transform Find(string name) {
			Transform t = this;
			foreach (string part in name.Split('/')) {
				Transform next = null;
				foreach (Transform c in t.children) if (!c.destroyed && c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		// ---- local ----
		public Vector3 localPosition { get { return localPositionRaw; } set { localPositionRaw = value; } }
		internal Quaternion localRotation { get { return localRotationRaw; } set { localRotationRaw = value; } }
		public Vector3 localScale { get { return localScaleRaw; } set { localScaleRaw = value; } }

		// ---- world ----
		public Vector3 position {
			get { return parentRaw == null ? localPositionRaw : parentRaw.TransformPoint(localPositionRaw); }
			set { localPositionRaw = parentRaw == null ? value : parentRaw.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return parentRaw == null ? localRotationRaw : parentRaw.rotation * localRotationRaw; }
			set { localRotationRaw = parentRaw == null ? value : Quaternion.Inverse(parentRaw.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		Vector3 lossyScale {
			get { return parentRaw == null ? localScaleRaw : Vector3.Scale(parentRaw.lossyScale, localScaleRaw); }
		}


		Vector3 TransformPoint(Vector3 p) {
			Vector3 r = localPositionRaw + localRotationRaw * Vector3.Scale(localScaleRaw, p);
			return parentRaw == null ? r : parentRaw.TransformPoint(r);
		}
		Vector3 InverseTransformPoint(Vector3 p) {
			if (parentRaw != null) p = parentRaw.InverseTransformPoint(p);
			Vector3 q = Quaternion.Inverse(localRotationRaw) * (p - localPositionRaw);
			return new Vector3(Div(q.x, localScaleRaw.x), Div(q.y, localScaleRaw.y), Div(q.z, localScaleRaw.z));
		}

		// ---- moves ----
		public void Rotate(Vector3 eulerAngles) { localRotationRaw = localRotationRaw * Quaternion.Euler(eulerAngles); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
	}
}
