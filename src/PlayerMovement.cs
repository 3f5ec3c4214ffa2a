/*
 * Base for movement: Init stores the player and controller id, Update is empty for subclasses, and
 * Walk sets walking.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {

	public float walkSpeed = 4;
	public bool walking;
	protected Vector2 movement;
	protected Player player;
	protected int controllerId;

	public void Init(Player p, int controllerId) {
		player = p;
		this.controllerId = controllerId;
	}

	//state of the walking animation
	protected void Walk() {
		walking = true;
	}

	public virtual void Update() {
	}
}
