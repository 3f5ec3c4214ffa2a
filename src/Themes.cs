/*
 * Palette lookups: players by 0-based index into eight colours, teams by teamId 1 or 2.
 * GetTeamName(2) gives Blue, and other ids throw IndexOutOfRangeException.
 */
using UnityEngine;

public class Themes : MonoBehaviour {

	public Color[] playerColors = {
		new Color(0.9f, 0.2f, 0.2f), new Color(0.2f, 0.8f, 0.3f), new Color(1, 0.8f, 0.1f), new Color(0.7f, 0.3f, 0.9f),
		new Color(0.2f, 0.4f, 1), new Color(0.1f, 0.9f, 0.9f), new Color(1, 0.5f, 0.8f), new Color(0.6f, 0.4f, 0.2f)
	};
	public Color[] teamColors = { new Color(1, 0.3294118f, 0.172549f), new Color(0.1803922f, 0.6117647f, 1) };
	public string[] teamNames = { "Red", "Blue" };

	public Color GetPlayerColor(int i) {
		return playerColors[i];
	}

	public Color GetTeamColor(int teamId) {
		return teamColors[teamId - 1];
	}

	public string GetTeamName(int teamId) {
		return teamNames[teamId - 1];
	}
}
