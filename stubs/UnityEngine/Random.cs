// Stand-in for the Unity engine (UnityEngine): Random, a seedable xorshift128 generator
using System;

namespace UnityEngine
{
	/// <summary>
	/// Same seed, same sequence. Starts from a time-based seed, as Unity does; setting seed restarts the sequence
	/// and seed then reads back the value set.
	/// </summary>
	public static class Random
	{
		static int s_Seed;
		static uint s_X, s_Y, s_Z, s_W;

		static Random() { seed = Environment.TickCount; }

		public static int seed {
			get { return s_Seed; }
			set {
				s_Seed = value;
				s_X = (uint)value;
				s_Y = s_X * 1812433253u + 1u;
				s_Z = s_Y * 1812433253u + 1u;
				s_W = s_Z * 1812433253u + 1u;
			}
		}

		static uint Next() {
			uint t = s_X ^ (s_X << 11);
			s_X = s_Y; s_Y = s_Z; s_Z = s_W;
			s_W = s_W ^ (s_W >> 19) ^ t ^ (t >> 8);
			return s_W;
		}

		/// <summary>In [0, 1], both ends included.</summary>
		public static float value => (Next() & 0x7FFFFFu) / 8388607f;

		/// <summary>In [min, max], both ends included.</summary>
		public static float Range(float min, float max) => min + (max - min) * value;

		/// <summary>In [min, max): max excluded; min when they are equal; (max, min] when max is below min.</summary>
		public static int Range(int min, int max) {
			if (min < max) return (int)(min + (long)(Next() % (uint)((long)max - min)));
			if (min > max) return (int)(min - (long)(Next() % (uint)((long)min - max)));
			return min;
		}

		public static Vector3 insideUnitSphere {
			get {
				while (true) {
					Vector3 p = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (p.sqrMagnitude <= 1f) return p;
				}
			}
		}
	}
}
