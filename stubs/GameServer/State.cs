// Plain stand-in for the game's server side (the SmartFox game server with this game's extension, and the PHP
// back office), on loopback only. State.cs: the shared in-memory state and the options.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

public class Account
{
	public int Id;
	public string Name, PasswordHash, Mobile, Email, Otp;
	public bool Confirmed;
	public double Balance;
	public string Avatar = "0";
	public int Level = 1;
	public int TotalPlay, TotalWin;
	public double TotalWinAmt, TotBetAmt;
	public List<string> Themes = new List<string>(), Dealers = new List<string>();
	public string ActiveTheme, ActiveDealer;
	public List<string> FormerNames = new List<string>();
}

public class Transfer
{
	public int Id, From, To, Status; // Status 0 pending, 1 accepted, 2 rejected, 3 cancelled
	public double Amount;
	public DateTime Time = DateTime.Now;
}

public class ChipRequest
{
	public int Id, UserId, Status; // Status 0 pending, 1 granted, 3 cancelled
	public double Amount;
	public DateTime Time = DateTime.Now;
}

public static class State
{
	public static readonly object Lock = new object();
	public static readonly List<Account> Accounts = new List<Account>();
	public static readonly List<Transfer> Transfers = new List<Transfer>();
	public static readonly List<ChipRequest> ChipRequests = new List<ChipRequest>();
	static int nextId = 1;
	public static double NewUserBalance = 10000, ThemePrice = 500, DealerPrice = 1000, TipAmount = 10;
	public const int AvatarCount = 8;
	// The bonus hand of each game mode (card ranks as the lobby shows them) and what it pays.
	public static readonly Dictionary<string, string[]> BonusCards = new Dictionary<string, string[]>
		{ { "classic", new[] { "A", "K", "Q" } }, { "phuti_kismat", new[] { "2", "3", "5" } } };
	public static readonly Dictionary<string, double> BonusAmount = new Dictionary<string, double>
		{ { "classic", 500 }, { "phuti_kismat", 1000 } };

	public static Account Find(string name)
	{
		if (name == null) return null;
		return Accounts.Find(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase));
	}

	// A known name, or the former name of a renamed account that nobody took since.
	public static Account FindLogin(string name) =>
		Find(name) ?? Accounts.Find(a => a.FormerNames.Exists(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase)));

	public static Account FindById(int id) => Accounts.Find(a => a.Id == id);

	public static string Hash(string password) =>
		Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes("jp-salt:" + (password ?? "")))).ToLowerInvariant();

	public static Account Add(string name, string password, double balance, bool confirmed)
	{
		var a = new Account { Id = nextId++, Name = name, PasswordHash = Hash(password), Balance = balance, Confirmed = confirmed };
		Accounts.Add(a);
		return a;
	}
}

public static class Opt
{
	public static string AppVersion = "1.0", Maintenance, Otp;
	public static double AiJoin = 5, Turn = 20, RoundPause = 4, Idle;
	public static int HttpPort, TcpPort, Offline, BundleFails;
}
