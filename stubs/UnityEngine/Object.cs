// stands in for the Unity engine: objects, components and transforms, as far as the game's scripts call them
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		//copies the object with its children and components; public fields that point into the original point into the copy
		public static Object Instantiate(Object original) {
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = Blank((GameObject)original, map);
			foreach (KeyValuePair<object, object> pair in map) {
				// Only public fields are copied here; Unity also copies private fields marked for
				// serialization.
				foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
					field.SetValue(pair.Value, Map(field.GetValue(pair.Key), map));
				}
			}
			copy.transform.parent = null;
			foreach (object o in map.Values) {
				if (o is Component) Engine.Call(o, "Awake");
			}
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Blank(GameObject original, Dictionary<object, object> map) {
			GameObject copy = new GameObject();
			map[original] = copy;
			foreach (Component c in original.components) map[c] = Activator.CreateInstance(c.GetType());
			foreach (Transform child in original.transform.children) Blank(child.gameObject, map);
			return copy;
		}

		static object Map(object value, Dictionary<object, object> map) {
			if (value is Object && map.ContainsKey(value)) return map[value];
			Array array = value as Array;
			if (array != null) {
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Map(array.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null) {
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Map(item, map));
				return copy;
			}
			return value;
		}

		/// <summary>
		/// Here destruction happens at once and only a GameObject may be passed; Unity waits until
		/// the end of the frame and also accepts a component.
		/// </summary>
		public static void Destroy(Object obj) {
			GameObject go = (GameObject)obj;
			go.destroyed = true;
			Engine.objects.Remove(go);
			foreach (Transform child in go.transform.children) Destroy(child.gameObject);
		}

		public static Object[] FindObjectsOfType(Type type) {
			return Engine.Find(type, false);
		}
	}

	public static class Resources {
		//inactive objects too
		public static Object[] FindObjectsOfTypeAll(Type type) {
			return Engine.Find(type, true);
		}
	}

	public class GameObject : Object {
		public Transform transform;
		public int layer;
		public bool activeSelf = true;
		public List<Component> components = new List<Component>();
		internal bool destroyed;

		internal GameObject() {
			Engine.objects.Add(this);
		}

		public GameObject(string name, params Type[] types) : this() {
			this.name = name;
			bool rect = Array.IndexOf(types, typeof(RectTransform)) >= 0;
			transform = (Transform)AddComponent(rect ? typeof(RectTransform) : typeof(Transform));
			foreach (Type type in types) {
				if (type != typeof(RectTransform)) AddComponent(type);
			}
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active {
			get { return activeInHierarchy; }
			set { activeSelf = value; }
		}

		/// <summary>
		/// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) {
				if (c is T) return (T)c;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		//a script's public lists are never null, as the engine's serializer makes them
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				if (field.GetValue(c) == null && typeof(IList).IsAssignableFrom(field.FieldType) && !field.FieldType.IsArray) {
					field.SetValue(c, Activator.CreateInstance(field.FieldType));
				}
			}
			components.Add(c);
			Engine.Call(c, "Awake");
			return c;
		}

		/// <summary>
		/// Only an exact name is matched here; Unity also accepts a path with slashes.
		/// </summary>
		public static GameObject Find(string name) {
			foreach (GameObject go in Engine.objects) {
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public Coroutine StartCoroutine(string methodName) {
			return Run((IEnumerator)Engine.Call(this, methodName), methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine) {
			return Run(routine, null);
		}

		public void StopCoroutine(string methodName) {
			foreach (Coroutine c in Engine.coroutines) {
				if (c.owner == this && c.name == methodName) c.done = true;
			}
		}

		//runs at once up to the first yield
		Coroutine Run(IEnumerator routine, string name) {
			Coroutine c = new Coroutine { routine = routine, name = name, owner = this };
			Engine.coroutines.Add(c);
			c.Resume();
			return c;
		}
	}

	public class Coroutine {
		internal IEnumerator routine;
		internal string name;
		internal MonoBehaviour owner;
		internal float resumeAt;
		internal int frame;
		internal bool done;

		internal void Resume() {
			frame = Engine.frame;
			if (!routine.MoveNext()) {
				done = true;
				return;
			}
			// Only WaitForSeconds delays here; any other yielded value, such as a Coroutine,
			// counts as no wait, while Unity waits for that coroutine to finish.
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	//positions follow the parent; rotation does not turn the children
	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;
		public List<Transform> children = new List<Transform>();

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void SetParent(Transform p, bool worldPositionStays = true) {
			Vector3 world = position;
			if (parent != null) parent.children.Remove(this);
			parent = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays) position = world;
		}

		/// <summary>
		/// Only direct children with the exact name match here; Unity also accepts a path.
		/// </summary>
		public Transform Find(string n) {
			return children.Find(c => c.gameObject.name == n);
		}

		public void SetSiblingIndex(int index) {
			parent.children.Remove(this);
			parent.children.Insert(index, this);
		}
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
	}
}
