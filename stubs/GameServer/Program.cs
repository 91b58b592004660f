// Plain stand-in for the game's server side (the SmartFox game server with this game's extension, and the PHP
// back office), on loopback only. Program.cs: options and start.
using System;
using System.Threading;

public static class Program
{
	public static void Main(string[] args)
	{
		var l = Net.Start(Opt.TcpPort);
		Console.WriteLine("READY http=0 tcp=" + ((System.Net.IPEndPoint)l.LocalEndpoint).Port);
		Thread.Sleep(Timeout.Infinite);
	}
}
