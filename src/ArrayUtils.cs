/// <summary>
/// Array helpers.
/// </summary>
public static class ArrayUtils {

	/// <summary>
	/// True if any element of array Equals value. The value comes first, the array second.
	/// </summary>
	static public bool isInArray<T>( T value , T[] array ) {
		if (array == null) return false;
		foreach (T element in array) {
			if (object.Equals(element, value)) {
				return true;
			}
		}
		return false;
	}
}
