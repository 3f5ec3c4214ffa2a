/*
 * Keeps the latest maxMessages kill lines, dropping the oldest, and rewrites the Text with them
 * joined by newlines. Each colour channel is scaled by 255 and truncated into rich-text hex: 0.9
 * gives 229, shown as E5.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class KillMessages : MonoBehaviour {

	public int maxMessages = 5;
	private List<string> messages = new List<string>();

	//latest kills, names in the players' colours
	public void AddMessage(int killerId, Color killerColor, int victimId, Color victimColor) {
		messages.Add(Name(killerId, killerColor) + " killed " + Name(victimId, victimColor));
		if (messages.Count > maxMessages) {
			messages.RemoveAt(0);
		}
		GetComponent<Text>().text = string.Join("\n", messages);
	}

	string Name(int playerId, Color c) {
		return string.Format("<color=#{0:X2}{1:X2}{2:X2}>Player {3}</color>", (int)(c.r * 255), (int)(c.g * 255), (int)(c.b * 255), playerId);
	}
}
