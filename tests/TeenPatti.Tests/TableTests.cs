/*
 * Runs end-to-end checks of table play by starting one Host.dll process per player against a
 * shared Server and typing actions into each process's standard input. Each Live merges its host's
 * output into one buffer and keeps a cursor into it, so every Until matches only text printed
 * after the previous match. Turn order across players comes from waiting on one host's output
 * before typing into another host. Screen asks a host to dump its scene and returns that dump, and
 * the tests assert on the dump's text. Most tests end by passing the captured output to
 * Server.NoExceptions.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

// J22-J27 and J34, the table itself. Each player is a host run live (Live): the next action is typed when the host
// has printed what it waits for, so two or three players take their turns in order whatever the machine's pace.
public class TableTests
{
    // A host started at Login whose actions are typed one by one; Until waits for what it prints.
    sealed class Live : IDisposable
    {
        /// <summary>
        /// The host process for one player; it stays running until Dispose types quit or kills it.
        /// </summary>
        readonly Process host;
        /// <summary>
        /// Written by the stdout and stderr callbacks on other threads and read by the test thread,
        /// so every access takes a lock on it.
        /// </summary>
        readonly StringBuilder output = new StringBuilder();
        /// <summary>
        /// Index just past the last text Until matched; it only moves forward, so earlier output
        /// can never satisfy a later wait.
        /// </summary>
        int seen;

        public Live(Server server, string user)
        {
            // Standard input is redirected so Do can type actions, and both output streams are
            // redirected so they can be captured into the buffer.
            var psi = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Host.dll") + "\" Login")
                { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            // Each host gets the server's Hosts value, and each Live makes its own Server.NewData
            // call for its data setting.
            psi.Environment["STANDIN_HOSTS"] = server.Hosts;
            psi.Environment["STANDIN_DATA"] = Server.NewData();
            host = Process.Start(psi);
            // One handler serves both streams, so stdout and stderr lines land in a single buffer.
            // A null Data marks the end of a stream and is skipped.
            DataReceivedEventHandler add = (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
            host.OutputDataReceived += add;
            host.ErrorDataReceived += add;
            // The handlers are attached before reading begins, so every line is captured from the
            // start.
            host.BeginOutputReadLine();
            host.BeginErrorReadLine();
            // The password is the user name plus "123", so "demo" logs in with "demo123", matching
            // the accounts given to --users in J26. The constructor returns only after
            // GetUserDetails is answered, which means the player is already logged in when the
            // test starts.
            Do(Server.Login(user, user + "123", 0));
            Until("Response of GetUserDetails");
        }

        /// <summary>
        /// Returns a copy taken under the lock, so callers can search it while the callbacks keep
        /// appending.
        /// </summary>
        public string Output { get { lock (output) return output.ToString(); } }

        public void Do(params string[] actions)
        {
            // Each action goes on its own line, and the flush sends a batch such as "pause", "wait
            // 1", "resume" to the host right away.
            foreach (string a in actions) host.StandardInput.WriteLine(a);
            host.StandardInput.Flush();
        }

        // Waits for the text after the last one waited for; returns what was printed up to it.
        public string Until(string text, double seconds = 30)
        {
            // Polls every 50 ms until the deadline; the sleep runs only after a failed search,
            // because a match returns first.
            for (DateTime end = DateTime.Now.AddSeconds(seconds); ; Thread.Sleep(50))
            {
                string all = Output;
                int i = all.IndexOf(text, seen, StringComparison.Ordinal);
                // On timeout the exception carries everything printed since the last match, which
                // is the output that failed to contain the text.
                if (i < 0) { if (DateTime.Now > end) throw new Xunit.Sdk.XunitException("no \"" + text + "\" after:\n" + all.Substring(seen)); continue; }
                // Example: with seen at 10 and "abc" found at 15, part is the 8 characters from 10
                // through 17, and seen becomes 18.
                string part = all.Substring(seen, i + text.Length - seen);
                seen = i + text.Length;
                return part;
            }
        }

        // Quick match to a classic table; done when the seats are in.
        public void Join()
        {
            // Join returns only after PlayersInfo arrives, meaning the seats are filled in.
            Do("tap LobbyServer.TableMatchRequest");
            Until("Response of PlayersInfo");
        }

        // What a `screen` prints now (a second one marks its end).
        public string Screen()
        {
            // Both commands are typed at once. The first wait moves the cursor to the start of the
            // first dump. The second wait returns everything up to the start of the second dump,
            // which is the whole first dump minus its "scene: " prefix, so the prefix is added
            // back.
            Do("screen", "screen");
            Until("scene: ");
            return "scene: " + Until("scene: ");
        }

        public void Dispose()
        {
            // Typing quit can throw IOException once the host has exited and its input pipe is
            // closed. If the host is still running after 15 s, it and its child processes are
            // killed.
            try { Do("quit"); } catch (IOException) { }
            if (!host.WaitForExit(15000)) host.Kill(true);
        }
    }

    [Fact]
    public void J22_JoiningATableSeatsEveryPlayerAroundMe()
    {
        // Each player sees themselves at Seat0, so demo is Seat0 on demo's screen and Seat4 on
        // rival's.
        using (var server = new Server("--ai-join 60 --round-pause 60"))
        using (var demo = new Live(server, "demo"))
        using (var rival = new Live(server, "rival"))
        {
            demo.Join();
            rival.Join();
            // demo waits again because rival's arrival sends demo a PlayersInfo after the one that
            // ended demo's own Join.
            demo.Until("Response of PlayersInfo");
            string mine = demo.Screen(), theirs = rival.Screen();
            Assert.StartsWith("scene: GamePlay", mine);
            foreach (string seat in new[] { "Seat0.PlayerName_Text: demo", "Seat0.PlayerAmount_Text: 100000", "Seat1.PlayerName_Text: rival",
                "BootValue: 10", "ChaalLimt: 1280", "PotLimit: 10240", "TablebootAmount: Boot : 10" })
                Assert.Contains(seat, mine);
            Assert.Contains("Seat0.PlayerName_Text: rival", theirs);
            Assert.Contains("Seat4.PlayerName_Text: demo", theirs);
            Assert.DoesNotContain("LoaderText", mine + theirs);
            Server.NoExceptions(demo.Output + rival.Output);
        }
    }

    // Round 1: rival blind, demo sees and raises the chaal, rival blind, demo shows; round 2: demo packs.
    [Fact]
    public void J23_PlayingARoundFromBootToWinnerThenTheNext()
    {
        using (var server = new Server("--ai-join 60 --turn 30 --round-pause 2"))
        using (var demo = new Live(server, "demo"))
        using (var rival = new Live(server, "rival"))
        {
            demo.Join();
            rival.Join();
            rival.Until("whoseTurn:rival");
            rival.Do("tap TurnHandler.OnClickBlindButton");
            demo.Until("whoseTurn:demo");
            string s = demo.Screen();
            // The starting balance of 100000 minus a boot of 10 leaves 99990.
            Assert.Contains("Seat0.PlayerAmount_Text: 99990", s);
            Assert.Contains("BlindText: 10", s);
            // Plus doubles the bet from 10 to 20, and Minus halves it back to 10.
            demo.Do("tap TurnHandler.OnClickPlus");
            Assert.Contains("BetAmt: 20", demo.Screen());
            demo.Do("tap TurnHandler.OnClickMinus");
            Assert.Contains("BetAmt: 10", demo.Screen());
            demo.Do("tap Teen_Patti.OnClickSeeButton");
            demo.Until("whoseTurn:demo");
            // Splitting on the marker and skipping the first piece counts its occurrences, which
            // must be exactly one.
            Assert.Single(demo.Output.Split("OnPlayerCardShowOnPlayerCardShow").Skip(1)); // my three cards, turned once
            Assert.Contains("Seat4.Playerheader: Card Seen", rival.Screen());
            demo.Do("tap TurnHandler.OnClickPlus", "tap TurnHandler.OnClickChaal");
            rival.Until("whoseTurn:rival");
            // demo's chaal after seeing raised the blind stake that rival now faces from 10 to 20.
            Assert.Contains("BlindText: 20", rival.Screen());
            rival.Do("tap TurnHandler.OnClickBlindButton");
            demo.Until("whoseTurn:demo");
            demo.Do("tap TurnHandler.OnClickShowButton");
            string winner = demo.Until("Response of RoundOver");
            // The test pauses before reading the balances shown after RoundOver.
            Thread.Sleep(800);
            // Pot 130: boots 20, blinds 10 + 20, chaal 40, show 40.
            s = demo.Screen();
            // demo paid the boot 10, the chaal 40 and the show 40, so losing leaves 100000 − 90 =
            // 99910, and winning the 130 pot gives 99910 + 130 = 100040.
            Assert.Contains(winner.Contains("winBy:demo won: show") ? "Seat0.PlayerAmount_Text: 100040" : "Seat0.PlayerAmount_Text: 99910", s);
            Assert.Contains("ToastText: " + (winner.Contains("winBy:demo") ? "demo" : "rival") + " won: show", s);
            // The session id moving to classic_1-2 marks the second round; in that round demo
            // packs.
            demo.Until("currentSession:classic_1-2");
            demo.Until("whoseTurn:demo");
            demo.Do("tap TurnHandler.OnClickPackButton");
            demo.Until("winBy:rival won: all other players packed");
            Assert.Contains("Seat4.Playerheader: Packed", rival.Screen());
            Server.NoExceptions(demo.Output + rival.Output);
        }
    }

    // rival chaals; third asks rival, who refuses; demo chaals; rival asks demo, who accepts: the weaker hand packs.
    [Fact]
    public void J24_SideShowAskedRefusedThenAccepted()
    {
        using (var server = new Server("--ai-join 60 --turn 30 --round-pause 6"))
        using (var demo = new Live(server, "demo"))
        using (var rival = new Live(server, "rival"))
        using (var third = new Live(server, "third"))
        {
            demo.Join();
            rival.Join();
            third.Join();
            // rival and then third each see their cards and wait for TurnStatus before acting:
            // rival chaals, and third asks rival for a side show.
            foreach (Live p in new[] { rival, third })
            {
                p.Until("whoseTurn:" + (p == rival ? "rival" : "third"));
                p.Do("tap Teen_Patti.OnClickSeeButton");
                p.Until("Response of TurnStatus");
                p.Do(p == rival ? "tap TurnHandler.OnClickChaal" : "tap TurnHandler.OnClickSideShow");
            }
            rival.Until("Response of SendSideShowRequest");
            Assert.Contains("sideShowSenderNameText: third asking for side show", rival.Screen());
            // A side-show request appears only on the screen of the player it was sent to.
            Assert.DoesNotContain("sideShowSenderNameText", demo.Screen());
            rival.Do("tap Teen_Patti.SideShowRequestReject");
            demo.Until("whoseTurn:demo");
            Assert.DoesNotContain("sideShowSenderNameText", rival.Screen());
            demo.Do("tap Teen_Patti.OnClickSeeButton");
            demo.Until("Response of TurnStatus");
            demo.Do("tap TurnHandler.OnClickChaal");
            rival.Until("whoseTurn:rival");
            rival.Do("tap TurnHandler.OnClickSideShow");
            demo.Until("Response of SendSideShowRequest");
            Assert.Contains("sideShowSenderNameText: rival asking for side show", demo.Screen());
            demo.Do("tap Teen_Patti.SideShowRequestAccept");
            demo.Until("Response of SideShowCards");
            // The winner line of the side-show result names the loser, which decides which seat
            // shows Packed.
            bool demoLost = demo.Until("[utf_string]winner:").Contains("loosePlayer:demo");
            rival.Until("Response of SideShowCards");
            third.Until("Response of SideShowCards");
            demo.Until("betOptions:Packed");
            Thread.Sleep(300);
            Assert.Contains((demoLost ? "Seat0" : "Seat1") + ".Playerheader: Packed", demo.Screen());
            // Both of the two saw the other's three cards; the third player saw none.
            foreach (Live p in new[] { demo, rival }) Assert.Equal(6, p.Output.Split("--------------------------else-----------------").Length - 1);
            Assert.Contains("----------------------------------side show", third.Output);
            Server.NoExceptions(demo.Output + rival.Output + third.Output);
        }
    }

    // Stand up in a round, watch rival take the first seat, sit here again, then stand up next: the seat stays until
    // the round is over.
    [Fact]
    public void J25_StandUpSitHereAndStandUpNext()
    {
        // This test has no --ai-join option and a short --turn value.
        using (var server = new Server("--turn 4"))
        using (var demo = new Live(server, "demo"))
        using (var rival = new Live(server, "rival"))
        {
            demo.Join();
            demo.Until("Response of BootDeducted");
            demo.Do("tap Teen_Patti.OnClickStandUp");
            demo.Until("Response of StandUp");
            string s = demo.Screen();
            Assert.Contains("sitHereImageText: Sit here", s);
            Assert.DoesNotContain("PlayerName_Text: demo", s);
            // After demo stands up, all five seats are listed empty before rival joins.
            demo.Until("playersName: [, , , , ]");
            rival.Join();
            // rival takes the first seat, Seat0 on demo's screen, which demo had left.
            demo.Until("playersName: [rival, ");
            s = demo.Screen();
            Assert.Contains("Seat0.PlayerName_Text: rival", s);
            // Sitting here puts demo back into Seat0 in place of the Sit here prompt.
            demo.Do("tap Teen_Patti.OnClickSitHereJoinRequest");
            demo.Until("Response of JoinIn");
            s = demo.Screen();
            Assert.Contains("Seat0.PlayerName_Text: demo", s);
            Assert.DoesNotContain("Sit here", s);
            demo.Until("Response of BootDeducted");
            demo.Do("tap Teen_Patti.StandUpNext");
            // After StandUpNext, leavingStatus becomes True but demo keeps the seat until
            // GameRestarted and the PlayersInfo after it.
            demo.Until("leavingStatus:True");
            Assert.Contains("Seat0.PlayerName_Text: demo", demo.Screen());
            demo.Until("Response of GameRestarted");
            demo.Until("Response of PlayersInfo");
            s = demo.Screen();
            Assert.Contains("sitHereImageText: Sit here", s);
            Assert.DoesNotContain("PlayerName_Text: demo", s);
            Assert.StartsWith("scene: GamePlay", s);
            Server.NoExceptions(demo.Output);
        }
    }

    // poor, down to 90 chips after the boot, is refused a switch and stays at his table.
    [Fact]
    public void J26_SwitchTableEndsOnAnotherTable()
    {
        // poor starts with 100 chips, so the boot of 10 leaves 90, and the switch is refused while
        // demo's switch succeeds.
        using (var server = new Server("--users demo:demo123:100000,poor:poor123:100"))
        using (var demo = new Live(server, "demo"))
        using (var poor = new Live(server, "poor"))
        {
            demo.Join();
            demo.Until("currentSession:classic_1-1");
            demo.Do("tap Teen_Patti.OnClickSwitchTable");
            demo.Until("Response of Info");
            // A successful switch moves demo from session classic_1-1 to classic_2-1.
            demo.Until("currentSession:classic_2-1");
            string s = demo.Screen();
            Assert.Contains("Seat0.PlayerName_Text: demo", s);
            Assert.Contains("sessionId_txt: Hand ID :classic_2-1", s);
            Assert.DoesNotContain("LoaderText", s);
            Server.NoExceptions(demo.Output);
            poor.Join();
            poor.Until("Response of BootDeducted");
            poor.Do("tap Teen_Patti.OnClickSwitchTable");
            // The refusal keeps poor seated at Seat0 and shows a toast instead of a loader.
            poor.Until("Already in same table");
            s = poor.Screen();
            Assert.Contains("Seat0.PlayerName_Text: poor", s);
            Assert.Contains("ToastText: Already in same table", s);
            Assert.DoesNotContain("LoaderText", s);
        }
    }

    [Fact]
    public void J27_LeavingGoesToTheLobbyWithTheBalanceTheTableLeft()
    {
        using (var server = new Server("--turn 30"))
        using (var demo = new Live(server, "demo"))
        {
            demo.Join();
            demo.Until("Response of BootDeducted");
            demo.Do("tap MenuManager.LobbyBackButtonClick");
            demo.Until("Response of GetUserDetails");
            string s = demo.Screen();
            Assert.StartsWith("scene: Lobby", s);
            // The lobby shows the balance the table left: 100000 minus the boot of 10.
            Assert.Contains("playerAmount0: 99990.00", s);
            Server.NoExceptions(demo.Output);
        }
    }

    // A resume while standing keeps the table; the server dropping the idle connection brings the Lobby back, logged in.
    // Dropped while standing in the background, the resume says there is no connection and goes to Login.
    [Fact]
    public void J34_ReconnectsAfterALostConnectionAndOnAResume()
    {
        using (var server = new Server("--turn 30 --idle 5"))
        using (var demo = new Live(server, "demo"))
        {
            demo.Join();
            demo.Do("tap Teen_Patti.OnClickStandUp");
            demo.Until("Response of StandUp");
            // A one-second pause while standing returns to the same GamePlay scene with the seat
            // offered again.
            demo.Do("pause", "wait 1", "resume");
            string s = demo.Screen();
            Assert.StartsWith("scene: GamePlay", s);
            Assert.Contains("sitHereImageText: Sit here", s);
            // The server ends the idle connection, and the host logs in again and returns to the
            // Lobby.
            demo.Until("OnConnectionLost idle");
            demo.Until("Response of GetUserDetails");
            s = demo.Screen();
            Assert.StartsWith("scene: Lobby", s);
            Assert.Contains("playerName0: demo", s);
            demo.Join();
            demo.Do("tap Teen_Patti.OnClickStandUp");
            demo.Until("Response of StandUp");
            // This waits for the PlayersInfo that shows the seat empty, so that update is consumed
            // before the pause starts.
            demo.Until("Response of PlayersInfo"); // the seat shows him gone before the app goes to the background
            // The seven-second wait is longer than the 5 passed as --idle, so the connection is
            // gone by the time the resume happens.
            demo.Do("pause", "wait 7", "resume");
            demo.Until("NetAvailable called");
            Assert.Contains("noServerConnectionPopupText: No connection to the server", demo.Screen());
            // After a further wait the no-connection popup has given way to the Login scene.
            demo.Do("wait 2");
            Assert.StartsWith("scene: Login", demo.Screen());
            Server.NoExceptions(demo.Output);
        }
    }

    // The server gone: no connection can be made again, so the table says so and goes back to Login.
    [Fact]
    public void J34_ServerGoneShowsNoConnectionThenLogin()
    {
        using (var server = new Server("--turn 30"))
        using (var demo = new Live(server, "demo"))
        {
            demo.Join();
            // Disposing the server mid-table makes the host report a lost connection and a failed
            // reconnect, shown by [success, False]; the using statement disposes the server again
            // at the end.
            server.Dispose();
            demo.Until("OnConnectionLost unknown");
            demo.Until("[success, False]");
            Assert.Contains("noServerConnectionPopupText: No connection to the server", demo.Screen());
            Server.NoExceptions(demo.Output);
            demo.Do("wait 2");
            Assert.StartsWith("scene: Login", demo.Screen());
        }
    }
}
