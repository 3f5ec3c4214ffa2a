/*
 * An array-backed binary min-heap. Swap keeps a dictionary from each item to its slot in step, so
 * Contains and UpdateItem need no search. The array size is fixed by maxSize, Count is the
 * dictionary's size, and UpdateItem only moves an item upward.
 */
using System.Collections.Generic;

//binary heap, the smallest item first
public class Heap<T> where T : System.IComparable<T> {

	private T[] items;
	private Dictionary<T, int> index = new Dictionary<T, int>();

	public Heap(int maxSize) {
		items = new T[maxSize];
	}

	public int Count {
		get { return index.Count; }
	}

	public void Add(T item) {
		items[Count] = item;
		// Count grows as soon as the key is stored, so Count - 1 on the next line is the new
		// item's slot.
		index[item] = Count;
		SortUp(Count - 1);
	}

	public T RemoveFirst() {
		T first = items[0];
		T last = items[Count - 1];
		// Removing first shrinks Count, so when the heap held one item the refill below is
		// skipped.
		index.Remove(first);
		if (Count > 0) {
			items[0] = last;
			index[last] = 0;
			SortDown(0);
		}
		return first;
	}

	//the item's cost has gone down
	public void UpdateItem(T item) {
		SortUp(index[item]);
	}

	public bool Contains(T item) {
		return index.ContainsKey(item);
	}

	void SortUp(int i) {
		while (i > 0 && items[i].CompareTo(items[(i - 1) / 2]) < 0) {
			Swap(i, (i - 1) / 2);
			i = (i - 1) / 2;
		}
	}

	void SortDown(int i) {
		while (true) {
			int smallest = i;
			for (int child = 2 * i + 1; child <= 2 * i + 2 && child < Count; child++) {
				if (items[child].CompareTo(items[smallest]) < 0) smallest = child;
			}
			if (smallest == i) return;
			Swap(i, smallest);
			i = smallest;
		}
	}

	void Swap(int a, int b) {
		T item = items[a];
		items[a] = items[b];
		items[b] = item;
		index[items[a]] = a;
		index[items[b]] = b;
	}
}
