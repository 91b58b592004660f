/*
 * A single shared wrapper around the SmartFox client for connecting, logging in and out, changing
 * zones and joining rooms. Each public request stores its callbacks in the pending fields and
 * sends the request. The matching event handler then takes the callback, clears the field and runs
 * it. Update must keep pumping ProcessEvents, or no handler ever fires. Login connects first when
 * needed. SwitchZone chains a logout into a login with the stored credentials.
 */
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
    /// <summary>
    /// Set in Awake, before OnEnable, so other scripts can reach the wrapper from their Start.
    /// </summary>
    public static MainSFS instance;

    public SmartFox sfs; //Main smartfox object that proivded the api to use smartfox server.

    public string ipAddress;
    public string databaseAddress;
    public int port;

    /// <summary>
    /// Taken from the success parameter of the connection event, and set to false when the
    /// connection is lost.
    /// </summary>
    public bool connectedToServer;

    public bool isPlayerLogin;

    public string loggedInUserName;

    public string loggedInPassword;

    public string currentZone; //Player current Played zone

    public Room currentRoom; // Player currently playing room

    /// <summary>
    /// Both OnEnable and Connect call AssignListeners, and this flag keeps each handler from being
    /// added twice.
    /// </summary>
    private bool listenersAssigned;

    // The callbacks of the pending connect, login and logout, run by their event handlers.
    private Action connectionSuccessAction;
    private Action connectionFailureAction;
    private Action loginSuccessAction;
    private Action loginFailureAction;
    private Action logoutAction;

    void Awake()
    {
        instance = this;
        sfs = new SmartFox(false);
    }

    void OnEnable()
    {
        AssignListeners();
    }

    private void OnDisable()
    {
        DeassignListeners();
    }

    void Update()
    {
        // The client queues its events; this dispatches them to the listeners on the main thread.
        sfs.ProcessEvents();
    }

    void AssignListeners()
    {
        if (listenersAssigned)
            return;
        listenersAssigned = true;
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
        // Removes every listener on the client, not only the ones added here, and resets the flag
        // so OnEnable can add them again.
        sfs.RemoveAllEventListeners();
        listenersAssigned = false;
    }

    public void Connect(Action successCallBack = null, Action failureCallback = null)
    {
        // When already connected, the success callback runs at once and the failure callback never
        // runs.
        if (connectedToServer)
        {
            if (successCallBack != null)
                successCallBack.Invoke();
            return;
        }
        // Only one pair of callbacks is pending at a time, so a second Connect made before the
        // event replaces the first pair.
        connectionSuccessAction = successCallBack;
        connectionFailureAction = failureCallback;
        AssignListeners();
        Debug.Log("making Connection :" + ipAddress + "port : " + port);
        sfs.Connect(ipAddress, port);
    }

    public void Login(string username, string password, string zone, Action successCallback = null, Action failureCallBack = null)
    {
        if (!connectedToServer)
        {
            // Connects first, then calls Login again from the success callback, which now gets
            // past this check. The wrapped success callback logs before calling the caller's
            // callback. If the connection fails, the caller's failure callback runs, or a message
            // is logged.
            Connect(() => { Login(username, password, zone, () => { Debug.Log("UserSuccessfully Logged in"); if (successCallback != null) { successCallback(); } }, failureCallBack); }, () => { if (failureCallBack != null) { failureCallBack(); } else { Debug.Log("Unable to Login from user"); } });
            return;
        }

        // The credentials are kept so that SwitchZone can log in again with them.
        this.loggedInUserName = username;
        this.loggedInPassword = password;
        this.currentZone = zone;
        loginSuccessAction = successCallback;
        loginFailureAction = failureCallBack;

        sfs.Send(new LoginRequest(username, password, zone));
    }

    public void Logout(Action SuccessCallBack = null, Action faliureCallBack = null)
    {
        if (!connectedToServer)
        {
            Debug.Log("Already ");
        }
        // When not logged in, the success callback runs without any request being sent.
        if (!isPlayerLogin)
        {
            if (SuccessCallBack != null)
                SuccessCallBack();
            return;
        }
        logoutAction = SuccessCallBack;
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
            }
            return;
        }
        else if (currentZone == zone)
        {
            Debug.Log("Already in same zone!!");
            if (successCallBack != null)
            {
                successCallBack();
            }
            return;
        }
        // For example, with currentZone "A" and zone "B", a LogoutRequest goes out. OnLogout then
        // runs this lambda, which logs in to "B" and sets currentZone to "B".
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
        // The result comes back through OnRoomJoin, which sets currentRoom. The callbacks passed
        // here are not stored.
        sfs.Send(new JoinRoomRequest(roomName));
    }

    public void LeaveRoom(Action successCallBack = null, Action failureCallBack = null)
    {
        sfs.Send(new LeaveRoomRequest());
    }


    public void OnConnection(BaseEvent evt)
    {
        connectedToServer = (bool)evt.Params["success"];
        // The callback is picked before the pending fields are cleared, so a callback that calls
        // Connect again keeps the new callbacks it stores.
        Action callback = connectedToServer ? connectionSuccessAction : connectionFailureAction;
        connectionSuccessAction = null;
        connectionFailureAction = null;
        // Subscribers hear about the connection before the caller's callback runs.
        if (connectedToServer && ConnectionEstablished != null)
        {
            ConnectionEstablished();
        }
        if (callback != null)
            callback();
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
        Action callback = loginSuccessAction;
        // Both fields are cleared, so a later login error cannot run an old failure callback.
        loginSuccessAction = loginFailureAction = null;
        if (callback != null)
            callback();
    }

    public void OnLoginError(BaseEvent evt)
    {
        isPlayerLogin = false;
        Action callback = loginFailureAction;
        loginSuccessAction = loginFailureAction = null;
        if (callback != null)
            callback();
    }

    public void OnLogout(BaseEvent evt)
    {
        isPlayerLogin = false;
        // Clearing the room stops SwitchRoom from matching against a room from the previous login.
        currentRoom = null;
        Action callback = logoutAction;
        logoutAction = null;
        if (callback != null)
            callback();
    }

    public void OnRoomJoin(BaseEvent evt)
    {
        Debug.Log("Room Joined Successfully");
        currentRoom = (Room)evt.Params["room"];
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
        SFSObject dataObject = (SFSObject)evt.Params["params"];

        // Passes the extension command name and its data object to the subscribers.
        ExtensionResponseReceived(cmd, dataObject);
    }
}
