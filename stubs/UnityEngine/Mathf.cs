// Stand-in for the Unity engine (UnityEngine): Mathf float maths with Unity's rounding and clamping rules
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		internal const float Rad2Deg = 180f / PI;

		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Cos(float f) => (float)Math.Cos(f);
		public static float Atan(float f) => (float)Math.Atan(f);
		public static float Sqrt(float f) => (float)Math.Sqrt(f);

		public static float Abs(float f) => Math.Abs(f);
		internal static float Max(float a, float b) => a > b ? a : b;
		public static int Max(int a, int b) => a > b ? a : b;
		public static int Min(int a, int b) => a < b ? a : b;
		public static float Min(params float[] values) {
			if (values.Length == 0) return 0f;
			float m = values[0];
			for (int i = 1; i < values.Length; i++) if (values[i] < m) m = values[i];
			return m;
		}
		public static float Max(params float[] values) {
			if (values.Length == 0) return 0f;
			float m = values[0];
			for (int i = 1; i < values.Length; i++) if (values[i] > m) m = values[i];
			return m;
		}

		// Round and RoundToInt round halves to the even neighbour (Math.Round), as Unity does: 2.5 -> 2, 3.5 -> 4.
		public static float Round(float f) => (float)Math.Round(f);
		public static int RoundToInt(float f) => (int)Math.Round(f);
		public static float Floor(float f) => (float)Math.Floor(f);
		public static int FloorToInt(float f) => (int)Math.Floor(f);
		public static float Ceil(float f) => (float)Math.Ceiling(f);
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);

		internal static float Clamp(float value, float min, float max) => value < min ? min : (value > max ? max : value);
		public static float Clamp01(float value) => value < 0f ? 0f : (value > 1f ? 1f : value);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

		// Gradient noise on a unit lattice, roughly in [0, 1]; 0.5 on lattice points. Fixed table, so always the same field.
		static readonly int[] perm = MakePermutation();
		static int[] MakePermutation() {
			int[] p = new int[512];
			for (int i = 0; i < 256; i++) p[i] = i;
			uint s = 0x9E3779B9u;
			for (int i = 255; i > 0; i--) {
				s ^= s << 13; s ^= s >> 17; s ^= s << 5;
				int j = (int)(s % (uint)(i + 1));
				int t = p[i]; p[i] = p[j]; p[j] = t;
			}
			for (int i = 0; i < 256; i++) p[256 + i] = p[i];
			return p;
		}
		static float Fade(float t) => t * t * t * (t * (t * 6f - 15f) + 10f);
		static float Grad(int h, float x, float y) {
			switch (h & 7) {
				case 0: return x + y; case 1: return -x + y; case 2: return x - y; case 3: return -x - y;
				case 4: return x; case 5: return -x; case 6: return y; default: return -y;
			}
		}
		/// <summary>
		/// Values differ from Unity's noise at the same point. They are also clamped to [0, 1],
		/// where Unity's may stray slightly outside.
		/// </summary>
		public static float PerlinNoise(float x, float y) {
			float fx = Floor(x), fy = Floor(y);
			int xi = (int)((long)fx & 255), yi = (int)((long)fy & 255);
			x -= fx; y -= fy;
			float u = Fade(x), v = Fade(y);
			int aa = perm[perm[xi] + yi], ab = perm[perm[xi] + yi + 1], ba = perm[perm[xi + 1] + yi], bb = perm[perm[xi + 1] + yi + 1];
			float n0 = Grad(aa, x, y) + (Grad(ba, x - 1f, y) - Grad(aa, x, y)) * u;
			float n1 = Grad(ab, x, y - 1f) + (Grad(bb, x - 1f, y - 1f) - Grad(ab, x, y - 1f)) * u;
			float n = n0 + (n1 - n0) * v;
			return Clamp01(0.5f + n * 0.5f);
		}
	}
}
