// Plain stand-in for the game's server side (the SmartFox game server with this game's extension, and the PHP
// back office), on loopback only. Program.cs: options; prints "READY http=PORT tcp=PORT" and runs until killed.
//   --http PORT --tcp PORT (0 = any free)  --users name:password:balance[,...]  --app-version V  --maintenance TEXT
//   --ai-join S  --turn S  --round-pause S  --idle S (0 = off; kicks a session with reason "idle")
//   --offline N (the first N internet checks, GET /, find no internet)  --otp CODE (the OTP every registration gets;
//   else a random one; either way the SMS is printed)  --bundle-fails N (the first N asset bundle downloads drop)
using System;
using System.Globalization;
using System.Net;
using System.Threading;

public static class Program
{
	public static int Main(string[] args)
	{
		string users = null;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			string v = args[i + 1];
			double D() => double.Parse(v, CultureInfo.InvariantCulture);
			switch (args[i])
			{
				case "--http": Opt.HttpPort = int.Parse(v); break;
				case "--tcp": Opt.TcpPort = int.Parse(v); break;
				case "--users": users = v; break;
				case "--app-version": Opt.AppVersion = v; break;
				case "--maintenance": Opt.Maintenance = v; break;
				case "--otp": Opt.Otp = v; break;
				case "--ai-join": Opt.AiJoin = D(); break;
				case "--turn": Opt.Turn = D(); break;
				case "--round-pause": Opt.RoundPause = D(); break;
				case "--idle": Opt.Idle = D(); break;
				case "--offline": Opt.Offline = int.Parse(v); break;
				case "--bundle-fails": Opt.BundleFails = int.Parse(v); break;
				default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
			}
		}
		foreach (var u in (users ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
		{
			int a = u.IndexOf(':'), b = u.LastIndexOf(':');
			if (a < 0 || b == a) { Console.Error.WriteLine("bad user " + u); return 2; }
			State.Add(u.Substring(0, a), u.Substring(a + 1, b - a - 1), double.Parse(u.Substring(b + 1), CultureInfo.InvariantCulture), true);
		}
		var http = BackOffice.Start(Opt.HttpPort);
		Opt.HttpPort = ((IPEndPoint)http.LocalEndpoint).Port;
		var tcp = Net.Start(Opt.TcpPort);
		Opt.TcpPort = ((IPEndPoint)tcp.LocalEndpoint).Port;
		Console.WriteLine("READY http=" + Opt.HttpPort + " tcp=" + Opt.TcpPort);
		Console.Out.Flush();
		Thread.Sleep(Timeout.Infinite);
		return 0;
	}
}
