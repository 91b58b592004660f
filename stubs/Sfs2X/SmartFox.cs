// A small working replacement of the SmartFox client library's client class, written from this project's
// callers. It speaks this wire contract with the server stand-in (stubs/GameServer): one JSON object a line
// over TCP, its kind in "t"; an SFSObject is {"key": ["TYPE_NAME", value]} (SFSObject.ToJsonNode), a user
// {"id","name"}, a room {"id","name","group","users","maxUsers","isGame"}.
//   client -> server: login {zone,user,pass}, logout, join {room}, leave {room|null}, ext {cmd,params,room|null},
//                     pubmsg {msg,room|null}, privmsg {msg,to}
//   server -> client: login {user,zone}, login_error {error}, logout {zone}, room_join {room}, room_join_error
//                     {error}, user_exit_room {user,room}, user_enter_room {user,room}, ext {cmd,params,room|null},
//                     pubmsg {sender,msg,room}, privmsg {sender,msg}, bye {reason} (then the server closes)
// The client raises CONNECTION {success} itself, and CONNECTION_LOST {reason}: "manual" after its own
// Disconnect(), the bye's reason, else "unknown". A background thread connects and reads; what it reads is queued, and ProcessEvents turns the
// queue into events on the caller's thread. A host named in STANDIN_HOSTS (name=127.0.0.1:port,...) is
// reached at the address and port given there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

namespace Sfs2X
{
    public class SmartFox
    {
        readonly bool debug;
        readonly object sync = new object();
        readonly Queue<JsonObject> queue = new Queue<JsonObject>();
        readonly Dictionary<string, List<EventListenerDelegate>> listeners = new Dictionary<string, List<EventListenerDelegate>>();
        TcpClient tcp;
        bool connecting;
        User me;

        public SmartFox(bool debug) { this.debug = debug; JoinedRooms = new List<Room>(); }

        public bool IsConnected { get { lock (sync) return tcp != null; } }
        public Room LastJoinedRoom { get; private set; }
        public List<Room> JoinedRooms { get; private set; }

        // Connecting or connected already: ignored, the pending or open connection answers.
        public void Connect(string host, int port)
        {
            lock (sync)
            {
                if (connecting || tcp != null) return;
                connecting = true;
            }
            MapHost(ref host, ref port);
            Thread reader = new Thread(() => Run(host, port));
            reader.IsBackground = true;
            reader.Start();
        }

        /// <summary>
        /// The STANDIN_HOSTS redirect exists only in this stub; SmartFox's client connects to the
        /// host and port it is given. The first entry whose name matches the host, ignoring case,
        /// wins. An entry with no colon replaces only the host. A port that is not a number makes
        /// int.Parse throw inside Connect, after connecting has already been set.
        /// </summary>
        static void MapHost(ref string host, ref int port)
        {
            string env = Environment.GetEnvironmentVariable("STANDIN_HOSTS");
            if (string.IsNullOrEmpty(env)) return;
            foreach (string entry in env.Split(','))
            {
                string[] pair = entry.Split('=');
                if (pair.Length != 2 || !pair[0].Trim().Equals(host, StringComparison.OrdinalIgnoreCase)) continue;
                string target = pair[1].Trim();
                int colon = target.LastIndexOf(':');
                host = colon < 0 ? target : target.Substring(0, colon);
                if (colon >= 0) port = int.Parse(target.Substring(colon + 1));
                return;
            }
        }

        void Run(string host, int port)
        {
            TcpClient c = new TcpClient();
            try
            {
                if (!c.ConnectAsync(host, port).Wait(TimeSpan.FromSeconds(10))) throw new TimeoutException();
            }
            catch (Exception)
            {
                c.Dispose();
                lock (sync) connecting = false;
                Enqueue(new JsonObject { ["t"] = "$connection", ["success"] = false });
                return;
            }
            lock (sync) { connecting = false; tcp = c; }
            Enqueue(new JsonObject { ["t"] = "$connection", ["success"] = true });

            string reason = "unknown";
            try
            {
                StreamReader r = new StreamReader(c.GetStream(), new UTF8Encoding(false));
                string line;
                while ((line = r.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0) continue;
                    if (debug) Console.WriteLine("[Sfs2X] << " + line);
                    JsonObject m = JsonNode.Parse(line).AsObject();
                    if ((string)m["t"] == "bye") reason = (string)m["reason"] ?? reason;
                    else Enqueue(m);
                }
            }
            catch (Exception) { }
            lock (sync)
            {
                if (tcp != c) return; // closed by Disconnect, which raised its own event
                tcp = null;
            }
            c.Dispose();
            Enqueue(new JsonObject { ["t"] = "$lost", ["reason"] = reason });
        }

        void Enqueue(JsonObject m) { lock (queue) queue.Enqueue(m); }

        public void Disconnect()
        {
            TcpClient c;
            lock (sync) { c = tcp; tcp = null; }
            if (c == null) return;
            c.Dispose();
            Enqueue(new JsonObject { ["t"] = "$lost", ["reason"] = "manual" });
        }

        // Not connected: the request is dropped.
        public void Send(IRequest request)
        {
            string line = request.ToJsonNode().ToJsonString();
            if (debug) Console.WriteLine("[Sfs2X] >> " + line);
            byte[] bytes = Encoding.UTF8.GetBytes(line + "\n");
            lock (sync)
            {
                if (tcp == null) return;
                try { tcp.GetStream().Write(bytes, 0, bytes.Length); }
                catch (Exception) { } // the reader thread reports the drop
            }
        }

        public void AddEventListener(string eventType, EventListenerDelegate listener)
        {
            if (!listeners.ContainsKey(eventType)) listeners[eventType] = new List<EventListenerDelegate>();
            listeners[eventType].Add(listener);
        }

        public void RemoveAllEventListeners() { listeners.Clear(); }

        /// <summary>
        /// Listeners run only from this call, on the caller's thread, and every queued message is
        /// drained before it returns. SmartFox's client queues events like this only in its
        /// thread-safe mode; otherwise it calls listeners from its own thread.
        /// </summary>
        public void ProcessEvents()
        {
            while (true)
            {
                JsonObject m;
                lock (queue)
                {
                    if (queue.Count == 0) return;
                    m = queue.Dequeue();
                }
                Dispatch(m);
            }
        }

        void Dispatch(JsonObject m)
        {
            Dictionary<string, object> p = new Dictionary<string, object>();
            string type;
            switch ((string)m["t"])
            {
                case "$connection":
                    type = SFSEvent.CONNECTION;
                    p["success"] = (bool)m["success"];
                    break;
                case "$lost":
                    type = SFSEvent.CONNECTION_LOST;
                    p["reason"] = (string)m["reason"];
                    LeaveAll();
                    break;
                case "login":
                    type = SFSEvent.LOGIN;
                    me = User.FromJsonNode(m["user"]);
                    p["user"] = me;
                    p["zone"] = (string)m["zone"];
                    break;
                case "login_error":
                    type = SFSEvent.LOGIN_ERROR;
                    p["errorMessage"] = (string)m["error"];
                    break;
                case "logout":
                    type = SFSEvent.LOGOUT;
                    p["zone"] = (string)m["zone"];
                    LeaveAll();
                    break;
                case "room_join":
                    type = SFSEvent.ROOM_JOIN;
                    SFSRoom joined = SFSRoom.FromJsonNode(m["room"]);
                    joined.IsJoined = true;
                    JoinedRooms.RemoveAll(r => r.Id == joined.Id);
                    JoinedRooms.Add(joined);
                    LastJoinedRoom = joined;
                    p["room"] = joined;
                    break;
                case "room_join_error":
                    type = SFSEvent.ROOM_JOIN_ERROR;
                    p["errorMessage"] = (string)m["error"];
                    break;
                case "user_exit_room":
                    type = SFSEvent.USER_EXIT_ROOM;
                    User user = User.FromJsonNode(m["user"]);
                    Room room = JoinedRooms.Find(r => r.Id == (int)m["room"]["id"]) ?? SFSRoom.FromJsonNode(m["room"]);
                    room.RemoveUser(user);
                    if (me != null && user.Id == me.Id)
                    {
                        room.IsJoined = false;
                        JoinedRooms.Remove(room);
                        LastJoinedRoom = JoinedRooms.Count > 0 ? JoinedRooms[JoinedRooms.Count - 1] : null;
                    }
                    p["user"] = user;
                    p["room"] = room;
                    break;
                // Updates the joined room's user list but raises no event. SmartFox's client
                // raises USER_ENTER_ROOM here, an event this stub does not define.
                case "user_enter_room":
                    JoinedRooms.Find(r => r.Id == (int)m["room"]["id"])?.AddUser(User.FromJsonNode(m["user"]));
                    return;
                case "ext":
                    type = SFSEvent.EXTENSION_RESPONSE;
                    p["cmd"] = (string)m["cmd"];
                    p["params"] = SFSObject.FromJsonNode(m["params"] as JsonObject ?? new JsonObject());
                    string roomName = (string)m["room"];
                    p["room"] = roomName == null ? null : JoinedRooms.Find(r => r.Name == roomName);
                    break;
                case "pubmsg":
                    type = SFSEvent.PUBLIC_MESSAGE;
                    p["sender"] = User.FromJsonNode(m["sender"]);
                    p["message"] = (string)m["msg"];
                    p["room"] = m["room"] == null ? LastJoinedRoom
                        : JoinedRooms.Find(r => r.Id == (int)m["room"]["id"]) ?? SFSRoom.FromJsonNode(m["room"]);
                    break;
                case "privmsg":
                    type = SFSEvent.PRIVATE_MESSAGE;
                    p["sender"] = User.FromJsonNode(m["sender"]);
                    p["message"] = (string)m["msg"];
                    break;
                default:
                    if (debug) Console.WriteLine("[Sfs2X] unknown message " + m.ToJsonString());
                    return;
            }
            List<EventListenerDelegate> list;
            if (!listeners.TryGetValue(type, out list)) return;
            BaseEvent evt = new SFSEvent(type, p);
            foreach (EventListenerDelegate listener in list.ToArray()) listener(evt);
        }

        void LeaveAll()
        {
            foreach (Room r in JoinedRooms) r.IsJoined = false;
            JoinedRooms.Clear();
            LastJoinedRoom = null;
            me = null;
        }
    }
}
