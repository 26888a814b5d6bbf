using System.Collections.Generic;

/// <summary>
/// Extension methods on List. They are declared on List rather than IEnumerable, so files that
/// also use System.Linq pick these without ambiguity.
/// </summary>
public static class ListExtensions {

	/// <summary>
	/// Shuffles the list in place (Fisher-Yates). The draws go through RandomConfig, so a saved seed
	/// gives the same order again.
	/// </summary>
	static public void Shuffle<T>( this List<T> list ) {
		for (int i = list.Count - 1; i > 0; i--) {
			int j = RandomConfig.Range(0, i + 1);
			T tmp = list[i];
			list[i] = list[j];
			list[j] = tmp;
		}
	}

	/// <summary>
	/// Returns a new list without the duplicates, first occurrence kept; the list itself is left
	/// unchanged, so a call whose result is dropped removes nothing.
	/// </summary>
	static public List<T> Distinct<T>( this List<T> list ) {
		List<T> result = new List<T>();
		foreach (T element in list) {
			if (!result.Contains(element)) {
				result.Add(element);
			}
		}
		return result;
	}

	/// <summary>
	/// Removes the null entries in place.
	/// </summary>
	static public void RemoveNull<T>( this List<T> list ) where T : class {
		list.RemoveAll(element => element == null);
	}
}
