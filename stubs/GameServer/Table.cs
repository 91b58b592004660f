// Plain stand-in for the game's server side (the table logic of the game's server extension), on loopback only.
// Table.cs: tables of 5 seats and their rounds (boot, deal, blind/chaal, see, side show, show, winner), the AI
// player that joins a lone player, and the table commands of the extension (stand up, switch table, tips, gifts,
// the shop). Everything runs under State.Lock: the network handlers hold it, the timers take it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Sfs2X.Entities.Data;

public class TableConfig
{
	public string Mode;  // "classic" | "phuti_kismat" | "Jpatti_pvt_Game" | "jackpot"
	public string Zone;  // "Jpatti_Game" or "Jpatti_pvt_Game"
	public double Boot, MaxChaal, MaxPot, BuyIn;
	public string BettingType, TableType = "normal", MoneyType = "Real Money", GameType = "limit"; // or "no_limit"
	public bool IsPrivate;
	public string Code;
	public int GameId = 1, TableId;

	public bool Same(TableConfig o) => !IsPrivate && !o.IsPrivate && o.Mode == Mode && o.Zone == Zone && o.Boot == Boot
		&& o.MaxChaal == MaxChaal && o.MaxPot == MaxPot && o.GameType == GameType && o.TableType == TableType && o.TableId == TableId;
}

public static class Tables
{
	static readonly Dictionary<string, Table> all = new Dictionary<string, Table>();
	static readonly Dictionary<string, DateTime> bought = new Dictionary<string, DateTime>();
	static int next;
	public static readonly string[] Gifts = Enumerable.Range(1, 10).Select(i => "gift" + i).ToArray();
	public static readonly string[] Dealers = Enumerable.Range(1, 8).Select(i => "dealer" + i).ToArray();
	public static readonly string[] Themes = { "festival", "places", "sports", "nature", "mood", "color" };

	// A table of that config with a free seat (the fullest first, so players meet), else a new one.
	public static string FindOrCreate(TableConfig c, string excludeName = null)
	{
		var t = all.Values.Where(x => x.Name != excludeName && x.C.Same(c) && x.Crowd() < 5).OrderByDescending(x => x.Crowd()).FirstOrDefault();
		return (t ?? Add(c, c.Mode + "_" + ++next)).Name;
	}

	public static string CreatePrivate(TableConfig c)
	{
		const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
		c.IsPrivate = true;
		do c.Code = new string(Enumerable.Range(0, 6).Select(_ => chars[Random.Shared.Next(chars.Length)]).ToArray());
		while (all.ContainsKey(c.Code));
		return Add(c, c.Code).Name;
	}

	public static string FindPrivate(string code) =>
		code != null && all.TryGetValue(code.ToUpperInvariant(), out var t) && t.C.IsPrivate ? t.Name : null;

	static Table Add(TableConfig c, string name) => all[name] = new Table(name, c);

	public static void OnJoin(Session s, ServerRoom room)
	{
		if (!all.TryGetValue(room.Name, out var t))
		{
			var p = Table.Base();
			p.PutInt("turnTimer", Table.TurnSecs);
			p.PutBool("dbResult", false);
			s.SendExt("Info", p, room.Name);
			return;
		}
		t.Room = room;
		room.Game = t;
		t.Info(s);
	}

	public static void OnLeave(Session s, ServerRoom room) => (room.Game as Table)?.Unseat(s, s);

	public static void Handle(Session s, ServerRoom room, string cmd, SFSObject p) => (room.Game as Table)?.Handle(s, cmd, p);

	// Shop prices; -1 for an unknown item. The first theme and the first dealer are free.
	public static double Price(string type, string name)
	{
		if (type == "gifts") return Array.IndexOf(Gifts, name) is int g && g >= 0 ? 10 * (g + 1) : -1;
		if (type == "dealer") return Array.IndexOf(Dealers, name) < 0 ? -1 : name == Dealers[0] ? 0 : State.DealerPrice;
		if (type == "theme") return Array.IndexOf(Themes, name) < 0 ? -1 : name == Themes[0] ? 0 : State.ThemePrice;
		return -1;
	}

	// Buys a theme or a dealer once (owned already: no charge). Null on success, else the refusal.
	public static string Buy(Account a, string type, string name)
	{
		if (type == "gifts" || Price(type, name) < 0) return "Item not found";
		var owned = type == "theme" ? a.Themes : a.Dealers;
		if (owned.Contains(name)) return null;
		if (a.Balance < Price(type, name)) return "You have insufficient balance";
		a.Balance -= Price(type, name);
		owned.Add(name);
		bought[a.Id + ":" + name] = DateTime.Now;
		return null;
	}

	public static DateTime BoughtAt(Account a, string name) => bought.TryGetValue(a.Id + ":" + name, out var d) ? d : DateTime.Now;

	// A one-shot timer whose callback runs under State.Lock; keep the returned Timer referenced.
	public static Timer After(double seconds, Action a) => new Timer(_ =>
	{
		lock (State.Lock)
			try { a(); }
			catch (Exception e) { Console.Error.WriteLine("table timer: " + e); }
	}, null, (int)(seconds * 1000), Timeout.Infinite);
}

public class Seat
{
	public Session S;        // null for the AI player
	public Account A;        // null for the AI player
	public string Name, Avatar = "0";
	public int Id, Score;
	public double AiBalance;
	public bool InRound, Packed, Seen, LeaveNext;
	public int[] Cards;
	public bool Ai => A == null;
	public double Balance { get => Ai ? AiBalance : A.Balance; set { if (Ai) AiBalance = value; else A.Balance = value; } }
}

public class Table
{
	public readonly string Name;
	public readonly TableConfig C;
	public ServerRoom Room;
	readonly Seat[] seats = new Seat[5];
	bool running, starting, ending, dealt;   // ending: between the winner and the restart
	double pot, stake;
	int turn = -1, dealer = -1, ssFrom = -1, ssTo = -1, ssId, round, gen, aiGen;
	Timer phase, aiTimer;
	Session aiUser;   // the AI player is a user of the room too, as the game server's bots are
	string dealerName = "dealer1", theme = "festival";
	DateTime dealerTime = DateTime.Now;
	static int aiCount;

	public static int TurnSecs => Math.Max(1, (int)Math.Ceiling(Opt.Turn));
	static double Beat => Math.Min(2, Opt.Turn / 4);   // the AI's think time and the pause after a side show

	public Table(string name, TableConfig c)
	{
		Name = name;
		C = c;
		if (C.Boot <= 0) C.Boot = 10;
		if (C.MaxPot <= 0) C.MaxPot = C.Boot * 1024;
		if (C.MaxChaal <= 0 && C.GameType != "no_limit") C.MaxChaal = C.Boot * 128;
	}

	IEnumerable<Seat> Seated => seats.Where(x => x != null);
	IEnumerable<Seat> Active => seats.Where(x => x != null && x.InRound && !x.Packed);
	IEnumerable<Seat> Eligible => Seated.Where(x => !x.LeaveNext && x.Balance >= C.Boot);
	int Index(Session s) => Array.FindIndex(seats, x => x != null && x.S == s);
	public int Crowd() => Math.Max(Seated.Count(), Room?.Users.Count ?? 0);
	string[] Names() => seats.Select(x => x?.Name ?? "").ToArray();
	double[] Amounts() => seats.Select(x => x?.Balance ?? 0).ToArray();

	void All(string cmd, SFSObject p, Session except = null)
	{
		if (Room != null) foreach (var u in Room.Users.ToArray()) if (u != except) u.SendExt(cmd, p, Name);
	}

	void To(Session s, string cmd, SFSObject p) => s?.SendExt(cmd, p, Name);

	// Each step of a round replaces the one pending timer, so a stale timeout never fires.
	void Phase(double seconds, Action a)
	{
		int g = ++gen;
		phase?.Dispose();
		phase = Tables.After(seconds, () => { if (g == gen) a(); });
	}

	public static SFSObject Base()
	{
		var p = new SFSObject();
		p.PutInt("maintanance", Opt.Maintenance != null ? 1 : 0);
		if (Opt.Maintenance != null) p.PutUtfString("message", Opt.Maintenance);
		return p;
	}

	public void Info(Session s)
	{
		var p = Base();
		p.PutInt("turnTimer", TurnSecs);
		p.PutBool("dbResult", true);
		p.PutDouble("potAmt", running ? pot : 0);
		p.PutUtfString("dealerTime", dealerTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
		p.PutDouble("maxPot", C.MaxPot);
		p.PutDouble("maxChaal", C.MaxChaal);
		p.PutDouble("bootAmt", C.Boot);
		p.PutUtfStringArray("playersName", Names());
		p.PutIntArray("playersID", seats.Select(x => x?.Id ?? 0).ToArray());
		p.PutIntArray("resevedSeats", seats.Select(x => x != null ? 1 : 0).ToArray());
		p.PutBool("isPrivateTable", C.IsPrivate);
		p.PutUtfString("gameType", C.GameType ?? "limit");
		p.PutUtfString("tableType", C.TableType ?? "normal");
		p.PutBool("gameStarted", running);
		p.PutUtfString("dealer", dealerName);
		p.PutUtfString("tableTheme", theme);
		To(s, "Info", p);
	}

	// PlayersInfo / GameAndPlayersInfo: parallel arrays in seat order.
	SFSObject Players(bool status)
	{
		var p = Base();
		p.PutUtfStringArray("playersName", Names());
		p.PutBool("status", status);
		p.PutBool("cardDistributed", dealt);
		p.PutBoolArray("playerType", seats.Select(x => x != null && (x.InRound || !running)).ToArray());
		p.PutIntArray("playersID", seats.Select(x => x?.Id ?? 0).ToArray());
		p.PutDoubleArray("playersAmount", Amounts());
		p.PutUtfStringArray("playersAvtar", seats.Select(x => x == null ? "" : x.Ai ? x.Avatar : x.A.Avatar ?? "0").ToArray());
		p.PutUtfStringArray("foldedPlayers", Seated.Where(x => x.InRound && x.Packed).Select(x => x.Name).ToArray());
		p.PutUtfStringArray("lowFundPlayers", Seated.Where(x => !x.InRound && x.Balance < C.Boot).Select(x => x.Name).ToArray());
		p.PutUtfStringArray("inactiveUsers", new string[0]);
		return p;
	}

	// The cards per seat as u may see them: his own once seen, the remaining players' at a show.
	SFSObject Cards(Session u, bool reveal)
	{
		var p = new SFSObject();
		p.PutUtfString("roomName", Name);
		p.PutUtfStringArray("cards", seats.Select(x => x == null || !x.InRound ? ""
			: reveal && !x.Packed || x.S == u && x.Seen ? string.Join(",", x.Cards) : "-1,-1,-1").ToArray());
		p.PutUtfStringArray("playerNames", Names());
		return p;
	}

	// One product type a message: the client takes the first active entry of the reply as that type's own.
	static SFSObject Buys(Account a, string type)
	{
		var items = (type == "dealer" ? a.Dealers : a.Themes).Select(n => (type, name: n, on: n == (type == "dealer" ? a.ActiveDealer : a.ActiveTheme))).ToArray();
		var p = new SFSObject();
		p.PutBool("dbResult", true);
		p.PutUtfStringArray("proType", items.Select(x => x.type).ToArray());
		p.PutUtfStringArray("name", items.Select(x => x.name).ToArray());
		p.PutIntArray("is_active", items.Select(x => x.on ? 1 : 0).ToArray());
		// The client appends "00Z" to the time after a 'T': "yyyy-MM-dd HH:mm:ss." becomes an ISO time.
		p.PutUtfStringArray("creationTime", items.Select(x => Tables.BoughtAt(a, x.name).ToString("yyyy-MM-dd HH:mm:ss.", CultureInfo.InvariantCulture)).ToArray());
		return p;
	}

	void SendAmounts()
	{
		var p = new SFSObject();
		p.PutDouble("potAmount", pot);
		p.PutDoubleArray("playersAmount", Amounts());
		All("UpdateAmountOfUser", p);
	}

	SFSObject BetInfo(Seat x, string type, double amount, bool packed, bool bankrupt)
	{
		var p = new SFSObject();
		p.PutUtfString("betOptions", type);
		p.PutUtfString("placedByName", x.Name);
		p.PutDouble("bet", amount);
		p.PutBool("packed", packed);
		p.PutBool("bankrupt", bankrupt);
		p.PutUtfStringArray("playerNames", Names());
		p.PutDoubleArray("playersAmount", Amounts());
		return p;
	}

	public void Handle(Session s, string cmd, SFSObject p)
	{
		int i = Index(s);
		var a = s.Account;
		var r = new SFSObject();
		switch (cmd)
		{
			case "JoinIn": JoinIn(s, Int(p, "seatNumber")); break;
			case "BetPlaced": if (i >= 0) PlaceBet(i, V(p, "BetType") as string, Dbl(p, "Bet")); break;
			case "SideShowRequest": if (i >= 0) PlaceBet(i, "sideShow", 0); break;
			case "PlayerCards": See(i, s); break;
			case "SideShowRequestAcceptOrReject":
				if (i >= 0 && i == ssTo) Answer(V(p, "requestStatus") is bool ok && ok);
				break;
			case "StandUp":
				r.PutBool("standUpStatus", i >= 0);
				Unseat(s, null, () => To(s, "StandUp", r));
				break;
			case "StandUpNext":
				r.PutBool("leavingStatus", i >= 0);
				r.PutUtfString("playerName", a.Name);
				if (i >= 0 && running && seats[i].InRound && !seats[i].Packed) { seats[i].LeaveNext = true; All("StandUpNext", r); break; }
				var up = new SFSObject();
				up.PutBool("standUpStatus", i >= 0);
				Unseat(s, null, () => { All("StandUpNext", r); To(s, "StandUp", up); });
				break;
			case "LogoutUser": Unseat(s, s); break;
			case "UserHistory": To(s, cmd, History(V(p, "userName") as string)); break;
			case "SendTip":
				double tip = Dbl(p, "amount");
				bool tipped = tip > 0 && a.Balance >= tip;
				if (tipped) a.Balance -= tip;
				r.PutBool("dbResult", tipped);
				r.PutUtfString("username", a.Name);
				r.PutDouble("amount", tip);
				if (!tipped) { To(s, cmd, r); break; }
				All(cmd, r);
				SendAmounts();
				break;
			case "GiftInfo": Gift(s, V(p, "receiverName") as string[] ?? new string[0], Int(p, "giftIndex")); break;
			case "GetPlayersBuys": To(s, cmd, Buys(s.Account, V(p, "proType") as string)); break;
			case "ItemListGame": To(s, cmd, Items(V(p, "category") as string)); break;
			case "PlayerItemsPurchase": Purchase(s, V(p, "propType") as string ?? V(p, "itemCat") as string, V(p, "propName") as string ?? V(p, "itemName") as string); break;
			case "GetItemsPrice":
				r.PutBool("dbResult", true);
				r.PutDouble("themePrice", Tables.Price("theme", Tables.Themes[1]));
				r.PutDouble("dealerPrice", Tables.Price("dealer", Tables.Dealers[1]));
				To(s, cmd, r);
				break;
		}
	}

	static object V(SFSObject p, string key) => p?.GetData(key)?.Data;
	static int Int(SFSObject p, string key) => V(p, key) switch { int v => v, long v => (int)v, _ => -1 };
	static double Dbl(SFSObject p, string key) => V(p, key) switch { double v => v, int v => v, long v => v, _ => 0 };

	void JoinIn(Session s, int seatNumber)
	{
		var p = Base();
		int i = Index(s);
		if (i < 0) // the same user back on a new connection takes his seat again
		{
			i = Array.FindIndex(seats, x => x != null && x.A == s.Account);
			if (i >= 0) seats[i].S = s;
		}
		bool low = i < 0 && s.Account.Balance < C.Boot, maintenance = Opt.Maintenance != null;
		if (i < 0 && !low && !maintenance)
		{
			i = seatNumber >= 1 && seatNumber <= 5 && seats[seatNumber - 1] == null ? seatNumber - 1 : Array.IndexOf(seats, null);
			if (i >= 0) seats[i] = new Seat { S = s, A = s.Account, Name = s.Account.Name, Id = s.Account.Id };
		}
		p.PutBool("status", i >= 0 || low);
		p.PutBool("lowBal", low);
		To(s, "JoinIn", p);
		if (low || maintenance) return;
		if (i < 0) { To(s, "PlayersInfo", Players(false)); return; }   // table full
		if (running) To(s, "GameAndPlayersInfo", Players(true));
		All("PlayersInfo", Players(true));
		foreach (var t in new[] { "dealer", "theme" }) To(s, "GetPlayersBuys", Buys(s.Account, t));
		CheckStart();
	}

	// Leaves the seat (a pack when in the round); then `told` runs, and the others get the new PlayersInfo.
	public void Unseat(Session s, Session except, Action told = null)
	{
		int i = Index(s);
		if (i >= 0)
		{
			Pack(i, false);
			seats[i] = null;
			if (!running && !ending && !Seated.Any(x => !x.Ai)) { Array.Clear(seats); AiLeaves(); }   // the AI leaves with the last player
		}
		told?.Invoke();
		if (i < 0) return;
		All("PlayersInfo", Players(true), except);
		CheckStart();
	}

	void CheckStart()
	{
		if (running || starting || ending) return;
		if (Eligible.Count() >= 2)
		{
			starting = true;
			var p = new SFSObject();
			p.PutInt("wait", (int)Math.Ceiling(Opt.RoundPause));
			All("WaitStatus", p);
			Phase(Opt.RoundPause, StartRound);
			return;
		}
		// One player waits alone: an AI player joins after a while.
		if (Seated.Count() != 1 || Eligible.Count(x => !x.Ai) != 1) return;
		int g = ++aiGen;
		aiTimer?.Dispose();
		aiTimer = Tables.After(Opt.AiJoin, () =>
		{
			if (g != aiGen || running || starting || ending || Seated.Count() != 1 || Eligible.Count(x => !x.Ai) != 1) return;
			int i = Array.IndexOf(seats, null);
			string name;
			do name = "Guest" + Random.Shared.Next(1000, 10000); while (State.Find(name) != null);
			seats[i] = new Seat { Name = name, Id = 900000 + ++aiCount, AiBalance = C.Boot * 1000 };
			Net.Enter(aiUser = new Session(null) { Name = name, Zone = Room.Zone }, Room);
			var p = new SFSObject();
			p.PutUtfString("message", name + " joins the table");
			All("AIPlayerMessage", p);
			All("PlayersInfo", Players(true));
			CheckStart();
		});
	}

	void StartRound()
	{
		starting = false;
		var players = Eligible.ToList();
		if (players.Count < 2) { CheckStart(); return; }
		running = true;
		dealt = false;
		pot = 0;
		stake = C.Boot;
		ssFrom = ssTo = -1;
		var deck = Hands.Deck();
		int k = 0;
		foreach (var x in players)
		{
			x.InRound = true;
			x.Packed = x.Seen = false;
			x.Cards = new[] { deck[k++], deck[k++], deck[k++] };
			x.Score = Hands.Score(x.Cards);
		}
		do dealer = (dealer + 1) % 5; while (seats[dealer] == null || !seats[dealer].InRound);
		var p = new SFSObject();
		p.PutUtfString("currentSession", Name + "-" + ++round);
		All("session", p);
		All("PlayersInfo", Players(true));
		foreach (var x in players)
		{
			x.Balance -= C.Boot;
			pot += C.Boot;
			if (x.Ai) continue;
			x.A.TotBetAmt += C.Boot;
			x.A.TotalPlay++;
		}
		p = new SFSObject();
		p.PutUtfStringArray("bootPlayers", seats.Select(x => x != null && x.InRound ? x.Name : "").ToArray());
		p.PutDoubleArray("playerAmounts", Amounts());
		p.PutIntArray("whoIsDealer", Enumerable.Range(0, 5).Select(j => j == dealer ? 1 : 0).ToArray());
		All("BootDeducted", p);
		SendAmounts();
		foreach (var u in Room.Users.ToArray()) To(u, "PlayerCards", Cards(u, false));
		dealt = true;
		turn = -1;   // no bets before the first turn
		Phase(Beat, () => { turn = dealer; NextTurn(); });
	}

	int Prev(int i)
	{
		do i = (i + 4) % 5; while (seats[i] == null || !seats[i].InRound || seats[i].Packed);
		return i;
	}

	// The bets open to x: the smallest first (blind: the stake, seen: twice the stake), then the raises.
	double[] Ladder(Seat x)
	{
		double min = x.Seen ? 2 * stake : stake, cap = C.MaxChaal > 0 ? (x.Seen ? C.MaxChaal : C.MaxChaal / 2) : double.MaxValue;
		var l = new List<double> { min };
		if (C.GameType != "no_limit") { if (2 * min <= cap) l.Add(2 * min); }
		else while (l.Count < 8 && 2 * l[^1] <= cap) l.Add(2 * l[^1]);   // raises past his chips too: the client checks them
		return l.ToArray();
	}

	void NextTurn()
	{
		if (Active.Count() < 2) { Win(Active.ToList(), "all other players packed"); return; }
		if (pot >= C.MaxPot) { Showdown(null, "pot limit reached"); return; }
		do turn = (turn + 1) % 5; while (seats[turn] == null || !seats[turn].InRound || seats[turn].Packed);
		SendTurn();
	}

	void SendTurn()
	{
		var x = seats[turn];
		var l = Ladder(x);
		double bal = x.Balance, min = l[0];
		int n = Active.Count();
		bool nl = C.GameType == "no_limit";
		var p = new SFSObject();
		p.PutUtfString("whoseTurn", x.Name);
		p.PutInt("bettingTimer", TurnSecs);
		p.PutBool("seeButton", !x.Seen);
		p.PutBool("canBet", bal >= min);
		p.PutBool("isBlindPlayer", !x.Seen);
		p.PutBool("canSideShow", n > 2 && x.Seen && seats[Prev(turn)].Seen && bal >= min);
		p.PutBool("canShow", n == 2 && bal >= min);
		p.PutBool("forceSideShow", false);
		p.PutBool("minBlindAllowed", bal >= (nl ? min : stake));
		p.PutBool("maxBlindAllowed", nl ? l.Length > 1 : bal >= 2 * stake && (C.MaxChaal <= 0 || 2 * stake <= C.MaxChaal / 2));
		p.PutBool("minChaalAllowed", bal >= (nl ? min : 2 * stake));
		p.PutBool("maxChaalAllowed", nl ? l.Length > 1 : bal >= 4 * stake && (C.MaxChaal <= 0 || 4 * stake <= C.MaxChaal));
		p.PutDouble("minBlind", nl ? min : stake);
		p.PutDouble("maxBlind", nl ? l[^1] : 2 * stake);
		p.PutDouble("minChaal", nl ? min : 2 * stake);
		p.PutDouble("maxChaal", nl ? l[^1] : 4 * stake);
		p.PutDoubleArray("blind", l);
		All("TurnStatus", p);
		if (bal < min) Pack(turn, true);   // cannot pay even the smallest bet
		else if (x.Ai) Phase(Beat, AiTurn);
		else Phase(Opt.Turn, () => Pack(turn, false));   // a turn not played in time is a pack
	}

	void See(int i, Session s)
	{
		if (i < 0 || !running || !seats[i].InRound || seats[i].Packed) return;
		bool first = !seats[i].Seen;
		seats[i].Seen = true;
		To(s, "PlayerCards", Cards(s, false));
		if (!first) return;
		var p = new SFSObject();
		p.PutUtfString("player", seats[i].Name);
		All("SeenPlayer", p);
		if (i == turn && ssFrom < 0) SendTurn();   // the same turn, now with the seen player's options
	}

	void Pack(int i, bool bankrupt)
	{
		var x = seats[i];
		if (!running || x == null || !x.InRound || x.Packed) return;
		x.Packed = true;
		All("PlayerBet", BetInfo(x, "Packed", 0, true, bankrupt));
		bool resume = i == turn || i == ssTo;   // the turn waited on him
		if (i == ssFrom || i == ssTo) ssFrom = ssTo = -1;
		if (Active.Count() < 2) Win(Active.ToList(), "all other players packed");
		else if (resume) NextTurn();
	}

	void PlaceBet(int i, string type, double bet)
	{
		var x = seats[i];
		if (type == "Packed") { Pack(i, false); return; }
		if (!running || i != turn || ssFrom >= 0 || !x.InRound || x.Packed) return;
		var l = Ladder(x);
		if (x.Balance < l[0]) { Pack(i, true); return; }
		int n = Active.Count(), prev = Prev(i);
		bool side = type == "sideShow" || type == "forceSideShow";
		if (type == "Show" && n != 2 || side && !(n > 2 && x.Seen && seats[prev].Seen)) return;   // not open to him
		if (!side && type != "Show") type = x.Seen ? "Chaal" : "Blind";
		double amount = type == "Show" ? l[0] : Math.Clamp(bet, l[0], Math.Max(l[0], Math.Min(l[^1], x.Balance)));
		gen++;   // the turn timer is over
		x.Balance -= amount;
		pot += amount;
		if (!x.Ai) x.A.TotBetAmt += amount;
		stake = Math.Max(stake, x.Seen ? amount / 2 : amount);
		All("PlayerBet", BetInfo(x, type, amount, false, false));
		SendAmounts();
		if (type == "Show") Showdown(x, "show");
		else if (type == "sideShow") AskSideShow(i, prev);
		else if (type == "forceSideShow") SideShow(i, prev);
		else NextTurn();
	}

	void AskSideShow(int from, int to)
	{
		ssFrom = from;
		ssTo = to;
		Seat a = seats[from], b = seats[to];
		var p = new SFSObject();
		p.PutInt("requestId", ++ssId);
		p.PutUtfString("senderName", a.Name);
		p.PutLong("senderId", a.Id);
		p.PutUtfString("recieverName", b.Name);
		p.PutLong("recieverId", b.Id);
		p.PutInt("turnTime", TurnSecs);
		All("SendSideShowRequest", p);
		if (b.Ai) Phase(Beat, () => Answer(Hands.Kind(b.Score) >= Hands.Pair || Random.Shared.Next(2) == 0));
		else Phase(Opt.Turn, () => Answer(false));   // no answer in time is a refusal
	}

	void Answer(bool accept)
	{
		int from = ssFrom, to = ssTo;
		if (from < 0 || to < 0) return;
		if (accept) { SideShow(from, to); return; }
		ssFrom = ssTo = -1;
		var p = new SFSObject();
		p.PutBool("requestStatus", false);
		p.PutUtfString("senderName", seats[from].Name);
		p.PutUtfString("receiverName", seats[to].Name);
		All("SideShowRequestAcceptOrReject", p);
		NextTurn();
	}

	// Both see the two hands; the weaker packs (the asker on a tie), then the turn goes on.
	void SideShow(int from, int to)
	{
		Seat a = seats[from], b = seats[to], loser = a.Score > b.Score ? b : a;
		ssFrom = from;
		ssTo = -1;
		var p = new SFSObject();
		p.PutUtfString("senderName", a.Name);
		p.PutUtfString("receiverName", b.Name);
		p.PutIntArray("senderCards", a.Cards);
		p.PutIntArray("receiverCards", b.Cards);
		p.PutUtfString("loosePlayer", loser.Name);
		p.PutUtfString("winner", loser == a ? b.Name : a.Name);
		All("SideShowCards", p);
		int li = loser == a ? from : to;
		Phase(Beat, () =>
		{
			ssFrom = -1;
			Pack(li, false);
			if (running && li != from) NextTurn();
		});
	}

	// The remaining hands are shown to all and the best wins (a tied show goes against the one who asked).
	void Showdown(Seat asker, string by)
	{
		var list = Active.ToList();
		foreach (var u in Room.Users.ToArray()) To(u, "PlayerCards", Cards(u, true));
		int best = list.Max(x => x.Score);
		var w = list.Where(x => x.Score == best).ToList();
		if (asker != null && w.Count > 1) w.Remove(asker);
		Win(w, by + ", " + Hands.Names[Hands.Kind(best)]);
	}

	void Win(List<Seat> w, string by)
	{
		running = dealt = false;
		ending = true;
		ssFrom = ssTo = turn = -1;
		double share = w.Count > 0 ? pot / w.Count : 0;
		foreach (var x in w)
		{
			x.Balance += share;
			if (x.Ai) continue;
			x.A.TotalWin++;
			x.A.TotalWinAmt += share;
		}
		pot = 0;
		var p = Base();
		p.PutUtfString("winBy", string.Join(", ", w.Select(x => x.Name)) + " won: " + by);
		p.PutUtfStringArray("winnerPlayers", w.Select(x => x.Name).ToArray());
		p.PutDoubleArray("winAmount", w.Select(_ => share).ToArray());
		p.PutDoubleArray("playerAmounts", Amounts());
		p.PutIntArray("bonusCards", new int[0]);
		p.PutBool("bonusWinner", false);
		p.PutDouble("commissionAmt", 0);
		p.PutDoubleArray("refundAmounts", new double[0]);
		p.PutDoubleArray("gameSidePots", new double[0]);
		p.PutUtfStringArray("sidePotPlayers", new string[0]);
		p.PutUtfStringArray("distributedSidePotAmts", new string[0]);
		All("Winner", p);
		SendAmounts();
		All("RoundOver", new SFSObject());
		Phase(Opt.RoundPause, Restart);
	}

	// After the pause: the table is reset, those who asked to stand up next leave their seats, and the AI player
	// stays only while exactly one player sits with it.
	void Restart()
	{
		ending = false;
		All("GameRestarted", Base());
		for (int i = 0; i < 5; i++)
		{
			var x = seats[i];
			if (x == null) continue;
			x.InRound = x.Packed = x.Seen = false;
			x.Cards = null;
			if (x.LeaveNext) seats[i] = null;
		}
		for (int i = 0; i < 5; i++)
			if (seats[i] != null && seats[i].Ai && (Eligible.Count(x => !x.Ai) != 1 || seats[i].Balance < C.Boot)) { seats[i] = null; AiLeaves(); }
		All("PlayersInfo", Players(true));
		CheckStart();
	}

	void AiLeaves()
	{
		if (aiUser?.Room != null) Net.LeaveRoom(aiUser, false);
		aiUser = null;
	}

	// Simple legal play: sometimes see, pack a weak seen hand now and then, show when two remain and the pot has
	// grown, otherwise blind or chaal, raising with a strong hand.
	void AiTurn()
	{
		var x = seats[turn];
		var rnd = Random.Shared;
		int kind = Hands.Kind(x.Score);
		if (!x.Seen && (rnd.Next(3) == 0 || pot > C.Boot * 10))
		{
			x.Seen = true;
			var p = new SFSObject();
			p.PutUtfString("player", x.Name);
			All("SeenPlayer", p);
		}
		var l = Ladder(x);
		if (x.Seen && kind == Hands.HighCard && (x.Score >> 10 & 31) < 12 && rnd.Next(2) == 0) Pack(turn, false);
		else if (Active.Count() == 2 && pot >= C.Boot * 6 && (kind >= Hands.Pair || rnd.Next(3) == 0)) PlaceBet(turn, "Show", 0);
		else PlaceBet(turn, "Chaal", kind >= Hands.Colour && rnd.Next(2) == 0 ? l[^1] : l[0]);
	}

	SFSObject History(string name)
	{
		var a = State.Find(name);
		var x = Seated.FirstOrDefault(y => string.Equals(y.Name, name, StringComparison.OrdinalIgnoreCase));
		var p = new SFSObject();
		p.PutInt("userDetailId", a?.Id ?? x?.Id ?? 0);
		p.PutUtfString("userName", a?.Name ?? x?.Name ?? name ?? "");
		p.PutInt("gameMoney", (int)(a?.Balance ?? x?.Balance ?? 0));
		p.PutInt("totalWin", a?.TotalWin ?? 0);
		p.PutInt("totalPlay", a?.TotalPlay ?? 0);
		p.PutDouble("totalWinamt", a?.TotalWinAmt ?? 0);
		p.PutUtfString("usetAvtar", a?.Avatar ?? x?.Avatar ?? "0");
		p.PutInt("userLevel", a?.Level ?? 1);
		p.PutUtfString("playerTableStatus", (a?.TotBetAmt ?? 0) > (a?.TotalWinAmt ?? 0) ? "Lost" : "Won");
		p.PutDouble("totBetAmt", a?.TotBetAmt ?? 0);
		p.PutDouble("currentBalance", a?.Balance ?? x?.Balance ?? 0);
		return p;
	}

	// A gift costs its price once per receiver; all at the table see it fly.
	void Gift(Session s, string[] receivers, int index)
	{
		var a = s.Account;
		double cost = index >= 1 && index <= 10 && receivers.Length > 0 ? Tables.Price("gifts", Tables.Gifts[index - 1]) * receivers.Length : -1;
		bool ok = cost >= 0 && a.Balance >= cost;
		if (ok) a.Balance -= cost;
		var p = new SFSObject();
		p.PutBool("dbResult", ok);
		p.PutUtfString("senderName", a.Name);
		p.PutUtfStringArray("receivername", receivers.Select(x => x ?? "").ToArray());
		p.PutInt("giftIndex", ok ? index : -1);
		if (!ok) { To(s, "GiftInfo", p); return; }
		All("GiftInfo", p);
		SendAmounts();
	}

	// Gifts 1..10, dealers, themes (only those of the category asked for, when it names one).
	static SFSObject Items(string category)
	{
		var items = Tables.Gifts.Select(n => (cat: "gifts", name: n)).Concat(Tables.Dealers.Select(n => (cat: "dealer", name: n)))
			.Concat(Tables.Themes.Select(n => (cat: "theme", name: n))).Select((x, i) => (x.cat, x.name, id: i + 1)).ToList();
		if (items.Any(x => x.cat == category)) items = items.Where(x => x.cat == category).ToList();
		var p = new SFSObject();
		p.PutDoubleArray("amounts", items.Select(x => Tables.Price(x.cat, x.name)).ToArray());
		p.PutIntArray("itemIds", items.Select(x => x.id).ToArray());
		p.PutUtfStringArray("categoryType", items.Select(x => x.cat).ToArray());
		p.PutUtfStringArray("names", items.Select(x => x.name).ToArray());
		p.PutUtfStringArray("itemTypes", items.Select(x => x.cat).ToArray());
		return p;
	}

	// Buys (once) and applies a theme or a dealer; a new dealer is the table's for everyone.
	void Purchase(Session s, string type, string name)
	{
		var a = s.Account;
		bool owned = type == "theme" ? a.Themes.Contains(name) : a.Dealers.Contains(name);
		string refusal = Tables.Buy(a, type, name);
		var p = new SFSObject();
		p.PutBool("dbResult", refusal == null);
		p.PutUtfString("message", refusal ?? (owned ? name + " applied" : name + " purchased"));
		To(s, "PlayerItemsPurchase", p);
		if (refusal != null) return;
		if (type == "theme") a.ActiveTheme = name;
		else
		{
			a.ActiveDealer = dealerName = name;
			dealerTime = DateTime.Now;
			var d = new SFSObject();
			d.PutUtfString("currentDealer", name);
			d.PutUtfString("tableTheme", theme);
			All("ChangeDealer", d);
			To(s, "GetPlayersBuys", Buys(a, type));   // after any purchase the client asks for its themes alone
		}
		SendAmounts();
	}
}
