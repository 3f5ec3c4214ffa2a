/*
 * Base for aiming, with an empty Update for subclasses. The bullet count goes to every peer's
 * player icon through an RPC on Logic. ShootBullet spends a bullet and turns angle into a
 * direction: 90 gives (-1, 0), to the left.
 */
using UnityEngine;

public class PlayerAim : MonoBehaviour {

	public GameObject body, bulletPrefab;
	public Transform pointer;
	public int bullets;
	protected GameController gameController;
	protected PlayerAimSync sync;
	protected Vector2 pointerDirection;
	//0 is up, counterclockwise
	protected float angle;

	void Start() {
		gameController = GameObject.Find("Logic").GetComponent<GameController>();
		sync = GetComponent<PlayerAimSync>();
	}

	public virtual void Update() {
	}

	//bullets are shown on the player's icon
	public void SetBullets(int n) {
		bullets = n;
		GameObject.Find("Logic").GetComponent<NetworkView>().RPC("SetPlayerIconBullets", RPCMode.All, GetComponent<Player>().playerId, n);
	}

	public void ShootBullet() {
		SetBullets(bullets - 1);
		Vector3 direction = new Vector3(-Mathf.Sin(angle * Mathf.Deg2Rad), Mathf.Cos(angle * Mathf.Deg2Rad), 0);
		//one unit out, clear of the body
		GameObject bullet = Network.Instantiate(bulletPrefab, pointer.position + direction, pointer.rotation, 0) as GameObject;
		bullet.GetComponent<Bullet>().Init(GetComponent<Player>(), direction);
	}
}
