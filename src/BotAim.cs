using UnityEngine;
using System.Collections;

public class BotAim : PlayerAim {
	
	private Bot bot;
	private bool aimed;
	private bool reload = true;
	public LayerMask maskLayers;

	public void	 Init(Bot b){
		bot = b;
		StartCoroutine ("Reload");
	}


	public override void Update(){
		if (gameController.gameEnd || gameController.roundEnd || bot == null) {
			return;
		}
		AimOnEnemy ();

		//shoot when not reload 
		if (bot.IsAlive () && bullets > 0 && !reload && aimed) {
			//if aimed shoot bullet
			ShootBullet ();
			// Reload sets reload to true before its first yield, so the next frame cannot fire
			// again.
			StartCoroutine("Reload");

		}

	}

	//aims on closest avaible player
	public void AimOnEnemy(){
		Vector3 pos;

		float dist = 10000;
		pos = new Vector3 ();

		//find closest enemy
		foreach (Player p in bot.enemies) {
			float d = Vector3.Distance(transform.position, p.transform.position);
			if(p.IsAlive() && dist > d ){
				dist = d;
				pos = Camera.main.WorldToScreenPoint(p.transform.position);
			}
		}
		//rotate gun to target
		Vector3 botPos = Camera.main.WorldToScreenPoint (body.transform.position);
		// With no living enemy, pos stays at the screen origin and dist at 10000.
		pointerDirection = new Vector2 (pos.x - botPos.x, pos.y - botPos.y);
		// Angle is measured from screen-up, counterclockwise: a target straight to the right gives
		// Atan2(-x, 0) = -90 degrees.
		angle = Mathf.Round(Mathf.Atan2 (-pointerDirection.x, pointerDirection.y) * Mathf.Rad2Deg);
		
		//send to sync pointer angle
		sync.SetAngle (angle);
		
		//pointer rotation
		pointer.rotation = Quaternion.Lerp (pointer.rotation, Quaternion.AngleAxis (angle, Vector3.forward), Time.deltaTime * 10f);

		//if bot on aim
		if (Physics2D.Raycast (transform.position, pointerDirection, dist, maskLayers).collider == null) {
			aimed = true;
		} else {
			aimed = false;
		}
	}

	public float GetClosestEnemyInDistance(){
		float dist = 10000;
		
		//find closest enemy
		foreach (Player p in bot.enemies) {
			float d = Vector3.Distance(transform.position, p.transform.position);
			if(p.IsAlive() && dist > d ){
				dist = d;
			}
		}

		return dist;

	}
	//draw weapon for few seconds
	public IEnumerator Respawn(){
		StopCoroutine ("Reload");
		reload = true;
		yield return new WaitForSeconds (Random.Range (3f, 5f));
		reload = false;

	}

	//coroutine handling shooting time
	IEnumerator Reload()
	{
		reload = true;
		//random time to reload
		float time = (float)System.Math.Round (Random.Range (0.5f, 5), 1) - 0.25f;
		yield return new WaitForSeconds (0.25f);
		while (time > 0) {
			//if enemy close or bot dead break the reload, so bot shooting
			if(GetClosestEnemyInDistance() < 0.2f || !bot.IsAlive()){
				break;
			}
			yield return new WaitForSeconds (0.1f);
			time -= 0.1f;
		}
		reload = false;
	}
}
