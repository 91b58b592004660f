using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

public class MainSFS : MonoBehaviour
{
    public static MainSFS instance;

    public SmartFox sfs; //Main smartfox object that proivded the api to use smartfox server.

    public string ipAddress;
    public string databaseAddress;
    public int port;

    public bool connectedToServer;

    public bool isPlayerLogin;

    public string loggedInUserName;

    public string loggedInPassword;

    public string currentZone; //Player current Played zone

    public Room currentRoom; // Player currently playing room

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        AssignListeners();
    }

    private void OnDisable()
    {
        DeassignListeners();
    }

    void AssignListeners()
    {
        sfs.AddEventListener(SFSEvent.CONNECTION, OnConnection);
        sfs.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
        sfs.AddEventListener(SFSEvent.LOGIN, OnLogin);
        sfs.AddEventListener(SFSEvent.LOGIN_ERROR, OnLoginError);
        sfs.AddEventListener(SFSEvent.LOGOUT, OnLogout);
        sfs.AddEventListener(SFSEvent.ROOM_JOIN, OnRoomJoin);
        sfs.AddEventListener(SFSEvent.ROOM_JOIN_ERROR, OnRoomJoinError);
        sfs.AddEventListener(SFSEvent.USER_EXIT_ROOM, OnRoomLeave);
        sfs.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
    }

    void DeassignListeners()
    {
        sfs.RemoveAllEventListeners();
    }

    public void Connect(Action successCallBack = null, Action failureCallback = null)
    {
        if (connectedToServer)
        {
            if (successCallBack != null)
                successCallBack.Invoke();
        }
        AssignListeners();
        Debug.Log("making Connection :" + ipAddress + "port : " + port);
        sfs.Connect(ipAddress, port);
    }

    public void Login(string username, string password, string zone, Action successCallback = null, Action failureCallBack = null)
    {
        if (!connectedToServer)
        {
            Connect(() => { Login(username, password, zone, () => { Debug.Log("UserSuccessfully Logged in"); }); }, () => { if (failureCallBack != null) { failureCallBack(); } else { Debug.Log("Unable to Login from user"); } });
        }

        this.loggedInUserName = username;
        this.loggedInPassword = password;
        this.currentZone = zone;

        sfs.Send(new LoginRequest(username, password, zone));
    }

    public void Logout(Action SuccessCallBack = null, Action faliureCallBack = null)
    {
        if (!connectedToServer)
        {
            Debug.Log("Already ");
        }
        if (!isPlayerLogin)
        {
            if (SuccessCallBack != null)
                SuccessCallBack();
        }
        sfs.Send(new LogoutRequest());
    }

    public void SwitchZone(string zone, Action successCallBack = null, Action failureCallBack = null)
    {
        Debug.Log("Switching Zone");
        if (!isPlayerLogin)
        {
            Debug.Log("Switching zone false... Player Must login first!");
            if (failureCallBack != null)
            {
                failureCallBack();
                return;
            }
        }
        else if (currentZone == zone)
        {
            Debug.Log("Already in same zone!!");
            if (successCallBack != null)
            {
                successCallBack();
                return;
            }
        }
        else
        {
            if (failureCallBack != null)
            {
                failureCallBack();
                return;
            }
        }
        Logout(() => { Login(loggedInUserName, loggedInPassword, zone, successCallBack, failureCallBack); }, failureCallBack);
    }

    public void SwitchRoom(string roomName, Action successCallBack = null, Action failureCallBack = null)
    {
        if (!isPlayerLogin)
        {
            if (failureCallBack != null)
            {
                failureCallBack();
                return;
            }
        }

        else if (currentRoom != null && currentRoom.Name.Equals(roomName))
        {
            if (successCallBack != null)
            {
                successCallBack();
                return;
            }
        }
        sfs.Send(new JoinRoomRequest(roomName));
    }

    public void LeaveRoom(Action successCallBack = null, Action failureCallBack = null)
    {
        sfs.Send(new LeaveRoomRequest());
    }


    public void OnConnection(BaseEvent evt)
    {
        connectedToServer = true;
        if (ConnectionEstablished != null)
        {
            ConnectionEstablished();
        }
    }

    public void OnConnectionLost(BaseEvent evt)
    {
        connectedToServer = false;
        string reason = (string)evt.Params["reason"];
        ConnectionToServerLost(reason);
        Debug.Log("Connection to server Lost!!!");
    }

    public void OnLogin(BaseEvent evt)
    {
        isPlayerLogin = true;
    }

    public void OnLoginError(BaseEvent evt)
    {
        isPlayerLogin = false;
    }

    public void OnLogout(BaseEvent evt)
    {
        isPlayerLogin = false;
    }

    public void OnRoomJoin(BaseEvent evt)
    {
        Debug.Log("Room Joined Successfully");
        Room newJoinedRoom;
        newJoinedRoom = (Room)evt.Params["room"];
        currentRoom = newJoinedRoom;
    }

    public void OnRoomJoinError(BaseEvent evt)
    {
    }

    public void OnRoomLeave(BaseEvent evt)
    {
    }

    public event Action<string> ConnectionToServerLost;

    public event Action ConnectionEstablished;

    public event Action<string, SFSObject> ExtensionResponseReceived;
    public void OnExtensionResponse(BaseEvent evt)
    {
        string cmd = (string)evt.Params["cmd"];
        SFSObject obj = (SFSObject)evt.Params["params"];

        ExtensionResponseReceived(cmd, obj);
    }
}
