// stands in for the Unity engine: the UI, the camera, gizmos and the application; nothing is drawn
using System.Collections.Generic;

namespace UnityEngine {
	public class Camera {
		public static readonly Camera main = new Camera();

		//the screen is the world
		public Vector3 WorldToScreenPoint(Vector3 position) {
			return position;
		}
	}

	//keeps the cubes drawn in the last frame; lines are not kept
	public static class Gizmos {
		public static Color color;
		public static List<Vector3> cubes = new List<Vector3>();

		public static void DrawCube(Vector3 center, Vector3 size) {
			cubes.Add(center);
		}

		public static void DrawLine(Vector3 from, Vector3 to) {
		}
	}

	//scenes are not loaded here: the level asked for is kept
	public static class Application {
		public static string loadedLevelName = "", levelToLoad;

		public static void LoadLevel(string name) {
			levelToLoad = name;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text = "";
		public Color color;
	}

	public class Image : MonoBehaviour {
		public Color color;
	}
}

namespace UnityEngine.EventSystems {
	public class EventSystem : MonoBehaviour {
	}
}
