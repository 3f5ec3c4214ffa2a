using UnityEngine;
using System.Collections;

public class BotMovement : PlayerMovement {

	private Bot bot;
	private Vector3 target;
	private Vector3[] path;
	private int targetIndex = 0;
	private Grid grid;
	private GameController gameController;
	public bool returnOwnFlag = false;
	private Flag ownFlag;
	private Flag enemyFlag;
	private System.Random rand;

	public void Init(Bot b){
		bot = b;
		//find flags  for "Capture the flag" mode
		Flag[] flags = FindObjectsOfType (typeof(Flag)) as Flag[];
		rand = new System.Random ();
		// Without flags, ownFlag stays null and WhereToGo falls back to random points; any flag of
		// another team becomes enemyFlag.
		if (flags.Length > 0) {
			foreach (Flag f in flags) {
				if (f.teamId == bot.teamId) {
					ownFlag = f;	
				} else {
					enemyFlag = f;
				}
			}	
		}

		grid = GameObject.Find ("Grid").GetComponent<Grid> ();
		gameController = GameObject.Find ("Logic").GetComponent<GameController> ();

		//gets the target
		WhereToGo (false);
	}

	void Start () {
	
	}

	public override void Update(){

	}

	//Point for bot to move(random)
	public void WhereToGo(bool isMoving){
		//if game is end, stop the bot
		if (gameController.gameEnd) {
			// At game end velocity is only zeroed; no new target is requested.
			GetComponent<Rigidbody2D> ().velocity = Vector3.zero;
		}else{
			
			if(ownFlag != null){
				
				//if own flag on base and bot need return it
				if(ownFlag.FlagOnBase() && returnOwnFlag){
					returnOwnFlag = false;
					
					GoToPoint ();
					
				}else if(!ownFlag.FlagOnBase() && !returnOwnFlag){
					
					//if own flag is not on the base return it
					MoveTo(ownFlag.transform.position);
					returnOwnFlag = true;
					
				}else if(returnOwnFlag && ownFlag.transform.position != target){
					//if bot need to move and own flag is dropped in other location, get new route and return it
					MoveTo(ownFlag.transform.position);
					
				}else if(bot.IsHoldingFlag()){
					
					//if enemy flag is on bot, move to own flag
					MoveTo (ownFlag.transform.position);
				} else {
					//if enemy flag is on base or dropped try to pick up
					if(enemyFlag.FlagOnBase() || enemyFlag.IsFlagDropped()){
						// An enemy flag within 2 units is chased even mid-route, and this ends the
						// decision early.
						float dist = Mathf.Abs(Vector3.Distance(transform.position, enemyFlag.transform.position));
						if(dist < 2){
							MoveTo(enemyFlag.transform.position);
							return;
						}
						
						
					}
					if(!isMoving){
						
						//if returning own flag move to own flag
						if(returnOwnFlag){
							MoveTo (ownFlag.transform.position);
						}else{
							//random 50% chance go for enemy flag or go to random point
							int chance = rand.Next(100);
							if(chance < 50 && enemyFlag.FlagOnBase()){
								MoveTo(enemyFlag.transform.position);
							}else{
								GoToPoint ();
							}
						}
					}
				}
			}else{
				if(!isMoving){
					GoToPoint();
				}
				
			}
		}
	}

	//bot respawned
	public void Respawned(){
		StopMove ();
		WhereToGo (false);
	}

	//move bot to pos
	protected void InputMovement(Vector3 pos)
	{
		Vector3 dir = new Vector3 (pos.x - transform.position.x,pos.y - transform.position.y, 0);
		dir.Normalize ();
		movement = dir * walkSpeed;
		GetComponent<Rigidbody2D> ().velocity = movement;
		
		//is moving get animation
		if (GetComponent<Rigidbody2D> ().velocity.x != 0 || GetComponent<Rigidbody2D> ().velocity.y != 0) {
			
			Walk ();
		}
		
	}

	//request own path
	private void MoveTo(Vector3 pos){
		// The path arrives later through OnPathFound, which restarts FollowPath.
		targetIndex = 0;
		target = new Vector3 (pos.x, pos.y, 0);
		PathRequestManager.RequestPath(transform.position, target, OnPathFound);
		
	}
	
	//no aktive target bot need stop coroutine FollowPath
	public void StopMove(){
		StopCoroutine ("FollowPath");
		targetIndex = 0;
		path = null;
		// Also clears returnOwnFlag, so after death or respawn the flag state is worked out
		// afresh.
		returnOwnFlag = false;
	}
	
	//set new target for bot
	private void GoToPoint(){
		float posX, posY;
		// Coordinates are drawn in hundredths: a 20-unit wide grid gives rand.Next(-1000, 1000),
		// so x runs from -10.00 to 9.99.
		posX = rand.Next ((int)(-grid.gridWorldSize.x / 2 * 100), (int)(grid.gridWorldSize.x / 2 * 100));
		posY = rand.Next ((int)(-grid.gridWorldSize.y / 2 * 100), (int)(grid.gridWorldSize.y / 2 * 100));
		
		Vector3 pos = new Vector3 (posX / 100, posY / 100, 0);
		//if distance a little bit long move to target else get new target
		if (Vector3.Distance (transform.position, pos) > 4) {
			MoveTo (pos);
		} else {
			GoToPoint ();
		}
	}

	//request path from pathfinding
	public void OnPathFound(Vector3[] newPath, bool pathSuccessful) {
		if (pathSuccessful) {
			path = newPath;
			StopCoroutine ("FollowPath");
			StartCoroutine ("FollowPath");
		} else {
			WhereToGo(false);
			
		}
	}

	//select next waypoint
	IEnumerator FollowPath() {
		if (path.Length <= 0) { 
			WhereToGo(false);
			StopCoroutine ("FollowPath");
			yield return null;
		}
		Vector3 currentWaypoint = path[0];
		
		while (true) {
			if (transform.position == currentWaypoint) {
				targetIndex ++;
				if (targetIndex >= path.Length) {
					//if own flag comeback during bot moving
					if(returnOwnFlag && ownFlag.transform.position != target){
						WhereToGo(false);
					}
					WhereToGo(false);
					yield break;
				}
				currentWaypoint = path[targetIndex];
			}
			
			float distance = Mathf.Abs(Vector3.Distance(transform.position, currentWaypoint));
			//move bot to waypoint
			if(bot.IsAlive()){
				// Within 0.1 units the bot is stepped exactly onto the waypoint, which lets the
				// exact equality check above succeed.
				if(distance < 0.1f){
					GetComponent<Rigidbody2D> ().velocity = Vector3.zero;
					transform.position = Vector3.MoveTowards(transform.position,currentWaypoint,walkSpeed * Time.deltaTime);
				}else{
					InputMovement (currentWaypoint);
				}	
			}else{
				break;
			}

			yield return null;
			
		}
	}
	//draw debugging drawing of path way way
	public void OnDrawGizmos() {
		if (path != null) {
			for (int i = targetIndex; i < path.Length; i ++) {
				Gizmos.color = Color.black;
				Gizmos.DrawCube(path[i], Vector3.one * (grid.nodeRadius+.1f));
				
				if (i == targetIndex) {
					Gizmos.DrawLine(transform.position, path[i]);
				}
				else {
					Gizmos.DrawLine(path[i-1],path[i]);
				}
			}
		}
	}
}
