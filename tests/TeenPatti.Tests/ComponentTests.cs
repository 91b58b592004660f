using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The components that live in the host's scenes, driven through the start command.
public class ComponentTests
{
    /// <summary>
    /// Index 0 is whatever the host printed before its first screen, so i = 1 is the first `screen`
    /// action's output, i = 2 the second, and so on.
    /// </summary>
    static string Screen(string output, int i) => output.Split("scene: ")[i];

    /// <summary>
    /// The prefs file sits under the Android-style path inside the data folder. The tests read it
    /// as tab-separated lines of type, key and value, such as "s", "RequestedSFSRoomValue" and the
    /// room.
    /// </summary>
    static string Prefs(string data) =>
        File.ReadAllText(Path.Combine(data, "Android", "data", "com.example.teenpatti", "files", "playerprefs.txt"));

    [Fact]
    public void J38_GameRoomJoinsTheRequestedTableOrShowsThePopup()
    {
        using (var server = new Server())
        {
            string data = Server.NewData();
            // Loading GameRoom with no table asked for should raise the error popup, whose button
            // leads to the Lobby. A quick match and the back button return to the Lobby again, and
            // loading GameRoom a second time should join the room stored in prefs.
            string output = server.Play("Login", Server.Login("demo", "demo123").Concat(new[] {
                "load GameRoom", "wait 1.5", "tap GameRoom.AddStageNote table asked for: none", "screen",
                "tap Popup.OnClickButton", "wait 1", "screen",
                "tap LobbyServer.TableMatchRequest", "wait 4", "tap MenuManager.LobbyBackButtonClick", "wait 2", "screen",
                "load GameRoom", "wait 4", "screen" }), data);
            Assert.Contains("text: Message: Something went wrong.\\nPlease try again.", Screen(output, 1));
            Assert.Contains("text: lastStageNoteText: table asked for: none", Screen(output, 1));
            Assert.StartsWith("Lobby", Screen(output, 2));
            Assert.StartsWith("Lobby", Screen(output, 3));
            // Single fails if the key is missing or appears twice; field 2 of the tab-split line
            // is the stored room value.
            string room = Prefs(data).Split('\n').Single(l => l.StartsWith("s\tRequestedSFSRoomValue\t")).Split('\t')[2];
            string table = Screen(output, 4);
            Assert.StartsWith("GamePlay", table);
            Assert.Contains("text: Seat0.PlayerName_Text: demo", table);
            // The hand ID shown at the table begins with the stored room value followed by "-",
            // which ties the join to the requested room.
            Assert.Contains("text: sessionId_txt: Hand ID :" + room + "-", table);
            Server.NoExceptions(output);
        }
    }

    [Fact]
    public void J40_MenusPanelsToastsAndTableInfoDoWhatTheirCodeSays()
    {
        using (var server = new Server())
        {
            string data = Server.NewData();
            // Timeline for the toast: it is shown after the first 1 s wait. Screen 2 comes about
            // 1.5 s later (wait 1 plus wait 0.5), while the toast still shows, and screen 3 comes
            // about 3.5 s later, past its 2 s.
            string output = server.Play("Login", new[] {
                "wait 1", "tap MessageManager.ShowToastMessage Hello there", "tap MessageManager.ShowPopupMessage Try again later", "screen",
                "wait 1", "tap PopupAnimator.HidePopUpAnimation", "wait 0.5", "screen", "wait 2", "screen" }
                .Concat(Server.Login("demo", "demo123")).Concat(new[] {
                "tap MenuManager[1].ActivateMenuManager 4", "type LobbyServer.bootAmountPrivateTable 50",
                "tap MenuManager[2].ActivateMenuManager 2", "type LobbyServer.oldPassword secret", "screen",
                "tap MenuManager[1].ActivateMenuManager 5", "tap MenuManager[1].ActivateMenuManager 4",
                "tap MenuManager[2].ActivateMenuManager 1", "tap MenuManager[2].ActivateMenuManager 2", "screen",
                "tap LobbyServer.TableMatchRequest", "wait 4",
                "tap GamePlay.ThemeManagerScreenButton", "tap ThemeManager.ActivateMenuElement 3", "screen",
                "tap MenuManager.LobbyBackButtonClick", "wait 2", "screen" }), data);
            // Toast and popup: shown, the popup hidden by its button, the toast by itself after 2 s.
            Assert.Contains("text: ToastText: Hello there", Screen(output, 1));
            Assert.Contains("text: PopupText: Try again later", Screen(output, 1));
            Assert.Contains("text: ToastText: Hello there", Screen(output, 2));
            // HidePopUpAnimation and the 0.5 s wait take the popup off screen 2, while the toast
            // stays.
            Assert.DoesNotContain("PopupText", Screen(output, 2));
            Assert.DoesNotContain("ToastText", Screen(output, 3));
            // Lobby menus: the private table and change password panels open, and are blank each time they open again.
            string typed = Screen(output, 4), reopened = Screen(output, 5);
            // The chaal limit is derived from the typed boot: 50 × 128 = 6400. J15 in LobbyTests
            // shows the same ratio with 20 → 2560.
            Assert.Contains("input: chaalLimitPrivateTable: 6400", typed);
            Assert.Contains("input: oldPassword: secret", typed);
            // Carriage returns are removed so that "\n" matches on either line ending. "input:
            // name: " followed straight by a newline means the field is empty.
            foreach (string f in new[] { "bootAmountPrivateTable", "chaalLimitPrivateTable", "potLimitPrivateTable", "oldPassword" })
                Assert.Contains("input: " + f + ": \n", reopened.Replace("\r", ""));
            // The table: its info panel, the theme picked kept for the user, the back button to the Lobby.
            string table = Screen(output, 6);
            Assert.StartsWith("GamePlay", table);
            // These values follow from a boot of 10: the pot limit is 10 × 1024 = 10240, the max
            // bet is 10 × 128 = 1280, and the player amount is 100000 − 10 = 99990.
            foreach (string t in new[] { "BootValue_Text: 10", "PotLimit_Text: 10240", "MaxBet_Text: 1280", "playerAmt: 99990" })
                Assert.Contains("text: " + t, table);
            Assert.Contains("input: TableTypeText: normal", table);
            // The theme choice is stored as an int entry whose key is prefixed with the user name
            // ("demo."), so it is kept per user.
            Assert.Contains("i\tdemo.BGSprite\t2\n", Prefs(data));
            Assert.StartsWith("Lobby", Screen(output, 7));
            Server.NoExceptions(output);
        }
    }
}

/// <summary>
/// Putting the in-process tests in one collection with DisableParallelization stops them running
/// alongside other tests. They share the player loop, the scene and the STANDIN_HOSTS variable.
/// </summary>
[CollectionDefinition("engine in-process", DisableParallelization = true)]
public class EngineCollection { }

// Plain library classes and components no scene holds (or whose work no `screen` shows), called in this process.
[Collection("engine in-process")]
public class ComponentLibraryTests
{
    /// <summary>
    /// The host "backoffice.example" is one of the names Server.Hosts maps to the server's HTTP
    /// port.
    /// </summary>
    const string Web = "http://backoffice.example/index.php/Web_service/";

    /// <summary>
    /// Runs one player-loop frame about every 10 ms until done() holds or the time is up. done() is
    /// evaluated once more at the end, so a condition met on the last frame still counts. Frames(()
    /// =&gt; false, s) acts as a plain wait of s seconds with frames running.
    /// </summary>
    static bool Frames(Func<bool> done, double seconds = 5)
    {
        for (DateTime end = DateTime.Now.AddSeconds(seconds); !done() && DateTime.Now < end; Thread.Sleep(10)) PlayerLoop.Frame();
        return done();
    }

    /// <summary>
    /// SetParent with worldPositionStays false keeps local values; a null parent leaves the object
    /// at the root. Passing active = false lets a test add components before it turns the object
    /// on.
    /// </summary>
    static GameObject Go(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    static T New<T>(string name) where T : Component => Go(name).AddComponent<T>();

    /// <summary>
    /// Gives the child names in sibling order, joined by commas, such as "card1,card13".
    /// </summary>
    static string Names(Transform t) => string.Join(",", Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name));

    /// <summary>
    /// The variable is set in this process because WebCall.Map reads STANDIN_HOSTS again on each
    /// request.
    /// </summary>
    static Server Serve()
    {
        var server = new Server();
        Environment.SetEnvironmentVariable("STANDIN_HOSTS", server.Hosts);
        return server;
    }

    [Fact]
    public void J35_DownloadImageLoadsAPictureIntoAnImageAndAMaterial()
    {
        using (Serve())
        {
            Image image = New<Image>("avatar"), missing = New<Image>("missing");
            image.enabled = false;
            var material = new Material();
            var toImage = new DownloadImage.ToUIImage("http://images.example/images/avatar.png", image);
            // The https URL is still answered, because Map turns a mapped host's scheme into plain
            // http.
            var toMaterial = new DownloadImage.ToMaterial("https://images.example/images/table.png", material);
            // This path is expected to fail, and its Image must stay without a sprite.
            new DownloadImage.ToUIImage("http://images.example/none.png", missing);
            Assert.True(Frames(() => image.sprite != null && material.mainTexture != null));
            Assert.Same(toImage.tex, image.sprite.texture);
            Assert.True(image.enabled);
            Assert.Same(toMaterial.tex, material.mainTexture);
            // The extra 0.3 s of frames gives the failing download time to finish before the check
            // on its Image.
            Frames(() => false, 0.3);
            Assert.Null(missing.sprite);
        }
    }

    /// <summary>
    /// The public fields are named after the JSON keys of the version reply, so
    /// RestAPI.Post&lt;T&gt; can fill them.
    /// </summary>
    [Serializable]
    public class VersionReply { public string status, app_version; }

    [Fact]
    public void J36_RestApiHandsRepliesAndErrorsToItsCallbacks()
    {
        using (Serve())
        {
            // Every callback that must not run writes to `wrong`, which is checked to be null at
            // the end.
            string got = null, error = null, posted = null, postError = null, wrong = null;
            VersionReply version = null;
            var form = new WWWForm();
            form.AddField("password", "secret");
            new RestAPI.Get(Web + "getversion", t => got = t, e => wrong = e);
            new RestAPI.Get(Web + "nothing", t => wrong = t, e => error = e);
            new RestAPI.Post(Web + "new_passwordency", form, t => posted = t, e => wrong = e);
            new RestAPI.Post<VersionReply>(Web + "getversion", new WWWForm(), v => version = v, e => wrong = e);
            new RestAPI.Post<VersionReply>(Web + "nothing", new WWWForm(), v => wrong = "parsed", e => postError = e);
            new RestAPI.SaveStringValue(Web + "nothing", form, "hash", "pass_encript");
            // Right after the request is made, before any reply, the saved value reads as an empty
            // string.
            Assert.Equal("", RestAPI.GetSavedStringValue("hash"));
            // Asked again each frame: a key whose reply failed is fetched anew.
            Func<bool> saved = () => { new RestAPI.SaveStringValue(Web + "new_passwordency", form, "hash", "pass_encript"); return RestAPI.GetSavedStringValue("hash") != ""; };
            Assert.True(Frames(() => got != null && error != null && posted != null && version != null && postError != null && saved()));
            Assert.Null(wrong);
            Assert.Contains("\"app_version\":\"1.0\"", got);
            // "404 Not Found" is the "<code> <reason>" form that the WWW stub builds for an HTTP
            // error status.
            Assert.Equal("404 Not Found", error);
            Assert.Equal("404 Not Found", postError);
            Assert.Equal("1.0", version.app_version);
            string hash = RestAPI.GetSavedStringValue("hash");
            // The saved value must be 64 lowercase hex characters, and the posted reply must echo
            // that same value under pass_encript.
            Assert.Matches("^[0-9a-f]{64}$", hash);
            Assert.Contains("\"pass_encript\":\"" + hash + "\"", posted);
        }
    }

    [Fact]
    public void J37_FormattedStringAndTheNumberAndStringFieldsWriteTheirTexts()
    {
        // Invariant culture fixes "," as the thousands separator and "." as the decimal point for
        // the expected strings.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Assert.Equal("1,234,567", FormattedString.FromDouble(1234567, true));
        Assert.Equal("1234.5", FormattedString.FromDouble(1234.5));
        Assert.Equal("1.5K", FormattedString.FromDouble(1500, false, true));
        // Worked case: 1234567 with the K form is 1234.567 thousands, shown with commas and one
        // decimal as 1,234.6K. At 999 (next line) the value is below a thousand and gets no K.
        Assert.Equal("1,234.6K", FormattedString.FromDouble(1234567, true, true));
        Assert.Equal("999", FormattedString.FromDouble(999, true, true));
        Assert.Equal("Hello world. How are you? Fine!", FormattedString.ToSentenceCase("hello WORLD. how ARE you? fine!"));
        Text[] texts = { New<Text>("a"), New<Text>("b") };
        // `max` caps the value: setting 7654321 shows as 5,000,000 in both Text components.
        var number = new uNumber { formatWithCommas = true, max = 5000000, textComps = texts };
        number.value = 1234567;
        Assert.All(texts, t => Assert.Equal("1,234,567", t.text));
        number.value = 7654321;
        Assert.All(texts, t => Assert.Equal("5,000,000", t.text));
        new uString { textComps = texts }.value = "Table 7";
        Assert.All(texts, t => Assert.Equal("Table 7", t.text));
    }

    [Fact]
    public void J39_SeatsBuildChipStacksAndCardsThroughThePool()
    {
        // Each seat gets a "chips" child holding two stack transforms; test 360 expects that
        // parent to be hidden once the stacks are empty.
        Transform[] Stacks(Component seat)
        {
            Transform chips = Go("chips", seat.transform).transform;
            return new[] { Go("stack0", chips).transform, Go("stack1", chips).transform };
        }
        PokerSeat poker = New<PokerSeat>("poker");
        poker.betAmountTexts = new[] { New<Text>("pokerBet") };
        poker.betChipsStacks = Stacks(poker);
        poker.UpdateChipsStack(1234);
        // The 1234 is split into chips across the two stacks: 1000 + 20 + 1 × 4 on the first and
        // 200 + 10 on the second, which adds back to 1234.
        Assert.Equal("chip1000,chip20,chip1,chip1,chip1,chip1", Names(poker.betChipsStacks[0]));
        Assert.Equal("chip200,chip10", Names(poker.betChipsStacks[1]));
        Assert.Equal("1234", poker.betAmountTexts[0].text);
        // The 1000 chip is kept to show at test 366 that GameSeat reuses the very same object from
        // the pool.
        Transform chip1000 = poker.betChipsStacks[0].GetChild(0);
        poker.UpdateChipsStack(0);
        Assert.Equal(0, poker.betChipsStacks[0].childCount + poker.betChipsStacks[1].childCount);
        Assert.False(poker.betChipsStacks[0].parent.gameObject.activeSelf);

        GameSeat seat = New<GameSeat>("seat");
        seat.betAmountTexts = new[] { New<Text>("seatBet") };
        seat.betChipsStacks = Stacks(seat);
        seat.UpdateChipsStack(1000);
        Assert.Same(chip1000, seat.betChipsStacks[0].GetChild(0)); // from the pool
        // GameSeat writes the same kind of amount in short form (1000 → "1K"), while PokerSeat
        // wrote 1234 in full.
        Assert.Equal("1K", seat.betAmountTexts[0].text);
        seat.ChipsStacksToCentre();
        // ChipsStacksToCentre empties the stack over frames, not at once, so the check waits up to
        // 2 s.
        Assert.True(Frames(() => seat.betChipsStacks[0].childCount == 0, 2));

        Transform holder = Go("cards", seat.transform).transform;
        seat.cardHolders = new[] { holder, Go("cardsEnd", seat.transform).transform };
        seat.standPatBtn = Go("standPat");
        seat.discardBtn = Go("discard");
        seat.UpdateCards(true, new[] { 0, 12, 51, 1, 2 });
        // Card indices count from 0 while card names count from 1: 0 → card1, 12 → card13, 51 →
        // card52.
        Assert.Equal("card1,card13,card52,card2,card3", Names(holder));
        seat.UpdateCardsSelection(new[] { 0, 0, 0, 0, 1 });
        // With one card selected the discard button shows and stand pat hides; test 379 expects
        // the reverse when no selection array is given.
        Assert.True(seat.discardBtn.activeSelf && !seat.standPatBtn.activeSelf);
        seat.UpdateCardsSelection(null, 4);
        Assert.True(seat.standPatBtn.activeSelf && !seat.discardBtn.activeSelf);
        seat.UpdateCards(true, new[] { 5, 6, 7 }, animate: true);
        Assert.True(Frames(() => Names(holder) == "card6,card7,card8", 2));
        // No "card0" is left anywhere under the seat after the animated deal of 5, 6 and 7.
        Assert.DoesNotContain("card0", Names(seat.transform));
        seat.UpdateCards(false);
        Assert.Equal(0, holder.childCount);
        Assert.False(holder.gameObject.activeSelf);
    }

    [Fact]
    public void J40_ComponentsOfNoSceneAndTheTimersDoWhatTheirCodeSays()
    {
        // UI_Panel: enabling shows children 0 and 1 only; ActivateMenuItem shows the item and hides the others; back hides it.
        GameObject panel = Go("panel");
        GameObject[] items = Enumerable.Range(0, 4).Select(i => Go("item" + i, panel.transform)).ToArray();
        // Gives one digit per item, 1 if it is active, so "1100" means items 0 and 1 are shown.
        string Shown() => string.Concat(items.Select(i => i.activeSelf ? 1 : 0));
        UI_Panel ui = panel.AddComponent<UI_Panel>();
        Assert.Equal("1100", Shown());
        ui.ActivateMenuItem(2);
        Assert.Equal("1010", Shown());
        ui.WhenBackButtonCall(true);
        Assert.Equal("1100", Shown());
        Assert.False(panel.activeSelf);

        // UnityEventOnEnable relays enable and disable.
        GameObject relay = Go("relay", null, false);
        var events = relay.AddComponent<UnityEventOnEnable>();
        events.m_enableEvent = new UnityEvent();
        events.m_disableEvent = new UnityEvent();
        string seen = "";
        events.m_enableEvent.AddListener(() => seen += "on ");
        events.m_disableEvent.AddListener(() => seen += "off");
        relay.SetActive(true);
        relay.SetActive(false);
        Assert.Equal("on off", seen);

        // CoinsAnimation with Animations: each coin flies to its end and hides, unless a side pot winner was just shown.
        New<Animations>("animations");
        GameObject coinsObject = Go("coins", null, false);
        var coins = coinsObject.AddComponent<CoinsAnimation>();
        coins.Coins = new[] { Go("coin0", null, false), Go("coin1", null, false) };
        coins.StartPos = Go("start").transform;
        coins.EndPos = new[] { Go("end0").transform, Go("end1").transform };
        coins.EndPos[0].position = new Vector3(100, 0, 0);
        coins.EndPos[1].position = new Vector3(0, -50, 0);
        coins.delay = 0.3f;
        // winner_ is static, so it is set explicitly here; false lets the coins fly.
        Teen_Patti.winner_ = false;
        coinsObject.SetActive(true);
        Assert.True(coins.Coins[0].activeSelf && coins.Coins[1].activeSelf);
        Assert.True(Frames(() => !coins.Coins[0].activeSelf && !coins.Coins[1].activeSelf, 2));
        // The extra 0.1 s lets the last frames settle before the end positions (100 on x, −50 on
        // y) are checked.
        Frames(() => false, 0.1);
        Assert.Equal(100f, coins.Coins[0].transform.position.x);
        Assert.Equal(-50f, coins.Coins[1].transform.position.y);
        coinsObject.SetActive(false);
        Teen_Patti.winner_ = true;
        coinsObject.SetActive(true);
        // With winner_ true the coins are expected to stay hidden and the flag to be reset to
        // false.
        Assert.False(coins.Coins[0].activeSelf || Teen_Patti.winner_);
        // Flown again before its flight ends, a coin stays shown until the new flight ends.
        coins.delay = 2f;
        coinsObject.SetActive(false);
        coinsObject.SetActive(true);
        Frames(() => false, 1);
        coinsObject.SetActive(false);
        coinsObject.SetActive(true);
        Frames(() => false, 1.5);
        // The first flight starts at 0 s and is restarted at 1 s with a 2 s delay, so at about 2.5
        // s the coin must still show. It then hides once the restarted flight ends at about 3 s.
        Assert.True(coins.Coins[0].activeSelf);
        Assert.True(Frames(() => !coins.Coins[0].activeSelf, 3));

        // PlayerTurnAnimation grows from 0 to 1 in a second, again and again.
        GameObject glow = Go("glow", null, false);
        glow.AddComponent<PlayerTurnAnimation>().animCurve = AnimationCurve.Linear(0, 0, 1, 1);
        glow.SetActive(true);
        float max = 0;
        // `max` keeps the largest scale seen. The condition needs a peak above 0.9 and then a
        // current scale under 0.3, which shows the animation started over after nearly reaching 1.
        Assert.True(Frames(() => (max = Math.Max(max, glow.transform.localScale.x)) > 0.9f && glow.transform.localScale.x < 0.3f, 3));

        // FillImage and GiftFiller empty their Image over their wait time, and fill again.
        FillImage.WaitTime = 2;
        Image timer = New<Image>("timer"), gift = New<Image>("gift");
        var fill = timer.gameObject.AddComponent<FillImage>();
        gift.gameObject.AddComponent<GiftFiller>().WaitTime = 1;
        Frames(() => false, 0.5);
        // After 0.5 s of a 2 s wait the timer should be near 0.75, and the gift near 0.5 of its 1
        // s. The ranges leave room for frame timing.
        Assert.InRange(timer.fillAmount, 0.55f, 0.9f);
        Assert.InRange(gift.fillAmount, 0.2f, 0.7f);
        fill.StartAnnimation();
        gift.gameObject.SetActive(false);
        gift.gameObject.SetActive(true);
        // Restarting the timer and re-enabling the gift should both refill to 1, so the two add up
        // to 2.
        Assert.Equal(2f, timer.fillAmount + gift.fillAmount);

        // DonDestroy keeps its object through a scene load; other objects go.
        GameObject kept = New<DonDestroy>("kept").gameObject;
        SceneManager.LoadScene("Next");
        PlayerLoop.Frame();
        // An object destroyed by the scene load compares equal to null, as in Unity, while the
        // DonDestroy object stays.
        Assert.True(kept != null && panel == null);
    }
}
