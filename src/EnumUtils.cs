using System;

/// <summary>
/// Enum helpers.
/// </summary>
public static class EnumUtils {

	/// <summary>
	/// A uniform pick among the values of the enum T. The draw goes through RandomConfig, so a
	/// saved seed gives the same values again when a map is regenerated.
	/// </summary>
	static public T random<T>() where T : struct {
		Array values = Enum.GetValues(typeof(T));
		return (T)values.GetValue(RandomConfig.Range(0, values.Length));
	}
}
