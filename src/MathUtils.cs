using UnityEngine;
using System.Globalization;

/// <summary>
/// Number and vector helpers.
/// </summary>
public static class MathUtils {

	/// <summary>
	/// Smallest power of two that is at least n: 20 gives 32, 32 gives 32, 40 gives 64. n of 1 or
	/// less gives 1.
	/// </summary>
	static public int getNextPowerOf2( int n ) {
		int result = 1;
		while (result < n) {
			result <<= 1;
		}
		return result;
	}

	/// <summary>
	/// Reads back the text of Vector3.ToString(), e.g. "(12.0, 5.0, 0.0)". The parts are split on
	/// ", ", so a culture that writes a decimal comma ("(12,0, 5,0, 0,0)") reads back as well. Null
	/// or empty text gives Vector3.zero.
	/// </summary>
	static public Vector3 Vector3FromString( string s ) {
		if (string.IsNullOrEmpty(s)) {
			return Vector3.zero;
		}
		string[] parts = s.Trim().TrimStart('(').TrimEnd(')').Split(new string[] {", "}, System.StringSplitOptions.None);
		return new Vector3(parseFloat(parts[0]), parseFloat(parts[1]), parseFloat(parts[2]));
	}

	static float parseFloat( string part ) {
		return float.Parse(part.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
	}
}
