// Plain stand-in for the game's server side (the SmartFox game server with this game's extension, and the PHP
// back office), on loopback only. Lobby.cs: the extension commands of the login and lobby zones, answered from State.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Sfs2X.Entities.Data;

public static class Lobby
{
	// The jackpot lobby's rows: table type, betting type, boot, buy-in.
	static readonly (string Type, string Betting, double Boot, double BuyIn)[] Jackpot =
	{
		("normal", "limit", 10, 1000), ("normal", "no_limit", 50, 5000), ("normal", "limit", 100, 10000),
		("VIP", "limit", 500, 50000), ("VIP", "no_limit", 1000, 100000)
	};
	const double QuickBoot = 10, QuickMinBalance = 100;
	static readonly Dictionary<string, int> jackpotRooms = new Dictionary<string, int>(); // room name -> jackpot row (tableId)

	static object V(SFSObject p, string k) => p.GetData(k)?.Data;
	static string Str(SFSObject p, string k) => Convert.ToString(V(p, k), CultureInfo.InvariantCulture) ?? "";
	static double Num(SFSObject p, string k) =>
		double.TryParse(Str(p, k), NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : 0;

	// A reply with the maintenance keys every lobby handler checks first.
	static SFSObject Reply()
	{
		var o = new SFSObject();
		o.PutInt("maintanance", Opt.Maintenance != null ? 1 : 0);
		if (Opt.Maintenance != null) o.PutUtfString("message", Opt.Maintenance);
		return o;
	}

	static readonly string[] Commands = { "Login", "GetUserDetails", "GetUserLevel", "GetAllAvtars", "EditProfileInfo",
		"ChangePassword", "JackPotLobbyList", "CreateGameTable", "QuickMatchRequest", "CheckPrivateTableActivation",
		"CreatePrivateTable", "Logout", "TransferAmount", "ReceivableTransferable", "TransferAcceptReject", "GetChips" };

	// Handles a lobby command wherever it comes from; false for the others (table commands).
	public static bool Handle(Session s, string cmd, SFSObject p)
	{
		if (Array.IndexOf(Commands, cmd) < 0) return false;
		if (cmd == "Login") { Login(s, p); return true; }
		var a = s.Account;
		if (a == null) return true;
		var o = Reply();
		if (Opt.Maintenance != null) { s.SendExt(cmd == "QuickMatchRequest" && !(s.Room?.IsGame ?? false) ? "CreateGameTable" : cmd, o); return true; }
		switch (cmd)
		{
			case "GetUserDetails":
				o.PutBool("dbResult", true);
				o.PutUtfString("userName", a.Name);
				o.PutUtfString("classicBonusCards", string.Join(",", State.BonusCards["classic"]));
				o.PutDouble("classicBonusAmt", State.BonusAmount["classic"]);
				o.PutUtfString("phutiKismatBonusCards", string.Join(",", State.BonusCards["phuti_kismat"]));
				o.PutDouble("phutikismatBonusAmt", State.BonusAmount["phuti_kismat"]);
				o.PutDouble("real_money", a.Balance);
				o.PutUtfString("user_avtar", a.Avatar);
				break;
			case "GetUserLevel":
				o.PutUtfString("level", Level(a).ToString());
				break;
			case "GetAllAvtars":
				var ids = Enumerable.Range(0, State.AvatarCount).ToArray();
				o.PutUtfStringArray("image_names", ids.Select(i => "avatar" + i + ".png").ToArray());
				o.PutIntArray("imageIds", ids);
				break;
			case "EditProfileInfo": EditProfile(a, p, o); break;
			case "ChangePassword":
				bool ok = Str(p, "oldPassword") == a.PasswordHash && Str(p, "newPassword").Length > 0;
				if (ok) a.PasswordHash = Str(p, "newPassword");
				o.PutBool("dbResult", ok);
				o.PutUtfString("newPassword", ok ? a.PasswordHash : "");
				o.PutUtfString("message", ok ? "password_updated" : "invalid_current_password");
				break;
			case "JackPotLobbyList": JackpotList(o); break;
			case "CreateGameTable":
			{
				int row = (int)Num(p, "tableId");
				double boot = Num(p, "bootAmt"), buyIn = Num(p, "buyIn");
				var j = row >= 1 && row <= Jackpot.Length ? Jackpot[row - 1] : default;
				bool valid = j.Boot > 0 && j.Boot == boot && j.BuyIn == buyIn;
				bool status = valid && a.Balance >= buyIn;
				string name = "";
				if (status)
				{
					name = Tables.FindOrCreate(new TableConfig { Mode = "jackpot", Zone = "Jpatti_Game", Boot = boot, MaxChaal = boot * 128,
						MaxPot = boot * 1024, BuyIn = buyIn, BettingType = j.Betting, TableType = j.Type, GameType = j.Betting,
						MoneyType = "Real Money", GameId = (int)Num(p, "gameId"), TableId = row });
					jackpotRooms[name] = row;
				}
				o.PutBool("status", status);
				o.PutUtfString("tableName", name);
				if (!status) o.PutUtfString("message", valid ? "you have insufficient balance" : "Table not found");
				break;
			}
			case "QuickMatchRequest": QuickMatch(s, a, p, o); return true;
			case "CheckPrivateTableActivation":
			{
				string room = Tables.FindPrivate(Str(p, "ptbl_name").ToUpperInvariant());
				o.PutBool("dbResult", room != null);
				o.PutUtfString("message", room != null ? "Table found" : "Invalid table id");
				break;
			}
			case "CreatePrivateTable":
			{
				double boot = Num(p, "bootAmt");
				bool status = boot > 0 && a.Balance >= boot;
				string name = "";
				if (status)
					name = Tables.CreatePrivate(new TableConfig { Mode = "Jpatti_pvt_Game", Zone = "Jpatti_pvt_Game", Boot = boot,
						MaxChaal = Num(p, "maxChaal") > 0 ? Num(p, "maxChaal") : boot * 128, MaxPot = Num(p, "ppot_limit") > 0 ? Num(p, "ppot_limit") : boot * 1024,
						BettingType = "private", IsPrivate = true, GameId = (int)Num(p, "gameId") });
				o.PutBool("status", status);
				o.PutBool("dbResult", status);
				o.PutUtfString("tableName", name);
				o.PutUtfString("message", status ? "Private table " + name + " created" : boot > 0 ? "you have insufficient balance" : "Boot should be greater than zero");
				break;
			}
			case "Logout":
				o.PutBool("logoutStatus", true);
				break;
			case "TransferAmount": TransferAmount(a, p, o); break;
			case "ReceivableTransferable": List(a, Str(p, "rtType"), o); break;
			case "TransferAcceptReject": AcceptReject(a, p, o); break;
			case "GetChips":
			{
				double amt = Num(p, "amount");
				if (amt > 0) State.ChipRequests.Add(new ChipRequest { Id = State.ChipRequests.Count + 1, UserId = a.Id, Amount = amt });
				o.PutBool("dbResult", amt > 0);
				o.PutUtfString("message", amt > 0 ? "Your request for " + amt + " chips is sent" : "Please enter valid amount");
				break;
			}
		}
		s.SendExt(cmd, o);
		return true;
	}

	public static int Level(Account a) => Math.Max(a.Level, 1 + a.TotalPlay / 10);

	static void Login(Session s, SFSObject p)
	{
		var a = State.Find(Str(p, "userName"));
		bool ok = a != null && a.PasswordHash == State.Hash(Str(p, "password")) && a.Confirmed && (s.Account == null || s.Account == a);
		var o = Reply();
		o.PutInt("clientId", (int)Num(p, "clientId"));
		o.PutInt("userId", ok ? a.Id : 0);
		o.PutUtfString("userName", ok ? a.Name : "");
		o.PutUtfString("userAvtar", ok ? a.Avatar : "0");
		o.PutDouble("currentBalance", ok ? a.Balance : 0);
		o.PutInt("currentLevel", ok ? Level(a) : 0);
		o.PutDouble("dealerPrice", State.DealerPrice);
		o.PutDouble("themePrice", State.ThemePrice);
		o.PutDouble("tipAmount", State.TipAmount);
		o.PutDouble("classicBonusAmt", State.BonusAmount["classic"]);
		o.PutDouble("phutikismatBonusAmt", State.BonusAmount["phuti_kismat"]);
		o.PutUtfStringArray("classicBonusCards", State.BonusCards["classic"]);
		o.PutUtfStringArray("phutiKismatBonusCards", State.BonusCards["phuti_kismat"]);
		o.PutInt("databaseGameStatus", ok && Net.Sessions.Exists(x => x != s && x.Account == a && x.Room != null && x.Room.IsGame) ? 1 : 0);
		o.PutBool("loginStatus", ok);
		o.PutUtfString("message", ok ? "Login successful" : a != null && !a.Confirmed && a.PasswordHash == State.Hash(Str(p, "password"))
			? "Please confirm your mobile number first" : "Invalid username or password");
		if (ok) s.Account = a;
		s.SendExt("Login", o);
	}

	static void EditProfile(Account a, SFSObject p, SFSObject o)
	{
		string name = Str(p, "updatedValue").Trim();
		var other = State.Find(name);
		bool ok = name.Length > 0 && (other == null || other == a);
		if (ok)
		{
			if (a.Name != name) { a.FormerNames.Add(a.Name); a.Name = name; }
			int av = (int)Num(p, "avtarId");
			if (p.ContainsKey("avtarId") && av >= 0 && av < State.AvatarCount) a.Avatar = av.ToString();
		}
		o.PutBool("dbResult", ok);
		o.PutUtfString("updatedValue", a.Name);
		o.PutUtfString("message", ok ? "profile_updated" : other != null ? "user_name_already_exits" : "invalid_user_name");
	}

	static void JackpotList(SFSObject o)
	{
		string Show(double v) => v >= 1000 ? (v / 1000).ToString(CultureInfo.InvariantCulture) + "K" : v.ToString(CultureInfo.InvariantCulture);
		string Light(int row)
		{
			var rooms = jackpotRooms.Where(kv => kv.Value == row).Select(kv => Rooms.Get("Jpatti_Game", kv.Key)).Where(r => r != null && r.Users.Count > 0).ToList();
			return rooms.Count == 0 ? "Green" : rooms.All(r => r.Users.Count >= 5) ? "Red" : "Yellow";
		}
		o.PutUtfStringArray("bettingType", Jackpot.Select(j => j.Betting).ToArray());
		o.PutUtfStringArray("bootAmtShow", Jackpot.Select(j => Show(j.Boot)).ToArray());
		o.PutUtfStringArray("buyInAmtShow", Jackpot.Select(j => Show(j.BuyIn)).ToArray());
		o.PutUtfStringArray("tableType", Jackpot.Select(j => j.Type).ToArray());
		o.PutUtfStringArray("moneyType", Jackpot.Select(j => "Real Money").ToArray());
		o.PutUtfStringArray("trafficLight", Jackpot.Select((j, i) => Light(i + 1)).ToArray());
		o.PutDoubleArray("buyIn", Jackpot.Select(j => j.BuyIn).ToArray());
		o.PutDoubleArray("bootAmt", Jackpot.Select(j => j.Boot).ToArray());
		o.PutIntArray("gameId", Jackpot.Select(j => 1).ToArray());
		o.PutIntArray("tableId", Jackpot.Select((j, i) => i + 1).ToArray());
	}

	// From the lobby the reply is named CreateGameTable; from a table (switch table) QuickMatchRequest.
	static void QuickMatch(Session s, Account a, SFSObject p, SFSObject o)
	{
		bool fromTable = s.Room != null && s.Room.IsGame;
		string mode = Str(p, fromTable ? "bettingType" : "game");
		if (mode != "classic" && mode != "phuti_kismat") mode = fromTable && mode == "" ? "jackpot" : "classic";
		double boot = fromTable && Num(p, "bootAmt") > 0 ? Num(p, "bootAmt") : QuickBoot;
		bool status = a.Balance >= Math.Max(QuickMinBalance, boot * 10);
		string name = fromTable ? s.Room.Name : "";   // a refused switch names the current table: the client stays there
		if (status)
		{
			var c = new TableConfig { Mode = mode, Zone = "Jpatti_Game", Boot = boot, MaxChaal = boot * 128, MaxPot = boot * 1024,
				BettingType = mode, GameType = mode, MoneyType = "Real Money", GameId = 1 };
			if (fromTable && jackpotRooms.TryGetValue(s.Room.Name, out int row))
			{
				var j = Jackpot[row - 1];
				c.BettingType = c.GameType = j.Betting; c.TableType = j.Type; c.BuyIn = j.BuyIn; c.TableId = row;
				status = a.Balance >= j.BuyIn;
			}
			if (status)
			{
				name = Tables.FindOrCreate(c, fromTable ? s.Room.Name : null);
				if (c.TableId > 0) jackpotRooms[name] = c.TableId;
			}
		}
		o.PutBool("status", status);
		o.PutUtfString("tableName", name);
		if (!status) o.PutUtfString("message", "you have insufficient balance");
		s.SendExt(fromTable ? "QuickMatchRequest" : "CreateGameTable", o);
	}

	static void Notify(Account a)
	{
		foreach (var x in Net.Sessions.Where(x => x.Account == a).ToArray())
		{
			var o = Reply();
			o.PutBool("dbResult", true);
			x.SendExt("receiveTransferNotification", o);
		}
	}

	// The amount leaves the sender at once and waits: accepted it reaches the receiver, rejected or cancelled it goes back.
	static void TransferAmount(Account a, SFSObject p, SFSObject o)
	{
		var to = State.Find(Str(p, "reciverName"));
		double amt = Num(p, "amount");
		string err = to == null || to == a ? "Receiver Not Found" : !to.Confirmed ? "Receiver Inactive"
			: amt <= 0 ? "Amount should be greater than zero" : a.Balance < amt ? "you have insufficient balance" : null;
		if (err == null)
		{
			a.Balance -= amt;
			State.Transfers.Add(new Transfer { Id = State.Transfers.Count + 1, From = a.Id, To = to.Id, Amount = amt });
			Notify(to);
		}
		o.PutBool("dbResult", err == null);
		o.PutUtfString("message", err ?? amt + " chips sent to " + to.Name + ", waiting for acceptance");
	}

	static void List(Account a, string type, SFSObject o)
	{
		var rows = new List<(int Id, double Amount, DateTime Time, string Name, int Status)>();
		if (type == "requests")
			rows.AddRange(State.ChipRequests.Where(r => r.UserId == a.Id).Select(r => (r.Id, r.Amount, r.Time, a.Name, r.Status)));
		else
			rows.AddRange(State.Transfers.Where(t => type == "receivable" ? t.To == a.Id : t.From == a.Id)
				.Select(t => (t.Id, t.Amount, t.Time, State.FindById(type == "receivable" ? t.From : t.To)?.Name ?? "", t.Status)));
		rows.Reverse(); // newest first
		o.PutBool("dbResult", true);
		o.PutIntArray("amount", rows.Select(r => (int)r.Amount).ToArray());
		o.PutUtfStringArray("dateTime", rows.Select(r => r.Time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)).ToArray());
		o.PutUtfStringArray("playerName", rows.Select(r => r.Name).ToArray());
		o.PutUtfStringArray("status", rows.Select(r => r.Status.ToString()).ToArray());
		o.PutIntArray("chipsTransferId", rows.Select(r => r.Id).ToArray());
	}

	static void AcceptReject(Account a, SFSObject p, SFSObject o)
	{
		int id = (int)Num(p, "chipsTransferId"), st = (int)Num(p, "reqStatus");
		string type = Str(p, "reqType");
		bool ok = false;
		if (type == "requests")
		{
			var r = State.ChipRequests.Find(x => x.Id == id && x.UserId == a.Id && x.Status == 0);
			if (r != null && st == 3) { r.Status = 3; ok = true; }
		}
		else
		{
			var t = State.Transfers.Find(x => x.Id == id && x.Status == 0);
			// the receiver accepts (1) or rejects (2); the sender cancels (3)
			if (t != null && (t.To == a.Id && (st == 1 || st == 2) || t.From == a.Id && st == 3))
			{
				t.Status = st;
				var from = State.FindById(t.From);
				var to = State.FindById(t.To);
				if (st == 1) to.Balance += t.Amount; else from.Balance += t.Amount;
				Notify(a == from ? to : from);
				ok = true;
			}
		}
		o.PutBool("dbResult", ok);
	}
}
