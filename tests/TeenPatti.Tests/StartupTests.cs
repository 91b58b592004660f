/*
 * Runs the start-up scenes against the test server and checks their screens and log lines. These
 * are Splash, LoadScenes and SplashServer, plus Login for the player's location. Two tests reuse
 * one data directory from Server.NewData across several Play calls on the same server, so what a
 * first run saved decides what a second run shows. Other tests change the run's surroundings
 * instead: server flags, a locale that writes decimals with a comma, a hosts string pointed at an
 * unused port, or no location at all.
 */
using System.IO;
using Xunit;

public class StartupTests
{
    [Fact]
    public void J1_SplashChecksTheVersionThenLoadsLogin()
    {
        using (var server = new Server())
        {
            string output = server.Play("Splash", new[] { "wait 3", "screen" });
            // The log holds the version request Splash sent, carrying app version 1.0.
            Assert.Contains("\"app_version\":\"1.0\"", output);
            Assert.StartsWith("scene: Login", Server.LastScreen(output));
            Server.NoExceptions(output);
        }
    }

    // No internet at first: the popup, then the retry goes on to the version check, which finds a newer version
    // (1.0.1 above 1.0, on a phone that writes decimals with a comma).
    [Fact]
    public void J1_SplashRetriesWithoutInternetAndOffersTheUpdate()
    {
        using (var server = new Server("--offline 1 --app-version 1.0.1"))
        {
            string output = server.Play("Splash", new[] { "wait 2", "screen", "tap SplashScreen.RetryInternet", "wait 2", "screen",
                "tap SplashScreen.Download", "wait 0.5" }, locale: "de_DE.UTF-8");
            // This takes the text from the first screen up to the start of the last one: here, the
            // screen shown before Retry.
            string first = output.Substring(output.IndexOf("scene: "), output.LastIndexOf("scene: ") - output.IndexOf("scene: "));
            Assert.Contains("text: noInternetPopupText: No internet connection", first);
            Assert.DoesNotContain("popupMessageText", first);
            string last = Server.LastScreen(output);
            Assert.StartsWith("scene: Splash", last);
            Assert.Contains("text: popupMessageText: We've made changes to the game that will improve your experience", last);
            Assert.DoesNotContain("noInternetPopupText", last);
            // Download opens the update URL on this server's HTTP port.
            Assert.Contains("Application.OpenURL: http://127.0.0.1:" + server.Http + "/app/download", output);
            Server.NoExceptions(output);
        }
    }

    [Fact]
    public void J2_LoadScenesDownloadsTheBundleOnceThenLoadsItsScene()
    {
        using (var server = new Server("--bundle-fails 1"))
        {
            // One data directory serves all three runs, so what the first run downloaded is there
            // for the later ones.
            string data = Server.NewData();
            string output = server.Play("LoadScenes", new[] { "wait 2", "screen", "tap LoadScenes.Download", "wait 2", "screen",
                "tap LoadScenes.RetryInternet", "wait 2", "screen" }, data);
            Assert.Contains("text: popupMessageText: Additional data needs to be downloaded to play the game. Continue?", output);
            string[] screens = output.Split("scene: ");
            Assert.StartsWith("LoadScenes", screens[2]); // the first download drops: the popup and its retry
            Assert.Contains("text: noInternetPopupText: No internet connection", screens[2]);
            Assert.StartsWith("scene: Login", Server.LastScreen(output));
            // With the same data the bundle is already present, so there is no download popup and
            // the run goes straight to Login.
            string again = server.Play("LoadScenes", new[] { "wait 2", "screen" }, data);
            Assert.DoesNotContain("popupMessageText", again);
            Assert.StartsWith("scene: Login", Server.LastScreen(again));
            // The version service unreachable while the internet check passes: the popup and its retry, not a stuck screen.
            string down = server.Play("LoadScenes", new[] { "wait 2", "screen" }, data,
                hosts: server.Hosts.Replace("203.0.113.10=127.0.0.1:" + server.Http, "203.0.113.10=127.0.0.1:1"));
            Assert.Contains("text: noInternetPopupText: No internet connection", Server.LastScreen(down));
            Server.NoExceptions(output + again + down);
        }
    }

    [Fact]
    public void J3_SplashServerShowsTwoSecondsThenLogin()
    {
        using (var server = new Server())
        {
            // One screen is taken during the two seconds and one after them.
            string output = server.Play("SplashServer", new[] { "wait 1", "screen", "wait 2", "screen" });
            Assert.Contains("scene: SplashServer", output);
            Assert.StartsWith("scene: Login", Server.LastScreen(output));
        }
    }

    [Fact]
    public void J4_CreateXMLFileWritesThenReadsBackTheServerConfig()
    {
        using (var server = new Server())
        {
            // A fresh data directory means the first run has no saved config and so writes one.
            string data = Server.NewData();
            string output = server.Play("Splash", new[] { "wait 2" }, data);
            Assert.Contains("File written.", output);
            string saved = File.ReadAllText(Path.Combine(data, "Android", "TeenPatti", "ServerCredetial"));
            Assert.Contains("\"new_port\":\"" + server.Tcp + "\"", saved);
            // The second run on the same data reads the file and logs it after "data :: " instead
            // of writing it again.
            string again = server.Play("Splash", new[] { "wait 2" }, data);
            Assert.Contains("data :: " + saved, again);
            Assert.DoesNotContain("File written.", again);
            Server.NoExceptions(output + again);
        }
    }

    [Fact]
    public void J5_GetPlayerLocationFindsTheStateOrAsksForGps()
    {
        using (var server = new Server())
        {
            // This runs under a locale that writes decimals with a comma, as in the Splash retry
            // test.
            string on = server.Play("Login", new[] { "wait 2", "screen" }, location: "19.0760,72.8777", locale: "de_DE.UTF-8");
            Assert.Contains("\"long_name\":\"Maharashtra\",\"short_name\":\"Maharashtra\",\"types\":[\"administrative_area_level_1\"", on);
            Assert.DoesNotContain("GPS", on);
            Server.NoExceptions(on);
            // With no location, the scene asks for GPS and sends no geocoding request.
            string off = server.Play("Login", new[] { "wait 1", "screen" }, location: null);
            Assert.Contains("text: ToastText: Please enable your GPS!", Server.LastScreen(off));
            Assert.DoesNotContain("address_components", off);
        }
    }
}
