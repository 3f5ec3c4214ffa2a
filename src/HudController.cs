/*
 * Builds and updates the in-game HUD on each peer, largely in response to RPCs from
 * GameController. Setup creates the team score labels (team modes only), the timer label (which
 * SetRound also reuses to show the round) and the kill message panel. One icon per player is kept
 * in playerIcons and re-sorted by score whenever an icon is added or a score changes. At the end
 * of a match the scorelist is instantiated first, then filled with rows and given its heading, and
 * the menu buttons appear after a delay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;

public class HudController : MonoBehaviour {
    private GameController gameController;
    private PlayerController playerController;

    public EventSystem eventsystem;
    /// <summary>
    /// One prefab per team; its index plus one is the team id used for colours and for
    /// UpdateTeamScore.
    /// </summary>
    public GameObject[] scoreTeam_prefab = new GameObject[2];

    public GameObject hud;
    public GameObject timer_prefab, scorelist_prefab, scorelistplayer_prefab, playerIcon_prefab, messages_prefab;

    private Text[] scoreTeamsText;
    private Text timerText;
    private KillMessages killMessages;
    private GameObject scorelist;

    private List<PlayerIcon> playerIcons = new List<PlayerIcon>();

    /// <summary>
    /// Called on one peer, it broadcasts one CreatePlayerIcon RPC per player, so every peer builds
    /// the same icons.
    /// </summary>
    public void CreatePlayerIcons(List<PlayerInfo> playerInfo) {
        foreach (PlayerInfo info in playerInfo) {
            GetComponent<NetworkView>().RPC("CreatePlayerIcon", RPCMode.All, info.playerColor, info.playerId, info.teamId);
        }

    }

    [RPC]
    void CreatePlayerIcon(int playerColor, int playerId, int teamId) {
        GameObject newPlayerIcon = Instantiate(playerIcon_prefab) as GameObject;

        PlayerIcon playerIcon = newPlayerIcon.GetComponent<PlayerIcon>();
        Themes theme = GameObject.Find("Theme").GetComponent<Themes>();

        playerIcons.Add(playerIcon);
        playerIcon.GetComponent<RectTransform>().SetParent(hud.transform, false);
        // This per-id position is only provisional; the OrderPlayerIcons call at the end
        // recomputes every icon's position from its score rank.
        playerIcon.GetComponent<RectTransform>().anchoredPosition = new Vector2(80, (-30) - (70 * (playerId - 1)));

        // teamId 0 means no team, so the team-colour image is hidden. Teams 1 and 2 tint it and
        // also pass the team colour to the icon.
        if (teamId == 0) {
            newPlayerIcon.transform.Find("TeamColor").gameObject.GetComponent<Image>().enabled = false;
            playerIcon.Create(playerId, theme.GetPlayerColor(playerColor));
        } else if (teamId == 1) {
            newPlayerIcon.transform.Find("TeamColor").gameObject.GetComponent<Image>().color = theme.GetTeamColor(teamId);
            playerIcon.Create(playerId, theme.GetPlayerColor(playerColor), theme.GetTeamColor(teamId));
        } else if (teamId == 2) {
            newPlayerIcon.transform.Find("TeamColor").gameObject.GetComponent<Image>().color = theme.GetTeamColor(teamId);
            playerIcon.Create(playerId, theme.GetPlayerColor(playerColor), theme.GetTeamColor(teamId));
        }
        OrderPlayerIcons();
    }

    [RPC]
    public void Setup(string gameMode) {
        // The controllers are looked up on the "Logic" object only once, on the first call.
        if (this.gameController == null) {
            gameController = GameObject.Find("Logic").GetComponent<GameController>();
            playerController = GameObject.Find("Logic").GetComponent<PlayerController>();
        }

        // The array is always sized, but its entries are filled only in team modes, so
        // UpdateTeamScore can find a label only in those modes.
        scoreTeamsText = new Text[scoreTeam_prefab.Length];

        if (gameMode == "Team Deathmatch" || gameMode == "Capture the flag") {
            for (int i = 0; i < scoreTeam_prefab.Length; ++i) {
                GameObject scoreTeam = Instantiate(scoreTeam_prefab[i]) as GameObject;
                scoreTeam.transform.Find("Image").GetComponent<Image>().color = GameObject.Find("Theme").GetComponent<Themes>().GetTeamColor(i + 1);
                scoreTeamsText[i] = scoreTeam.GetComponent<Text>();
                scoreTeam.GetComponent<RectTransform>().SetParent(hud.transform, false);
            }
        }

        GameObject timer = Instantiate(timer_prefab) as GameObject;
        timerText = timer.GetComponent<Text>();
        timer.GetComponent<RectTransform>().SetParent(GameObject.Find("Hud").transform, false);

        GameObject messages = Instantiate(messages_prefab) as GameObject;
        messages.name = "Messages";
        killMessages = messages.GetComponent<KillMessages>();
        messages.GetComponent<RectTransform>().SetParent(GameObject.Find("Hud").transform, false);
    }

    [RPC]
    public void HideTimer() {
        timerText.enabled = false;
    }

    [RPC]
    public void HideScoreBoard() {
        foreach (PlayerIcon playerIcon in playerIcons) {
            playerIcon.gameObject.active = false;
        }
    }

    [RPC]
    public void SetTimer(int sec) {
        // Pads the seconds to two digits: 125 gives "2:05" and 130 gives "2:10".
        if (sec % 60 < 10) {
            timerText.text = (sec / 60) + ":0" + sec % 60;
        } else {
            timerText.text = (sec / 60) + ":" + sec % 60;
        }
    }

    [RPC]
    private void SetPlayerIconBullets(int playerId, int value) {
        foreach (PlayerIcon playerIcon in playerIcons) {
            if (playerIcon.playerId == playerId) {
                playerIcon.BulletChange(value);
                break;
            }
        }
    }

    [RPC]
    public void SetRound(int round) {
        timerText.text = "ROUND " + round;
    }

    [RPC]
    public void UpdateTeamScore(int teamId, int points) {
        // Pads a single digit with a leading zero: 7 gives "07", 12 gives "12" and -3 gives "-3".
        if (points >= 0 && points < 10) {
            scoreTeamsText[teamId - 1].text = "0" + points;
        } else {
            scoreTeamsText[teamId - 1].text = "" + points;
        }
    }

    [RPC]
    public void UpdatePlayerScore(int playerId) {
        //alleen scores word hier geupdate.
        GetComponent<NetworkView>().RPC("UpdatePlayerScores", RPCMode.All, playerId, playerController.GetPlayerScoreText(playerId), playerController.GetPlayerScore(playerId));
    }

    [RPC]
    void UpdatePlayerScores(int playerId, string str, int s) {
        // An empty text or a score of -1 is treated as no data, and the icons are left unchanged.
        if (str == string.Empty || s == -1)
            return;

        foreach (PlayerIcon playerIcon in playerIcons) {
            if (playerIcon.playerId == playerId) {
                playerIcon.UpdatePlayerScore(str, s);
                break;
            }
        }
        OrderPlayerIcons();
    }

    [RPC]
    void CreateKillMessage(int pid1, int pc1, int pid2, int pc2) {
        Themes theme = GameObject.Find("Theme").GetComponent<Themes>();
        killMessages.AddMessage(pid1, theme.GetPlayerColor(pc1), pid2, theme.GetPlayerColor(pc2));
    }

    public void OrderPlayerIcons() {
        // Sorts by score in descending order, because the comparison is reversed (j against i).
        playerIcons.Sort(delegate(PlayerIcon i, PlayerIcon j) { return j.score.CompareTo(i.score); });
        for (int i = 0; i < playerIcons.Count; ++i) {
            // The list is shifted up by 40 for each icon. With 4 icons, the y positions are 130,
            // 60, -10 and -80 from the highest score down.
            playerIcons[i].gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(80, (-30) - (70 * i) + (playerIcons.Count * 40));
        }
    }

    [RPC]
    void SetHeadScorelist(bool team, int id) {
        // Only team modes change the heading. id 1 or 2 names the winning team, and any other
        // value, such as 0, is shown as a tie.
        if (team) {
            if (id == 1) {
                scorelist.transform.Find("HEAD").GetComponent<Text>().text = GameObject.Find("Theme").GetComponent<Themes>().GetTeamName(1) + " team wins!";
            } else if (id == 2) {
                scorelist.transform.Find("HEAD").GetComponent<Text>().text = GameObject.Find("Theme").GetComponent<Themes>().GetTeamName(2) + " team wins!";
            } else {
                scorelist.transform.Find("HEAD").GetComponent<Text>().text = "It's a tie!";
            }

        }
    }

    [RPC]
    void GenerateScorelist() {
        // The field set here is used by SetHeadScorelist and GenerateScoreListItem, so this RPC
        // has to arrive before them.
        scorelist = Instantiate(scorelist_prefab) as GameObject;
        scorelist.GetComponent<RectTransform>().SetParent(GameObject.Find("Hud").transform, false);
        scorelist.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 100);
        scorelist.transform.SetSiblingIndex(0); //zet scorelist ergens achter de knoppen...
    }

    [RPC]
    public void GenerateScoreListItem(int playerColor, int i, int score, int kills, int deaths, int suicides) {
        GameObject scorelistItem = Instantiate(scorelistplayer_prefab) as GameObject;
        scorelistItem.GetComponent<RectTransform>().SetParent(scorelist.transform, false);

        // i is a zero-based position; it is shown as i + 1.
        scorelistItem.GetComponent<ScoreListPlayer>().Init(GameObject.Find("Theme").GetComponent<Themes>().GetPlayerColor(playerColor), i + 1, score, kills, deaths, suicides);
    }

    [RPC]
    void StartShowMenuButtons() {
        StartCoroutine("ShowMenuButtonsMP");
    }

    IEnumerator ShowMenuButtonsMP() {
        GameObject buttons;
        // Clients show their button set after 3 seconds and the host after 5, so the two sets
        // appear at different times.
        if (Network.isClient) {
            yield return new WaitForSeconds(3);
            buttons = (GameObject)MySuper.MySuperClass.Find("ButtonsClient", typeof(GameObject));
        } else {
            yield return new WaitForSeconds(5);
            buttons = (GameObject)MySuper.MySuperClass.Find("ButtonsServer", typeof(GameObject));
        }
        buttons.SetActive(true);
        eventsystem.enabled = true; //word disabled op het menu
    }

    IEnumerator ShowMenuButtons() {
        yield return new WaitForSeconds(5);
        GameObject buttons = (GameObject)MySuper.MySuperClass.Find("Buttons", typeof(GameObject));
        buttons.SetActive(true);

        eventsystem.enabled = true; //word disabled op het menu
    }
}
