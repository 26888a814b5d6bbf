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
	/// or empty text gives Vector3.zero; a missing z is 0.
	/// </summary>
	static public Vector3 Vector3FromString( string s ) {
		if (string.IsNullOrEmpty(s)) {
			return Vector3.zero;
		}
		string text = s.Trim();
		if (text.StartsWith("(")) {
			text = text.Substring(1);
		}
		if (text.EndsWith(")")) {
			text = text.Substring(0, text.Length - 1);
		}
		if (text.Trim().Length == 0) {
			return Vector3.zero;
		}
		string[] parts = text.Split(new string[] {", "}, System.StringSplitOptions.None);
		// Without the space after the separator, fall back to a plain comma.
		if (parts.Length < 2) {
			parts = text.Split(',');
		}
		Vector3 result = Vector3.zero;
		if (parts.Length > 0) result.x = parseFloat(parts[0]);
		if (parts.Length > 1) result.y = parseFloat(parts[1]);
		if (parts.Length > 2) result.z = parseFloat(parts[2]);
		return result;
	}

	static float parseFloat( string part ) {
		return float.Parse(part.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
	}
}
