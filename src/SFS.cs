/*
 * Static front door for all server traffic: every static call goes through a lazily created
 * singleton whose abstract Definition methods do the real work, so callers never hold an instance.
 * The shared statics hold connection, login, credential, zone and room state, and both Disconnect
 * and the concrete subclasses read and overwrite them. GenerateSFSObject always attaches
 * SFS_Online, so current always hands out that subclass. Server replies reach the rest of the game
 * only through the two static events, which the Fire methods raise.
 */
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public abstract class SFS : MonoBehaviour
{
    #region PUBLIC_SECTION

    #region STATIC_VARS
    /// <summary>
    /// Backing field for current; only GenerateSFSObject assigns it.
    /// </summary>
    private static SFS _current;

    /// <summary>
    /// Set true by a successful connect and reset by Disconnect or a lost connection;
    /// LoginDefinition checks it to decide whether to connect first.
    /// </summary>
    public static bool connectedToServer;
    public static bool loggedIn;
    /// <summary>
    /// Username and password are kept after login so SwitchZone can log back in to another zone
    /// without asking again.
    /// </summary>
    public static string loggedInUsername;
    public static string loggedInPassword;

    /// <summary>
    /// Disconnect resets these to empty and null; SwitchZone and SwitchRoom return success at once
    /// when asked for the zone or room already held.
    /// </summary>
    public static string currentZone;
    public static Room currentRoom;

    public static string databaseAddress = "backoffice.example";
    #endregion STATIC_VARS

    #region INSTANCE_METHODS
    /// <summary>
    /// Each Definition implements the static wrapper of the same name; the subclasses shown check
    /// every optional callback for null before calling it.
    /// </summary>
    public abstract void ConnectDefinition(Action successCallBack = null, Action failureCallBack = null);

    public abstract void DisconnectDefinition(Action successCallBack);

    public abstract void LoginDefinition(string username, string password, string zone, Action successCallBack = null, Action failureCallBack = null);

    public abstract void LogoutDefinition(Action successCallBack = null, Action failureCallBack = null);

    public abstract void SwitchZoneDefinition(string zone, Action successCallBack = null, Action failureCallBack = null);

    public abstract void SwitchRoomDefinition(string room, Action successCallBack = null, Action failureCallBack = null);

    public abstract void LeaveRoomDefinition(Action successCallBack = null, Action failureCallBack = null);

    /// <summary>
    /// Takes no callbacks; replies come back only through ExtensionResponseReceived.
    /// </summary>
    public abstract void SendExtensionRequestDefinition(string cmd, ISFSObject parameters);
    #endregion

    #region EVENT_STUFF
    // Event will be raised on recieving the ExtensionResponse
    public static event Action<string, SFSObject> ExtensionResponseReceived;

    // Event will be raised on losing connection
    public static event Action<string> ConnectionToServerLost;
    #endregion

    #endregion PUBLIC_SECTION

    #region PRIVATE_SECTION
    /// <summary>
    /// Protected so only subclasses build it; instances come from AddComponent in
    /// GenerateSFSObject, not from new.
    /// </summary>
    protected SFS()
    {
    }

    public static SFS current
    {
        get
        {
            //if singleton is null, generate one
            if (_current == null)
            {
                // Unity's overloaded == also treats a destroyed component as null, so a destroyed
                // profile object is rebuilt here on the next access.
                GenerateSFSObject();
            }

            return _current;
        }
    }

    //method that generates SFS object
    public static void GenerateSFSObject()
    {
        // The new GameObject gets an SFS_Online component, which is read back through the base
        // type so callers see only SFS.
        GameObject go = new GameObject();
        go.AddComponent<SFS_Online>();
        _current = go.GetComponent<SFS>();
        go.name = "SFSProfile";
    }
    #endregion

    #region PUBLIC_METHODS
    // Function to connect to server
    public static void Connect(Action successCallBack = null, Action failureCallBack = null)
    {
        current.ConnectDefinition(successCallBack, failureCallBack);
    }

    // Function to disconnect from server
    public static void Disconnect(Action successCallBack = null, Action failureCallBack = null)
    {
        // State is cleared before the subclass runs, so anything reading the statics sees a
        // disconnected client while the real disconnect is still pending; only the success
        // callback is passed on.
        connectedToServer = false;
        loggedIn = false;
        currentZone = string.Empty;
        currentRoom = null;
        current.DisconnectDefinition(successCallBack);
    }

    // Function to login into a zone
    public static void Login(string username, string password, string zone, Action successCallBack = null, Action failureCallBack = null)
    {
        current.LoginDefinition(username, password, zone, successCallBack, failureCallBack);
    }

    // Function to logout request
    public static void Logout(Action successCallBack = null, Action failureCallBack = null)
    {
        current.LogoutDefinition(successCallBack, failureCallBack);
    }

    // Function to switch zone
    public static void SwitchZone(string zone, Action successCallBack = null, Action failureCallBack = null)
    {
        current.SwitchZoneDefinition(zone, successCallBack, failureCallBack);
    }

    // Function to switch room
    public static void SwitchRoom(string room, Action successCallBack = null, Action failureCallBack = null)
    {
        current.SwitchRoomDefinition(room, successCallBack, failureCallBack);
    }

    // Function to leave the current room
    public static void LeaveRoom(Action successCallBack = null, Action failureCallBack = null)
    {
        current.LeaveRoomDefinition(successCallBack, failureCallBack);
    }

    // Function to send ExtensionRequest
    public static void SendExtensionRequest(string cmd, ISFSObject parameters)
    {
        current.SendExtensionRequestDefinition(cmd, parameters);
    }

    // Function to fire SFS extension response event
    public static void FireExtensionResponseReceived(string cmd, SFSObject dataObject)
    {
        // Invoking an event with no subscribers would throw NullReferenceException, hence the null
        // check; handlers run synchronously in subscription order.
        if (ExtensionResponseReceived != null)
        {
            ExtensionResponseReceived(cmd, dataObject);
        }
    }

    // Function to fire SFS connection lost event
    public static void FireConnectionLostEvent(string reason)
    {
        // Same null guard as above; the reason string is passed through unchanged.
        if (ConnectionToServerLost != null)
        {
            ConnectionToServerLost(reason);
        }
    }
    #endregion PUBLIC_METHODS
}
