// stands in for the Unity engine: legacy networking on one machine, the server and its only peer
using System;

namespace UnityEngine {
	public class RPC : Attribute {
	}

	public enum RPCMode { Server, Others, All, AllBuffered }

	public struct NetworkPlayer {
	}

	public struct NetworkViewID {
	}

	public class NetworkView : Behaviour {
		public NetworkViewID viewID;

		//calls the method on every script of this object that has it; there are no other peers
		public void RPC(string name, RPCMode mode, params object[] args) {
			if (mode == RPCMode.Others) return;
			foreach (Component c in gameObject.components.ToArray()) {
				if (c is MonoBehaviour) Engine.Call(c, name, args);
			}
		}
	}

	public static class Network {
		public static bool isServer, isClient;
		public static NetworkPlayer player;

		public static void InitializeServer(int connections, int listenPort, bool useNat) {
			isServer = true;
		}

		public static bool HavePublicAddress() {
			return false;
		}

		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group) {
			return Object.Instantiate(prefab, position, rotation);
		}

		public static void Destroy(GameObject go) {
			Object.Destroy(go);
		}

		//buffered calls are not kept
		public static void RemoveRPCs(NetworkViewID viewID) {
		}

		public static void Disconnect() {
			isServer = false;
		}
	}

	public static class MasterServer {
		public static void UnregisterHost() {
		}
	}
}
