// Plain stand-in for the game's server side, on loopback only. Temporary stub of Table.cs (server-table's), dropped when it lands.
using Sfs2X.Entities.Data;

public class TableConfig
{
	public string Mode, Zone;
	public double Boot, MaxChaal, MaxPot, BuyIn;
	public string BettingType, TableType = "normal", MoneyType = "Real Money", GameType = "limit";
	public bool IsPrivate;
	public string Code;
	public int GameId = 1, TableId;
}

public static class Tables
{
	static int n;
	public static string FindOrCreate(TableConfig c, string excludeName = null) => "table" + (++n);
	public static string CreatePrivate(TableConfig c) { c.Code = "P" + (++n); return c.Code; }
	public static string FindPrivate(string code) => null;
	public static void OnJoin(Session s, ServerRoom room) { }
	public static void OnLeave(Session s, ServerRoom room) { }
	public static void Handle(Session s, ServerRoom room, string cmd, SFSObject p) { }
}
