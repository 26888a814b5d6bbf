// Stand-in for the Unity engine (UnityEngine): Quaternion rotations (Unity's Z, then X, then Y Euler order)
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Quaternion
	{
		internal float x, y, z, w;

		internal Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		internal Vector3 eulerAngles {
			get {
				// Rotation matrix terms needed for R = Ry * Rx * Rz.
				float r12 = 2f * (y * z - w * x);
				float sx = Mathf.Clamp(-r12, -1f, 1f);
				float ex, ey, ez;
				ex = (float)Math.Asin(sx);
				if (Math.Abs(sx) < 0.9999f) {
					ey = (float)Math.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y));
					ez = (float)Math.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z));
				} else {
					ey = (float)Math.Atan2(-2f * (x * z - w * y), 1f - 2f * (y * y + z * z));
					ez = 0f;
				}
				return new Vector3(Wrap(ex * Mathf.Rad2Deg), Wrap(ey * Mathf.Rad2Deg), Wrap(ez * Mathf.Rad2Deg));
			}
			set { this = Euler(value); }
		}

		static float Wrap(float a) {
			a %= 360f;
			if (a < 0f) a += 360f;
			return a >= 360f ? 0f : a + 0f; // + 0f turns -0 into 0
		}

		static Quaternion Euler(float x, float y, float z) =>
			AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		internal static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

		static Quaternion AngleAxis(float angle, Vector3 axis) {
			axis = axis.normalized;
			if (axis == Vector3.zero) return identity;
			double h = angle * Mathf.Deg2Rad * 0.5;
			float s = (float)Math.Sin(h);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
		}

		internal static Quaternion Inverse(Quaternion q) {
			float n = Dot(q, q);
			if (n <= 0f) return q;
			return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
		}

		static float Dot(Quaternion a, Quaternion b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2f * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}
	}
}
