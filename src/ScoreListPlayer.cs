/*
 * Writes one score-list row into the Text in the player's colour, printing place exactly as passed
 * in.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreListPlayer : MonoBehaviour {

	//one row: place, score, kills, deaths, suicides
	public void Init(Color playerColor, int place, int score, int kills, int deaths, int suicides) {
		Text row = GetComponent<Text>();
		row.text = place + ".  score " + score + "  kills " + kills + "  deaths " + deaths + "  suicides " + suicides;
		row.color = playerColor;
	}
}
