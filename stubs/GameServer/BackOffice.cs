// Plain stand-in for the game's server side (the SmartFox game server with this game's extension, and the PHP
// back office), on loopback only. BackOffice.cs: the back office web calls over a small HTTP/1.1 loop, plus the
// internet check (GET /), the asset bundle, a picture and the geocode call the client makes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

public static class BackOffice
{
	static readonly Random rnd = new Random();
	static readonly byte[] Png = Convert.FromBase64String(
		"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
	static readonly byte[] Bundle = Encoding.ASCII.GetBytes("UnityFS\0stand-in scene bundle\n");
	static readonly (string City, string State, double Lat, double Lon)[] Cities =
	{
		("Jaipur", "Rajasthan", 26.9124, 75.7873), ("New Delhi", "Delhi", 28.6139, 77.2090), ("Mumbai", "Maharashtra", 19.0760, 72.8777),
		("Pune", "Maharashtra", 18.5204, 73.8567), ("Kolkata", "West Bengal", 22.5726, 88.3639), ("Chennai", "Tamil Nadu", 13.0827, 80.2707),
		("Bengaluru", "Karnataka", 12.9716, 77.5946), ("Hyderabad", "Telangana", 17.3850, 78.4867), ("Ahmedabad", "Gujarat", 23.0225, 72.5714),
		("Lucknow", "Uttar Pradesh", 26.8467, 80.9462)
	};

	public static TcpListener Start(int port)
	{
		var l = new TcpListener(IPAddress.Loopback, port);
		l.Start();
		new Thread(() => { while (true) { var c = l.AcceptTcpClient(); new Thread(() => Serve(c)) { IsBackground = true }.Start(); } }) { IsBackground = true }.Start();
		return l;
	}

	static void Serve(TcpClient c)
	{
		try
		{
			using (c)
			{
				var st = c.GetStream();
				string head = ReadHead(st);
				if (head == null) return;
				var lines = head.Split("\r\n");
				var first = lines[0].Split(' ');
				var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				foreach (var h in lines.Skip(1)) { int i = h.IndexOf(':'); if (i > 0) headers[h.Substring(0, i).Trim()] = h.Substring(i + 1).Trim(); }
				// Only a Content-Length body is read here. A chunked request body, which an
				// HTTP/1.1 server must accept, ends up as an empty body.
				int len = headers.TryGetValue("Content-Length", out var cl) ? int.Parse(cl) : 0;
				var body = new byte[len];
				for (int n = 0; n < len;) { int r = st.Read(body, n, len - n); if (r <= 0) break; n += r; }
				string target = first.Length > 1 ? first[1] : "/";
				if (target.StartsWith("http://") || target.StartsWith("https://")) target = "/" + target.Split('/', 4).ElementAtOrDefault(3);
				int q = target.IndexOf('?');
				string path = Uri.UnescapeDataString(q < 0 ? target : target.Substring(0, q));
				var form = Parse(q < 0 ? "" : target.Substring(q + 1));
				headers.TryGetValue("Content-Type", out var ct);
				foreach (var kv in ParseBody(body, ct ?? "")) form[kv.Key] = kv.Value;
				// No internet yet: the check gets no HTTP answer (a dropped connection would be retried by the client).
				if (path == "/" && Opt.Offline > 0 && Interlocked.Decrement(ref Opt.Offline) >= 0) { st.Write(Encoding.ASCII.GetBytes("offline\r\n\r\n")); return; }
				// A bundle download that breaks off (no HTTP answer, as for the internet check above).
				if (path == "/app/AssetBundles/scene-bundle" && Opt.BundleFails > 0 && Interlocked.Decrement(ref Opt.BundleFails) >= 0) { st.Write(Encoding.ASCII.GetBytes("dropped\r\n\r\n")); return; }
				int code = 200; string type = "application/json"; byte[] data;
				lock (State.Lock) data = Route(path, form, ref code, ref type);
				// Every response carries Connection: close and ends the connection, where an
				// HTTP/1.1 server may keep it open. Any code other than 200 is labelled Not Found.
				var resp = Encoding.ASCII.GetBytes("HTTP/1.1 " + code + (code == 200 ? " OK" : " Not Found") + "\r\nContent-Type: " + type +
					"\r\nContent-Length: " + data.Length + "\r\nConnection: close\r\n\r\n");
				st.Write(resp); st.Write(data);
			}
		}
		catch (Exception e) { Console.Error.WriteLine("http: " + e.Message); }
	}

	static string ReadHead(Stream st)
	{
		var b = new List<byte>();
		int x;
		while ((x = st.ReadByte()) >= 0)
		{
			b.Add((byte)x);
			int n = b.Count;
			if (n >= 4 && b[n - 4] == '\r' && b[n - 3] == '\n' && b[n - 2] == '\r' && b[n - 1] == '\n') return Encoding.UTF8.GetString(b.ToArray(), 0, n - 4);
		}
		return null;
	}

	static Dictionary<string, string> Parse(string s)
	{
		var d = new Dictionary<string, string>();
		foreach (var part in s.Split('&', StringSplitOptions.RemoveEmptyEntries))
		{
			int i = part.IndexOf('=');
			string Dec(string v) => Uri.UnescapeDataString(v.Replace('+', ' '));
			d[Dec(i < 0 ? part : part.Substring(0, i))] = i < 0 ? "" : Dec(part.Substring(i + 1));
		}
		return d;
	}

	// Form bodies: urlencoded, or multipart/form-data with text fields.
	static Dictionary<string, string> ParseBody(byte[] body, string ct)
	{
		string text = Encoding.UTF8.GetString(body);
		int bi = ct.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
		if (bi < 0) return Parse(text);
		var d = new Dictionary<string, string>();
		string boundary = "--" + ct.Substring(bi + 9).Trim('"', ' ');
		foreach (var part in text.Split(boundary))
		{
			int sep = part.IndexOf("\r\n\r\n");
			int ni = part.IndexOf("name=\"");
			if (sep < 0 || ni < 0 || ni > sep) continue;
			string name = part.Substring(ni + 6, part.IndexOf('"', ni + 6) - ni - 6);
			string val = part.Substring(sep + 4);
			d[name] = val.EndsWith("\r\n") ? val.Substring(0, val.Length - 2) : val;
		}
		return d;
	}

	static byte[] Route(string path, Dictionary<string, string> f, ref int code, ref string type)
	{
		string F(string k) => f.TryGetValue(k, out var v) ? v : "";
		if (path == "/") { type = "text/html"; return Encoding.UTF8.GetBytes("<html><body>ok</body></html>"); }
		if (path == "/app/AssetBundles/scene-bundle") { type = "application/octet-stream"; return Bundle; }
		if (path.StartsWith("/images/")) { type = "image/png"; return Png; }
		if (path == "/maps/api/geocode/json") return Json(Geocode(F("latlng")));
		string cmd = null;
		foreach (var prefix in new[] { "/index.php/Web_service/", "/flex_admin/index.php/Web_service/" })
			if (path.StartsWith(prefix)) cmd = path.Substring(prefix.Length).TrimEnd('/');
		JsonObject r = cmd == null ? null : Web(cmd, F);
		if (r == null) { code = 404; type = "text/plain"; return Encoding.UTF8.GetBytes("not found"); }
		return Json(r);
	}

	static byte[] Json(JsonObject o) => Encoding.UTF8.GetBytes(o.ToJsonString());

	static Account User(Func<string, string> F) => int.TryParse(F("user_id"), out int id) ? State.FindById(id) : null;

	static JsonObject Web(string cmd, Func<string, string> F)
	{
		string self = "http://127.0.0.1:" + Opt.HttpPort;
		var a = User(F);
		switch (cmd)
		{
			case "serverconfire":
				return new JsonObject { ["status"] = "1", ["new_url"] = self + "/index.php/Web_service", ["new_sfsip"] = "127.0.0.1",
					["new_port"] = Opt.TcpPort.ToString() };
			case "getversion":
				double.TryParse(Opt.AppVersion, NumberStyles.Float, CultureInfo.InvariantCulture, out double ver);
				return new JsonObject { ["status"] = "1", ["app_version"] = Opt.AppVersion, ["version"] = ver,
					["app_link"] = self + "/app/download" };
			case "registration": return Register(F("username").Trim(), F("password"), F("phone_number").Trim());
			case "confirmotp":
				bool ok = a != null && !a.Confirmed && a.Otp != null && a.Otp == F("otp").Trim();
				if (ok) { a.Confirmed = true; a.Otp = null; }
				return Status(ok, ok ? "Registration successful, please log in" : "Invalid OTP", ok ? new JsonObject { ["user_id"] = a.Id.ToString() } : null);
			case "forgotpassverify":
				var m = State.Accounts.Find(x => x.Confirmed && x.Mobile == F("mobile").Trim());
				return Status(m != null, m != null ? "Your password reset details are sent to" : "Mobile number is not registered");
			case "new_passwordency":
				return new JsonObject { ["status"] = "1", ["pass_encript"] = State.Hash(F("password")) };
			case "getprice":
				return Status(a != null, a != null ? "" : "User not found", new JsonObject { ["theme_price"] = Tables.Price("theme", "places").ToString(CultureInfo.InvariantCulture),
					["dealer_price"] = State.DealerPrice.ToString(CultureInfo.InvariantCulture) });
			case "getprop":
				if (a == null) return Status(false, "User not found");
				JsonArray Names(List<string> l) => new JsonArray(l.Select(n => (JsonNode)new JsonObject { ["name"] = n }).ToArray());
				return Status(true, "", new JsonObject { ["user_data"] = new JsonObject { ["theme"] = Names(a.Themes), ["dealer"] = Names(a.Dealers) } });
			case "buyproperty":
				if (F("pro_type") == "theme") return BuyTheme(a, F("pro_name").Trim());
				return SaveBonus(a, F("bonus_flag"), F("bonus_amount"));
			case "getbonusof":
			{
				string mode = F("bonus_flag");
				bool has = a != null && State.BonusCards.ContainsKey(mode);
				var o = Status(has, has ? "" : "No bonus for this game");
				if (has)
				{
					var cards = State.BonusCards[mode];
					o["bonus_amount"] = State.BonusAmount[mode].ToString(CultureInfo.InvariantCulture);
					for (int i = 0; i < 3; i++) o["card" + (i + 1)] = cards[i];
				}
				return o;
			}
			case "addbonus": return SaveBonus(a, F("bonus_flag"), F("bonus_amount"));
		}
		return null;
	}

	static JsonObject Status(bool ok, string msg, JsonObject extra = null)
	{
		var o = new JsonObject { ["status"] = ok ? "1" : "0", ["msg"] = msg };
		if (extra != null) foreach (var kv in extra.ToList()) { extra.Remove(kv.Key); o[kv.Key] = kv.Value; }
		return o;
	}

	static JsonObject Register(string name, string pass, string mobile)
	{
		var old = State.Find(name);
		string err = name.Length < 4 || name.Length > 16 || name.Contains(' ') ? "Enter User Name Between 4 – 16 Characters"
			: pass.Length < 4 || pass.Length > 12 ? "Enter Password Between 4 – 12 Characters"
			: mobile.Length < 10 || !mobile.All(char.IsDigit) ? "Please Enter valid Mobile Number"
			: old != null && old.Confirmed ? "Username already exists"
			: State.Accounts.Exists(x => x.Confirmed && x.Mobile == mobile) ? "Mobile number already registered" : null;
		if (err != null) return Status(false, err);
		var a = old ?? State.Add(name, pass, State.NewUserBalance, false);
		a.PasswordHash = State.Hash(pass);
		a.Mobile = mobile;
		a.Otp = Opt.Otp ?? rnd.Next(1000, 10000).ToString();
		Console.WriteLine("SMS to " + mobile + ": OTP " + a.Otp);
		return Status(true, "OTP sent to " + mobile, new JsonObject { ["user_id"] = a.Id.ToString(), ["otp"] = a.Otp });
	}

	// Shared with the table's shop: charged once, owned already is no charge.
	static JsonObject BuyTheme(Account a, string name)
	{
		string err = a == null ? "User not found" : Tables.Buy(a, "theme", name);
		return Status(err == null, err ?? "Theme purchased");
	}

	// The bonus a table winner holding the mode's bonus hand is paid: credited once per request with the mode's amount.
	static JsonObject SaveBonus(Account a, string mode, string amount)
	{
		double.TryParse(amount, NumberStyles.Float, CultureInfo.InvariantCulture, out double amt);
		bool ok = a != null && State.BonusAmount.TryGetValue(mode, out double due) && amt == due;
		if (ok) a.Balance += amt;
		return Status(ok, ok ? "Bonus saved" : "Invalid bonus");
	}

	/// <summary>
	/// Unlike Google's Geocoding API, which resolves the given coordinates, this stub answers with
	/// whichever of its ten fixed cities is nearest. Nearness is a flat distance in degrees, with
	/// longitude scaled by the cosine of the latitude. Any coordinates that parse, even far outside
	/// India, still get status OK with that city. Input that does not split into two numbers gives
	/// INVALID_REQUEST with no results.
	/// </summary>
	static JsonObject Geocode(string latlng)
	{
		var p = latlng.Split(',');
		if (p.Length != 2 || !double.TryParse(p[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double lat)
			|| !double.TryParse(p[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double lon))
			return new JsonObject { ["results"] = new JsonArray(), ["status"] = "INVALID_REQUEST" };
		double Dist((string, string, double Lat, double Lon) c) =>
			Math.Pow(c.Lat - lat, 2) + Math.Pow((c.Lon - lon) * Math.Cos(lat * Math.PI / 180), 2);
		var n = Cities.OrderBy(Dist).First();
		JsonObject Comp(string name, params string[] types) =>
			new JsonObject { ["long_name"] = name, ["short_name"] = name, ["types"] = new JsonArray(types.Select(t => (JsonNode)t).ToArray()) };
		return new JsonObject
		{
			["results"] = new JsonArray(new JsonObject
			{
				["address_components"] = new JsonArray(Comp(n.City, "locality", "political"), Comp(n.City, "administrative_area_level_2", "political"),
					Comp(n.State, "administrative_area_level_1", "political"), Comp("India", "country", "political")),
				["formatted_address"] = n.City + ", " + n.State + ", India",
				["geometry"] = new JsonObject { ["location"] = new JsonObject { ["lat"] = n.Lat, ["lng"] = n.Lon } }
			}),
			["status"] = "OK"
		};
	}
}
