/// <summary>
/// Text helpers for the localized templates ({0}, {0:00} ...).
/// </summary>
public static class StringUtils {

	/// <summary>
	/// Same as string.Format: a malformed template or too few values throws a FormatException,
	/// which SkillLibrary.parseText relies on to keep the raw text.
	/// </summary>
	static public string Format( string format , params object[] args ) {
		return string.Format(format, args);
	}
}
