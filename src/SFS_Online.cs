/*
 * Live backend that drives one shared SmartFox client. Each request method stores its callbacks in
 * instance fields and sends a request; the matching event listener later runs the stored callback
 * and clears it. Events reach those listeners only because Update calls ProcessEvents every frame,
 * so the component must stay enabled, and OnEnable and OnDisable add and remove the listeners.
 * Login connects first when needed and retries itself, and SwitchZone is a logout followed by a
 * login with the stored credentials. Extension responses are logged and then republished through
 * the base class event.
 */
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using System;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SFS_Online : SFS
{
    #region STATIC_FIELDS
    /// <summary>
    /// Created on first access through sfs.
    /// </summary>
    private static SmartFox _sfs;
    public static SmartFox sfs
    {
        get
        {
            if (_sfs == null)
            {
                // The constructor argument turns off the client's own debug logging.
                _sfs = new SmartFox(false);
            }
            return _sfs;
        }
    }
    /// <summary>
    /// ConnectDefinition connects to this host and port; they are public statics, so they can be
    /// changed before connecting.
    /// </summary>
    public static string serverHost = "gameserver.example";
    public static int serverPort = 9935;
    #endregion

    #region INSTANCE_FIELDS
    /// <summary>
    /// Guards against adding the same listeners twice, which would run each handler twice per
    /// event.
    /// </summary>
    private bool listenersAssigned;

    /// <summary>
    /// Set when a request is sent and cleared by the handler that answers it.
    /// </summary>
    private bool waitingForCallback;
    /// <summary>
    /// One stored callback pair per request kind, so only one request of each kind can be pending;
    /// a new request replaces the stored callbacks.
    /// </summary>
    private Action connectionSuccessAction;
    private Action connectionFailureAction;

    private Action loginSuccessAction;
    private Action loginFailureAction;
    private Action logoutAction;

    private Action joinRoomSuccessAction;
    private Action joinRoomFailureAction;

    private Action leaveRoomSuccessAction;
    private Action leaveRoomFailureAction;
    #endregion

    #region MONOBEHAVIOUR_METHODS
    void OnEnable()
    {
        AssignListeners();
    }

    void OnDisable()
    {
        DeassignListeners();
    }

    void Update()
    {
        // The client queues incoming events, and this per-frame call dispatches them on the main
        // thread, so every listener below runs from here.
        sfs.ProcessEvents();
    }
    #endregion

    #region EVENT_HANDLING
    void AssignListeners()
    {
        if (!listenersAssigned)
        {
            sfs.AddEventListener(SFSEvent.CONNECTION, OnConnection);
            sfs.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
            sfs.AddEventListener(SFSEvent.LOGIN, OnLogin);
            sfs.AddEventListener(SFSEvent.LOGIN_ERROR, OnLoginError);
            sfs.AddEventListener(SFSEvent.LOGOUT, OnLogout);
            sfs.AddEventListener(SFSEvent.ROOM_JOIN, OnRoomJoin);
            sfs.AddEventListener(SFSEvent.ROOM_JOIN_ERROR, OnRoomJoinError);
            // USER_EXIT_ROOM fires for any user leaving a joined room; OnRoomLeave keeps only the
            // local user's exit.
            sfs.AddEventListener(SFSEvent.USER_EXIT_ROOM, OnRoomLeave);

            sfs.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);

            listenersAssigned = true;
        }
    }

    void DeassignListeners()
    {
        if (listenersAssigned)
        {
            // RemoveAllEventListeners drops every listener on this client, including any
            // registered elsewhere.
            sfs.RemoveAllEventListeners();
            listenersAssigned = false;
        }
    }
    #endregion

    #region DEFINITIONS
    #region CONNECTION_AUTH
    public override void ConnectDefinition(Action successCallBack = null, Action failureCallBack = null)
    {
        // Already connected: succeed at once without touching the socket.
        if (SFS.connectedToServer)
        {
            if (successCallBack != null)
            {
                successCallBack();
            }
            return;
        }

        //listen for connection events :
        AssignListeners();

        //set waiting status
        waitingForCallback = true;
        // Stored so OnConnection, or OnConnectionLost for the failure slot, can answer later.
        connectionSuccessAction = successCallBack;
        connectionFailureAction = failureCallBack;

        // The connect call is handed to Delayed.Function with 1.0f; if Connect throws, the player
        // is sent to the Login scene and the failure callback is not called.
        Delayed.Function(() =>
        {
            try
            {
                sfs.Connect(serverHost, serverPort);
            }
            catch (System.Exception)
            {
                Debug.Log("Exception in server Connectivity");
                SceneManager.LoadScene("Login");
            }

        }, 1.0f);
    }

    public override void DisconnectDefinition(Action successCallBack)
    {
        waitingForCallback = false;

        //Disconnect only if there is a connection; an already disconnected client answers at once.
        if (sfs != null)
        {
            if (sfs.IsConnected)
            {
                Debug.Log("XYZA");
                sfs.Disconnect();
                waitingForCallback = true;
                // The disconnect callback is kept in connectionFailureAction, the slot that
                // OnConnectionLost invokes and then clears; the listeners stay until then.
                connectionFailureAction = successCallBack;
            }
            else
            {
                Debug.Log("Already Disconnected");
                DeassignListeners();
                if (successCallBack != null)
                {
                    successCallBack();
                }
            }
        }
        else
        {
            Debug.Log("XYZA");
        }
    }

    public override void LoginDefinition(string username, string password, string zone, Action successCallBack = null, Action failureCallBack = null)
    {
        // Connect answers asynchronously here, so the retry runs from OnConnection once
        // connectedToServer is true.
        if (!connectedToServer)
        {
            Connect
            (
                () => { LoginDefinition(username, password, zone, successCallBack, failureCallBack); },
                () =>
                {
                    if (failureCallBack != null)
                    {
                        failureCallBack();
                    }
                }
            );
            return;
        }

        // An existing session satisfies the call only when both username and zone match, and a
        // mismatch fails without sending a request; for example, logged in as A in zone Z,
        // Login(A, p, Z) succeeds while Login(B, p, Z) or Login(A, p, Y) fails, so moving zones
        // needs SwitchZone.
        if (loggedIn)
        {
            //if already logged in
            if (username == loggedInUsername)
            {
                if (currentZone == zone)
                {
                    if (successCallBack != null)
                    {
                        successCallBack();
                    }
                }
                else
                {
                    if (failureCallBack != null)
                    {
                        failureCallBack();
                    }
                }
            }
            else
            {
                if (failureCallBack != null)
                {
                    failureCallBack();
                }
            }

            return;
        }

        waitingForCallback = true;
        loginSuccessAction = successCallBack;
        loginFailureAction = failureCallBack;

        // Credentials and zone are recorded before the server answers; OnLoginError resets
        // loggedIn but leaves these values in place.
        loggedInUsername = username;
        loggedInPassword = password;

        currentZone = zone;
        // Login in our Code Zone
        sfs.Send(new LoginRequest(username, password, zone));
    }

    public override void LogoutDefinition(Action successCallBack = null, Action failureCallBack = null)
    {
        // Logout counts as done when there is no connection or no session, so the callback runs at
        // once.
        if (!connectedToServer)
        {
            if (successCallBack != null)
            {
                successCallBack();
            }

            return;
        }

        if (!loggedIn)
        {
            if (successCallBack != null)
            {
                successCallBack();
            }

            return;
        }

        waitingForCallback = true;
        // OnLogout runs this when the server confirms the logout.
        logoutAction = successCallBack;

        sfs.Send(new LogoutRequest());
    }

    public override void SwitchZoneDefinition(string zone, Action successCallBack = null, Action failureCallBack = null)
    {
        if (!loggedIn)
        {
            if (failureCallBack != null)
            {
                failureCallBack();
            }
            return;
        }

        if (currentZone == zone)
        {
            if (successCallBack != null)
            {
                successCallBack();
            }

            return;
        }

        // A zone change is a full logout then login with the stored username and password, and the
        // login starts only after OnLogout fires; for example, in zone A, SwitchZone("B") sends
        // LogoutRequest, then LoginRequest for B, with the result going to the caller's callbacks.
        Logout
        (
            () =>
            {
                Login
                (
                    loggedInUsername,
                    loggedInPassword,
                    zone,
                    successCallBack,
                    failureCallBack
                );
            },
            failureCallBack
        );
    }

    public override void SwitchRoomDefinition(string room, Action successCallBack = null, Action failureCallBack = null)
    {
        if (!loggedIn)
        {
            if (failureCallBack != null)
            {
                failureCallBack();
            }
            return;
        }

        // currentRoom is null before the first join and after leaving, so the name check is
        // skipped then.
        if (currentRoom != null && (currentRoom.Name.Equals(room)))
        {
            if (successCallBack != null)
            {
                successCallBack();
            }

            return;
        }

        waitingForCallback = true;
        joinRoomSuccessAction = successCallBack;
        joinRoomFailureAction = failureCallBack;

        // This does not change currentRoom; OnRoomJoin sets it from the event.
        sfs.Send(new JoinRoomRequest(room));


    }

    public override void LeaveRoomDefinition(Action successCallBack = null, Action failureCallBack = null)
    {
        // There is no login or room check, so the request is sent even when no room is joined;
        // OnRoomLeave answers only when the local user's exit event arrives.
        Debug.Log("\t**\t Leave room request sent");

        waitingForCallback = true;
        leaveRoomSuccessAction = successCallBack;
        leaveRoomFailureAction = failureCallBack;

        sfs.Send(new LeaveRoomRequest());
    }

    #region EXTENSION_RELATED
    public override void SendExtensionRequestDefinition(string cmd, ISFSObject parameters)
    {
        // Passing currentRoom targets that room's extension; when it is null the request goes to
        // the zone-level extension.
        sfs.Send(new ExtensionRequest(cmd, parameters, currentRoom));
    }
    #endregion
    #endregion

    #region LISTENERS
    void OnConnection(BaseEvent evt)
    {
        Debug.Log("OnConnection");
        Debug.Log("(bool)e.Params : " + (bool)evt.Params["success"]);
        // The success flag from the event decides which callback runs; both are cleared afterwards
        // so a later event cannot run them again.
        connectedToServer = (bool)evt.Params["success"];
        foreach (var item in evt.Params)
        {
            print(item.ToString());
        }
        if (connectedToServer)
        {
            if (connectionSuccessAction != null)
            {
                connectionSuccessAction();
            }
        }
        else
        {
            // Dropping the client makes the sfs getter build a new SmartFox on next use, and
            // AssignListeners add the listeners to it.
            _sfs = null;
            listenersAssigned = false;
            if (connectionFailureAction != null)
            {
                connectionFailureAction();
            }
        }

        connectionSuccessAction = null;
        connectionFailureAction = null;
        waitingForCallback = false;
    }

    void OnConnectionLost(BaseEvent evt)
    {
        Debug.Log("Connection Lost " + (string)evt.Params["reason"]);

        // Everything tied to the session is wiped, credentials included.
        currentZone = string.Empty;
        currentRoom = null;
        connectedToServer = false;
        loggedIn = false;

        loggedInUsername = string.Empty;
        loggedInPassword = string.Empty;

        currentRoom = null;
        currentZone = string.Empty;

        // This slot holds either a pending connect's failure callback or the callback stored by
        // DisconnectDefinition.
        if (connectionFailureAction != null)
        {
            connectionFailureAction();
        }

        connectionFailureAction = null;
        waitingForCallback = false;
        // The public event fires last, after local state is reset, so subscribers see a
        // disconnected client.
        FireConnectionLostEvent((string)evt.Params["reason"]);
    }

    void OnLogin(BaseEvent evt)
    {
        loggedIn = true;

        if (loginSuccessAction != null)
        {
            loginSuccessAction();
        }

        loginSuccessAction = null;
        loginFailureAction = null;
        waitingForCallback = false;
    }

    void OnLoginError(BaseEvent evt)
    {
        loggedIn = false;

        if (loginFailureAction != null)
        {
            loginFailureAction();
        }

        loginSuccessAction = null;
        loginFailureAction = null;
        waitingForCallback = false;
    }

    void OnLogout(BaseEvent evt)
    {
        loggedIn = false;
        // Logging out leaves every room.
        currentRoom = null;

        if (logoutAction != null)
        {
            logoutAction();
        }

        logoutAction = null;
        waitingForCallback = false;
    }

    void OnRoomJoin(BaseEvent evt)
    {
        // The joined room from the event becomes currentRoom, which later extension requests are
        // scoped to.
        Sfs2X.Entities.Room room = (Sfs2X.Entities.Room)evt.Params["room"];

        currentRoom = room;

        if (joinRoomSuccessAction != null)
        {
            joinRoomSuccessAction();
        }

        joinRoomSuccessAction = null;
        joinRoomFailureAction = null;
        waitingForCallback = false;
    }

    void OnRoomJoinError(BaseEvent evt)
    {
        // A join refused because the room is already joined is reported as success; the check is a
        // substring test on the server's error text.
        if (evt.Params["errorMessage"].ToString().Contains("already joined"))
        {
            if (joinRoomSuccessAction != null)
            {
                joinRoomSuccessAction();
            }
        }
        else
        {
            if (joinRoomFailureAction != null)
            {
                joinRoomFailureAction();
            }
        }

        joinRoomSuccessAction = null;
        joinRoomFailureAction = null;
        waitingForCallback = false;
    }

    void OnRoomLeave(BaseEvent evt)
    {
        User u = (User)evt.Params["user"];
        // Exit events arrive for every user in the room, so only the local user's own exit counts
        // and the rest are ignored.
        if (u.Name == loggedInUsername)
        {
            Debug.Log("Exited the current room " + sfs.LastJoinedRoom);
            // When LoginServer.Instance.alreadyLoginBool is set, Teen_Patti.Instance.Logout(false)
            // runs before the caller's leave callback.
            if (LoginServer.Instance.alreadyLoginBool)
            {
                Teen_Patti.Instance.Logout(false);
            }
            if (leaveRoomSuccessAction != null)
            {
                leaveRoomSuccessAction();
            }
            currentRoom = null;
            leaveRoomSuccessAction = null;
            leaveRoomFailureAction = null;
            waitingForCallback = false;
        }
    }

    //-- EXTENSION RELATED
    static bool debugGlobal = true;
    /// <summary>
    /// method that receives svr event response
    /// </summary>
    /// <param name="evt"></param>
    public void OnExtensionResponse(BaseEvent evt)
    {
        string cmd = (string)evt.Params["cmd"];
        SFSObject dataObject = (SFSObject)evt.Params["params"];

        // Every response is logged before listeners run; the string DumbDetails returns is not
        // used here.
        DumbDetails(cmd, dataObject);

        SFS.FireExtensionResponseReceived(cmd, dataObject);

        // prevCmd keeps the last command name received; only this method writes it.
        prevCmd = cmd;
    }

    string prevCmd = string.Empty;

    string DumbDetails(string _extName, SFSObject dataObject)
    {
        // Builds one line per key in the form [type]key:value, logs the whole text and returns it;
        // for example, an int 2311 under total_game_play yields [int]total_game_play:2311.
        StringBuilder sb = new StringBuilder();
        string[] keys = dataObject.GetKeys();
        for (int i = 0; i < keys.Length; i++)
        {
            SFSDataWrapper data = dataObject.GetData(keys[i]);
            // The format puts argument 1, the lowercased SFSDataType name, before argument 0, the
            // key.
            sb.AppendFormat("[{1}]{0}:", keys[i], ((SFSDataType)data.Type).ToString().ToLower());

            //.. For collections, we must be more specific
            if (data.Type > (int)SFSDataType.UTF_STRING && data.Type < (int)SFSDataType.SFS_OBJECT)
                sb.Append(GetCollectionDump(data.Data as System.Collections.IEnumerable));

            //...All other types can use a string conversion
            else
                sb.Append(data.Data);

            sb.Append("\n");
        }

        Debug.Log("Response of " + _extName + " : " + sb.ToString());
        return sb.ToString();
    }

    public static string GetCollectionDump(System.Collections.IEnumerable collection)
    {
        // Each element goes on its own line after a leading newline, so an int array {1, 2} gives
        // \n1\n2, and an empty collection gives an empty string.
        StringBuilder dump = new StringBuilder();

        var iter = collection.GetEnumerator();
        iter.Reset();

        while (iter.MoveNext())
            dump.Append("\n" + iter.Current);

        return dump.ToString();
    }

    public void printCurrentRoom()
    {
        // Logs the number of joined rooms, then each room in turn.
        Debug.Log(sfs.JoinedRooms.Count);
        for (int i = 0; i < sfs.JoinedRooms.Count; i++)
        {
            Debug.Log(sfs.JoinedRooms[i]);
        }
    }
    #endregion
    #endregion
}
