// Plain stand-in for the game's server side (the SmartFox game server with this game's extension, and the PHP
// back office), on loopback only. Lobby.cs: the lobby extension commands.
using Sfs2X.Entities.Data;

public static class Lobby
{
	public static bool Handle(Session s, string cmd, SFSObject p) => false;
}
