// Stand-in for Photon PUN, the network layer, whose game server is not here. It keeps only the rooms
// that this process created, so a random join finds no open room and an RPC to others reaches
// nobody. Results come back as PUN's callbacks, sent by name to every behaviour on a later frame.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered }

public class Room
{
    public string name;
    public int maxPlayers;
    public int playerCount;
    public bool open = true;
}

public static class PhotonNetwork
{
    private static readonly List<Room> rooms = new List<Room>();
    public static bool offlineMode;
    public static bool connected;
    public static Room room;

    private static void Callback(string name) { EngineHost.Later(() => EngineHost.Broadcast(name)); }

    public static void ConnectUsingSettings(string gameVersion)
    {
        offlineMode = false;
        EngineHost.Later(() => { connected = true; EngineHost.Broadcast("OnConnectedToMaster"); }, 1f);
    }

    public static void Disconnect()
    {
        bool was = connected;
        Leave();
        connected = false;
        if (was && !offlineMode) Callback("OnDisconnectedFromPhoton");
    }

    public static void CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers)
    {
        room = new Room { name = roomName, maxPlayers = maxPlayers, playerCount = 1, open = isOpen };
        rooms.Add(room);
        Callback("OnJoinedRoom");
    }

    public static void JoinRandomRoom()
    {
        Room open = rooms.FirstOrDefault(r => r.open && r.playerCount < r.maxPlayers);
        if (open == null)
        {
            Callback("OnPhotonRandomJoinFailed");
            return;
        }
        room = open;
        room.playerCount++;
        Callback("OnJoinedRoom");
    }

    public static void LeaveRoom()
    {
        Leave();
        Callback("OnLeftRoom");
    }

    private static void Leave()
    {
        if (room != null && --room.playerCount < 1) rooms.Remove(room);
        room = null;
    }

    public static void LoadLevel(string levelName) { EngineHost.Later(() => EngineHost.LoadLevel(levelName)); }

    /// <summary>Host side: the connection drops as a lost network would drop it.</summary>
    public static void DropConnection()
    {
        if (!connected || offlineMode) return;
        Disconnect();
    }
}

public class PhotonView : MonoBehaviour
{
    /// <summary>Runs the method here when the targets include this client; others are not here.</summary>
    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        if (target == PhotonTargets.Others || target == PhotonTargets.OthersBuffered) return;
        gameObject.SendMessage(methodName, parameters.Length > 0 ? parameters[0] : null);
    }
}
