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
		public float xMin { get => m_XMin; set { float max = xMax; m_XMin = value; m_Width = max - m_XMin; } }
		public float yMin { get => m_YMin; set { float max = yMax; m_YMin = value; m_Height = max - m_YMin; } }
		public float xMax { get => m_XMin + m_Width; set => m_Width = value - m_XMin; }
		public float yMax { get => m_YMin + m_Height; set => m_Height = value - m_YMin; }

		public bool Contains(Vector3 p) => p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax;

		public static bool operator ==(Rect a, Rect b) => a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height;
		public static bool operator !=(Rect a, Rect b) => !(a == b);
		public override bool Equals(object o) => o is Rect r && x.Equals(r.x) && y.Equals(r.y) && width.Equals(r.width) && height.Equals(r.height);
		public override int GetHashCode() => x.GetHashCode() ^ (width.GetHashCode() << 2) ^ (y.GetHashCode() >> 2) ^ (height.GetHashCode() >> 1);
		public override string ToString() => "(x:" + ValueText.F(x, "F2") + ", y:" + ValueText.F(y, "F2") + ", width:" + ValueText.F(width, "F2") + ", height:" + ValueText.F(height, "F2") + ")";
	}

	[Serializable]
	public struct Bounds
	{
		Vector3 m_Center, m_Extents;

		public Bounds(Vector3 center, Vector3 size) { m_Center = center; m_Extents = size * 0.5f; }

		public Vector3 center { get => m_Center; set => m_Center = value; }
		public Vector3 size { get => m_Extents * 2f; set => m_Extents = value * 0.5f; }
		public Vector3 min { get => m_Center - m_Extents; set => SetMinMax(value, max); }
		public Vector3 max { get => m_Center + m_Extents; set => SetMinMax(min, value); }

		public void SetMinMax(Vector3 min, Vector3 max) { m_Extents = (max - min) * 0.5f; m_Center = min + m_Extents; }
		public void Encapsulate(Vector3 p) => SetMinMax(Vector3.Min(min, p), Vector3.Max(max, p));

		public override bool Equals(object o) => o is Bounds b && m_Center.Equals(b.m_Center) && m_Extents.Equals(b.m_Extents);
		public override int GetHashCode() => m_Center.GetHashCode() ^ (m_Extents.GetHashCode() << 2);
		public override string ToString() => "Center: " + m_Center + ", Extents: " + m_Extents;
	}

	/// <summary>4x4 matrix; mRC is row R, column C. Points are column vectors (M * p).</summary>
	[Serializable]
	public struct Matrix4x4
	{
		public float m00, m10, m20, m30, m01, m11, m21, m31, m02, m12, m22, m32, m03, m13, m23, m33;

		public float this[int row, int column] { get => this[row + column * 4]; set => this[row + column * 4] = value; }
		public float this[int index] {
			get {
				switch (index) {
					case 0: return m00; case 1: return m10; case 2: return m20; case 3: return m30;
					case 4: return m01; case 5: return m11; case 6: return m21; case 7: return m31;
					case 8: return m02; case 9: return m12; case 10: return m22; case 11: return m32;
					case 12: return m03; case 13: return m13; case 14: return m23; case 15: return m33;
					default: throw new IndexOutOfRangeException("Invalid matrix index!");
				}
			}
			set {
				switch (index) {
					case 0: m00 = value; break; case 1: m10 = value; break; case 2: m20 = value; break; case 3: m30 = value; break;
					case 4: m01 = value; break; case 5: m11 = value; break; case 6: m21 = value; break; case 7: m31 = value; break;
					case 8: m02 = value; break; case 9: m12 = value; break; case 10: m22 = value; break; case 11: m32 = value; break;
					case 12: m03 = value; break; case 13: m13 = value; break; case 14: m23 = value; break; case 15: m33 = value; break;
					default: throw new IndexOutOfRangeException("Invalid matrix index!");
				}
			}
		}

		public static Matrix4x4 identity => new Matrix4x4 { m00 = 1f, m11 = 1f, m22 = 1f, m33 = 1f };

		public Vector4 GetColumn(int i) => new Vector4(this[0, i], this[1, i], this[2, i], this[3, i]);

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) {
			Vector3 cx = q * new Vector3(s.x, 0f, 0f), cy = q * new Vector3(0f, s.y, 0f), cz = q * new Vector3(0f, 0f, s.z);
			return new Matrix4x4 {
				m00 = cx.x, m10 = cx.y, m20 = cx.z,
				m01 = cy.x, m11 = cy.y, m21 = cy.z,
				m02 = cz.x, m12 = cz.y, m22 = cz.z,
				m03 = pos.x, m13 = pos.y, m23 = pos.z, m33 = 1f
			};
		}
		public void SetTRS(Vector3 pos, Quaternion q, Vector3 s) { this = TRS(pos, q, s); }

		public override bool Equals(object o) {
			if (!(o is Matrix4x4 m)) return false;
			for (int i = 0; i < 16; i++) if (!this[i].Equals(m[i])) return false;
			return true;
		}
		public override int GetHashCode() => GetColumn(0).GetHashCode() ^ (GetColumn(1).GetHashCode() << 2) ^ (GetColumn(2).GetHashCode() >> 2) ^ (GetColumn(3).GetHashCode() >> 1);
		public override string ToString() {
			string s = "";
			for (int r = 0; r < 4; r++)
				s += ValueText.F(this[r, 0], "F5") + "\t" + ValueText.F(this[r, 1], "F5") + "\t" + ValueText.F(this[r, 2], "F5") + "\t" + ValueText.F(this[r, 3], "F5") + "\n";
			return s;
		}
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
		public int refreshRate { get; set; }
		public override string ToString() => width + " x " + height + " @ " + refreshRate + "Hz";
	}

	/// <summary>One finger on the screen; settable so that the host can feed Input.</summary>
	public struct Touch
	{
		public TouchPhase phase { get; set; }
	}
}
