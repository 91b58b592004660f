// A small working replacement of the SmartFox client library's entities (Room, User, IRoomManager,
// RoomVariable), written from this project's callers. Room has exactly the members that DummyRoom
// (src/SFS_Dummy.cs) implements; SFSRoom is the room the client makes from the server's messages.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Sfs2X.Entities.Managers;
using Sfs2X.Entities.Variables;

namespace Sfs2X.Entities.Managers
{
    // Only named by Room.RoomManager; the client keeps its rooms in SmartFox.JoinedRooms.
    public interface IRoomManager { }
}

namespace Sfs2X.Entities.Variables
{
    /// <summary>
    /// A plain class with a fixed name and value here; in SmartFox, RoomVariable is an interface,
    /// implemented by SFSRoomVariable, which also carries typed getters and private and persistent
    /// flags.
    /// </summary>
    public class RoomVariable
    {
        public RoomVariable(string name, object value) { Name = name; Value = value; }
        public string Name { get; private set; }
        public object Value { get; private set; }
    }
}

namespace Sfs2X.Entities
{
    /// <summary>
    /// A plain class with only an id and a name here; in SmartFox, User is an interface,
    /// implemented by SFSUser, which also carries a privilege id, user variables and a player id
    /// for each room.
    /// </summary>
    public class User
    {
        public User(int id, string name) { Id = id; Name = name; }
        public int Id { get; private set; }
        public string Name { get; private set; }
        public override string ToString() { return "[User: " + Name + ", Id: " + Id + "]"; }

        public JsonObject ToJsonNode() { return new JsonObject { ["id"] = Id, ["name"] = Name }; }
        public static User FromJsonNode(JsonNode n) { return new User((int)n["id"], (string)n["name"]); }
    }

    public interface Room
    {
        int Capacity { get; }
        string GroupId { get; }
        int Id { get; }
        bool IsGame { get; set; }
        bool IsHidden { get; set; }
        bool IsJoined { get; set; }
        bool IsManaged { get; set; }
        bool IsPasswordProtected { get; set; }
        int MaxSpectators { get; set; }
        int MaxUsers { get; set; }
        string Name { get; set; }
        List<User> PlayerList { get; }
        Hashtable Properties { get; set; }
        IRoomManager RoomManager { get; set; }
        int SpectatorCount { get; set; }
        List<User> SpectatorList { get; }
        int UserCount { get; set; }
        List<User> UserList { get; }
        void AddUser(User user);
        bool ContainsUser(User user);
        bool ContainsVariable(string name);
        User GetUserById(int id);
        User GetUserByName(string name);
        RoomVariable GetVariable(string name);
        List<RoomVariable> GetVariables();
        void Merge(Room anotherRoom);
        void RemoveUser(User user);
        void SetVariable(RoomVariable roomVariable);
        void SetVariables(ICollection<RoomVariable> roomVariables);
    }

    // Users in a room are players (no spectators); UserCount follows the user list.
    public class SFSRoom : Room
    {
        readonly List<User> users = new List<User>();
        readonly Dictionary<string, RoomVariable> variables = new Dictionary<string, RoomVariable>();

        public SFSRoom(int id, string name, string groupId) { Id = id; Name = name; GroupId = groupId; }

        public int Capacity { get { return MaxUsers + MaxSpectators; } }
        public string GroupId { get; private set; }
        public int Id { get; private set; }
        public bool IsGame { get; set; }
        public bool IsHidden { get; set; }
        public bool IsJoined { get; set; }
        public bool IsManaged { get; set; }
        public bool IsPasswordProtected { get; set; }
        public int MaxSpectators { get; set; }
        public int MaxUsers { get; set; }
        public string Name { get; set; }
        public List<User> PlayerList { get { return new List<User>(users); } }
        public Hashtable Properties { get; set; } = new Hashtable();
        public IRoomManager RoomManager { get; set; }
        public int SpectatorCount { get; set; }
        /// <summary>
        /// Always empty in this stub, and PlayerList returns every user. SmartFox's SFSRoom builds
        /// both lists by checking whether each user is a player or a spectator in the room.
        /// </summary>
        public List<User> SpectatorList { get { return new List<User>(); } }
        public int UserCount { get; set; }
        public List<User> UserList { get { return new List<User>(users); } }

        public void AddUser(User user) { if (!ContainsUser(user)) users.Add(user); UserCount = users.Count; }
        public bool ContainsUser(User user) { return GetUserById(user.Id) != null; }
        public bool ContainsVariable(string name) { return variables.ContainsKey(name); }
        public User GetUserById(int id) { return users.FirstOrDefault(u => u.Id == id); }
        public User GetUserByName(string name) { return users.FirstOrDefault(u => u.Name == name); }
        public RoomVariable GetVariable(string name) { RoomVariable v; return variables.TryGetValue(name, out v) ? v : null; }
        public List<RoomVariable> GetVariables() { return variables.Values.ToList(); }
        public void RemoveUser(User user) { users.RemoveAll(u => u.Id == user.Id); UserCount = users.Count; }
        public void SetVariable(RoomVariable roomVariable) { variables[roomVariable.Name] = roomVariable; }
        public void SetVariables(ICollection<RoomVariable> roomVariables) { foreach (RoomVariable v in roomVariables) SetVariable(v); }

        public void Merge(Room anotherRoom)
        {
            Name = anotherRoom.Name;
            IsGame = anotherRoom.IsGame;
            MaxUsers = anotherRoom.MaxUsers;
            users.Clear();
            foreach (User u in anotherRoom.UserList) AddUser(u);
        }

        public override string ToString() { return "[Room: " + Name + ", Id: " + Id + ", GroupId: " + GroupId + "]"; }

        public JsonObject ToJsonNode()
        {
            return new JsonObject
            {
                ["id"] = Id, ["name"] = Name, ["group"] = GroupId,
                ["users"] = new JsonArray(users.Select(u => (JsonNode)u.ToJsonNode()).ToArray()),
                ["maxUsers"] = MaxUsers, ["isGame"] = IsGame
            };
        }

        public static SFSRoom FromJsonNode(JsonNode n)
        {
            SFSRoom r = new SFSRoom((int)n["id"], (string)n["name"], (string)n["group"]);
            r.MaxUsers = (int?)n["maxUsers"] ?? 0;
            r.IsGame = (bool?)n["isGame"] ?? false;
            if (n["users"] is JsonArray list)
                foreach (JsonNode u in list) r.AddUser(User.FromJsonNode(u));
            return r;
        }
    }
}
