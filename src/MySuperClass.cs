/*
 * Find returns the first object of the type with the exact name, inactive ones included, or null.
 * Shuffle reorders the list in place as a Fisher–Yates shuffle.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MySuper {
	public class MySuperClass {

		//inactive objects too
		public static Object Find(string name, System.Type type) {
			foreach (Object o in Resources.FindObjectsOfTypeAll(type)) {
				if (o.name == name) {
					return o;
				}
			}
			return null;
		}

		public static void Shuffle<T>(List<T> list) {
			for (int i = list.Count - 1; i > 0; i--) {
				int j = Random.Range(0, i + 1);
				T item = list[i];
				list[i] = list[j];
				list[j] = item;
			}
		}
	}
}
