// stands in for the Unity engine: the scene and the frame loop that a host steps
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static int frame;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		//one frame at a fixed time step
		public static void Step() {
			frame++;
			Time.time = frame * Time.deltaTime;
			foreach (Rigidbody2D body in Find(typeof(Rigidbody2D), false)) {
				// Bodies move straight by velocity each step with no collisions, unlike Unity's
				// physics, which stops them at colliders.
				body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
			}
			MonoBehaviour[] scripts = (MonoBehaviour[])Find(typeof(MonoBehaviour), false);
			foreach (MonoBehaviour script in scripts) {
				if (!script.enabled || !script.gameObject.activeInHierarchy) continue;
				if (!script.started) {
					script.started = true;
					Call(script, "Start");
				}
				Call(script, "Update");
			}
			foreach (Coroutine c in coroutines.ToArray()) {
				if (c.done || !c.owner.gameObject.activeInHierarchy) {
					coroutines.Remove(c);
				} else if (c.frame < frame && Time.time >= c.resumeAt) {
					c.Resume();
				}
			}
			//the editor draws gizmos every frame
			Gizmos.cubes.Clear();
			foreach (MonoBehaviour script in scripts) {
				if (script.enabled && script.gameObject.activeInHierarchy) Call(script, "OnDrawGizmos");
			}
		}

		//empties the scene for the next one
		public static void Clear() {
			objects.Clear();
			coroutines.Clear();
			frame = 0;
			Time.time = 0;
			Network.isServer = false;
			Application.levelToLoad = null;
		}

		//calls a script's method by name, as the engine sends messages and RPCs
		internal static object Call(object target, string name, params object[] args) {
			string key = target.GetType().FullName + "." + name;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method)) {
				for (Type t = target.GetType(); method == null && t != null; t = t.BaseType) {
					method = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				}
				methods[key] = method;
			}
			return method == null ? null : method.Invoke(target, args);
		}

		internal static Object[] Find(Type type, bool inactive) {
			List<Object> found = new List<Object>();
			foreach (GameObject go in objects) {
				if (!inactive && !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components) {
					if (type.IsInstanceOfType(c)) found.Add(c);
				}
			}
			Object[] result = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(result);
			return result;
		}
	}
}
