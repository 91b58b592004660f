// The game's scenes, made of the project's components as the scenes hold them. Only what the code indexes or wires
// itself is built here (children got by index, arrays of the needed length, list prefabs, inspector wiring the code
// relies on); the engine stand-in fills every other serialized field with a blank placeholder afterwards.
// Panels start as a scene would show them (popups hidden); objects are named after the field that holds them.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene from code as a hierarchy of GameObjects. Fields are filled by reflection using
/// the names given here, so a field name that does not match makes GetField return null, and the
/// next use of it throws. Later steps depend on earlier ones: a field must be set before another
/// line reads it, and a child's index depends on the order children are created in.
/// </summary>
static class Scenes
{
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
    /// <summary>
    /// Seats sizes every per-seat array (positions, sit-here images, tips, side-pot positions), and
    /// cards gets 3 * Seats = 15. Avatars sizes the avatar toggles, sprites and images. Items sizes
    /// the three shop arrays and the dealer name and price texts.
    /// </summary>
    const int Seats = 5, Avatars = 8, Items = 24; // Items: the longest ItemListGame reply (10 gifts, 8 dealers, 6 themes)

    /// <summary>
    /// Program assigns this method to SceneManager.SceneBuilder, so every LoadScene call arrives
    /// here with the scene name. The match is exact and case-sensitive.
    /// </summary>
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "Splash": Splash(); break;
            case "LoadScenes": LoadScenes(); break;
            // Only the component is created here. It gets no children and no wiring.
            case "SplashServer": Add<SplashServer>("SplashServer"); break;
            case "Login": Login(); break;
            case "Lobby": Lobby(); break;
            case "GamePlay": GamePlay(); break;
            case "GameRoom": GameRoom(); break;
            // An unknown name builds nothing and only logs an error, so the new scene stays empty.
            default: Debug.LogError("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings"); break;
        }
    }

    /// <summary>
    /// Passing false to SetParent keeps the child's local position instead of its world position.
    /// Components are added while the object is still active, and it is deactivated only after
    /// that.
    /// </summary>
    static GameObject New(string name, Transform parent = null, bool active = true, params Type[] components)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        foreach (Type t in components) go.AddComponent(t);
        if (!active) go.SetActive(false);
        return go;
    }

    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        // GetComponent returns the component that New has just added. An object has only that one
        // component of type T at this point.
        return New(name, parent, active, typeof(T)).GetComponent<T>();
    }

    // Makes the object that owner's field holds (a GameObject, Transform or component), named prefix + field.
    static GameObject Put(object owner, string field, Transform parent, bool active = true, string prefix = "")
    {
        // With Any, both public and non-public instance fields are found by name. A field name
        // that does not exist gives null here, and f.FieldType then throws.
        FieldInfo f = owner.GetType().GetField(field, Any);
        GameObject go = New(prefix + field, parent, active);
        Type t = f.FieldType;
        // The field's type decides what it receives. A GameObject field gets the new object
        // itself, and a Transform field gets its transform. Any other type is added as a
        // component, so a Text field gets a new Text on an object named after the field. The type
        // therefore has to be one of those three kinds.
        f.SetValue(owner, t == typeof(GameObject) ? go : t == typeof(Transform) ? go.transform : (object)go.AddComponent(t));
        // The object is returned rather than the field value, so callers can parent further
        // objects under it or add more components to it.
        return go;
    }

    static void Set(object owner, string field, object value)
    {
        // Used where the field name is built from strings at run time or the value is an array.
        // The value's type must be assignable to the field.
        owner.GetType().GetField(field, Any).SetValue(owner, value);
    }

    static Text[] Texts(string name, Transform parent, int n)
    {
        // Creates n sibling Texts named name0 to name(n-1) under parent. For example,
        // Texts("playerName", names, 1) gives a one-element array holding "playerName0".
        return Enumerable.Range(0, n).Select(i => Add<Text>(name + i, parent)).ToArray();
    }

    static Sprite[] Sprites(string name, int n)
    {
        // Loads name0 to name(n-1) from Resources. A missing sprite comes back as null, but the
        // array keeps its length n.
        return Enumerable.Range(0, n).Select(i => Resources.Load<Sprite>(name + i)).ToArray();
    }

    static GameObject Label(GameObject go, string text)
    {
        // The label is a child Text named after the object plus "Text". The object itself is
        // returned so calls can be chained.
        Add<Text>(go.name + "Text", go.transform).text = text;
        return go;
    }

    // A MenuManager with the children it switches; 0 and 1 show, the others are hidden panels.
    static MenuManager Menu(string name, Transform parent, int children)
    {
        MenuManager m = Add<MenuManager>(name, parent);
        // Children are named name0, name1 and so on. For Menu("LobbyMenu", root, 7), children 0
        // and 1 are active and children 2 to 6 start hidden.
        for (int i = 0; i < children; i++) New(name + i, m.transform, i < 2);
        return m;
    }

    // A list row prefab: an inactive object with the row component and the listed Text fields as children.
    static T Row<T>(string name, params string[] texts) where T : Component
    {
        // The row has no parent and starts inactive, so it serves as a template and is never shown
        // itself.
        T row = Add<T>(name, null, false);
        // Each named field becomes a child of the row, and the field's type sets which component
        // that child gets.
        foreach (string f in texts) Put(row, f, row.transform);
        return row;
    }

    static void Messages(Transform root)
    {
        MessageManager m = Add<MessageManager>("MessageManager", root);
        // The out argument writes the toast's Text straight into the manager's field. The toast
        // itself stays hidden until it is used.
        m.toast = Toast("Toast", root, out m.toastText);
        m.toastPlayerProfile = Toast("ToastPlayerProfile", root, out m.toastTextPlayerProfile);
        m.toastChat = Toast("ToastChat", root, out m.toastTextChat);
        // The popup object carries its own Image and PopupAnimator and starts hidden. PopUp points
        // back at that same object.
        GameObject popup = New("Popup", root, false, typeof(Image), typeof(PopupAnimator));
        m.popup = popup.GetComponent<PopupAnimator>();
        m.popup.PopUp = popup;
        // A linear curve from 0 to 1 over one time unit gives the animation a plain ramp.
        m.popup.Curve = AnimationCurve.Linear(0, 0, 1, 1);
        m.popupText = Add<Text>("PopupText", popup.transform);
    }

    static ToastAnimator Toast(string name, Transform root, out Text text)
    {
        ToastAnimator t = Add<ToastAnimator>(name, root, false);
        // The animator's Toast refers to its own object, so showing and hiding act on the toast
        // itself.
        t.Toast = t.gameObject;
        t.Curve = AnimationCurve.Linear(0, 0, 1, 1);
        text = Add<Text>(name + "Text", t.transform);
        return t;
    }

    static void Location(Transform root)
    {
        GetPlayerLocation l = Add<GetPlayerLocation>("GetPlayerLocation", root);
        // loginButton is a GameObject that carries a Button, placed beside GetPlayerLocation under
        // the same root.
        l.loginButton = New("loginButton", root, true, typeof(Button));
    }

    static void Splash()
    {
        Transform root = New("Splash").transform;
        SplashScreen s = Add<SplashScreen>("SplashScreen", root);
        // The splash hands over to the Login scene.
        Set(s, "sceneName", "Login");
        Label(Put(s, "noInternetPopup", root, false), "No internet connection");
        Label(Put(s, "serverErrorPopup", root, false), "Unable to reach the server");
        // The inner Put builds the hidden confirm popup, and the outer one places popupMessageText
        // inside it. The text therefore shows only when the popup does.
        Put(s, "popupMessageText", Put(s, "downloadConfirmPopup", root, false).transform);
        Location(root);
        Add<CreateXMLFile>("CreateXMLFile", root);
    }

    static void LoadScenes()
    {
        Transform root = New("LoadScenes").transform;
        LoadScenes s = Add<LoadScenes>("LoadScenes", root);
        // Like Splash, but without the server error popup, the location helper or the XML writer.
        Set(s, "sceneName", "Login");
        Label(Put(s, "noInternetPopup", root, false), "No internet connection");
        Put(s, "popupMessageText", Put(s, "downloadConfirmPopup", root, false).transform);
    }

    static void GameRoom()
    {
        Transform root = New("GameRoom").transform;
        GameRoom r = Add<GameRoom>("GameRoom", root);
        r.gameZone = "Jpatti_Game";
        r.table = Add<GameTable>("GameTable", root);
        // The table and the slide-out get no children here.
        r.stageNotesSlideout = Add<UISlideOut>("stageNotesSlideout", root);
        // The loading screen starts hidden.
        Put(r, "loadingScreen", root, false);
    }

    static void Login()
    {
        Transform root = New("Login").transform;
        Add<Login>("Login", root);
        LoginServer ls = Add<LoginServer>("LoginServer", root);
        Put(ls, "userName", root);
        Put(ls, "password", root);
        // The forgot-password panel starts hidden. Its input and its own hidden confirm box, with
        // a text inside, are created under it by the next two lines.
        GameObject forgot = Put(ls, "ForgotPassword", root, false);
        JpRegister reg = Add<JpRegister>("JpRegister", root);
        Put(reg, "forgotPassword_input", forgot.transform);
        Put(reg, "forgotPasswordConfirmTxt", Put(reg, "forgotPasswordConfirm", forgot.transform, false).transform);
        GameObject panel = Put(reg, "register_Panel", root, false);
        // All five registration fields sit under the hidden register panel and show only when it
        // opens.
        foreach (string f in new[] { "r_Username", "r_Password", "r_confirmPassword", "r_MobileNo", "r_OTP" }) Put(reg, f, panel.transform);
        Messages(root);
        Location(root);
    }

    static void Lobby()
    {
        Transform root = New("Lobby").transform;
        // Canvas (1: lobby), lobby screen (1 main, 2 profile, 3 help, 4 private table, 5 cashier, 6 logout),
        // settings (1 main, 2 change password), player profile (1 main, 2 avatar list).
        MenuManager canvas = Menu("CanvasMenu", root, 2), lobby = Menu("LobbyMenu", root, 7),
            setting = Menu("SettingMenu", root, 3), profile = Menu("ProfileMenu", root, 3);

        // The lobby's menuManager is the same LobbyMenu that LobbyServer and LobbyAnimation
        // receive below.
        Lobby l = Add<Lobby>("Lobby", root);
        l.menuManager = lobby;
        GameObject bonus = Put(l, "bonusPanel", root, false); // shown by HandleBonusData
        foreach (string mode in new[] { "classic", "phutiKismat" })
        {
            // The loop runs for "classic" and then "phutiKismat". Each mode gets a panel inside
            // the bonus panel, an amount text, and three card texts, for example classicBonusCard0
            // to classicBonusCard2.
            Transform p = Put(l, mode + "BonusPanel", bonus.transform).transform;
            Put(l, mode + "BonusAmountText", p);
            Set(l, mode + "BonusCardsText", Texts(mode + "BonusCard", p, 3));
        }

        // Panels carry their title, so a screen shows which one is open.
        string[][] titles = { new[] { "Lobby", "Profile", "Help", "Private table", "Cashier", "Logout" },
            new[] { "Settings", "Change password" }, new[] { "Profile", "Avatars" } };
        MenuManager[] menus = { lobby, setting, profile };
        for (int m = 0; m < menus.Length; m++)
            for (int i = 1; i < menus[m].transform.childCount; i++) Label(menus[m].transform.GetChild(i).gameObject, titles[m][i - 1]);
        LobbyServer s = Add<LobbyServer>("LobbyServer", root);
        s.canvasManager = canvas;
        s.lobbymanager = lobby;
        s.settingMenuManager = setting;
        s.menuManagerPlayerProfile = profile;
        // The loader starts hidden, and its label shows while it is visible.
        s.Loader = Label(New("Loader", root, false), "Loading");
        Put(s, "maintenanceText", Put(s, "maintenancePanel", root, false).transform);
        Label(Put(s, "otherdeviceLogin", root, false), "Logged in from another device");
        GameObject names = Put(s, "namePanel", root);
        // Both arrays hold a single Text under namePanel.
        s.playerName = Texts("playerName", names.transform, 1);
        s.playerAmount = Texts("playerAmount", names.transform, 1);
        Put(s, "levelText", names.transform);
        s.playerAvatar = new[] { Add<Image>("playerAvatar", root) };
        foreach (string f in new[] { "onSound", "offSound", "onVibreation", "offVibration", "onChatBtn", "offChatBtn" })
            Label(Put(s, f, setting.transform.GetChild(1)), f);
        Put(s, "changedName", root);
        Put(s, "tableId", root);
        // Eight avatar sprites, avatar0 to avatar7, are loaded for later use by the toggles below.
        s.avatarImages = Sprites("avatar", Avatars);
        s.trafficLight = Sprites("trafficLight", 3);
        s.transferSpritebtn = Sprites("transferButton", 2);

        // The avatar list: toggles whose last child holds the avatar id (GetAllAvtars) and "Background" the picture.
        s.avatarGroup = Add<ToggleGroup>("avatarGroup", root);
        // The avatar container is placed in profile panel 2, the avatar list.
        Put(s, "containor", profile.transform.GetChild(2));
        for (int i = 0; i < Avatars; i++)
        {
            // Every toggle joins the same ToggleGroup.
            Toggle t = Add<Toggle>("avatar" + i, s.containor.transform);
            t.group = s.avatarGroup;
            Add<Image>("Background", t.transform).sprite = s.avatarImages[i];
            // "Text" is added after "Background", which makes it each toggle's last child.
            Add<Text>("Text", t.transform);
        }

        // Change password (settings panel 2), cleared by ChnagePassScreen when it opens.
        ChnagePassScreen pass = setting.transform.GetChild(2).gameObject.AddComponent<ChnagePassScreen>();
        // Put adds an InputField for the LobbyServer field, and the same component is handed to
        // ChnagePassScreen. Both therefore read and clear one shared field.
        pass.OldPass = Put(s, "oldPassword", pass.transform).GetComponent<InputField>();
        pass.NewPass = Put(s, "newPassword", pass.transform).GetComponent<InputField>();
        pass.ConfirmPass = Put(s, "confirmPassword", pass.transform).GetComponent<InputField>();

        // Private table (lobby panel 4): the boot field is wired to OnBootAmountEntered, which fills the limits.
        GameObject priv = lobby.transform.GetChild(4).gameObject;
        // PrivateTable is lobby panel 4 itself, not a copy.
        s.PrivateTable = priv;
        InitializePrivateTable init = priv.AddComponent<InitializePrivateTable>();
        // Firlds keeps this order: boot, chaal, pot, then max players. Each Put also sets the
        // LobbyServer field with the same name.
        init.Firlds = new[] { "bootAmountPrivateTable", "chaalLimitPrivateTable", "potLimitPrivateTable", "maxPlayerPrivateTable" }
            .Select(f => Put(s, f, priv.transform).GetComponent<InputField>()).ToArray();
        // This listener can be added only after the Select above has run, because it is the Put
        // inside that Select that sets bootAmountPrivateTable.
        s.bootAmountPrivateTable.onValueChanged.AddListener(s.OnBootAmountEntered);

        // Jackpot tables: rows under a header child that the clearing loops keep.
        foreach (string kind in new[] { "Classic", "Vip" })
        {
            // Header is created first, which makes it child 0 of the Classic or Vip parent.
            New("Header", Put(s, "JackpotKing" + kind + "Parent", root).transform);
            JackPotLobbyItemList row = Row<JackPotLobbyItemList>("JackPotKing" + kind + "Prefab", "BootAmountText", "BuyAmountText", "coinImg");
            // The click button's component type comes from the row's itemClickButton field.
            Put(row, "itemClickButton", row.transform);
            // The prefab field's name is built from the kind, for example JackPotKingVipPrefab, so
            // Set is used instead of direct assignment.
            Set(s, "JackPotKing" + kind + "Prefab", row.gameObject);
        }

        // Chips: cashier (lobby panel 5), transfer form, get chips form, and the three lists with their tab buttons.
        s.cashier_Panel = lobby.transform.GetChild(5).gameObject;
        // The transfer form starts hidden, with its receiver, password and amount fields inside
        // it.
        GameObject transfer = Put(s, "transfer_panel", root, false);
        foreach (string f in new[] { "t_reciverName", "transfer_User_Password", "transfer_amount" }) Put(s, f, transfer.transform);
        GameObject getChips = Put(s, "getChipsPanel", root, false);
        foreach (string f in new[] { "GetChipsPassword", "GetChipsAmt" }) Put(s, f, getChips.transform);
        Transform lists = Put(s, "Transfer_chips_Lists", root, false).transform;
        // Each of the three tab objects also gets an Image.
        foreach (string f in new[] { "ReceiveBtn", "transferBtn", "sequestsBtn" }) Put(s, f, lists).AddComponent<Image>();
        string[] rowTexts = { "amounttxt", "dateTimetxt", "playerNametxt", "StatusTxt" };
        ReceiveChipsDataItemList receive = Row<ReceiveChipsDataItemList>("ReceivableTransferable_prefab", rowTexts);
        // Receive rows add accept and reject Buttons to the shared row texts.
        Put(receive, "acceptButton", receive.transform).AddComponent<Button>();
        Put(receive, "rejectButton", receive.transform).AddComponent<Button>();
        s.ReceivableTransferable_prefab = receive.gameObject;
        // Transfer rows and get-chips rows use the same texts plus a click Button.
        s.Transferable_prefab = TransferRow("Transferable_prefab", rowTexts);
        s.getChipsPrefab = TransferRow("getChipsPrefab", rowTexts);
        // For each pair, the hidden panel goes under the list root and the parent goes inside that
        // panel. Header is the parent's first child, in the same way as in the jackpot lists.
        foreach (string[] tab in new[] { new[] { "chips_Receive_panel", "ReceivableTransferable_parent" },
            new[] { "chips_transfer_panel", "Transferable_parent" }, new[] { "chips_request_panel", "getChipsParent" } })
            New("Header", Put(s, tab[1], Put(s, tab[0], lists, false).transform).transform);

        // The animation shares the canvas, lobby and settings menus with LobbyServer.
        LobbyAnimation anim = Add<LobbyAnimation>("LobbyAnimation", root);
        anim.menuManagerLobbyScreen = lobby;
        anim.menuManagerCanvas = canvas;
        anim.menuManagerSetting = setting;
        Messages(root);
    }

    static GameObject TransferRow(string name, string[] texts)
    {
        TransferItemList row = Row<TransferItemList>(name, texts);
        // The click button is wired the same way for both kinds of transfer row.
        Put(row, "itemClickButton", row.transform).AddComponent<Button>();
        return row.gameObject;
    }

    static void GamePlay()
    {
        Transform root = New("GamePlay").transform;
        // Adding GamePlay before Teen_Patti matters here, as noted.
        GamePlay g = Add<GamePlay>("GamePlay", root); // enabled first: Teen_Patti.OnEnable reads GamePlay.instance
        Teen_Patti tp = Add<Teen_Patti>("Teen_Patti", root);
        // 1 table, 2 shop, 5 exit (the code activates 1 and 5).
        g.gameplayScreenMenuManager = Menu("GameplayMenu", root, 6);
        // The shop is menu child 2, which starts hidden. The dealer texts are placed inside it
        // further down.
        Transform shop = g.gameplayScreenMenuManager.transform.GetChild(2);

        // Seats: child 0 is mine; each seat is also a PlayersPosition and has a sit-here image.
        g.SeatContainer = New("SeatContainer", root);
        g.PlayersPosition = new Transform[Seats];
        g.sitHereImages = new GameObject[Seats];
        for (int i = 0; i < Seats; i++)
        {
            // PlayersPosition[i] is seat i's own transform, so both names refer to one object.
            // Seat 0 is child 0 of SeatContainer.
            g.PlayersPosition[i] = Seat(i, g.SeatContainer.transform).transform;
            g.sitHereImages[i] = New("SitHere" + i, root);
        }
        // There is one shared sit-here button, kept apart from the five per-seat images and hidden
        // at first.
        g.sitHereImage = Label(New("sitHereImage", root, false, typeof(Button)), "Sit here");
        // Fifteen hidden cards, Card0 to Card14, give three per seat.
        g.cards = Enumerable.Range(0, 3 * Seats).Select(i => New("Card" + i, root, false).transform).ToArray();
        g.PlayerShowCards = New("PlayerShowCards", root, false);
        for (int i = 0; i < 3; i++) Add<Image>("MyCard" + i, g.PlayerShowCards.transform);
        // GamePlay and Teen_Patti share one loader, which starts visible.
        g.Loader = tp.Loader = Label(New("Loader", root), "Loading");
        // The wait timer starts hidden, with a Text on the same object.
        Put(tp, "waitTimerTxt", root, false).AddComponent<Text>();

        // My turn: the betting panel (TurnHandler) with its sound; Blind/Chaal show the amount at child 0/1/0.
        GameObject turn = New("My_Turn_PopUp", root, true, typeof(AudioSource), typeof(TurnHandler));
        // The betting panel starts active. The audio source it uses sits on the same object as
        // TurnHandler.
        g.My_Turn_PopUp = turn;
        g.MyTurnAudioSource = turn.GetComponent<AudioSource>();
        TurnHandler th = turn.GetComponent<TurnHandler>();
        foreach (string f in new[] { "Blind", "Chaal" })
        {
            // The path is traced as follows. BlindButton is child 0 of Blind, BlindIcon is child 0
            // of the button, BlindAmount is child 1, and BlindText is child 0 of BlindAmount.
            Transform button = New(f + "Button", Put(th, f, turn.transform).transform).transform;
            New(f + "Icon", button);
            Add<Text>(f + "Text", New(f + "Amount", button).transform);
        }
        foreach (string f in new[] { "Plus", "Minus", "forceSideShowBtn" }) Put(th, f, turn.transform).AddComponent<Button>();
        // This must come after the loop above, which is where Plus gets its Button.
        th.Plus.GetComponent<Button>().onClick.AddListener(th.OnClickPlus); // as the scene wires it: a press heeds interactable
        Put(th, "BetAmt", turn.transform);

        GameObject info = Put(tp, "BottomTableInfo", root);
        // The same object serves as Teen_Patti's BottomTableInfo and as GamePlay's
        // bottomTableInfo.
        g.bottomTableInfo = info.transform;
        BottomTableInfoPanel panel = info.AddComponent<BottomTableInfoPanel>();
        foreach (string f in new[] { "BootValue_Text", "PotLimit_Text", "MaxBet_Text", "TableTypeText", "playerAmt" }) Put(panel, f, info.transform);
        g.FillImage = New("FillImage", root, true, typeof(Image), typeof(FillImage)).transform;
        // The boot collection panel starts hidden, with its amount text inside it.
        Put(g, "BootCollectionAmt_Text", Put(g, "BootCollection", root, false).transform);
        Transform sideShow = Put(g, "SideShowPopUp", root, false).transform;
        New("SideShowTitle", sideShow);
        // SideShowTitle is child 0 and the winner Text is child 1 of the side-show popup.
        Add<Text>("SideShowWinner", sideShow);
        Put(tp, "sideShowSenderNameText", Put(tp, "sideShowPanel", root, false).transform);
        Put(tp, "sessionId_txt", Put(tp, "sessionId", root, false).transform);
        Put(tp, "maintenanceText", Put(tp, "maintenancePanel", root, false).transform);
        Label(Put(tp, "noServerConnectionPopup", root, false), "No connection to the server");
        Label(Put(tp, "waitingText", root, false), "Waiting for players");
        Put(tp, "commissionAmountText", Put(tp, "commissionAmountObject", root, false).transform);
        Put(g, "tableIdCode", Put(g, "tableId", root, false).transform);
        Put(g, "bonusWonPanelText", Put(g, "bonusWonPanel", root, false).transform);
        // The bonus prefab has no parent and starts inactive, like the row templates.
        g.bonusPrefab = New("bonusPrefab", null, false);
        foreach (string f in new[] { "dealerBuyButton", "themeBuyButton" }) Put(g, f, root).AddComponent<Button>();
        foreach (string f in new[] { "themebuyButton", "SwitchTableButton_GameObj" }) Put(tp, f, root).AddComponent<Button>();

        // Tips shown at each seat; the dealer tip panel opens from the tip button (its second press places the tip).
        tp.tipAmountObjects = new GameObject[Seats];
        tp.tipAmountTexts = new Text[Seats];
        for (int i = 0; i < Seats; i++)
        {
            // Each seat's tip object starts hidden and holds its amount Text.
            tp.tipAmountObjects[i] = New("Tip" + i, root, false);
            tp.tipAmountTexts[i] = Add<Text>("Tip" + i + "Text", tp.tipAmountObjects[i].transform);
        }
        GameObject tip = New("DealerTipPopUp", root, false, typeof(DealerHandler));
        // The dealer tip popup and the tip button popup are the same object.
        g.DealerTipPopUp = g.tipButtonPopUp = tip;
        foreach (string f in new[] { "Dealer_Name", "Tips", "Dealing_since", "TipsSelection" }) Put(tip.GetComponent<DealerHandler>(), f, tip.transform);

        // Side pots: a prefab row per pot, moved to the pot positions.
        SidePotItemList pot = Row<SidePotItemList>("sidePotPrefab", "amountText");
        // The side-pot row template holds one amountText.
        tp.sidePotPrefab = pot.gameObject;
        tp.playerSidePotParent = New("playerSidePotParent", root).transform;
        tp.sidePotPosParent = New("sidePotPosParent", root).transform;
        // This creates five pot positions, SidePotPos0 to SidePotPos4, one per seat.
        for (int i = 0; i < Seats; i++) New("SidePotPos" + i, tp.sidePotPosParent);

        // Shop lists (ItemListGame fills them by reply position): gifts 1..10, dealers, themes.
        Transform gifts = Put(g, "giftPanel", root, false).transform;
        // The theme container starts hidden. Its children are Theme0 for the prices and Theme1 to
        // Theme6 for the themes.
        g.ThemeContainer = New("ThemeContainer", root, false, typeof(ThemeManager)).transform;
        for (int i = 0; i <= 6; i++) New("Theme" + i, g.ThemeContainer);
        g.giftList = new GamePlay.Gifts[Items];
        g.dealerList = new GamePlay.Dealers[Items];
        g.themesList = new GamePlay.Themes[Items];
        for (int i = 0; i < Items; i++)
        {
            // Every one of the 24 entries gets a price text in giftPanel. Only entries 0 to 9 also
            // get an id and a gift object. For example, i = 0 gives id 1 and an object "Gift1"
            // labeled "Gift 1", while entries 10 to 23 keep no gift or filler.
            g.giftList[i] = new GamePlay.Gifts { giftAmtText = Add<Text>("GiftPrice" + i, gifts) };
            if (i < 10)
            {
                g.giftList[i].id = i + 1;
                g.giftList[i].gift = Label(New("Gift" + (i + 1), root, false, typeof(Image), typeof(GiftFiller)), "Gift " + (i + 1)).transform;
                g.giftList[i].filler = g.giftList[i].gift.GetComponent<GiftFiller>();
            }
            // Dealer sprites dealer0 to dealer23 are loaded, and a missing one leaves a null
            // image.
            g.dealerList[i] = new GamePlay.Dealers { dealeriImage = Resources.Load<Sprite>("dealer" + i) };
            // All 24 theme price texts are placed under Theme0.
            g.themesList[i] = new GamePlay.Themes { themeAmtText = Add<Text>("ThemePrice" + i, g.ThemeContainer.GetChild(0)) };
        }
        // Only Theme1 to Theme6 get a label. Theme0 stays the price holder.
        for (int i = 1; i <= 6; i++) Label(g.ThemeContainer.GetChild(i).gameObject, "Theme " + i); // the themes' panels
        // Table settings: each on/off pair as the scene saves it (on shown); a label stands in for each picture.
        string[] settings = { "OnEffects", "Effects on", "OffEffects", "Effects off", "OnPlayerTurnSound", "Turn sound on",
            "OffPlayerTurnSound", "Turn sound off", "onVibrate", "Vibration on", "offVibrate", "Vibration off",
            "disableOn", "Disable all: off", "disableOff", "Disable all: on" };
        // i steps through 0, 2, …, 14, and an object starts active when i % 4 == 0. The "on"
        // objects at 0, 4 and 8 start shown, and their "off" partners start hidden. For the last
        // pair, disableOn (i = 12) starts shown with the label "Disable all: off".
        for (int i = 0; i < settings.Length; i += 2) Label(Put(g, settings[i], root, i % 4 == 0), settings[i + 1]);
        // Both dealer arrays hold Items texts in the shop. setDealerPrice holds eight.
        g.dealerNametext = Texts("DealerName", shop, Items);
        g.dealerPriceText = Texts("DealerPrice", shop, Items);
        g.setDealerPrice = Texts("SetDealerPrice", shop, 8);
        g.dealerImage_ = new[] { Add<Image>("dealerImage_", root) };
        g.Bg = Sprites("bg", 6);
        g.Table = Sprites("table", 6);
        // The avatar images have no parent and start hidden. Each one loads the sprite that
        // matches its name, avatar0 to avatar7.
        g.playerAvatarImages = Enumerable.Range(0, Avatars).Select(i => Add<Image>("avatar" + i, null, false)).ToArray();
        foreach (Image a in g.playerAvatarImages) a.sprite = Resources.Load<Sprite>(a.name);

        // The card list holds card0 to card51 in load order.
        Add<CardManagerScript>("CardManagerScript", root).CardList = Sprites("card", 52);
        PlayerProfile profile = Add<PlayerProfile>("PlayerProfile", root);
        GameObject profilePanel = Put(profile, "profilePanel", root, false);
        foreach (string f in new[] { "playerNameText", "moneyText", "handsWonText", "tableStatusText", "wonLostAmountText", "levelText" })
            Put(profile, f, profilePanel.transform);
        // The message panel is hidden inside the hidden profile panel, with its message field
        // inside it.
        Put(profile, "messageField", Put(profile, "messagePanel", profilePanel.transform, false).transform);
        Messages(root);
    }

    static SeatInfo Seat(int i, Transform container)
    {
        // Each seat starts hidden under the container.
        SeatInfo s = Add<SeatInfo>("Seat" + i, container, false);
        Transform t = s.transform;
        // The prefix keeps names unique across seats. For example, seat 3's name text is
        // "Seat3.PlayerName_Text".
        string p = "Seat" + i + ".";
        // Seat 0 is MySeat, and seat i ≥ 1 maps to enum value i − 1. Seat 1 therefore gets value
        // 0, and seat 4 gets value 3.
        s.seatSide = i == 0 ? SeatInfo.SeatSide.MySeat : (SeatInfo.SeatSide)(i - 1);
        GameObject pair = Put(s, "CardsPair", t, false, p);
        // The hidden card pair holds three hidden cards, which are the pair's children 0 to 2.
        for (int k = 0; k < 3; k++) New(p + "HiddenCard" + k, pair.transform);
        // These four start visible. Every other seat part below starts hidden.
        foreach (string f in new[] { "PlayerName_Text", "PlayerAmount_Text", "Playerheader", "playerBootAmt" }) Put(s, f, t, true, p);
        // The boot amount text sits inside the hidden PlayerBootAmount object.
        Put(s, "PlayerBootAmount_Text", Put(s, "PlayerBootAmount", t, false, p).transform, true, p);
        foreach (string f in new[] { "dealerIcon", "packButton", "blackBg", "Winner", "WaitingProgressBar", "WaitingProgressBarBg",
            "ApponentTurnAnnimation", "ShowAnimationObj", "PlayerAmount_img", "playerHeaderCover" })
            Put(s, f, t, false, p);
        // Each of the three show-card objects carries an Image and starts hidden.
        s.playerShowcards = Enumerable.Range(0, 3).Select(k => New(p + "ShowCard" + k, t, false, typeof(Image))).ToArray();
        // The seat's message Text is created inside the hidden message object.
        Add<Text>(p + "Message", Put(s, "playerMessageObject", t, false, p).transform);
        return s;
    }
}
