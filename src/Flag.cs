/*
 * A carried flag follows its carrier each frame. Otherwise, living players inside radius are
 * checked: an enemy takes the flag; a team-mate returns it home if it was dropped; while it is on
 * base, a team-mate carrying the enemy flag scores a team point and sends that flag home.
 * basePosition is read in Start, so the flag must be placed before its first frame.
 */
using UnityEngine;

public class Flag : MonoBehaviour {

	public int teamId;
	public float radius = 0.5f;
	private Vector3 basePosition;
	private Player carrier;
	private bool dropped;

	void Start() {
		basePosition = transform.position;
	}

	void Update() {
		if (carrier != null) {
			transform.position = carrier.transform.position;
			return;
		}
		foreach (Collider2D hit in Physics2D.OverlapCircleAll(transform.position, radius)) {
			Player p = hit.GetComponent<Player>();
			if (p == null || !p.IsAlive()) {
				continue;
			}
			if (p.teamId != teamId) {
				//enemy takes the flag
				carrier = p;
				p.flag = this;
				dropped = false;
				return;
			} else if (dropped) {
				ReturnToBase();
			} else if (p.IsHoldingFlag()) {
				//capture on own base
				GameObject.Find("Logic").GetComponent<GameController>().ChangeScoreTeam(p.teamId, 1);
				p.flag.ReturnToBase();
			}
		}
	}

	public bool FlagOnBase() {
		return carrier == null && !dropped;
	}

	public bool IsFlagDropped() {
		return dropped;
	}

	//the carrier died, the flag lies where it fell
	public void Drop() {
		carrier.flag = null;
		carrier = null;
		dropped = true;
	}

	void ReturnToBase() {
		if (carrier != null) {
			carrier.flag = null;
		}
		carrier = null;
		dropped = false;
		transform.position = basePosition;
	}

	[RPC]
	void DestroyFlag() {
		Destroy(gameObject);
	}
}
