// A small working replacement of the SmartFox client library's requests, written from this project's
// callers. Each request is one message of the wire contract (stubs/Sfs2X/SmartFox.cs); SmartFox.Send writes it.
using System.Text.Json.Nodes;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

namespace Sfs2X.Requests
{
    public interface IRequest
    {
        JsonObject ToJsonNode();
    }

    public class LoginRequest : IRequest
    {
        readonly string user, pass, zone;
        public LoginRequest(string userName, string password, string zoneName) { user = userName; pass = password; zone = zoneName; }
        public JsonObject ToJsonNode() { return new JsonObject { ["t"] = "login", ["zone"] = zone, ["user"] = user, ["pass"] = pass }; }
    }

    public class LogoutRequest : IRequest
    {
        public JsonObject ToJsonNode() { return new JsonObject { ["t"] = "logout" }; }
    }

    public class JoinRoomRequest : IRequest
    {
        readonly string room;
        /// <summary>
        /// Takes only a room name in this stub. SmartFox's JoinRoomRequest also accepts a room id
        /// or a Room, plus a password.
        /// </summary>
        public JoinRoomRequest(string roomName) { room = roomName; }
        public JsonObject ToJsonNode() { return new JsonObject { ["t"] = "join", ["room"] = room }; }
    }

    // No room means the last joined room.
    public class LeaveRoomRequest : IRequest
    {
        readonly Room room;
        public LeaveRoomRequest(Room theRoom = null) { room = theRoom; }
        public JsonObject ToJsonNode() { return new JsonObject { ["t"] = "leave", ["room"] = room == null ? null : room.Name }; }
    }

    // No room means the zone's extension.
    public class ExtensionRequest : IRequest
    {
        readonly string cmd;
        readonly ISFSObject parameters;
        readonly Room room;
        public ExtensionRequest(string extCmd, ISFSObject extParams, Room theRoom = null) { cmd = extCmd; parameters = extParams; room = theRoom; }
        public JsonObject ToJsonNode()
        {
            return new JsonObject
            {
                ["t"] = "ext", ["cmd"] = cmd, ["params"] = parameters == null ? new JsonObject() : parameters.ToJsonNode(),
                ["room"] = room == null ? null : room.Name
            };
        }
    }

    // No room means the last joined room.
    public class PublicMessageRequest : IRequest
    {
        readonly string msg;
        readonly Room room;
        public PublicMessageRequest(string message, Room targetRoom = null) { msg = message; room = targetRoom; }
        public JsonObject ToJsonNode() { return new JsonObject { ["t"] = "pubmsg", ["msg"] = msg, ["room"] = room == null ? null : room.Name }; }
    }

    public class PrivateMessageRequest : IRequest
    {
        readonly string msg;
        readonly int to;
        public PrivateMessageRequest(string message, int recipientId) { msg = message; to = recipientId; }
        public JsonObject ToJsonNode() { return new JsonObject { ["t"] = "privmsg", ["msg"] = msg, ["to"] = to }; }
    }
}
