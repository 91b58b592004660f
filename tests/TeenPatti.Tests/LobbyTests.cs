using System.Linq;
using System.Threading.Tasks;
using Xunit;

// The lobby jobs (J9-J21), each from the Login scene through LobbyServer as the host joins it.
public class LobbyTests
{
    /// <summary>
    /// Action prefixes: L taps a LobbyServer method, T types into a LobbyServer field, and A taps a
    /// LobbyAnimation method.
    /// </summary>
    const string L = "tap LobbyServer.", T = "type LobbyServer.", A = "tap LobbyAnimation.";

    // Logs the user in, then the actions (lines split at "\n"; a trailing "!" adds a screen).
    static string[] In(string user, params string[] actions)
    {
        // The login waits 2 s. Each action string is split at "\n", and any piece ending in "!"
        // becomes itself plus a "screen" action. For example, "x\ny!" gives "x", "y", "screen".
        // TrimEnd strips every trailing "!", not just one.
        return Server.Login(user, user + "123", 2).Concat(actions.SelectMany(a => a.Split('\n'))
            .SelectMany(a => a.EndsWith("!") ? new[] { a.TrimEnd('!'), "screen" } : new[] { a })).ToArray();
    }

    // Every screen printed, in order, with plain line ends and without the "text: " marks.
    static string[] Screens(string output)
    {
        // Skip(1) drops what was printed before the first screen. Removing "text: " lets checks
        // read "Name: value".
        return output.Replace("\r", "").Replace("text: ", "").Split("scene: ").Skip(1).ToArray();
    }

    /// <summary>
    /// LastScreen keeps the output from the final "scene: " onward, and Screens turns that into a
    /// one-element array.
    /// </summary>
    static string Last(string output) { return Screens(Server.LastScreen(output))[0]; }

    static void Toasts(string output, params string[] toasts)
    {
        string[] screens = Screens(output);
        // toasts[i] must appear in the i-th screen, and it must end the line there, so a longer
        // toast that only starts with the expected text fails.
        for (int i = 0; i < toasts.Length; i++) Assert.Contains("ToastText: " + toasts[i] + "\n", screens[i]);
    }

    static void Has(string screen, params string[] parts)
    {
        foreach (string part in parts) Assert.Contains(part, screen);
    }

    static string Transfer(string to, string password, string amount)
    {
        // Builds the four transfer actions as one "\n"-joined string, which In splits again. An
        // empty name, password or amount still types the field, as an empty value.
        return T + "t_reciverName " + to + "\n" + T + "transfer_User_Password " + password + "\n" + T + "transfer_amount " + amount + "\n" + L + "TransferAmount";
    }

    [Fact]
    public void J9_EnteringTheLobbyShowsTheUser()
    {
        using (var server = new Server())
        {
            string output = server.Play("Login", In("demo", "screen"));
            Assert.StartsWith("Lobby", Last(output));
            // The balance is the 100000 from Server.Users, shown with two decimals.
            Assert.Contains("playerName0: demo\nplayerAmount0: 100000.00", Last(output));
            Assert.DoesNotContain("LoaderText", Last(output));
            Server.NoExceptions(output);
        }
    }

    [Fact]
    public void J10_ChangePasswordChecksAndNextLogin()
    {
        using (var server = new Server())
        {
            string tap = L + "OnChangePasswordButtonClick";
            // The toasts follow the order of the attempts. The same password as the old one, then
            // "abc" (3 characters, outside 4 to 12), a wrong confirmation, an empty old password
            // and a wrong old password all fail, and then the change succeeds. A transfer using
            // the old password is then refused, and one using the new password is sent.
            string output = server.Play("Login", In("demo", "tap MenuManager[2].ActivateMenuManager 2", T + "oldPassword demo123",
                T + "newPassword demo123", tap + "!", T + "newPassword abc", tap + "!", T + "newPassword newpass1", T + "confirmPassword other", tap + "!",
                T + "oldPassword", tap + "!", T + "oldPassword wrong1", T + "confirmPassword newpass1", tap, "wait 1", "screen", "wait 3",
                T + "oldPassword demo123", tap, "wait 1", "screen", Transfer("rival", "demo123", "10") + "!", "wait 3", Transfer("rival", "newpass1", "10"),
                "wait 1", "screen"));
            Toasts(output, "Old password and new must be diffrent", "Password Length should be in between 4 to 12",
                "Confirm password must be same as new", "Fields can't be empty", "invalid Old password", "Password updated successfully",
                "Please Enter Valid Password.", "10 chips sent to rival, waiting for acceptance");
            // Screen 5 is the one taken after the successful change, which should show the
            // settings menu title.
            Assert.Contains("SettingMenu1Text: Settings", Screens(output)[5]);
            Server.NoExceptions(output);
            // In logs in with demo123, which should now fail and leave the first screen on Login.
            // The second login with newpass1 reaches the Lobby.
            output = server.Play("Login", In("demo", "screen").Concat(Server.Login("demo", "newpass1", 2)).Append("screen"));
            Assert.StartsWith("Login", Screens(output)[0]);
            Assert.StartsWith("Lobby", Last(output));
        }
    }

    [Fact]
    public void J11_ProfileNameAvatarAndLevel()
    {
        using (var server = new Server())
        {
            string output = server.Play("Login", In("demo", L + "getLevelRequest", "tap MenuManager[3].ActivateMenuManager 2", L + "getAllAvatars",
                "wait 1", "screen", "tap Toggle[3].Press", L + "setProfilePicture", T + "changedName rival", L + "changeUserName", "wait 1", "screen",
                T + "changedName demo2", L + "changeUserName", "wait 1", L + "GetUserInfo", "wait 1", "screen",
                L + "TableMatchRequest", "wait 6", "tap Teen_Patti.OnClickSeeButton", "wait 1", "screen"));
            string[] screens = Screens(output);
            Has(screens[0], "levelText: 1", "ProfileMenu2Text: Avatars", "Text: 7");
            // Taking the name "rival", already used, should show the error toast and leave the
            // shown name as demo.
            Has(screens[1], "ToastPlayerProfileText: Player name already exist!", "playerName0: demo\n");
            Assert.Contains("playerName0: demo2\n", screens[2]);
            Has(screens[3], "Seat0.PlayerName_Text: demo2\n", "Seat0.Playerheader: Card Seen"); // the new name is mine at the table
            Assert.Contains("user_avtar:3", output); // the toggled avatar, kept by the server
            Server.NoExceptions(output);
        }
    }

    [Fact]
    public void J12_SettingsKeptAcrossRuns()
    {
        using (var server = new Server())
        {
            // `off` is the settings text after sound, vibration and chat are all turned off; the
            // first screen of the first run shows all three on.
            string data = Server.NewData(), off = "offSoundText: offSound\noffVibrationText: offVibration\noffChatBtnText: offChatBtn";
            string output = server.Play("Login", In("demo", "screen", L + "OnSoundButtonClick", L + "OnClickVibrationBtn", L + "OnClickChatBtn!"), data);
            Assert.Contains("onSoundText: onSound\nonVibreationText: onVibreation\nonChatBtnText: onChatBtn", Screens(output)[0]);
            Assert.Contains(off, Screens(output)[1]);
            // The second run uses the same data folder, so the off settings should come back.
            // Tapping chat once more turns only chat back on.
            output = server.Play("Login", In("demo", "screen", L + "OnClickChatBtn!"), data);
            Assert.Contains(off, Screens(output)[0]);
            Assert.Contains("offVibrationText: offVibration\nonChatBtnText: onChatBtn", Screens(output)[1]);
            Server.NoExceptions(output);
        }
    }

    [Fact]
    public void J13_QuickMatchOpensTheTable()
    {
        using (var server = new Server())
        {
            // The two quick matches run in parallel on the same server while poor, with a balance
            // of 5, tries one too.
            Task<string> classic = Task.Run(() => server.Play("Login", In("demo", L + "TableMatchRequest", "wait 2", "screen")));
            Task<string> phuti = Task.Run(() => server.Play("Login", In("rival", L + "TableMatchRequestPhutiKismat", "wait 2", "screen")));
            string screen = Last(server.Play("Login", In("poor", L + "TableMatchRequest", "wait 1", "screen")));
            Assert.StartsWith("Lobby", screen);
            Assert.Contains("ToastText: you have insufficient balance", screen);
            foreach (var run in new[] { (classic.Result, "classic"), (phuti.Result, "phuti_kismat") })
            {
                Assert.StartsWith("GamePlay", Last(run.Item1));
                Assert.Contains("Seat0.PlayerName_Text: ", Last(run.Item1));
                Assert.Contains("=========================== " + run.Item2 + "\n", run.Item1.Replace("\r", "")); // GamePlay.gameMode
                Server.NoExceptions(run.Item1);
            }
        }
    }

    [Fact]
    public void J14_JackpotTablesListAndJoin()
    {
        using (var server = new Server("--ai-join 60 --turn 30"))
        {
            string list = "tap Lobby.OnClickGamePlayButton\nwait 1\ntap JackPotLobbyItemList[";
            Task<string> join = Task.Run(() => server.Play("Login", In("rival", list + "4].itemClickButton", "wait 2", "screen", "wait 20")));
            // demo, seen, has the first turn at the no-limit table: 99000 chips do not reach its top chaal of 128000.
            Task<string> bet = Task.Run(() => server.Play("Login", In("demo", "wait 3", list + "4].itemClickButton", "wait 6",
                "tap Teen_Patti.OnClickSeeButton", "wait 2").Concat(Enumerable.Repeat("tap TurnHandler.Plus", 6)).Append("screen")));
            // Tapping the first jackpot table with poor's 5 chips should give the balance toast
            // and leave the list on screen.
            string screen = Last(server.Play("Login", In("poor", list + "0].itemClickButton!")));
            Assert.Contains("ToastText: you don't have sufficient balance", screen);
            // Counting split pieces minus one gives the number of "BuyAmountText: " marks, one per
            // listed table: 5.
            Assert.Equal(5, screen.Split("BuyAmountText: ").Length - 1);
            Assert.Contains("BootAmountText: 1K\nBuyAmountText: 100000", screen);
            string output = join.Result;
            Assert.StartsWith("GamePlay", Last(output));
            Assert.Contains("BootValue_Text: 1000", Last(output));
            Assert.Contains("request CreateGameTable : CreateGameTable(int) userId: 2", output);
            Server.NoExceptions(output);
            // Six Plus taps should leave demo's bet at 64000, since the top chaal of 128000 is out
            // of reach.
            Assert.Contains("BetAmt: 64000\n", Last(bet.Result));
        }
    }

    [Fact]
    public void J15_PrivateTableCreateAndJoinByCode()
    {
        using (var server = new Server())
        {
            string boot = T + "bootAmountPrivateTable ", check = L + "CheckPrivateTableExists";
            // "abc" gives no limits ("N/A") and a boot of 0 is refused. With 20 the limits are 20
            // × 128 = 2560 and 20 × 1024 = 20480.
            string output = server.Play("Login", In("demo", "tap MenuManager[1].ActivateMenuManager 4", boot + "abc!", boot + "0",
                L + "CreatePrivateTable!", boot + "20!", L + "CreatePrivateTable", "wait 2", "screen"));
            string[] screens = Screens(output);
            Assert.Contains("chaalLimitPrivateTable: N/A\ninput: potLimitPrivateTable: N/A", screens[0]);
            Assert.Contains("ToastText: Boot should be greater than zero", screens[1]);
            Assert.Contains("chaalLimitPrivateTable: 2560\ninput: potLimitPrivateTable: 20480", screens[2]);
            Assert.StartsWith("GamePlay", Last(output));
            // The table code is the six characters after "tableIdCode: " on the created table's
            // screen.
            string code = Last(output).Split("tableIdCode: ")[1].Substring(0, 6);
            Server.NoExceptions(output);
            // rival first checks with no id and then with an unknown one (two toasts), then joins
            // with the code in lowercase. The expected join means the lookup ignores case.
            output = server.Play("Login", In("rival", check + "!", T + "tableId nosuch", check, "wait 1", "screen",
                T + "tableId " + code.ToLower(), check, "wait 2", "screen"));
            Toasts(output, "Please enter table id", "Invalid table id");
            Assert.Contains("tableIdCode: " + code, Last(output));
            Server.NoExceptions(output);
        }
    }

    [Fact]
    public void J16_TransferChipsChecksAndRefusals()
    {
        using (var server = new Server())
        {
            string output = server.Play("Login", In("demo", L + "OnClickTransferChips", Transfer("", "demo123", "10") + "!",
                Transfer("rival", "bad", "10") + "!", Transfer("rival", "demo123", "") + "!", Transfer("demo", "demo123", "10") + "!",
                Transfer("rival", "demo123", "0") + "!", Transfer("nobody", "demo123", "10"), "wait 1", "screen", "wait 3",
                Transfer("rival", "demo123", "200000"), "wait 1", "screen", "wait 3", Transfer("rival", "demo123", "250"), "wait 1", "screen"));
            // Only the last attempt is sent: an empty name, a bad password, an empty amount, the
            // sender's own name, zero, an unknown user and 200000 (above the balance) are each
            // refused with its own toast.
            Toasts(output, "Please Enter Player Name.", "Please Enter Valid Password.", "Please Enter Amount.", "Please Enter Different Player Name.",
                "Amount should be greater than zero", "Player not registered Please Enter valid Player Name", "you have insufficient balance",
                "250 chips sent to rival, waiting for acceptance");
            // Only the 250 sent leaves the balance, so 100000 − 250 = 99750.
            Assert.Contains("playerAmount0: 99750.00", Last(output));
            Server.NoExceptions(output);
        }
    }

    [Fact]
    public void J17_ChipListsAcceptRejectCancel()
    {
        using (var server = new Server())
        {
            string output = server.Play("Login", In("demo", Transfer("rival", "demo123", "300"), Transfer("rival", "demo123", "200"),
                Transfer("rival", "demo123", "100"), "wait 1", L + "OnClickTransferBtn", L + "OnClickTransferable", "wait 1",
                "tap TransferItemList[0].itemClickButton", "wait 1", "screen"));
            // The list shows the newest transfer (100) first. Its Cancelled status line is
            // followed by the next item's amount, 200, so the cancelled one is the 100. Balance:
            // 100000 − 600 + 100 = 99500.
            Has(Last(output), "amounttxt: 100\ndateTimetxt", "To rival\nStatusTxt: Cancelled\namounttxt: 200");
            Assert.Equal(3, Last(output).Split("To rival").Length - 1);
            Assert.Contains("playerAmount0: 99500.00", Last(output));
            Server.NoExceptions(output);
            // For rival, item 2 is the 300 (accepted) and item 1 the 200 (rejected); the 100 shows
            // as cancelled by demo. Only the accepted 300 is added: 100000 + 300 = 100300.
            output = server.Play("Login", In("rival", L + "OnClickTransferBtn", "wait 1", "tap ReceiveChipsDataItemList[2].acceptButton",
                "wait 1", "tap ReceiveChipsDataItemList[1].rejectButton", "wait 1", "screen"));
            Has(Last(output), "amounttxt: 100\n", "From demo\nStatusTxt: Cancelled\namounttxt: 200\n",
                "From demo\nStatusTxt: Rejected\namounttxt: 300\n", "From demo\nStatusTxt: Accepted", "playerAmount0: 100300.00");
            Server.NoExceptions(output);
        }
    }

    [Fact]
    public void J18_GetChipsRequest()
    {
        using (var server = new Server())
        {
            // A bad password and then a missing amount are refused before the 500 request is sent.
            // The request list is opened and shown, then item 0 is tapped to cancel it.
            string output = server.Play("Login", In("demo", L + "ActiveGetChipsPanel", T + "GetChipsPassword bad", L + "GetChipsHandler!",
                T + "GetChipsPassword demo123", L + "GetChipsHandler!", T + "GetChipsAmt 500", L + "GetChipsHandler", "wait 1", "screen",
                L + "OnClickTransferBtn", L + "OnClickRequestable", "wait 1", "screen", "tap TransferItemList[0].itemClickButton", "wait 1", "screen"));
            Toasts(output, "Please Enter Valid Password.", "Please enter Amount", "Your request for 500 chips is sent");
            string[] screens = Screens(output);
            // Screen 3 is the request list before the cancel, and screen 4 comes after tapping
            // item 0.
            Assert.Contains("amounttxt: 500", screens[3]);
            Assert.DoesNotContain("Cancelled", screens[3]);
            Assert.Contains("StatusTxt: Cancelled", screens[4]);
            Server.NoExceptions(output);
        }
    }

    [Fact]
    public void J19_LogoutReturnsToLogin()
    {
        using (var server = new Server())
        {
            string output = server.Play("Login", In("demo", L + "Logout", "wait 1", "screen").Concat(Server.Login("rival", "rival123", 5)).Append("screen"));
            Assert.StartsWith("Login", Screens(output)[0]);
            // The logout status is checked in the host's output, not on a screen.
            Assert.Contains("logoutStatus:True", output);
            Assert.StartsWith("Lobby", Last(output)); // the logged-out lobby's fallback does not log the next user out
            Assert.Contains("playerName0: rival\n", Last(output));
            Server.NoExceptions(output);
        }
    }

    [Fact]
    public void J20_LostConnectionGoesToLogin()
    {
        // Each watch is eight rounds of "wait 1" plus screen, then "wait 2" plus screen, about 10
        // s of screens. That is long enough for the 2 s idle limit and for the server drop at 7 s
        // to show.
        string watch = string.Concat(Enumerable.Repeat("wait 1\nscreen\n", 8)) + "wait 2\nscreen";
        using (var idle = new Server("--idle 2"))
        using (var lost = new Server())
        {
            Task<string> play = Task.Run(() => lost.Play("Login", In("demo", watch)));
            Task.Delay(7000).ContinueWith(_ => lost.Dispose()); // the server goes away: reason "unknown", and no internet either
            // The idle server, started with "--idle 2", should drop the idle user with its own
            // toast and send the host back to Login.
            string output = idle.Play("Login", In("demo", watch));
            Assert.Contains("ToastText: You were Idle. Connection lost!", output);
            Assert.StartsWith("Login", Last(output));
            Server.NoExceptions(output);
            Assert.Contains("ToastText: Your Connection lost ....! ", play.Result);
            Assert.StartsWith("Login", Last(play.Result));
        }
    }

    [Fact]
    public void J21_LobbyMenusAndPanels()
    {
        using (var server = new Server())
        {
            // Opening and closing each menu in turn gives screens 0 to 6. Help opens, closes, then
            // Profile, the Lobby menu again, Change password, and Settings. The last screen
            // follows the bonus data and the coming-soon toast.
            string output = server.Play("Login", In("demo", "tap Lobby.onHelpButtonClick", A + "HelpAnimation", A + "HelpButtonAnimation!",
                A + "HelpBAckButtonClick", "wait 1", "screen", "tap MenuManager[1].ActivateMenuManager 2", A + "PlayerProfileAnim!",
                A + "PlayerProfileBAckButtonClick", L + "OnPlayerProfileBackButtonClick", "wait 1", "screen", A + "SettingAnim",
                "tap MenuManager[2].ActivateMenuManager 2", A + "ChangePasswordScreenAnim!", A + "ChangePasswordClose", A + "SettingBAckButtonClick",
                "wait 1", "screen", A + "OnLanguageScreenButtonClick", A + "RotateTeenPattiLogiAnim", A + "OnHelpClose", "tap Lobby.OnSoundSliderValueChange",
                "tap Lobby.OnVibrationSliderValueChange", "tap Lobby.HandleBonusData", "tap Lobby.ShowComingSoonMessage!"));
            string[] screens = Screens(output);
            Assert.Contains("LobbyMenu3Text: Help", screens[0]);
            Assert.DoesNotContain("LobbyMenu3Text", screens[1]);
            Assert.Contains("LobbyMenu2Text: Profile", screens[2]);
            Assert.Contains("LobbyMenu1Text: Lobby", screens[3]);
            Assert.Contains("SettingMenu2Text: Change password", screens[4]);
            Assert.Contains("SettingMenu1Text: Settings", screens[5]);
            Has(screens[6], "classicBonusCard0: A", "ToastText: Coming soon");
            Server.NoExceptions(output);
        }
    }
}
