// A small working replacement of the SmartFox client library's events (BaseEvent, SFSEvent and the listener
// delegate), written from this project's callers.
using System.Collections.Generic;

namespace Sfs2X.Core
{
    public delegate void EventListenerDelegate(BaseEvent evt);

    public class BaseEvent
    {
        public BaseEvent(string type, Dictionary<string, object> args) { Type = type; Params = args; }
        public string Type { get; private set; }
        public Dictionary<string, object> Params { get; private set; }
        public override string ToString() { return Type; }
    }

    public class SFSEvent : BaseEvent
    {
        public const string CONNECTION = "connection";               // success
        public const string CONNECTION_LOST = "connectionLost";      // reason
        public const string LOGIN = "login";                         // user, zone
        public const string LOGIN_ERROR = "loginError";              // errorMessage
        public const string LOGOUT = "logout";
        public const string ROOM_JOIN = "roomJoin";                  // room
        public const string ROOM_JOIN_ERROR = "roomJoinError";       // errorMessage
        public const string USER_EXIT_ROOM = "userExitRoom";         // user, room
        public const string EXTENSION_RESPONSE = "extensionResponse"; // cmd, params, room
        public const string PUBLIC_MESSAGE = "publicMessage";        // sender, message, room
        public const string PRIVATE_MESSAGE = "privateMessage";      // sender, message

        public SFSEvent(string type, Dictionary<string, object> args) : base(type, args) { }
    }
}
