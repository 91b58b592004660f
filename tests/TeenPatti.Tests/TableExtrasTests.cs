/*
 * Plays the table extras with scripted users and checks the printed screens: dealer tip, gifts,
 * profile and private messages, chat, shop and table settings. Each fixture's constructor does all
 * the playing once, before its test class runs, and keeps the raw output. The tests only index the
 * screens Extras.Screens cuts from that output, so a test's index n depends on the order of
 * `screen` actions in the fixture. Extras builds a join (login, quick match, wait) and reads a
 * seat's amount or message from one screen. The shared collection stops the two test classes, and
 * so their servers, from running side by side.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

// J28-J33, the table's extras, tapped as a user would. Two players share one table run (TwoPlayers); the shop and the
// settings are tried in one run and looked at again on the next join, same phone and same server (ShopRuns).
[CollectionDefinition("table extras", DisableParallelization = true)]
public class TableExtrasCollection { }

public static class Extras
{
    // Log in and quick-match to a classic table (about 10 s after `before`).
    public static string[] Join(string user, string password, double before = 0)
    {
        // The leading wait is `before` seconds, so runs started together can join in a set order.
        return new[] { "wait " + before }.Concat(Server.Login(user, password)).Concat(new[] { "tap LobbyServer.TableMatchRequest", "wait 5" }).ToArray();
    }

    // Every `screen` the run printed, in order.
    public static string[] Screens(string output)
    {
        // A screen is its "scene:" line plus the text and input lines right after it. The first
        // other log line ends the match, so log output in between is left out.
        return Regex.Matches(output, @"scene: .*\n((text|input): .*\n)*").Select(m => m.Value).ToArray();
    }

    public static double Amount(string screen)
    {
        // This reads only the digits after seat 0's amount label: "Seat0.PlayerAmount_Text: 99980"
        // gives 99980.
        return double.Parse(Regex.Match(screen, @"Seat0\.PlayerAmount_Text: (\d+)").Groups[1].Value);
    }

    // The text shown at the seat of that player, or null.
    public static string SeatMessage(string screen, string player)
    {
        // First comes the seat label whose name line is exactly the player, e.g. "Seat2" for
        // "Seat2.PlayerName_Text: demo". With no such seat it is "", and the second pattern would
        // then match any seat's message; the length check below rules that out.
        string seat = Regex.Match(screen, @"(Seat\d)\.PlayerName_Text: " + player + "\n").Groups[1].Value;
        Match m = Regex.Match(screen, seat + @"\.Message: (.*)\n");
        return seat.Length > 0 && m.Success ? m.Groups[1].Value : null;
    }
}

public sealed class TwoPlayers : IDisposable
{
    public readonly string Demo, Rival, Third;
    readonly Server server = new Server("--ai-join 8 --turn 60");

    public TwoPlayers()
    {
        // third, alone at a phuti kismat table, messages the AI player who joins him.
        Task<string> third = Task.Run(() => server.Play("Login", Extras.Join("third", "third123").Select(a => a.Replace("TableMatchRequest", "TableMatchRequestPhutiKismat"))
            .Concat(new[] { "wait 8", "tap SeatInfo[1].OpenProfile", "wait 1", "screen", "type PlayerProfile.messageField hi", "tap PlayerProfile.SendPrivateMessage", "wait 1" })));
        // rival looks at the table each second while demo tips, sends him a gift, messages him and chats.
        Task<string> rival = Task.Run(() => server.Play("Login", Extras.Join("rival", "rival123", 1)
            .Concat(Enumerable.Range(0, 9).SelectMany(_ => new[] { "wait 1", "screen" }))));
        // demo's `screen` actions become demo[0] to demo[6], in this order: the tip set to 20,
        // after the tip, after the gift, the empty private message, rival's profile, the empty
        // chat, and the chat sent.
        Demo = server.Play("Login", Extras.Join("demo", "demo123").Concat(new[] { "wait 1",
            "tap GamePlay.OnDealerTipButtonClick", "tap DealerHandler.OnClickPlusButton", "tap DealerHandler.OnClickPlusButton",
            "tap DealerHandler.OnClickMinusButton", "screen", "tap DealerHandler.PlaceTip", "wait 2", "screen",
            "tap SeatInfo[1].OnGiftSend", "tap Teen_Patti.GiftInfo 3", "wait 0.5", "screen",
            "tap PlayerProfile.SendPrivateMessage", "screen", "tap SeatInfo[1].OpenProfile", "wait 1", "screen",
            "type PlayerProfile.messageField psst", "tap PlayerProfile.SendPrivateMessage", "wait 2",
            "tap GamePlay.SendChatRequest", "screen", "type GamePlay.inputChatText hello table", "tap GamePlay.SendChatRequest", "wait 0.5", "screen", "wait 2" }));
        // Result blocks until each background run has finished.
        Rival = rival.Result;
        Third = third.Result;
    }

    public void Dispose() { server.Dispose(); }
}

[Collection("table extras")]
public class TableExtrasTests : IClassFixture<TwoPlayers>
{
    readonly TwoPlayers run;
    readonly string[] demo, rival;

    /// <summary>
    /// xUnit makes one fixture per class but a new class instance per test, so the screens are cut
    /// again for each test from the same output.
    /// </summary>
    public TableExtrasTests(TwoPlayers run)
    {
        this.run = run;
        demo = Extras.Screens(run.Demo);
        rival = Extras.Screens(run.Rival);
    }

    [Fact]
    public void J28_TipTheDealer()
    {
        Assert.Contains("TipsSelection: 20", demo[0]);   // 10 a step: plus, plus, minus
        Assert.Contains("ToastText: Thanks for Tip", demo[1]);
        // Seat 0's amount after the tip is 20 below the one shown before it.
        Assert.Equal(Extras.Amount(demo[0]) - 20, Extras.Amount(demo[1]));
        Server.NoExceptions(run.Demo);
    }

    [Fact]
    public void J29_GiftFliesToTheReceiverOnBothScreens()
    {
        Assert.Contains("Gift3Text: Gift 3", demo[2]);
        // Gift 3 costs 30 here: the amount after the gift is 30 below the amount after the tip.
        Assert.Equal(Extras.Amount(demo[1]) - 30, Extras.Amount(demo[2]));
        Assert.Contains(rival, s => s.Contains("Gift3Text: Gift 3"));
        Server.NoExceptions(run.Rival);
    }

    [Fact]
    public void J31_ProfileAndPrivateMessage()
    {
        Assert.Contains("ToastText: Enter message to send", demo[3]);
        Assert.Contains("playerNameText: rival", demo[4]);
        Assert.Contains("handsWonText: 0/1", demo[4]);
        // The private message shows at demo's seat on one of rival's once-a-second screens.
        Assert.Contains(rival, s => Extras.SeatMessage(s, "demo") == "psst");
        Assert.Contains("playerNameText: Guest", Extras.Screens(run.Third)[0]);   // the AI player, a user of the room too
        Server.NoExceptions(run.Third);
    }

    [Fact]
    public void J32_ChatShowsAtTheSendersSeatOnEveryScreen()
    {
        Assert.Contains("ToastText: Please enter text", demo[5]);   // nothing typed: nothing sent
        // demo[6] is the screen taken after "hello table" was sent.
        Assert.Equal("hello table", Extras.SeatMessage(demo[6], "demo"));
        Assert.Contains(rival, s => Extras.SeatMessage(s, "demo") == "hello table");
    }
}

public sealed class ShopRuns : IDisposable
{
    public readonly string First, Next, Prefs;
    readonly Server server = new Server("--ai-join 60");

    public ShopRuns()
    {
        // Both runs use this data directory, so the player prefs that First saves are there for
        // Next.
        string data = Server.NewData();
        // First's five screens are: the shop lists (0); after theme 3, vibration and effects (1);
        // after Disable all (2); after buying dealer2 (3); and after the theme buys, dealer1 and
        // the switch back to dealer2 (4).
        First = server.Play("Login", Extras.Join("demo", "demo123").Concat(new[] {
            "tap MenuManager.ActivateMenuManager 2", "tap Teen_Patti.OnGetItems all", "tap GamePlay.ThemeManagerScreenButton",
            "tap SeatInfo.OnGiftSend", "wait 1", "screen",
            "tap ThemeManager.ActivateMenuElement 3", "tap GamePlay.OnClickVibrationBtn", "tap GamePlay.OnClickEffects", "screen",
            "tap GamePlay.OnDisableAllButtonClick", "screen",
            "tap Teen_Patti.HandleDealerBuy dealer2", "tap GamePlay.dealerBuyButton", "wait 1", "screen",
            "tap Teen_Patti.HandleTheme places", "tap Teen_Patti.themebuyButton", "wait 1", "tap Teen_Patti.OnThemeApplyButtonClick", "wait 1",
            "tap GamePlay.HandleThemeBuy sports", "tap GamePlay.themeBuyButton", "wait 1", "tap GamePlay.OnThemeApplyButtonClick",
            "tap Teen_Patti.HandleDealerBuy dealer1", "tap GamePlay.dealerBuyButton", "wait 3", "tap Teen_Patti.HandleDealerBuy dealer2", "wait 1", "screen" }), data);
        Next = server.Play("Login", Extras.Join("demo", "demo123").Concat(new[] { "tap GamePlay.OnDealerTipButtonClick", "screen" }), data);
        // Single throws unless exactly one playerprefs.txt exists under the data directory.
        Prefs = File.ReadAllText(Directory.GetFiles(data, "playerprefs.txt", SearchOption.AllDirectories).Single());
    }

    public void Dispose() { server.Dispose(); }
}

[Collection("table extras")]
public class TableExtrasShopTests : IClassFixture<ShopRuns>
{
    readonly ShopRuns run;
    readonly string[] first, next;

    public TableExtrasShopTests(ShopRuns run)
    {
        this.run = run;
        first = Extras.Screens(run.First);
        next = Extras.Screens(run.Next);
    }

    [Fact]
    public void J30_ShopBuysAndAppliesOnceAndKeepsItOwned()
    {
        foreach (string price in new[] { "GiftPrice2: 30", "DealerName11: dealer2", "DealerPrice11: Price : 1000", "ThemePrice18: 0", "ThemePrice19: 500" })
            Assert.Contains(price, first[0]);
        Assert.Contains("ToastText: dealer2 purchased", first[3]);
        Assert.Contains("dealerNameText: dealer2", first[3]);
        // Starting from 100000, dealer2's 1000 is the only charge so far.
        Assert.Equal(100000 - 1000, Extras.Amount(first[3]));
        Assert.Contains("message: places purchased", run.First);
        Assert.Contains("message: places applied", run.First);                        // Teen_Patti's apply button
        Assert.Contains("{\"name\":\"places\"},{\"name\":\"sports\"}", run.First);   // getprop after the web purchase
        Assert.Contains("message: dealer2 applied", run.First);                       // owned: changed with no buy screen, not charged again
        Assert.Contains("ToastText: Dealer changed", first[4]);
        Assert.Contains("dealerNameText: dealer2", first[4]);
        // Two more charges of 500 follow, 98000 in all; switching back to the owned dealer2 takes
        // nothing.
        Assert.Equal(100000 - 1000 - 500 - 500, Extras.Amount(first[4]));
        Assert.Contains("ThemeClassic\tsports", run.Prefs);
        // Next join: the dealer bought is the player's.
        Assert.Contains("Dealer_Name: Daisy", next[0]);
        // The rejoin shows the same 98000, so joining again charged nothing.
        Assert.Equal(100000 - 1000 - 500 - 500, Extras.Amount(next[0]));
        Server.NoExceptions(run.First + run.Next);
    }

    [Fact]
    public void J33_TableSettingsAndThemePanelFlipAndPersist()
    {
        Assert.Contains("Theme1Text: Theme 1", first[0]);
        foreach (string shown in new[] { "Theme3Text: Theme 3", "Effects off", "Vibration off", "Turn sound on", "Disable all: off" })
            Assert.Contains(shown, first[1]);
        Assert.DoesNotContain("Theme1Text", first[1]);
        foreach (string shown in new[] { "Effects off", "Vibration off", "Turn sound off", "Disable all: on" })
            Assert.Contains(shown, first[2]);
        // The saved prefs file stores demo's table picture as 2.
        Assert.Contains("demo.BGSprite\t2", run.Prefs);
        // Next join: everything stays off, and the table picture chosen is read back.
        foreach (string shown in new[] { "Effects off", "Vibration off", "Turn sound off", "Disable all: on" })
            Assert.Contains(shown, next[0]);
        Assert.Contains("haskey.......\n", run.Next);
    }
}
