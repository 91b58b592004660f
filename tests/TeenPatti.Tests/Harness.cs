// Test harness: starts the server stand-in (stubs/GameServer) on loopback and runs the program's start (host/)
// with typed actions, as run.sh does, and hands back what it printed.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

public sealed class Server : IDisposable
{
    // Users every test server knows: name, password, balance.
    public const string Users = "demo:demo123:100000,rival:rival123:100000,third:third123:100000,poor:poor123:5";
    readonly Process proc;
    readonly StringBuilder log = new StringBuilder();
    public readonly int Http, Tcp;

    public Server(string options = "")
    {
        proc = Start("GameServer.dll", "--http 0 --tcp 0 --users " + Users + " --ai-join 1 --turn 6 --round-pause 1 " + options, null);
        string line;
        while ((line = proc.StandardOutput.ReadLine()) != null && !line.StartsWith("READY")) log.AppendLine(line);
        Assert.NotNull(line);
        string[] w = line.Split(' ');
        Http = int.Parse(w[1].Substring("http=".Length));
        Tcp = int.Parse(w[2].Substring("tcp=".Length));
        new Thread(() => { string l; while ((l = proc.StandardOutput.ReadLine()) != null) lock (log) log.AppendLine(l); }) { IsBackground = true }.Start();
    }

    public string Log { get { lock (log) return log.ToString(); } }

    // Every host and IP address the code names, pointed at this server (PLAN.md, Network setting).
    public string Hosts
    {
        get
        {
            string web = "=127.0.0.1:" + Http;
            return "gameserver.example=127.0.0.1:" + Tcp + "," + string.Join(",", new[] { "backoffice.example", "demo.dorridor.example",
                "203.0.113.10", "www.google.com", "google.com", "maps.googleapis.com", "images.example" }.Select(n => n + web));
        }
    }

    // Runs the host with the scene and the actions (a "quit" is added) and returns its output. The actions are taken one
    // at a time, so code between two of them runs when the first has been typed. `data` is the
    // folder of the Android-style data folder (PlayerPrefs, files): pass the same one to run again on the same phone.
    public string Play(string scene, IEnumerable<string> actions, string data = null, string location = "26.9124,75.7870", string hosts = null,
        string locale = null)
    {
        data = data ?? NewData();
        var env = new Dictionary<string, string> { ["STANDIN_HOSTS"] = hosts ?? Hosts, ["STANDIN_DATA"] = data, ["STANDIN_LOCATION"] = location };
        if (locale != null) env["LC_ALL"] = locale; // the phone's language and number format (de_DE.UTF-8: a comma for decimals)
        Process host = Start("Host.dll", scene, env);
        var output = new StringBuilder();
        host.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
        host.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
        host.BeginOutputReadLine();
        host.BeginErrorReadLine();
        double waits = 0;
        foreach (string a in actions)
        {
            // "until TEXT" types nothing: the next action waits until the host has printed TEXT.
            if (a.StartsWith("until "))
            {
                for (DateTime end = DateTime.Now.AddSeconds(30); DateTime.Now < end; Thread.Sleep(50)) lock (output) if (output.ToString().Contains(a.Substring(6))) break;
                continue;
            }
            host.StandardInput.WriteLine(a);
            if (a.StartsWith("wait ")) waits += double.Parse(a.Substring(5), System.Globalization.CultureInfo.InvariantCulture);
        }
        host.StandardInput.WriteLine("quit");
        host.StandardInput.Flush();
        if (!host.WaitForExit((int)(waits * 1000) + 60000)) host.Kill(true);
        host.WaitForExit();
        lock (output) return output.ToString();
    }

    public static string NewData()
    {
        string d = Path.Combine(Path.GetTempPath(), "teenpatti-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(d);
        return d;
    }

    // The actions that log a user in from the Login scene.
    public static string[] Login(string user, string password, double wait = 4)
    {
        return new[] { "wait 1", "type LoginServer.userName " + user, "type LoginServer.password " + password, "tap LoginServer.OnClickLogin", "wait " + wait };
    }

    // What the last `screen` action printed.
    public static string LastScreen(string output)
    {
        int i = output.LastIndexOf("scene: ", StringComparison.Ordinal);
        Assert.True(i >= 0, "no screen printed:\n" + output);
        return output.Substring(i);
    }

    public static void NoExceptions(string output)
    {
        Assert.DoesNotContain("Exception:", output);
    }

    static Process Start(string dll, string args, Dictionary<string, string> env)
    {
        var psi = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, dll) + "\" " + args)
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = env != null, UseShellExecute = false,
        };
        if (env != null) foreach (var kv in env) psi.Environment[kv.Key] = kv.Value;
        return Process.Start(psi);
    }

    public void Dispose()
    {
        try { proc.Kill(true); } catch (InvalidOperationException) { }
        proc.WaitForExit();
    }
}
