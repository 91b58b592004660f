// Plain stand-in for the game's server side (the SmartFox game server with this game's extension, and the PHP
// back office), on loopback only. Net.cs: the game server over TCP, one JSON line a message (stubs/Sfs2X/SmartFox.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using Sfs2X.Entities.Data;

public class Session
{
	static int nextId = 1;
	public int Id = nextId++;
	public Account Account;
	public string Zone, Name; // Name: the user name given at login, as the client knows itself

	public ServerRoom Room;
	public DateTime LastRequest = DateTime.Now;
	public bool Closed;
	TcpClient client;
	StreamWriter writer;

	// No client: a user with no connection (a table's AI player), to whom nothing is sent.
	public Session(TcpClient c)
	{
		client = c;
		if (c != null) writer = new StreamWriter(c.GetStream(), new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
	}

	public JsonObject UserJson() => new JsonObject { ["id"] = Id, ["name"] = Name };

	public void Send(JsonObject msg)
	{
		if (Closed || writer == null) return;
		try { lock (writer) writer.WriteLine(msg.ToJsonString()); }
		catch (Exception) { }
	}

	public void SendExt(string cmd, SFSObject p, string room = null) =>
		Send(new JsonObject { ["t"] = "ext", ["cmd"] = cmd, ["params"] = p.ToJsonNode(), ["room"] = room });

	public void Kick(string reason)
	{
		Send(new JsonObject { ["t"] = "bye", ["reason"] = reason });
		Drop();
	}

	// Leaves the room and forgets the session; called on kick and when the socket drops.
	public void Drop()
	{
		lock (State.Lock)
		{
			if (Closed) return;
			if (Room != null) Net.LeaveRoom(this, false);
			Closed = true;
			Net.Sessions.Remove(this);
			try { client.Close(); } catch (Exception) { }
		}
	}
}

public class ServerRoom
{
	static int nextId = 1;
	public int Id = nextId++;
	public string Name, Zone;
	public List<Session> Users = new List<Session>();
	public bool IsGame;
	public object Game;

	public JsonObject ToJson()
	{
		var users = new JsonArray();
		foreach (var u in Users) users.Add(u.UserJson());
		// maxUsers is fixed here, at 5 for a game room and 1000 for any other, whereas a SmartFox
		// room takes its maximum from the settings it was created with.
		return new JsonObject { ["id"] = Id, ["name"] = Name, ["group"] = IsGame ? "games" : "default", ["users"] = users,
			["maxUsers"] = IsGame ? 5 : 1000, ["isGame"] = IsGame };
	}
}

public static class Rooms
{
	public static readonly Dictionary<string, ServerRoom> All = new Dictionary<string, ServerRoom>();

	public static ServerRoom Get(string zone, string name) => All.TryGetValue(zone + "/" + name, out var r) ? r : null;

	public static ServerRoom GetOrCreate(string zone, string name)
	{
		var r = Get(zone, name);
		if (r == null) All[zone + "/" + name] = r = new ServerRoom { Name = name, Zone = zone, IsGame = name != "Lobby" };
		return r;
	}

	public static void Broadcast(ServerRoom r, JsonObject msg)
	{
		foreach (var s in r.Users.ToArray()) s.Send(msg.DeepClone().AsObject());
	}
}

public static class Net
{
	public static readonly List<Session> Sessions = new List<Session>();
	static Timer idleTimer;
	static readonly string[] Zones = { "Jpatti_login", "Jpatti_Lobby", "Jpatti_Game", "Jpatti_pvt_Game" };

	public static TcpListener Start(int port)
	{
		var l = new TcpListener(IPAddress.Loopback, port);
		l.Start();
		new Thread(() => { while (true) { var c = l.AcceptTcpClient(); new Thread(() => Serve(c)) { IsBackground = true }.Start(); } }) { IsBackground = true }.Start();
		if (Opt.Idle > 0) idleTimer = new Timer(_ => CheckIdle(), null, 500, 500);
		return l;
	}

	static void CheckIdle()
	{
		lock (State.Lock)
			foreach (var s in Sessions.ToArray())
				if ((DateTime.Now - s.LastRequest).TotalSeconds > Opt.Idle) s.Kick("idle");
	}

	static void Serve(TcpClient c)
	{
		var s = new Session(c);
		lock (State.Lock) Sessions.Add(s);
		try
		{
			var reader = new StreamReader(c.GetStream(), Encoding.UTF8);
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				if (line.Trim().Length == 0) continue;
				JsonObject m;
				try { m = JsonNode.Parse(line).AsObject(); }
				catch (Exception) { continue; }
				lock (State.Lock)
				{
					if (s.Closed) break;
					s.LastRequest = DateTime.Now;
					try { Handle(s, m); }
					catch (Exception e) { Console.Error.WriteLine("error on " + line + ": " + e); }
				}
			}
		}
		catch (Exception) { }
		s.Drop();
	}

	static void Handle(Session s, JsonObject m)
	{
		string t = (string)m["t"];
		if (t == "login") { Login(s, (string)m["zone"], (string)m["user"], (string)m["pass"]); return; }
		if (s.Zone == null) return;
		switch (t)
		{
			case "logout":
				if (s.Room != null) LeaveRoom(s, false);
				var zone = s.Zone;
				s.Account = null; s.Zone = s.Name = null;
				s.Send(new JsonObject { ["t"] = "logout", ["zone"] = zone });
				break;
			case "join": Join(s, (string)m["room"]); break;
			case "leave": if (s.Room != null && ((string)m["room"] == null || (string)m["room"] == s.Room.Name)) LeaveRoom(s, true); break;
			case "ext":
				var p = m["params"] is JsonObject po ? SFSObject.FromJsonNode(po) : new SFSObject();
				string cmd = (string)m["cmd"];
				if (Lobby.Handle(s, cmd, p)) break;
				if (s.Account != null && s.Room != null && s.Room.IsGame) Tables.Handle(s, s.Room, cmd, p);
				break;
			case "pubmsg":
				if (s.Room != null)
					Rooms.Broadcast(s.Room, new JsonObject { ["t"] = "pubmsg", ["sender"] = s.UserJson(), ["msg"] = (string)m["msg"], ["room"] = s.Room.ToJson() });
				break;
			case "privmsg":
				int to = (int)m["to"];
				var r = Sessions.Find(x => x.Id == to && x.Account != null);
				r?.Send(new JsonObject { ["t"] = "privmsg", ["sender"] = s.UserJson(), ["msg"] = (string)m["msg"] });
				break;
		}
	}

	static void Login(Session s, string zone, string user, string pass)
	{
		string err = null;
		var a = zone == "Jpatti_login" ? State.Find(user) : State.FindLogin(user);
		if (s.Zone != null) err = "Already logged in";
		else if (Array.IndexOf(Zones, zone) < 0) err = "Zone " + zone + " does not exist";
		else if (zone == "Jpatti_login" && string.IsNullOrEmpty(user)) { } // a guest, who may only send the Login command
		else if (a == null || zone == "Jpatti_login" && State.Hash(pass) != a.PasswordHash) err = "Invalid username or password";
		else if (zone == "Jpatti_login" && !a.Confirmed) err = "Please confirm your mobile number first";
		if (err != null) { s.Send(new JsonObject { ["t"] = "login_error", ["error"] = err }); return; }
		s.Account = a; s.Zone = zone; s.Name = string.IsNullOrEmpty(user) ? "Guest#" + s.Id : user;
		s.Send(new JsonObject { ["t"] = "login", ["user"] = s.UserJson(), ["zone"] = zone });
	}

	public static void Join(Session s, string name)
	{
		if (string.IsNullOrEmpty(name)) { s.Send(new JsonObject { ["t"] = "room_join_error", ["error"] = "No room name" }); return; }
		if (name == "Lobby" && s.Zone != "Jpatti_Lobby") { s.Send(new JsonObject { ["t"] = "room_join_error", ["error"] = "Room Lobby is not in zone " + s.Zone }); return; }
		if (s.Account == null) { s.Send(new JsonObject { ["t"] = "room_join_error", ["error"] = "Log in first" }); return; }
		if (s.Room != null)
		{
			if (s.Room.Name == name) { s.Send(new JsonObject { ["t"] = "room_join_error", ["error"] = "User already joined in Room " + name }); return; }
			LeaveRoom(s, false);
		}
		// Joining a room name that does not exist creates the room here, whereas a SmartFox server
		// answers such a join with a room join error, since its rooms are made by a create-room
		// request or by the server itself.
		var r = Rooms.GetOrCreate(s.Zone, name);
		Enter(s, r);
		s.Send(new JsonObject { ["t"] = "room_join", ["room"] = r.ToJson() });
		if (r.IsGame) Tables.OnJoin(s, r);
	}

	// Adds the user to the room and tells its other users.
	public static void Enter(Session s, ServerRoom r)
	{
		r.Users.Add(s);
		s.Room = r;
		var enter = new JsonObject { ["t"] = "user_enter_room", ["user"] = s.UserJson(), ["room"] = r.ToJson() };
		foreach (var u in r.Users) if (u != s) u.Send(enter.DeepClone().AsObject());
	}

	// Tells the room's users (the leaver only on its own leave request) and drops the session from the room.
	public static void LeaveRoom(Session s, bool tellSelf)
	{
		var r = s.Room;
		if (r.IsGame) Tables.OnLeave(s, r);
		var msg = new JsonObject { ["t"] = "user_exit_room", ["user"] = s.UserJson(), ["room"] = r.ToJson() };
		foreach (var u in r.Users.ToArray()) if (u != s || tellSelf) u.Send(msg.DeepClone().AsObject());
		r.Users.Remove(s);
		s.Room = null;
		if (r.IsGame && r.Users.Count == 0 && r.Game == null) Rooms.All.Remove(r.Zone + "/" + r.Name);
	}
}
