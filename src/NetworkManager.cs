/*
 * Runs the path into a match: OnConnect goes online, the master-connection callback shows room
 * selection, OnRoomSelect checks XP and daily plays before joinRoom, and the joined-room callback
 * either loads a level at once or waits for an opponent. OnLevelWasLoaded then replaces the
 * spawned players and hands control to GameManager's tutorial, tournament or missions screen. Only
 * the wait timeout sets isRivalArtificial, which decides whether a second, artificial player is
 * spawned; joinRoom clears it, so each new room starts without a rival.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Joins the rooms, loads the level and spawns the players. It starts offline, where every game is a
/// room of its own; online it joins a random room or creates one and waits, and when no opponent
/// comes it plays an artificial rival in a room for one player.
/// </summary>
public class NetworkManager : MonoBehaviour
{
    public static NetworkManager instance;

    public bool isOffLineMode = true;
    public bool isInternetDisconnected;
    public int myRoomPrice;
    public string myRoomType = string.Empty;
    public UILabel playerName;
    public GameObject okCancelParent;
    public GameObject waitPanelGameObject;
    public GameObject roomSelectionGameObject;
    public GameObject requestParent;
    public Transform playerPrefab;
    public Vector3 playerPosition = new Vector3(0f, 0f, 30f);
    public Vector3 rivalPosition = new Vector3(2f, 0f, 30f);
    /// <summary>
    /// Parallel arrays: a room type's index gives its price, so ParkPro at index 3 costs 1000.
    /// </summary>
    public string[] roomTypes = { "Garage", "GaragePro", "Citypark", "ParkPro", "StreetAlley", "StreetAlleyPro" };
    public int[] roomPrices = { 100, 250, 500, 1000, 2500, 5000 };
    public string[] rivalNames = { "Ace", "Blaze", "Dunker", "Hoops", "Rocket" };
    public float opponentWaitTime = 5f;
    private readonly List<GameObject> players = new List<GameObject>();
    private bool isRivalArtificial;

    void Awake()
    {
        instance = this;
        // Awake puts both this manager and PhotonNetwork into offline mode; OnConnect switches
        // them online.
        DoOffLineMode(true);
    }

    void OnEnable()
    {
        // Subscribed only while enabled, so a disabled manager stops picking power-ups.
        GameManager.onPowerUpToggle += OnPowerUpToggle;
    }

    void OnDisable()
    {
        GameManager.onPowerUpToggle -= OnPowerUpToggle;
    }

    public void DoOffLineMode(bool offline)
    {
        isOffLineMode = offline;
        PhotonNetwork.offlineMode = offline;
    }

    public void OnConnect()
    {
        GameManager._instance.panelHome.SetActive(false);
        GameManager._instance.ShowActivity("Connecting...");
        DoOffLineMode(false);
        PhotonNetwork.ConnectUsingSettings("1.0");
    }

    void OnConnectedToMaster()
    {
        GameManager._instance.HideActivity();
        roomSelectionGameObject.SetActive(true);
    }

    void OnRoomSelect(GameObject btn)
    {
        // The button's name must be one of roomTypes; it selects both the room type and its price.
        int index = System.Array.IndexOf(roomTypes, btn.name);
        myRoomType = roomTypes[index];
        myRoomPrice = roomPrices[index];
        // Total XP must cover the price first; after that a daily play must remain, unless
        // multiplayer is unlocked, in which case the count is ignored.
        if (PlayerPrefs.GetInt("BasketBallTotalXP") < myRoomPrice)
        {
            GameManager._instance.ShowErrorMessage("Sorry you do not have enough [eaea00]XP[-] to play in this room.", false, false);
        }
        else if (PlayerPrefs.GetInt("MultiplayerPlaysRemaining") < 1 && PlayerPrefs.GetInt("MultiplayerUnlocked") == 0)
        {
            GameManager._instance.ShowErrorMessage("You have no multiplayer games left for today.", false, true);
        }
        else
        {
            roomSelectionGameObject.SetActive(false);
            GameManager._instance.ShowActivity("Joining Room...");
            joinRoom();
        }
    }

    public void joinRoom()
    {
        isRivalArtificial = false;
        if (isOffLineMode)
        {
            // Offline, every game is a private one-player room, and its joined callback loads the
            // saved environment.
            PhotonNetwork.CreateRoom("Offline", false, false, 1);
        }
        else
        {
            PhotonNetwork.JoinRandomRoom();
        }
    }

    void OnPhotonRandomJoinFailed()
    {
        // With no room to join, a new two-player room is made, named by the type plus a random
        // number from 0 to 9999, such as Garage4821.
        PhotonNetwork.CreateRoom(myRoomType + Random.Range(0, 10000), true, true, 2);
    }

    void OnJoinedRoom()
    {
        if (isOffLineMode)
        {
            PhotonNetwork.LoadLevel(PlayerPrefs.GetString("CurrentEnvironment"));
        }
        else if (PhotonNetwork.room.playerCount < PhotonNetwork.room.maxPlayers)
        {
            GameManager._instance.HideActivity();
            waitPanelGameObject.SetActive(true);
            StartCoroutine("WaitForOpponent");
        }
        else
        {
            // A full room loads the level for its type for the player who joins.
            PhotonNetwork.LoadLevel(RoomEnvironment());
        }
    }

    IEnumerator WaitForOpponent()
    {
        yield return new WaitForSeconds(opponentWaitTime);
        // Still alone after opponentWaitTime: the room shrinks to one player, an artificial rival
        // gets a random name, and the level loads.
        if (PhotonNetwork.room != null && PhotonNetwork.room.playerCount < PhotonNetwork.room.maxPlayers)
        {
            PhotonNetwork.room.maxPlayers = 1;
            isRivalArtificial = true;
            GameManager._instance.networkPlayerName.text = rivalNames[Random.Range(0, rivalNames.Length)];
            PhotonNetwork.LoadLevel(RoomEnvironment());
        }
    }

    string RoomEnvironment()
    {
        // Pro and plain rooms share a level: GaragePro gives Garage, and ParkPro or any unmatched
        // type gives Citypark.
        if (myRoomType.StartsWith("Garage")) return "Garage";
        if (myRoomType.StartsWith("StreetAlley")) return "StreetAlley";
        return "Citypark";
    }

    void OnLevelWasLoaded(int level)
    {
        // A load of the level named Room, or any load outside a room, leaves the players and
        // screens as they are.
        if (Application.loadedLevelName == "Room" || PhotonNetwork.room == null) return;
        // Old players are removed first, so a reload for a rematch does not leave the previous
        // pair behind.
        RemovePlayers();
        waitPanelGameObject.SetActive(false);
        SpawnPlayer(playerPosition, false);
        if (isRivalArtificial)
        {
            SpawnPlayer(rivalPosition, true);
        }
        GameManager._instance.HideLoading();
        // Tutorial takes precedence over tournament; any other game starts at the missions screen.
        if (Global.IS_TUTORIAL)
        {
            GameManager._instance.OnTutorial();
        }
        else if (Global.IS_TOURNAMENT)
        {
            GameManager._instance.OnTournament();
        }
        else
        {
            GameManager._instance.ShowAchievementsGroupOnStart();
        }
    }

    void SpawnPlayer(Vector3 position, bool artificial)
    {
        Transform player = Instantiate(playerPrefab);
        player.position = position;
        player.GetComponent<BasketballPlayer>().isArtificial = artificial;
        players.Add(player.gameObject);
    }

    void RemovePlayers()
    {
        foreach (GameObject player in players)
        {
            Destroy(player);
        }
        players.Clear();
    }

    void OnPowerUpToggle()
    {
        // Each toggle picks 2x or 4x with equal chance.
        Global.ACTIVE_POWERUP = Random.Range(0, 2) == 0 ? "2x" : "4x";
    }

    public void LeaveRoom()
    {
        // Stopping the wait first keeps a pending timeout from loading a level after leaving.
        StopCoroutine("WaitForOpponent");
        if (PhotonNetwork.room != null)
        {
            PhotonNetwork.LeaveRoom();
        }
        RemovePlayers();
    }

    public void HideDialogs()
    {
        okCancelParent.SetActive(false);
        waitPanelGameObject.SetActive(false);
        requestParent.SetActive(false);
    }

    public void ShowOkCancelDialog()
    {
        okCancelParent.SetActive(true);
    }

    public void ShowRequestDialog()
    {
        requestParent.SetActive(true);
    }

    /// <summary>A rematch in the same room: the level loads again.</summary>
    public void Restart()
    {
        HideDialogs();
        RemovePlayers();
        PhotonNetwork.LoadLevel(RoomEnvironment());
    }

    public void StartShowStarting()
    {
        StartCoroutine("ShowStarting");
    }

    IEnumerator ShowStarting()
    {
        GameManager._instance.ShowActivity("Starting...");
        yield return new WaitForSeconds(1.5f);
        GameManager._instance.HideActivity();
        GameManager._instance.OnLevelLoadComplete();
    }

    void OnDisconnectedFromPhoton()
    {
        // Only an online network game in play ends on disconnect; both disconnect flags are set
        // before the game-over screen.
        if (!isOffLineMode && Global.IS_NETWORK && Global.IS_GAME_PLAYING)
        {
            isInternetDisconnected = true;
            Global.PLAYER_DISCONNECTED = true;
            Global.MY_PLAYER_DISCONNECTED = true;
            GameManager._instance.OnGameOver();
        }
    }
}
