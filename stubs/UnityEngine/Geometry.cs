// Stand-in for the Unity engine (UnityEngine): Rect, Bounds, Matrix4x4, RaycastHit, Resolution, Touch value types
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Rect
	{
		float m_XMin, m_YMin, m_Width, m_Height;

		public Rect(float x, float y, float width, float height) { m_XMin = x; m_YMin = y; m_Width = width; m_Height = height; }

		public float x { get => m_XMin; set => m_XMin = value; }
		public float y { get => m_YMin; set => m_YMin = value; }
		public float width { get => m_Width; set => m_Width = value; }
		public float height { get => m_Height; set => m_Height = value; }
		// Setting one edge keeps the opposite edge where it was, as Unity does.
		public float xMax { get => m_XMin + m_Width; set => m_Width = value - m_XMin; }
		public float yMax { get => m_YMin + m_Height; set => m_Height = value - m_YMin; }

		public bool Contains(Vector3 p) => p.x >= x && p.x < xMax && p.y >= y && p.y < yMax;

		public static bool operator ==(Rect a, Rect b) => a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height;
		public static bool operator !=(Rect a, Rect b) => !(a == b);
		public override bool Equals(object o) => o is Rect r && x.Equals(r.x) && y.Equals(r.y) && width.Equals(r.width) && height.Equals(r.height);
		public override int GetHashCode() => x.GetHashCode() ^ (width.GetHashCode() << 2) ^ (y.GetHashCode() >> 2) ^ (height.GetHashCode() >> 1);
	}

	[Serializable]
	public struct Bounds
	{
		Vector3 m_Center, m_Extents;

		internal Bounds(Vector3 center, Vector3 size) { m_Center = center; m_Extents = size * 0.5f; }

		public Vector3 center { get => m_Center; set => m_Center = value; }
		public Vector3 size { get => m_Extents * 2f; set => m_Extents = value * 0.5f; }
		Vector3 min => m_Center - m_Extents;
		Vector3 max => m_Center + m_Extents;

		void SetMinMax(Vector3 min, Vector3 max) { m_Extents = (max - min) * 0.5f; m_Center = min + m_Extents; }
		internal void Encapsulate(Vector3 p) => SetMinMax(Vector3.Min(min, p), Vector3.Max(max, p));
	}

	/// <summary>4x4 matrix; mRC is row R, column C. Points are column vectors (M * p).</summary>
	[Serializable]
	public struct Matrix4x4
	{
		float m00, m10, m20, m30, m01, m11, m21, m31, m02, m12, m22, m32, m03, m13, m23, m33;

		internal static Matrix4x4 identity => new Matrix4x4 { m00 = 1f, m11 = 1f, m22 = 1f, m33 = 1f };

		static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) {
			Vector3 cx = q * new Vector3(s.x, 0f, 0f), cy = q * new Vector3(0f, s.y, 0f), cz = q * new Vector3(0f, 0f, s.z);
			return new Matrix4x4 {
				m00 = cx.x, m10 = cx.y, m20 = cx.z,
				m01 = cy.x, m11 = cy.y, m21 = cy.z,
				m02 = cz.x, m12 = cz.y, m22 = cz.z,
				m03 = pos.x, m13 = pos.y, m23 = pos.z, m33 = 1f
			};
		}
		public void SetTRS(Vector3 pos, Quaternion q, Vector3 s) { this = TRS(pos, q, s); }
	}

	/// <summary>What a ray hit; there is no physics here, so a hit is only what the host fills in.</summary>
	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	/// <summary>One finger on the screen; settable so that the host can feed Input.</summary>
	public struct Touch
	{
		public TouchPhase phase { get; set; }
	}
}
