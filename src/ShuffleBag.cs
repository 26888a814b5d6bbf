using System;
using System.Collections.Generic;

/// <summary>
/// Draws without replacement: every added item comes out once per cycle, in random order, and a
/// new cycle over all the items starts when the bag is used up. The items and the cursor are plain
/// fields, so a bag saved with the player resumes its cycle where it was.
/// </summary>
[Serializable]
public class ShuffleBag<T> {

	public List<T> items = new List<T>();
	/// <summary>
	/// Number of items still to draw in the current cycle; they sit at the front of items.
	/// </summary>
	public int cursor = 0;

	/// <summary>
	/// A new item joins the current cycle as one more item still to draw.
	/// </summary>
	public void Add( T item ) {
		items.Add(item);
		items[items.Count - 1] = items[cursor];
		items[cursor] = item;
		cursor++;
	}

	/// <summary>
	/// Picks one of the items left in this cycle through RandomConfig and moves it behind the
	/// cursor. An empty bag gives default(T).
	/// </summary>
	public T Next() {
		if (items.Count == 0) {
			return default(T);
		}
		if (cursor <= 0) {
			cursor = items.Count;
		}
		int index = RandomConfig.Range(0, cursor);
		T item = items[index];
		cursor--;
		items[index] = items[cursor];
		items[cursor] = item;
		return item;
	}
}
