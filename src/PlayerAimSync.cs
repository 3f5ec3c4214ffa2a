using UnityEngine;

//turns the pointer of this player's copies on the other peers
public class PlayerAimSync : MonoBehaviour {

	public void SetAngle(float angle) {
		GetComponent<NetworkView>().RPC("SyncAngle", RPCMode.Others, angle);
	}

	[RPC]
	void SyncAngle(float angle) {
		GetComponent<PlayerAim>().pointer.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
	}
}
