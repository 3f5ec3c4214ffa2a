/*
 * A player's HUD icon: the Image takes the player's colour, the team overload also colours the
 * score text, and the texts show bullets and score, the score number kept beside it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerIcon : MonoBehaviour {

	public int playerId, score;
	public Text scoreText, bulletsText;

	public void Create(int id, Color playerColor) {
		playerId = id;
		GetComponent<Image>().color = playerColor;
	}

	public void Create(int id, Color playerColor, Color teamColor) {
		Create(id, playerColor);
		scoreText.color = teamColor;
	}

	public void BulletChange(int bullets) {
		bulletsText.text = "" + bullets;
	}

	public void UpdatePlayerScore(string text, int s) {
		scoreText.text = text;
		score = s;
	}
}
