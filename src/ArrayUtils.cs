/// <summary>
/// Array helpers.
/// </summary>
public static class ArrayUtils {

	/// <summary>
	/// True if any element of array Equals value. The value comes first, the array second.
	/// </summary>
	static public bool isInArray<T>( T value , T[] array ) {
		return System.Array.IndexOf(array, value) >= 0;
	}
}
