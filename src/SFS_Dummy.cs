/*
 * Offline backend that answers every call without any network: connect and login just set the
 * shared static flags and run the success callback at once. Login connects first when needed and
 * then retries itself, following the same flow as the live backend. Only the UserHistory extension
 * command gets an answer: a fixed statistics object handed to FireExtensionResponseReceived
 * through Delayed.Function. DummyRoom gives SwitchRoom a Room whose Name can be set and read,
 * while every other member throws NotSupportedException. The random array helpers build sample
 * values.
 */
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Managers;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class SFS_Dummy : SFS
{
    #region INSTANCE_METHODS
    /// <summary>
    /// Always succeeds: sets connectedToServer and runs the success callback synchronously.
    /// </summary>
    public override void ConnectDefinition(Action successCallBack = null, Action failureCallBack = null)
    {
        connectedToServer = true;

        if (successCallBack != null)
        {
            successCallBack();
        }
    }

    /// <summary>
    /// When reached through SFS.Disconnect, the shared flags are already reset before this runs the
    /// callback.
    /// </summary>
    public override void DisconnectDefinition(Action successCallBack)
    {
        if (successCallBack != null)
        {
            successCallBack();
        }
    }

    public override void LoginDefinition(string username, string password, string zone, Action successCallBack = null, Action failureCallBack = null)
    {
        if (!connectedToServer)
        {
            // Connect succeeds synchronously here, so the retry runs at once and then takes the
            // login branch below.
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

        // A second login succeeds only when it asks for the zone already held, and the username is
        // not compared; for example, when logged into zone A, Login(any, any, A) succeeds and
        // Login(any, any, B) fails.
        if (loggedIn)
        {
            //if already logged in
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

            return;
        }

        // Login cannot fail here; any username, password and zone are accepted and recorded in the
        // shared statics.
        loggedIn = true;
        loggedInUsername = username;
        loggedInPassword = password;

        currentZone = zone;

        if (successCallBack != null)
        {
            successCallBack();
        }
    }

    public override void LogoutDefinition(Action successCallBack = null, Action failureCallBack = null)
    {
        loggedIn = false;

        if (successCallBack != null)
        {
            successCallBack();
        }
    }

    public override void SwitchZoneDefinition(string zone, Action successCallBack = null, Action failureCallBack = null)
    {
        // Zone and room changes need a login first; without one only the failure callback runs.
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

        // No logout or login happens; the zone string is simply replaced.
        currentZone = zone;

        if (successCallBack != null)
        {
            successCallBack();
        }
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

        // A new DummyRoom is made on every call, even for the same name, and only its Name is
        // usable.
        currentRoom = new DummyRoom();
        currentRoom.Name = room;

        if (successCallBack != null)
        {
            successCallBack();
        }
    }

    public override void LeaveRoomDefinition(Action successCallBack = null, Action failureCallBack = null)
    {
        currentRoom = null;
        if (successCallBack != null)
        {
            successCallBack();
        }
    }

    #region EXTENSION_RELATED
    public override void SendExtensionRequestDefinition(string cmd, ISFSObject parameters)
    {
        // Any other command is ignored and raises no event.
        if (cmd.Equals("UserHistory"))
        {
            // Fixed values under fixed keys: dbResult true plus five statistics, where
            // best_winning_card is a comma-separated list of five numbers.
            SFSObject dataObject = new SFSObject();
            dataObject.PutBool("dbResult", true);
            dataObject.PutInt("total_game_win", 1431);
            dataObject.PutInt("total_game_play", 2311);
            dataObject.PutDouble("biggest_winner_amount", 512354);
            dataObject.PutInt("total_tournament_won", 1314);
            dataObject.PutUtfString("best_winning_card", "1,2,3,4,5");
            // The lambda captures cmd and dataObject; Random.Range with int arguments excludes the
            // upper bound, so the second argument is 1 or 2.
            Delayed.Function(() => { FireExtensionResponseReceived(cmd, dataObject); }, UnityEngine.Random.Range(1, 3));
            return;
        }
    }
    #endregion
    #endregion

    #region UTILITIES
    int[] intArray(int l)
    {
        // Returns l random ints from 1 to 51 inclusive, because the int overload of Random.Range
        // excludes 52; an l of 0 gives an empty array.
        int[] values = new int[l];
        for (int i = 0; i < l; i++)
        {
            values[i] = UnityEngine.Random.Range(1, 52);
        }

        return values;
    }

    double[] doubleArray(int l)
    {
        // The values come from the int overload, so they are whole numbers from 1100000 to
        // 5499999, widened to double.
        double[] values = new double[l];
        for (int i = 0; i < l; i++)
        {
            values[i] = UnityEngine.Random.Range(1100000, 5500000);
        }

        return values;
    }

    string[] stringArray(int l, bool includeMe = false)
    {
        // Each slot is either empty or "Player" plus its index, so slot 3 becomes Player3 or
        // empty; includeMe then overwrites slot 0 with Player123, which needs an l of at least 1.
        string[] names = new string[l];
        for (int i = 0; i < l; i++)
        {
            if (UnityEngine.Random.Range(0, 2) == 1)
            {
                //50% chance that this player is empty
                names[i] = string.Empty;
            }
            else
            {
                names[i] = "Player" + i.ToString();
            }
        }

        if (includeMe)
        {
            names[0] = "Player123";
        }

        return names;
    }

    string[] linkArray(int l)
    {
        // Fills all l entries with one identical link string.
        string[] links = new string[l];
        for (int i = 0; i < l; i++)
        {
            links[i] = "http://images.example/profile-avatar.jpg";
        }

        return links;
    }
    #endregion
}

/// <summary>
/// Implements the Sfs2X Room interface for the offline backend: Name is backed by the public name
/// field, and every other property and method throws NotSupportedException, so code given this room
/// may use only Name.
/// </summary>
public class DummyRoom : Room
{
    #region INSTANCE_FIELDS
    /// <summary>
    /// Public backing field for Name, so writing either one changes both.
    /// </summary>
    public string name;
    #endregion

    #region PROPERTIES
    public int Capacity
    {
        get
        {
            // Read-only members like this one throw on get; read-write members throw on both get
            // and set.
            throw new NotSupportedException();
        }
    }

    public string GroupId
    {
        get
        {
            throw new NotSupportedException();
        }
    }

    public int Id
    {
        get
        {
            throw new NotSupportedException();
        }
    }

    public bool IsGame
    {
        get
        {
            throw new NotSupportedException();
        }

        set
        {
            throw new NotSupportedException();
        }
    }

    public bool IsHidden
    {
        get
        {
            throw new NotSupportedException();
        }

        set
        {
            throw new NotSupportedException();
        }
    }

    public bool IsJoined
    {
        get
        {
            throw new NotSupportedException();
        }

        set
        {
            throw new NotSupportedException();
        }
    }

    public bool IsManaged
    {
        get
        {
            throw new NotSupportedException();
        }

        set
        {
            throw new NotSupportedException();
        }
    }

    public bool IsPasswordProtected
    {
        get
        {
            throw new NotSupportedException();
        }

        set
        {
            throw new NotSupportedException();
        }
    }

    public int MaxSpectators
    {
        get
        {
            throw new NotSupportedException();
        }

        set
        {
            throw new NotSupportedException();
        }
    }

    public int MaxUsers
    {
        get
        {
            throw new NotSupportedException();
        }

        set
        {
            throw new NotSupportedException();
        }
    }

    public string Name
    {
        get
        {
            return name;
        }

        set
        {
            name = value;
        }
    }

    public List<User> PlayerList
    {
        get
        {
            throw new NotSupportedException();
        }
    }

    public Hashtable Properties
    {
        get
        {
            throw new NotSupportedException();
        }

        set
        {
            throw new NotSupportedException();
        }
    }

    public IRoomManager RoomManager
    {
        get
        {
            throw new NotSupportedException();
        }

        set
        {
            throw new NotSupportedException();
        }
    }

    public int SpectatorCount
    {
        get
        {
            throw new NotSupportedException();
        }

        set
        {
            throw new NotSupportedException();
        }
    }

    public List<User> SpectatorList
    {
        get
        {
            throw new NotSupportedException();
        }
    }

    public int UserCount
    {
        get
        {
            throw new NotSupportedException();
        }

        set
        {
            throw new NotSupportedException();
        }
    }

    public List<User> UserList
    {
        get
        {
            throw new NotSupportedException();
        }
    }
    #endregion

    #region INSTANCE_METHODS
    public void AddUser(User user)
    {
        // All user and room-variable operations throw, so no user-list or variable logic can run
        // against this room.
        throw new NotSupportedException();
    }

    public bool ContainsUser(User user)
    {
        throw new NotSupportedException();
    }

    public bool ContainsVariable(string name)
    {
        throw new NotSupportedException();
    }

    public User GetUserById(int id)
    {
        throw new NotSupportedException();
    }

    public User GetUserByName(string name)
    {
        throw new NotSupportedException();
    }

    public Sfs2X.Entities.Variables.RoomVariable GetVariable(string name)
    {
        throw new NotSupportedException();
    }

    public List<Sfs2X.Entities.Variables.RoomVariable> GetVariables()
    {
        throw new NotSupportedException();
    }

    public void Merge(Room anotherRoom)
    {
        throw new NotSupportedException();
    }

    public void RemoveUser(User user)
    {
        throw new NotSupportedException();
    }

    public void SetVariable(Sfs2X.Entities.Variables.RoomVariable roomVariable)
    {
        throw new NotSupportedException();
    }

    public void SetVariables(ICollection<Sfs2X.Entities.Variables.RoomVariable> roomVariables)
    {
        throw new NotSupportedException();
    }
    #endregion
}
