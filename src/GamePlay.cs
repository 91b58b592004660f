/*
 * Runs the card-table screen. It seats players in the SeatContainer children and animates dealing,
 * boot and pot collection, turns, bets, side shows, gifts and winners. It also handles themes,
 * dealer art, chat and sound settings. Server data comes in through the public handlers, and
 * almost every handler finds its seat by comparing SeatInfo.SetPlayerName with a name in the
 * payload. AssignPlayersInfo must run before the round handlers, because it turns seats on and
 * puts the local player in child 0, which several handlers read directly. Settings live in
 * PlayerPrefs, and purchases and bonuses are sent to WebServices as WWW form posts.
 */
using Interpolate;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using SimpleJSON;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static SeatInfo;

/// <summary>
/// Only one table screen is expected at a time. OnEnable overwrites the static instance, and
/// OnEnterThemeManager, OnBuyThemclickBtn and ShowTurn reach fields through that reference instead
/// of this.
/// </summary>
public class GamePlay : MonoBehaviour
{
    public GameObject bottomPanel, sitHereImage;
    public Transform bottomPanelInitialPos, bottomPanelEndPos;
    /// <summary>
    /// Indexed by seat number in the same order as SeatContainer's children. AssignSeatInfo hides
    /// the image of each seat it fills, and SitHereActive reports whether any of them are still
    /// visible.
    /// </summary>
    public GameObject[] sitHereImages;
    public Image playerImage;
    public GameObject giftPanel;
    public GameObject seeButton, InfoButton;
    public Button standUpButton, standUpNextButton;
    [Header("PlayerBetAmount Text")]
    public Text playerBetAmountText;
    [Header("Theme Manager")]
    public Image gameplayBg;
    public Image tableBg;
    public Text themePriceText;
    public GameObject themeBuyScreen;
    public GameObject themeBuyButton, applyButton;
    [Header("Dealer Change")]
    public Image[] dealerImage;
    public Text[] dealerPriceText;
    public Text[] dealerNametext;
    public GameObject dealerBuyScreen, dealerBuyButton;
    [Header("Bootam Panel")]
    public Transform bottomTableInfo;
    public Text TablebootAmount, TablepotLimit, TablemaxBet;
    [Header("Seat Arreangement")]
    public GameObject SeatContainer;
    /// <summary>
    /// Deal targets, indexed in step with SeatContainer's children. PlayerOnTable wraps around this
    /// array's length and reads the seat child with the same index, so both need at least as many
    /// entries.
    /// </summary>
    public Transform[] PlayersPosition;
    [Header("SideShowheader")]
    public Transform SideShowPopUp;
    [Header("Collecting Boot")]
    public Transform collectingAmountImage;
    public bool buyThemeBool;
    public Text collectingAmountImage_Text;
    public float collectingAmountImageSpeed = 0.5f;
    public Transform fromCollectingAmountPOsition, toCollectingAmountPOsition;

    public GameObject BootCollection;
    public Text BootCollectionAmt_Text;
    public Transform toBootCoinsCollecting;


    [Header("Players Card")]
    public Transform[] cards;
    public GameObject PlayerShowCards, PlayerHideCards;
    public Transform[] cardPairs;
    public float cardsAnimationSpeed = 0.3f;
    
    [Header("TurnHandling")]
    public GameObject My_Turn_PopUp;
    public AudioSource MyTurnAudioSource;
    public Transform FillImage;
    [Header("Other")]
    public bool IsGameStarted;
    public Transform dealerPosition, playingPlayerPosition, bootPosition;
    public Transform ThemeContainer;
    /// <summary>
    /// Seconds TimerAnim needs to fill the red ring once, provided the frame deltas it adds up
    /// match real time.
    /// </summary>
    public float WaitTime = 10f;
    private int lastPlayerSeat;
    public GameObject ExitScreen;
    public GameObject chatButton;
    public Transform DistributingCardsPopUp;
    public Transform fromDistributingPOsition, toDistributingPOsition;
    public Transform closeScreen;
    public Transform toCloseScreenPos, fromCloseScreenpos;
    public Transform gameplayScreen, playingPlayerShowCard;
    public Transform rightCard, leftCard, middleCard, dealerProfile;
    public Transform playerLeftCard, playerRightCard, playerMiddleCard, fromPlayerCard;
    /// <summary>
    /// Each field keeps only the animation created most recently. Several are often created one
    /// after another, as in OnPlayerCardShow, so these references do not follow every running
    /// animation.
    /// </summary>
    Interpolate.Position posAnim;
    Interpolate.Scale scaleAnim;
    Interpolate.Eulers rotateAnim;
    public Transform loaderBG;
    public Transform fromLoader, toLoader;
    public Transform soundSetting;
    public Transform fromsoundSetting, tosoundSetting;

    public GameObject PlayingPlayer, sitPlayerImage;
    public Transform TableInfo;
    public Transform fromTableInfo, toTableInfo;
    public Transform playerInfoScreen;
    public Transform fromplayerInfo, toplayerInfo;
    public Transform themeManagerScreen;
    public Transform fromThemeManager, toThemeManager;
    public bool loggingOut;
    public GameObject bonusPrefab;
    public Transform bonusParent;

    public Sprite[] Bg;
    public Sprite[] Table;
    public GameObject Loader;
    public Image timerRedImage;
    public MenuManager gameplayScreenMenuManager;
    /// <summary>
    /// serverThemePrice is written into themePriceText with no decimals when the screen is enabled.
    /// The price request in handleThemeAndDealerPrice may replace that text later.
    /// </summary>
    public static double serverThemePrice, serverDealerPrice;
    /// <summary>
    /// PlayerOnTable sets fromPosition to dealerPosition, and AnimatetableCardsBoot reads it after
    /// its stagger delay. Inside that coroutine, a parameter with the same name hides toPosition.
    /// </summary>
    private Transform toPosition, fromPosition;
    [System.Serializable]
    public class Gifts
    {
        /// <summary>
        /// GiftAnim picks the entry whose id equals the server's giftIndex. It flies gift between
        /// two seats and turns filler off for the first second of the flight.
        /// </summary>
        public int id;
        public Transform gift;
        public string giftName;
        public GiftFiller filler;
        public double amount;
        public Text giftAmtText;
    }
    public Gifts[] giftList;
    [System.Serializable]
    public class Themes
    {
        public int id;
        public string themeName;
        public double amount;
        public string itemTypes;
        public Text themeAmtText;


    }
    public Themes[] themesList;

    [System.Serializable]
    public class Dealers
    {
        /// <summary>
        /// SetDealer compares dealerName with the selected and current dealer names and copies
        /// dealeriImage into every dealerImage_ entry.
        /// </summary>
        public int id;
        public string dealerName;
        public double amount;
        public string itemTypes;
        public Sprite dealeriImage;
    }
    public Dealers[] dealerList;

    public Text[] dealerP;
    public string dealerPrice = string.Empty;
    public Text[] setDealerPrice;
    public string themePrice = string.Empty;
    /// <summary>
    /// Names of owned items, rebuilt from the server by getThemeAndDealerProperty. HandleThemeBuy
    /// and HandleDealerBuy use them to choose between the buy screen and applying the item
    /// directly.
    /// </summary>
    public List<string> purchasedTheme = new List<string>();
    public List<string> purchasedDealer = new List<string>();
    /// <summary>
    /// Filled with eight dealer keys in OnEnable. getThemeAndDealerProperty looks each one up in
    /// purchasedDealer to relabel prices as free.
    /// </summary>
    public List<string> dealerName = new List<string>();
    /// <summary>
    /// The theme or dealer the user opened last. The buy-button listeners read these fields when
    /// clicked, not when added, so they always act on the item opened most recently.
    /// </summary>
    private string currentDealerOpen = string.Empty;
    private string currentThemeOpen = string.Empty;
    public string chatText = string.Empty;

    public static GamePlay instance;
    public Teen_Patti teenPatti;
    /// <summary>
    /// Copy of the local player's cards. SetPlayingPlayercards writes one slot per card, so it can
    /// take at most three.
    /// </summary>
    public string[] playingPlayerBonusCards = new string[3];
    public string bonusAmount = string.Empty;
    public string card1 = string.Empty, card2 = string.Empty, card3 = string.Empty;
    /// <summary>
    /// SetBonusCardsPlayingPlayer shows the bonus panel only while this list is empty.
    /// </summary>
    List<string> finalBonusCardsPlayingPlayer = new List<string>();
    [Header("Header Setting Panel")]
    public GameObject Effects, PlayerTurnSound, Vibrate;
    [Header("Header Setting Buttons")]
    public GameObject disableOn, disableOff;
    public GameObject OnEffects, OffEffects, OffPlayerTurnSound, OnPlayerTurnSound;
    public GameObject OnTimeOverNotitfication, OffTimeOverNotitfication;
    public GameObject onVibrate, offVibrate;
    [Header("Tip Component")]

    public GameObject tipButtonPopUp, DealerTipPopUp;
    public Image[] dealerImage_;
    public Text dealerNameText;
    public Text SideShowWinnerText;
    public string chatToDisplay;
    public InputField inputChatText;
    /// <summary>
    /// Set to true by OnPlayerCardShow and DistributingCardsAnim, and cleared by
    /// ResetGameComponentOnResart. Because they are static, their values remain when this component
    /// is disabled.
    /// </summary>
    public static bool showCardCheck, cardDistributionBool;
    public Image GameBg;
    public Image TableBg;

    public Transform askingForSidShow;
    public bool sideShowCheck, showCheck, sideShow_bool;
    /// <summary>
    /// The blind state last applied to the betting options. ShowTurn compares it with the server's
    /// isBlindPlayer to detect a change between blind and seen.
    /// </summary>
    public bool isPlayerBlinded = true;
    /// <summary>
    /// The name from the last turn event. ShowTurn restarts the FillImage animation only when
    /// whoseTurn differs from it (compared without case). A restart of the game clears it, so the
    /// first turn after that always restarts the timer.
    /// </summary>
    private string PLayerTurn;
    public bool playerBet;
    public GameObject blackBg, PackButton;
    public ParticleSystem particleSystem;
    public bool betSet = true;
    public Material coinsMaterial;

    public bool distributingCards;
    private Transform bullet;

    public string sendername;
    public string recieverName_;
    /// <summary>
    /// Force-side-show state shared by two methods: HandleForceSideShow fills it, and the
    /// MoveBullet coroutine reads it seconds later. A second force side show that starts before the
    /// first ends overwrites it.
    /// </summary>
    Transform recieverBulletPos_;
    SeatInfo recieverInfo, senderInfo;
    Sfs2X.Entities.Data.SFSObject forceSideShowCardObject;
    private Transform Gun;
    public int dealerTimeOnTable;
    public Text dealerTimeSetText;
    public static string gameMode = string.Empty;
    public GameObject tableId;
    public Text tableIdCode;
    public Image[] playerAvatarImages;
    public GameObject bonusWonPanel;
    public Text bonusWonPanelText;

    public bool ShowDistributionCardPopUp = true;
    public bool gotPlayerBuys, gotPlayersInfo, isStanding;
    /// <summary>
    /// playerName and playerType are copied from the latest AssignPlayersInfo payload. count is the
    /// number of active seats, among the first five, whose name appears in that payload.
    /// </summary>
    public static string[] playerName;
    List<string> PlayersName = new List<string>(), foldedPlayer_ = new List<string>();
    List<bool> PlayersType = new List<bool>();
    public static bool[] playerType;
    public static int count;
    public List<Color> colorList = new List<Color>();
    List<Coroutine> coroutineList = new List<Coroutine>();
    public static double tipAmount;
    public List<int> seatNumberAdded = new List<int>();
    public static bool cardDistributionAnimationComplete;

    /// <summary>
    /// Working list, rebuilt on every CollectingBootAmount call.
    /// </summary>
    List<string> playersNameListForBoot = new List<string>();
    public Transform toMid;
    /// <summary>
    /// Runs on every enable. HandleSetting restores the sound toggles first, and only then is
    /// instance assigned. The background lookup further down goes through instance, so that
    /// assignment has to stay above it.
    /// </summary>
    private void OnEnable()
    {
        seeButton.SetActive(false);
        themePriceText.text = serverThemePrice.ToString("F0");

        HandleSetting();

        // Stops the device screen from sleeping while the table is shown.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        colorList.Add(Color.blue);
        colorList.Add(Color.green);
        colorList.Add(Color.yellow);
        colorList.Add(Color.red);

        instance = this;
        playerImage.sprite = LobbyServer.instance.playerProfileImage.sprite;
        // HandleDisableAll clicks a toggle only when its shown state differs from the requested
        // one. Repeating the check HandleSetting already made therefore leaves toggles that
        // already match unchanged.
        if (PlayerPrefs.GetInt("disableAll", 0) == 0)
        {
            HandleDisableAll(false);
        }
        else
        {
            HandleDisableAll(true);
        }

        dealerName.Add("dealer1");
        dealerName.Add("dealer2");
        dealerName.Add("dealer3");
        dealerName.Add("dealer4");
        dealerName.Add("dealer5");
        dealerName.Add("dealer6");
        dealerName.Add("dealer7");
        dealerName.Add("dealer8");
        // Both chat handlers return early while chatButton is inactive, so the Chat preference
        // below also stops incoming messages from appearing over seats.
        SFS_Online.sfs.AddEventListener(SFSEvent.PUBLIC_MESSAGE, onPublicMessage);
        SFS_Online.sfs.AddEventListener(SFSEvent.PRIVATE_MESSAGE, OnPrivateMessage);

        StartCoroutine(handleThemeAndDealerPrice());

        if (PlayerPrefs.GetInt("Chat", 0) == 1)
        {
            chatButton.SetActive(false);
        }

        tipButtonPopUp.SetActive(false);

        // Only the background key is tested. If the table key is missing, GetInt falls back to
        // index 0. Both values index into Bg and Table, so a stored 2 shows Bg[2] and needs at
        // least three sprites there.
        if (PlayerPrefs.HasKey(LoadGetUserDetailData.userName + ".BGSprite"))
        {
            Debug.Log("...................haskey.......");
            instance.gameplayBg.sprite = Bg[PlayerPrefs.GetInt(LoadGetUserDetailData.userName + ".BGSprite")];
            instance.tableBg.sprite = Table[PlayerPrefs.GetInt(LoadGetUserDetailData.userName + ".TableSprite")];
        }
        else
        {
           Debug.Log("...................haskey.not......");
            instance.gameplayBg.sprite = Bg[0];
            instance.tableBg.sprite = Table[0];
        }
    }

    

    /// <summary>
    /// Accepts each dealer name in lower case or with a capital first letter, and loads the
    /// matching tip dealer sprite into every dealerImage. Any other name leaves the images
    /// unchanged.
    /// </summary>
    public void DealerManagerOnStart(string dealerName)
    {
        switch (dealerName)
        {
            case "rose":
            case "Rose":
                for (int i = 0; i < dealerImage.Length; i++)
                {
                    dealerImage[i].sprite = Resources.Load<Sprite>("tip dealer 1");
                }

                break;
            case "jasmine":
            case "Jasmine":
                for (int i = 0; i < dealerImage.Length; i++)
                {
                    dealerImage[i].sprite = Resources.Load<Sprite>("tip dealer 2");
                }
                break;
            case "orchid":
            case "Orchid":
                for (int i = 0; i < dealerImage.Length; i++)
                {
                    dealerImage[i].sprite = Resources.Load<Sprite>("tip dealer 3");
                }
                break;
            case "tulip":
            case "Tulip":
                for (int i = 0; i < dealerImage.Length; i++)
                {
                    dealerImage[i].sprite = Resources.Load<Sprite>("tip dealer 4");
                }
                break;
            case "daisy":
            case "Daisy":
                for (int i = 0; i < dealerImage.Length; i++)
                {
                    dealerImage[i].sprite = Resources.Load<Sprite>("tip dealer 5");
                }
                break;
            case "tansy":
            case "Tansy":
                for (int i = 0; i < dealerImage.Length; i++)
                {
                    dealerImage[i].sprite = Resources.Load<Sprite>("tip dealer 6");
                }
                break;
            case "azila":
            case "Azila":
                for (int i = 0; i < dealerImage.Length; i++)
                {
                    dealerImage[i].sprite = Resources.Load<Sprite>("tip dealer 7");
                }
                break;
            case "pooja":
            case "Pooja":
                for (int i = 0; i < dealerImage.Length; i++)
                {
                    dealerImage[i].sprite = Resources.Load<Sprite>("tip dealer 8");
                }
                break;
        }
    }

    /// <summary>
    /// Picks sprites by game type, then by theme name. Each theme loads a background sprite ending
    /// in bg and a table sprite with the same number. An unknown game type or theme keeps the
    /// current sprites. Some names share art: festival and color both load theme 1 in phuti_kismat
    /// and no_limit.
    /// </summary>
    public void ThemeManagerOnStart(string gameType, string themeType)
    {
        Debug.Log("gametype---------------------------------------" + gameType);
        Debug.Log("themeType---------------------------------------" + themeType);

        switch (gameType)
        {
            case "classic":
                switch (themeType)
                {
                    case "Summer":
                        gameplayBg.sprite = Resources.Load<Sprite>("theme1bg");
                        tableBg.sprite = Resources.Load<Sprite>("theme1");
                        break;

                    case "Winter":
                        gameplayBg.sprite = Resources.Load<Sprite>("theme2bg");
                        tableBg.sprite = Resources.Load<Sprite>("theme2");
                        break;

                    case "Rainy":
                        gameplayBg.sprite = Resources.Load<Sprite>("theme3bg");
                        tableBg.sprite = Resources.Load<Sprite>("theme3");
                        break;

                    case "Autumn":
                        gameplayBg.sprite = Resources.Load<Sprite>("theme4bg");
                        tableBg.sprite = Resources.Load<Sprite>("theme4");
                        break;

                    case "Spring":
                        gameplayBg.sprite = Resources.Load<Sprite>("theme5bg");
                        tableBg.sprite = Resources.Load<Sprite>("theme5");
                        break;
                    case "festival":
                        gameplayBg.sprite = Resources.Load<Sprite>("theme1bg");
                        tableBg.sprite = Resources.Load<Sprite>("theme1");
                        break;
                }
                break;

            case "phuti_kismat":
                switch (themeType)
                {
                    case "festival":
                        gameplayBg.sprite = Resources.Load<Sprite>("theme1bg");
                        tableBg.sprite = Resources.Load<Sprite>("theme1");
                        break;

                    case "places":
                        gameplayBg.sprite = Resources.Load<Sprite>("theme2bg");
                        tableBg.sprite = Resources.Load<Sprite>("theme2");
                        break;

                    case "sports":
                        gameplayBg.sprite = Resources.Load<Sprite>("theme3bg");
                        tableBg.sprite = Resources.Load<Sprite>("theme3");
                        break;

                    case "nature":
                        gameplayBg.sprite = Resources.Load<Sprite>("theme4bg");
                        tableBg.sprite = Resources.Load<Sprite>("theme4");
                        break;

                    case "mood":
                        gameplayBg.sprite = Resources.Load<Sprite>("theme5bg");
                        tableBg.sprite = Resources.Load<Sprite>("theme5");
                        break;
                    case "color":
                        gameplayBg.sprite = Resources.Load<Sprite>("theme1bg");
                        tableBg.sprite = Resources.Load<Sprite>("theme1");
                        break;
                }
                break;
            case "no_limit":
                switch (themeType)
                {
                    case "festival":
                        gameplayBg.sprite = Resources.Load<Sprite>("theme1bg");
                        tableBg.sprite = Resources.Load<Sprite>("theme1");
                        break;

                    case "places":
                        gameplayBg.sprite = Resources.Load<Sprite>("theme2bg");
                        tableBg.sprite = Resources.Load<Sprite>("theme2");
                        break;

                    case "sports":
                        gameplayBg.sprite = Resources.Load<Sprite>("theme3bg");
                        tableBg.sprite = Resources.Load<Sprite>("theme3");
                        break;

                    case "nature":
                        gameplayBg.sprite = Resources.Load<Sprite>("theme4bg");
                        tableBg.sprite = Resources.Load<Sprite>("theme4");
                        break;

                    case "mood":
                        gameplayBg.sprite = Resources.Load<Sprite>("theme5bg");
                        tableBg.sprite = Resources.Load<Sprite>("theme5");
                        break;
                    case "color":
                        gameplayBg.sprite = Resources.Load<Sprite>("theme1bg");
                        tableBg.sprite = Resources.Load<Sprite>("theme1");
                        break;
                }
                break;
        }
    }
    
    /// <summary>
    /// Hides every active seat except child 0, which holds the local player. The loader hide and
    /// the round reset sit inside the loop, so they run once for each active seat found, and not at
    /// all when no seat is active.
    /// </summary>
    public void ReloadGameOnSwitchTable()
    {
        
        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            if (SeatContainer.transform.GetChild(i).gameObject.activeSelf)
            {
                if (i != 0)
                {
                    SeatContainer.transform.GetChild(i).gameObject.SetActive(false);
                }
                else
                {
                    Debug.Log("MePlayer");
                }
                Loader.SetActive(false);
                ResetGameComponentOnResart(true);
            }
        }
    }
    /// <summary>
    /// Posts the user id to the price service. yield on the WWW waits for the response. The theme
    /// price is shown only when status is 1; otherwise the text keeps the serverThemePrice set in
    /// OnEnable. dealerPrice is only logged here.
    /// </summary>
    IEnumerator handleThemeAndDealerPrice()
    {
        WWWForm form = new WWWForm();
        form.AddField("user_id", LoadLoginData.userId);
        WWW sendPriceRequest = new WWW(WebServices.baseUrl + WebServices.getPriceService, form);
        yield return sendPriceRequest;
        Debug.Log(sendPriceRequest.text);
        JSONNode handlePriceRequest = JSON.Parse(sendPriceRequest.text);
        string status = handlePriceRequest["status"].Value;
        if (status.Equals("1"))
        {
            themePrice = handlePriceRequest["theme_price"].Value;
            themePriceText.text = themePrice;
        }
        Debug.Log("dealer_price : " + dealerPrice);
        Debug.Log("themePrice : " + themePrice);
    }

    /// <summary>
    /// Shows the loader at start. AssignPlayersInfo hides it once both player buys and player info
    /// have arrived, and a restart or table switch can also hide it.
    /// </summary>
    void Start()
    {
        AnimateLoader();
        assignCardsToPlayers();
    }
    /// <summary>
    /// In Unity, Escape also stands for the Android back button. Back therefore opens menu 5 and
    /// plays the close-screen animation instead of leaving the table.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("Update in Game Play ");
            gameplayScreenMenuManager.ActivateMenuManager(5);
            GameplayCloseAnim();
        }
    }
    public void BootReset()
    {
        BootCollection.SetActive(false);
        StopAllTurn();
    }
    /// <summary>
    /// Status 0 leaves the owned lists as they are. Status 1 replaces them with the names under
    /// user_data.theme and user_data.dealer. ThemeBuyButtonHandle starts this again after a
    /// purchase to refresh the lists.
    /// </summary>
    public IEnumerator getThemeAndDealerProperty()
    {
        WWWForm form = new WWWForm();
        form.AddField("user_id", LoadLoginData.userId);
        WWW sendGetPropertyRequest = new WWW(WebServices.baseUrl + WebServices.getPlayerProperty, form);
        yield return sendGetPropertyRequest;
        Debug.Log("--------------------->" + sendGetPropertyRequest.text);
        JSONNode handleRequest = JSON.Parse(sendGetPropertyRequest.text);
        string status = handleRequest["status"].Value;
        if (status.Equals("0"))
        {
            Debug.Log("You have purchase all theme and dealer");
        }
        else if (status.Equals("1"))
        {
            purchasedTheme.Clear();
            JSONArray theme = handleRequest["user_data"]["theme"].AsArray;
            foreach (JSONNode n in theme.Childs)
            {
                purchasedTheme.Add(n["name"].Value);
            }
            purchasedDealer.Clear();
            JSONArray dealer = handleRequest["user_data"]["dealer"].AsArray;
            foreach (JSONNode n in dealer.Childs)
            {
                purchasedDealer.Add(n["name"].Value);
            }
            // Each dealer key found in purchasedDealer marks one price label as free. The label
            // index is the key's position in purchasedDealer, so setDealerPrice needs at least as
            // many entries as purchasedDealer.
            for (int i = 0; i < dealerName.Count; i++)
            {
                if (purchasedDealer.Contains(dealerName[i]))
                {
                    setDealerPrice[purchasedDealer.IndexOf(dealerName[i])].text = "free";
                    Debug.Log("Dealer Name" + dealerName[i]);
                }
                else
                {
                    Debug.Log("AlreadySet");
                }
            }
        }
    }
    /// <summary>
    /// Writes GameBg and TableBg. These are separate fields from gameplayBg and tableBg, which the
    /// theme methods use.
    /// </summary>
    public void ApplyButtonClick()
    {
        GameBg.sprite = Resources.Load<Sprite>("bg1");
        TableBg.sprite = Resources.Load<Sprite>("table1");
    }
    /// <summary>
    /// Each call adds one frame's share of WaitTime and schedules itself again after 0.1 seconds,
    /// so once started it keeps repeating. With WaitTime 10 and a 0.016-second frame, each call
    /// adds 0.0016. fillAmount is clamped to 1, so the equality check fires once the ring is full
    /// and starts it again from empty.
    /// </summary>
    public void TimerAnim()
    {
        timerRedImage.fillAmount += (1 / WaitTime) * Time.deltaTime;
        if (timerRedImage.fillAmount == 1)
        {
            timerRedImage.fillAmount = 0;
        }
        Invoke("TimerAnim", 0.1f);
    }
    public void OnDealerCancelButtonClick()
    {
        dealerBuyScreen.SetActive(false);
    }
    #region Setting
    /// <summary>
    /// When disableAll is 0, every toggle is switched on. Otherwise HandleDisableAll switches them
    /// off first through their click handlers. Those handlers store 1 under EffectsSound,
    /// PlayerTurnSound and Vibration for each toggle that was on, so those keys read 1 below and
    /// the toggles stay off.
    /// </summary>
    void HandleSetting()
    {
        if (PlayerPrefs.GetInt("disableAll", 0) == 0)
        {
            HandleDisableAll(false);
        }
        else
        {
            HandleDisableAll(true);
            if (PlayerPrefs.GetInt("EffectsSound", 0) == 0)
            {
                EffectHandler(true);
            }
            else
            {
                EffectHandler(false);
            }

            if (PlayerPrefs.GetInt("PlayerTurnSound", 0) == 0)
            {
                TurnSoundHandler(true);
            }
            else
            {
                TurnSoundHandler(false);
            }
            
            if (PlayerPrefs.GetInt("Vibration", 0) == 0)
            {
                Vibration(true);
            }
            else
            {
                Vibration(false);
            }
        }
    }
    /// <summary>
    /// Brings each toggle to the requested state by calling its click handler only when its On
    /// object shows the opposite state. The handlers also save the preference and may play the
    /// button sound. The master switch's objects are set last, with disableOn visible while
    /// everything is enabled.
    /// </summary>
    void HandleDisableAll(bool isDisableAllEnable)
    {
        if (isDisableAllEnable)
        {
            if (OnEffects.activeSelf)
            {
                OnClickEffects();
            }

            if (OnPlayerTurnSound.activeSelf)
            {
                OnClickPlayerTurnsound();
            }

            if (onVibrate.activeSelf)
            {
                OnClickVibrationBtn();
            }
        }
        else
        {
            if (!OnEffects.activeSelf)
            {
                OnClickEffects();
            }

            if (!OnPlayerTurnSound.activeSelf)
            {
                OnClickPlayerTurnsound();
            }

            if (!onVibrate.activeSelf)
            {
                OnClickVibrationBtn();
            }
        }
        disableOff.SetActive(isDisableAllEnable);
        disableOn.SetActive(!isDisableAllEnable);
    }
    /// <summary>
    /// disableOn is visible while disable-all is off. Clicking it then turns everything off and
    /// saves 1; otherwise everything is turned back on and 0 is saved.
    /// </summary>
    public void OnDisableAllButtonClick()
    {
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            AudioPlayer.PlaySFX("Common_Button", 0f);
        }

        if (disableOn.activeSelf)
        {
            Debug.Log("disableOn : " + disableOn.activeSelf + " state 1");
            PlayerPrefs.SetInt("disableAll", 1);
            HandleDisableAll(true);
        }
        else
        {
            HandleDisableAll(false);
            PlayerPrefs.SetInt("disableAll", 0);
            Debug.Log("disableOn : " + disableOn.activeSelf + "state 0");
        }
    }
    /// <summary>
    /// The preferences store 1 for off and 0 for on, so a missing key means enabled.
    /// PlayerTurnSound and Vibration follow the same convention.
    /// </summary>
    public void OnClickEffects()
    {
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            AudioPlayer.PlaySFX("Common_Button", 0f);
        }

        if (OnEffects.activeSelf)
        {
            PlayerPrefs.SetInt("EffectsSound", 1);
            EffectHandler(false);
        }
        else
        {
            PlayerPrefs.SetInt("EffectsSound", 0);
            EffectHandler(true);
        }
    }
    void EffectHandler(bool isEffectEnable)
    {
        AudioPlayer.SetFx(isEffectEnable);
        Debug.Log("PlayerPrefs EffectsSound  :: " + PlayerPrefs.GetInt("EffectsSound"));
        OnEffects.SetActive(isEffectEnable);
        OffEffects.SetActive(!isEffectEnable);
    }
    public void OnClickPlayerTurnsound()
    {
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            AudioPlayer.PlaySFX("Common_Button", 0f);
        }

        if (OnPlayerTurnSound.activeSelf)
        {
            PlayerPrefs.SetInt("PlayerTurnSound", 1);
            TurnSoundHandler(false);
        }
        else
        {
            PlayerPrefs.SetInt("PlayerTurnSound", 0);
            TurnSoundHandler(true);
        }
    }

    /// <summary>
    /// The mute flag changes only while the turn audio GameObject is active; otherwise only the On
    /// and Off buttons change.
    /// </summary>
    void TurnSoundHandler(bool isTurnSoundEnable)
    {
        if (MyTurnAudioSource.transform.gameObject.activeSelf)
        {
            MyTurnAudioSource.mute = !isTurnSoundEnable;
        }

        Debug.Log("PlayerPrefs PlayerTurnSound  :: " + PlayerPrefs.GetInt("PlayerTurnSound"));
        OnPlayerTurnSound.SetActive(isTurnSoundEnable);
        OffPlayerTurnSound.SetActive(!isTurnSoundEnable);
    }
    public void OnClickVibrationBtn()
    {
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            AudioPlayer.PlaySFX("Common_Button", 0f);
        }

        if (onVibrate.activeSelf)
        {
            PlayerPrefs.SetInt("Vibration", 1);
            Vibration(false);
        }
        else
        {
            PlayerPrefs.SetInt("Vibration", 0);
            Vibration(true);
        }
    }
    /// <summary>
    /// Only updates the buttons. ShowTurn reads the disableAll and Vibration preferences itself
    /// before vibrating.
    /// </summary>
    void Vibration(bool isVibrationEnable)
    {
        Debug.Log("PlayerPrefs Vibration  :: " + PlayerPrefs.GetInt("Vibration"));
        onVibrate.SetActive(isVibrationEnable);
        offVibrate.SetActive(!isVibrationEnable);
    }
    #endregion
    #region Dealer / Theme Handling
    /// <summary>
    /// A dealer not owned opens the buy screen. An owned one is applied at once through
    /// ChangeDealer, which matches capitalized names only. The buy button's listener reads
    /// currentDealerOpen at click time.
    /// </summary>
    public void HandleDealerBuy(string dealerName)
    {
        
        Debug.Log("---------------if--------------" + dealerName);
        currentDealerOpen = dealerName;
       
            if (!purchasedDealer.Contains(dealerName))
            {
                Debug.Log("---------------if--------------");
                dealerBuyScreen.SetActive(true);
            }
            else
            {
                dealerBuyScreen.SetActive(false);
                ChangeDealer(currentDealerOpen);
                Debug.Log("---------------elsellllllllllllll--------------");
            }
            dealerBuyButton.GetComponent<Button>().onClick.AddListener(() => {
                Debug.Log("AddedListener");
                OnDealerBuyButtonClick(currentDealerOpen); });
        
    }

    /// <summary>
    /// Removing the old listeners first leaves exactly one buy handler on the theme button, tied to
    /// the theme opened last. Owned themes hide the buy screen and show Apply instead.
    /// </summary>
    public void HandleThemeBuy(string themeName)
    {
        currentThemeOpen = themeName;
        Debug.Log("theme name " + currentThemeOpen);
       
            if (!purchasedTheme.Contains(themeName))
            {
                themeBuyScreen.SetActive(true);
                Debug.Log("Apply Button Hide From Here");
                applyButton.SetActive(false);
            }
            else
            {
                themeBuyScreen.SetActive(false);
                applyButton.SetActive(true);
            }
            themeBuyButton.GetComponent<Button>().onClick.RemoveAllListeners();
            themeBuyButton.GetComponent<Button>().onClick.AddListener(() => { OnBuyButtonClick(currentThemeOpen); });

    }

    /// <summary>
    /// Dispatches on the name of the theme opened last. Names without a handler here, such as
    /// Summer, do nothing.
    /// </summary>
    public void OnThemeApplyButtonClick()
    {
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            AudioPlayer.PlaySFX("Common_Button", 0f);
        }
        Debug.Log("currentThemeOpen : " + currentThemeOpen);

        if (currentThemeOpen == "festival")
        {
            OnFestivalApplyClick();
        }
        else if (currentThemeOpen == "places")
        {
            OnPlacesApplyClick();
        }
        else if (currentThemeOpen == "sports")
        {
            OnSportsApplyClick();
        }
        else if (currentThemeOpen == "mood")
        {
            OnMoodApplyClick();
        }
        else if (currentThemeOpen == "color")
        {
            OnColorApplyClick();
        }
        else if (currentThemeOpen == "nature")
        {
            OnNatureApplyClick();
        }
    }
    /// <summary>
    /// Adds a listener to the theme buy button held by Teen_Patti. The listener does nothing while
    /// buyThemeBool is true.
    /// </summary>
    public void OnEnterThemeManager()
    {
        Teen_Patti.Instance.themebuyButton.GetComponent<Button>().onClick.AddListener(() => {
            if(!instance.buyThemeBool)
            {
                OnBuyThemclickBtn();
            }
        });

        Debug.Log("Apply Button Hide From Here");
    }
    public void OnBuyThemclickBtn()
    {
        instance.ThemeContainer.gameObject.SetActive(true);
        instance.applyButton.SetActive(false);
        instance.themeBuyButton.SetActive(true);

        Teen_Patti.Instance.buyBtn.gameObject.SetActive(true);
        MessageManager.instance.ShowToastMessage("Please Select Theme");

    }
    //Setting Player Avatar
    public void SetAvatarPlayerImage(string[] playerAvatarId, string[] playerAvatarName, double[] playerBlance)
    {
        // The three arrays are parallel by index. Each active seat whose name appears gets the
        // balance at that index. It gets a profile image only when the id there is not empty, and
        // a non-numeric id makes int.Parse throw.
        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            if (SeatContainer.transform.GetChild(i).gameObject.activeSelf)
            {
                for (int j = 0; j < playerAvatarName.Length; j++)
                {
                    if (SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName == playerAvatarName[j])
                    {
                        Debug.Log("IM HERE+++++++++++++++++++++++++++++++++++");
                        SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().setPlayingPlayerAmount(playerBlance[j]);
                        if (!string.IsNullOrEmpty(playerAvatarId[j]))
                        {
                            SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerProfileImage(int.Parse(playerAvatarId[j]));
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Only plays the button sound; no purchase request is sent from here.
    /// </summary>
    void OnDealerBuyButtonClick(string proName)
    {
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            AudioPlayer.PlaySFX("Common_Button", 0f);
        }


    }
    void OnBuyButtonClick(string proName)
    {
            if (PlayerPrefs.GetInt("sound", 0) == 0)
            {
                AudioPlayer.PlaySFX("Common_Button", 0f);
            }
            StartCoroutine(ThemeBuyButtonHandle(proName));
        
    }
    /// <summary>
    /// Posts the theme name with pro_type theme to the save service. On status 1 it refreshes the
    /// owned lists and swaps the buy screen for the Apply button; any other status leaves the buy
    /// screen open.
    /// </summary>
    IEnumerator ThemeBuyButtonHandle(string proName)
    {
        WWWForm form = new WWWForm();
        form.AddField("user_id", LoadLoginData.userId);
        form.AddField("pro_name", proName);
        form.AddField("pro_type", "theme");
        Debug.Log("proName : " + proName);

        WWW sendSaveRequest = new WWW(WebServices.baseUrl + WebServices.saveService, form);
        yield return sendSaveRequest;
        Debug.Log(sendSaveRequest.text);
        JSONNode handleSaveRequest = JSON.Parse(sendSaveRequest.text);
        string status = handleSaveRequest["status"].Value;

        if (string.Equals(status, "1"))
        {
            StartCoroutine(getThemeAndDealerProperty());
            themeBuyScreen.SetActive(false);
            applyButton.SetActive(true);
            Debug.Log("Msg : " + handleSaveRequest["msg"].Value);
        }
        else
        {
            Debug.Log("Something went wrong");
        }
    }

    #endregion
    
    #region Loader
    public void AnimateLoader()
    {
        Loader.SetActive(true);
    }
    #endregion

    #region Dealer

    /// <summary>
    /// The first click opens the tip popup. A click while it is open asks the DealerHandler on
    /// DealerTipPopUp to place the tip.
    /// </summary>
    public void OnDealerTipButtonClick()
    {
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            AudioPlayer.PlaySFX("Common_Button", 0f);
        }

        if (!tipButtonPopUp.activeSelf)
        {
            tipButtonPopUp.SetActive(true);
        }
        else
        {
            DealerTipPopUp.transform.GetComponent<DealerHandler>().PlaceTip();
            Debug.Log("SendTipAmount");
        }
    }
    public void OnClickChangeDealer()
    {
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            AudioPlayer.PlaySFX("Common_Button", 0f);
        }
    }



    #endregion
    public void OnClickButtonHandleSound()
    {
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            AudioPlayer.PlaySFX("Common_Button", 0f);
        }
    }
    #region SoundSetting
    public void OnSoundSettingButtonClick()
    {
        StartCoroutine(SoundSettingAnimation());
    }
    /// <summary>
    /// Slides the panel between its two anchors in 0.3 seconds. Nothing follows the wait, so it
    /// only delays the end of the coroutine. The back method plays the same move in reverse.
    /// </summary>
    IEnumerator SoundSettingAnimation()
    {
        posAnim = new Interpolate.Position(soundSetting, fromsoundSetting.position, tosoundSetting.position, 0.3f, false);
        yield return new WaitForSeconds(0.3f);

    }
    #endregion

    #region TableInfoButton
    public void TableInfoButton()
    {
        StartCoroutine(TableInfoAnim());
    }
    IEnumerator TableInfoAnim()
    {
        posAnim = new Interpolate.Position(TableInfo, fromTableInfo.position, toTableInfo.position, 0.3f, false);
        yield return new WaitForSeconds(0.2f);

    }
    #endregion

    #region PlayerInfo
    public void PlayerInfoScreen()
    {
        StartCoroutine(PlayerInfo());
    }
    /// <summary>
    /// Grows the player info screen from zero to full scale in 0.3 seconds.
    /// </summary>
    IEnumerator PlayerInfo()
    {
        scaleAnim = new Interpolate.Scale(playerInfoScreen, Vector3.zero, Vector3.one, 0.3f);
        yield return new WaitForSeconds(0.2f);

    }
    #endregion
    /// <summary>
    /// Closes the tip popup and grows the dealer profile in 0.3 seconds.
    /// </summary>
    public void DealerAnimation()
    {
        tipButtonPopUp.SetActive(false);
        StartCoroutine(DealerAnim());
    }
    IEnumerator DealerAnim()
    {
        scaleAnim = new Interpolate.Scale(dealerProfile, Vector3.zero, Vector3.one, 0.3f);
        yield return new WaitForSeconds(0.2f);

    }
    #region TableInfoBackButton
    public void TableInfoBackButton()
    {
        StartCoroutine(TableInfoBackAnim());
    }
    /// <summary>
    /// Reverses TableInfoAnim by swapping its anchors.
    /// </summary>
    IEnumerator TableInfoBackAnim()
    {
        posAnim = new Interpolate.Position(TableInfo, toTableInfo.position, fromTableInfo.position, 0.3f, false);
        yield return new WaitForSeconds(0.2f);

    }
    #endregion

    #region ThemeManager
    /// <summary>
    /// ThemeContainer is switched on before the slide, so its contents are visible while the screen
    /// moves in.
    /// </summary>
    public void ThemeManagerScreenButton()
    {
        ThemeContainer.gameObject.SetActive(true);
        StartCoroutine(ThemeManagerAnim());

    }
    IEnumerator ThemeManagerAnim()
    {
        posAnim = new Interpolate.Position(themeManagerScreen, fromThemeManager.position, toThemeManager.position, 0.3f, false);
        yield return new WaitForSeconds(0.2f);
    }
    #endregion

    #region ThemeManagerBackButton
    public void ThemeManagerBackButton()
    {
        StartCoroutine(ThemeManagerBackAnim());
    }
    IEnumerator ThemeManagerBackAnim()
    {
        posAnim = new Interpolate.Position(themeManagerScreen, toThemeManager.position, fromThemeManager.position, 0.3f, false);
        yield return new WaitForSeconds(0.2f);

    }
    #endregion
    #region SoundSettingBackButton
    public void OnSoundSettingBackButtonClick()
    {
        StartCoroutine(SoundSettingAnimationClose());
    }
    IEnumerator SoundSettingAnimationClose()
    {
        posAnim = new Interpolate.Position(soundSetting, tosoundSetting.position, fromsoundSetting.position, 0.3f, false);
        yield return new WaitForSeconds(0.3f);

    }
    #endregion
    #region Theme
    /// <summary>
    /// Reapplies the background and table indices saved for the current user; missing keys fall
    /// back to index 0. Then it slides the theme screen away.
    /// </summary>
    public void OnThemeApplyClick()
    {
        gameplayBg.sprite = Bg[PlayerPrefs.GetInt(LoadGetUserDetailData.userName + ".BGSprite")];
        tableBg.sprite = Table[PlayerPrefs.GetInt(LoadGetUserDetailData.userName + ".TableSprite")];
        ThemeManagerBackButton();
    }
    /// <summary>
    /// The theme name is saved under a separate key for each game mode. Modes other than classic,
    /// phuti_kismat and PrivateTable save nothing but still change the art. Each Apply handler uses
    /// its own sprite pair: festival loads theme 1, places 4, sports 5, nature and mood 2, and
    /// color 3.
    /// </summary>
    public void OnFestivalApplyClick()
    {
        
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            AudioPlayer.PlaySFX("Common_Button", 0f);
        }
            if (gameMode == "classic")
            {
                PlayerPrefs.SetString("ThemeClassic", "festival");
            }
            else if (gameMode == "phuti_kismat")
            {
                PlayerPrefs.SetString("ThemePhutti", "festival");
            }
            else if (gameMode == "PrivateTable")
            {
                PlayerPrefs.SetString("ThemePrivate", "festival");
            }
            gameplayBg.sprite = Resources.Load<Sprite>("theme1bg");
            tableBg.sprite = Resources.Load<Sprite>("theme1");
            ThemeManagerBackButton();

    }
    public void OnPlacesApplyClick()
    {

        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            AudioPlayer.PlaySFX("Common_Button", 0f);
        }
            if (gameMode == "classic")
            {
                PlayerPrefs.SetString("ThemeClassic", "places");
            }
            else if (gameMode == "phuti_kismat")
            {
                PlayerPrefs.SetString("ThemePhutti", "places");
            }
            else if (gameMode == "PrivateTable")
            {
                PlayerPrefs.SetString("ThemePrivate", "places");
            }
            gameplayBg.sprite = Resources.Load<Sprite>("theme4bg");
            tableBg.sprite = Resources.Load<Sprite>("theme4");
            ThemeManagerBackButton();
    }
    public void OnSportsApplyClick()
    {

        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            AudioPlayer.PlaySFX("Common_Button", 0f);
        }
            if (gameMode == "classic")
            {
                PlayerPrefs.SetString("ThemeClassic", "sports");
            }
            else if (gameMode == "phuti_kismat")
            {
                PlayerPrefs.SetString("ThemePhutti", "sports");
            }
            else if (gameMode == "PrivateTable")
            {
                PlayerPrefs.SetString("ThemePrivate", "sports");
            }
            gameplayBg.sprite = Resources.Load<Sprite>("theme5bg");
            tableBg.sprite = Resources.Load<Sprite>("theme5");
            ThemeManagerBackButton();
    }
    public void OnNatureApplyClick()
    {

        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            AudioPlayer.PlaySFX("Common_Button", 0f);
        }
            if (gameMode == "classic")
            {
                PlayerPrefs.SetString("ThemeClassic", "nature");
            }
            else if (gameMode == "phuti_kismat")
            {
                PlayerPrefs.SetString("ThemePhutti", "nature");
            }
            else if (gameMode == "PrivateTable")
            {
                PlayerPrefs.SetString("ThemePrivate", "nature");
            }
            gameplayBg.sprite = Resources.Load<Sprite>("theme2bg");
            tableBg.sprite = Resources.Load<Sprite>("theme2");
            ThemeManagerBackButton();
    }
    public void OnMoodApplyClick()
    {

        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            AudioPlayer.PlaySFX("Common_Button", 0f);
        }
            if (gameMode == "classic")
            {
                PlayerPrefs.SetString("ThemeClassic", "mood");
            }
            else if (gameMode == "phuti_kismat")
            {
                PlayerPrefs.SetString("ThemePhutti", "mood");
            }
            else if (gameMode == "PrivateTable")
            {
                PlayerPrefs.SetString("ThemePrivate", "mood");
            }
            gameplayBg.sprite = Resources.Load<Sprite>("theme2bg");
            tableBg.sprite = Resources.Load<Sprite>("theme2");
            ThemeManagerBackButton();
    }
    public void OnColorApplyClick()
    {

        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            AudioPlayer.PlaySFX("Common_Button", 0f);
        }
            if (gameMode == "classic")
            {
                PlayerPrefs.SetString("ThemeClassic", "color");
            }
            else if (gameMode == "phuti_kismat")
            {
                PlayerPrefs.SetString("ThemePhutti", "color");
            }
            else if (gameMode == "PrivateTable")
            {
                PlayerPrefs.SetString("ThemePrivate", "color");
            }
            gameplayBg.sprite = Resources.Load<Sprite>("theme3bg");
            tableBg.sprite = Resources.Load<Sprite>("theme3");
            ThemeManagerBackButton();
    }
    #endregion
    /// <summary>
    /// Every list entry is tested against both the selected dealer and the current dealer. When the
    /// two name different dealers, the one later in dealerList sets the final image.
    /// </summary>
    public void SetDealer()
    {
        Debug.Log("---------------------------------" + Teen_Patti.selectedDealer);

        for (int i = 0; i < dealerList.Length; i++)
        {
            if (Teen_Patti.selectedDealer == dealerList[i].dealerName)
            {
                for (int j = 0; j < dealerImage_.Length; j++)
                {
                    dealerImage_[j].sprite = dealerList[i].dealeriImage;
                }
            }

            Debug.Log("---------------------------------" + MyInfo.CurrentDealer);

            if (MyInfo.CurrentDealer == dealerList[i].dealerName)
            {
                for (int j = 0; j < dealerImage_.Length; j++)
                    dealerImage_[j].sprite = dealerList[i].dealeriImage;
            }
        }
    }

    /// <summary>
    /// Only exact capitalized names match. A match saves the name under the dealer key, loads the
    /// numbered tip sprite into every dealerImage and activates menu 1. Any other string does
    /// nothing.
    /// </summary>
    public void ChangeDealer(string dealer)
    {
        Debug.Log("---------------------------------------------------------------------dealer--------------------" + dealer);
        if (dealer == "Rose")
        {
            PlayerPrefs.SetString("dealer", "Rose");
            for (int i = 0; i < dealerImage.Length; i++)
            {
                dealerImage[i].sprite = Resources.Load<Sprite>("tip dealer 1");
            }
            gameplayScreenMenuManager.ActivateMenuManager(1);
        }
        else if (dealer == "Jasmine")
        {
            PlayerPrefs.SetString("dealer", "Jasmine");
            for (int i = 0; i < dealerImage.Length; i++)
            {
                dealerImage[i].sprite = Resources.Load<Sprite>("tip dealer 2");
            }
            gameplayScreenMenuManager.ActivateMenuManager(1);
        }
        else if (dealer == "Orchid")
        {
            PlayerPrefs.SetString("dealer", "Orchid");
            for (int i = 0; i < dealerImage.Length; i++)
            {
                dealerImage[i].sprite = Resources.Load<Sprite>("tip dealer 3");
            }
            gameplayScreenMenuManager.ActivateMenuManager(1);
        }
        else if (dealer == "Tulip")
        {
            PlayerPrefs.SetString("dealer", "Tulip");
            for (int i = 0; i < dealerImage.Length; i++)
            {
                dealerImage[i].sprite = Resources.Load<Sprite>("tip dealer 4");
            }
            gameplayScreenMenuManager.ActivateMenuManager(1);
        }
        else if (dealer == "Daisy")
        {
            PlayerPrefs.SetString("dealer", "Daisy");
            for (int i = 0; i < dealerImage.Length; i++)
            {
                dealerImage[i].sprite = Resources.Load<Sprite>("tip dealer 5");
            }
            gameplayScreenMenuManager.ActivateMenuManager(1);
        }
        else if (dealer == "Tansy")
        {
            PlayerPrefs.SetString("dealer", "Tansy");
            for (int i = 0; i < dealerImage.Length; i++)
            {
                dealerImage[i].sprite = Resources.Load<Sprite>("tip dealer 6");
            }
            gameplayScreenMenuManager.ActivateMenuManager(1);
        }
        else if (dealer == "Azila")
        {
            PlayerPrefs.SetString("dealer", "Azila");
            for (int i = 0; i < dealerImage.Length; i++)
            {
                dealerImage[i].sprite = Resources.Load<Sprite>("tip dealer 7");
            }
            gameplayScreenMenuManager.ActivateMenuManager(1);
        }
        else if (dealer == "Pooja")
        {
            PlayerPrefs.SetString("dealer", "Pooja");
            for (int i = 0; i < dealerImage.Length; i++)
            {
                dealerImage[i].sprite = Resources.Load<Sprite>("tip dealer 8");
            }
            gameplayScreenMenuManager.ActivateMenuManager(1);
        }
    }
    public void PlayerShowCardAnimHandle()
    {
    }
    /// <summary>
    /// Copies a preset phrase into the chat input; SendChatRequest sends whatever the input holds.
    /// </summary>
    public void OnIdmClick(Text textValue)
    {
        chatText = textValue.text;
        inputChatText.text = chatText;
    }
    /// <summary>
    /// Sends the text as a SmartFox public message to the joined room and returns to menu 1. Empty
    /// input only shows a toast.
    /// </summary>
    public void SendChatRequest()
    {
        if (!string.IsNullOrEmpty(inputChatText.text))
        {            
            PublicMessageRequest publicMessageRequest = new PublicMessageRequest(inputChatText.text);
            SFS_Online.sfs.Send(publicMessageRequest);
            gameplayScreenMenuManager.ActivateMenuManager(1);
        }
        else
        {
            MessageManager.instance.ShowToastMessage("Please enter text");
        }
    }
    public void OnChatButtonClick()
    {
        inputChatText.text = string.Empty;
    }
    public void ChatPanelReset()
    {
       StartCoroutine(resetStart());
    }
    /// <summary>
    /// Clears the stored message text three seconds after ChatPanelReset is called.
    /// </summary>
    private IEnumerator resetStart()
    {
        yield return new WaitForSeconds(3f);
        chatToDisplay = string.Empty;
    }

    /// <summary>
    /// Sender and message are logged before the chat check, unlike in onPublicMessage. Only the
    /// first active seat whose name matches the sender shows the message, and messages from players
    /// without a seat show nowhere.
    /// </summary>
    public void OnPrivateMessage(BaseEvent evt)
	{
        User sender = (User)evt.Params["sender"];
        Debug.Log("sender : " + sender.Name);
        Debug.Log("message : " + evt.Params["message"]);
        if (chatButton.activeSelf == false)
        {
            return;
        }

        chatToDisplay = evt.Params["message"].ToString();
        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            if (SeatContainer.transform.GetChild(i).gameObject.activeSelf &&
                SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName == sender.Name)
            {
                SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().ShowPlayerMessage(chatToDisplay);
                break;
            }
        }
    }

    /// <summary>
    /// Uses the same seat lookup as OnPrivateMessage. The message goes into chatToDisplay, which
    /// ChatPanelReset clears later.
    /// </summary>
    public void onPublicMessage(BaseEvent evt)
    {
        if (chatButton.activeSelf == false)
        {
            return;
        }

        User sender = (User)evt.Params["sender"];
        Debug.Log("sender : " + sender.Name);
        chatToDisplay = evt.Params["message"].ToString();

        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            if (SeatContainer.transform.GetChild(i).gameObject.activeSelf &&
                SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName == sender.Name)
            {
                SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().ShowPlayerMessage(chatToDisplay);
                break;
            }
        }
    }
    /// <summary>
    /// Each card string is an integer card id for CardManagerScript. The sprite loop runs over
    /// PlayerShowCards' children, so cards needs at least that many entries, and no more than three
    /// for the copy above.
    /// </summary>
    public void SetPlayingPlayercards(string[] cards)
    {
        for (int i = 0; i < cards.Length; i++)
        {
            playingPlayerBonusCards[i] = cards[i]; 
        }
        for (int i = 0; i < PlayerShowCards.transform.childCount; i++)
        {
            PlayerShowCards.transform.GetChild(i).transform.GetComponent<Image>().sprite = CardManagerScript.instance.getCardSprite(int.Parse(cards[i]));
            Debug.Log("PlayerCards" + cards[i]);
        }

        StartCoroutine(OnPlayerCardShow());

        if (PlayerHideCards.activeSelf)
        {
            PlayerHideCards.SetActive(false);
        }
    }
    /// <summary>
    /// Hides seat 0's CardsPair and shows the three cards. They fly and rotate from fromPlayerCard
    /// to the left, middle and right anchors in 0.2 seconds.
    /// </summary>
    public IEnumerator OnPlayerCardShow() 
    {
        Debug.Log("OnPlayerCardShowOnPlayerCardShowOnPlayerCardShow");
        showCardCheck = true;
        PlayerHideCards.SetActive(false);
        PlayerShowCards.SetActive(true);
        PlayerHideCards.SetActive(false);
        SeatContainer.transform.GetChild(0).GetComponent<SeatInfo>().CardsPair.SetActive(false);

        playerLeftCard.gameObject.SetActive(true);
        posAnim = new Interpolate.Position(playerLeftCard, fromPlayerCard.position, leftCard.position, 0.2f, false);

        playerMiddleCard.gameObject.SetActive(true);
        posAnim = new Interpolate.Position(playerMiddleCard, fromPlayerCard.position, middleCard.position, 0.2f, false);

        playerRightCard.gameObject.SetActive(true);
        posAnim = new Interpolate.Position(playerRightCard, fromPlayerCard.position, rightCard.position, 0.2f, false);

        rotateAnim = new Interpolate.Eulers(playerLeftCard, fromPlayerCard.rotation.eulerAngles, leftCard.rotation.eulerAngles, 0.2f, false);
        rotateAnim = new Interpolate.Eulers(playerMiddleCard, fromPlayerCard.rotation.eulerAngles, middleCard.rotation.eulerAngles, 0.2f, false);
        rotateAnim = new Interpolate.Eulers(playerRightCard, fromPlayerCard.rotation.eulerAngles, rightCard.rotation.eulerAngles, 0.2f, false);
        PlayerHideCards.SetActive(false);
        yield return new WaitForSeconds(0.2f);
    }
    /// <summary>
    /// Runs as a chain: the loader slides in over 0.6 seconds, then table info grows over 2
    /// seconds. It stays until 3 seconds after it began growing, then shrinks over 1 second and is
    /// hidden, about 4.6 seconds in total.
    /// </summary>
    private IEnumerator LoaderBgAnim()
    {
        posAnim = new Interpolate.Position(loaderBG, fromLoader.position, toLoader.position, 0.6f, false);
        yield return new WaitForSeconds(0.6f);
        StartCoroutine(TableInfoAnimationShow());

    }
    private IEnumerator TableInfoAnimationShow()
    {
        bottomTableInfo.gameObject.SetActive(true);
        scaleAnim = new Interpolate.Scale(bottomTableInfo, Vector3.zero, Vector3.one, 2f);
        yield return new WaitForSeconds(3f);
        StartCoroutine(TableInfoAnimationHide());
    }
    private IEnumerator TableInfoAnimationHide()
    {
        
        scaleAnim = new Interpolate.Scale(bottomTableInfo, Vector3.one, Vector3.zero, 1f);
        yield return new WaitForSeconds(1f);
        bottomTableInfo.gameObject.SetActive(false);
    }

    public void GetBonusForPlayer(string[] winner)
    {
    }
    /// <summary>
    /// Does nothing unless three bonus card ids are present. Every active seated winner other than
    /// the local player gets the cards on its seat; a match with the local name goes to
    /// SetBonusCardsPlayingPlayer instead.
    /// </summary>
    void BonusCards(string[] winner, int[] bonusCards)
    {
        if (bonusCards == null || bonusCards.Length < 3)
        {
            return;
        }
        card1 = bonusCards[0].ToString();
        card2 = bonusCards[1].ToString();
        card3 = bonusCards[2].ToString();

        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            if (SeatContainer.transform.GetChild(i).gameObject.activeSelf && SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().PlayerType)
            {
                for (int j = 0; j < winner.Length; j++)
                {
                    if (string.Equals(SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName, winner[j]))
                    {
                        if (SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName != MyInfo.My_UserName)
                        {
                            SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().getBonusCard(card1, card2, card3);
                        }
                        else
                        {
                            SetBonusCardsPlayingPlayer(card1, card2, card3);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Does the same seat pass as BonusCards, but the cards and bonus amount come from the bonus
    /// web service. The local check compares against LoadGetUserDetailData.userName instead of
    /// MyInfo.My_UserName. On any other status the previous card values stay and are logged.
    /// </summary>
    IEnumerator HandleGetBonus(string[] winner)
    {
        WWWForm form = new WWWForm();
        form.AddField("user_id", LoadLoginData.userId);
        form.AddField("bonus_flag", gameMode);
        Debug.Log(" user_id : " + LoadLoginData.userId + " gameMode :: " + gameMode + " , WebServices.getWinnerPlayerBonus :: " + WebServices.baseUrl + WebServices.getWinnerPlayerBonus);
        WWW sendBonusRequest = new WWW(WebServices.baseUrl + WebServices.getWinnerPlayerBonus, form);
        yield return sendBonusRequest;
        Debug.Log(sendBonusRequest.text);
        JSONNode bonusResponse = JSON.Parse(sendBonusRequest.text);
        if (bonusResponse["status"].Value == "1")
        {
            bonusAmount = bonusResponse["bonus_amount"].Value;
            card1 = bonusResponse["card1"].Value;
            card2 = bonusResponse["card2"].Value;
            card3 = bonusResponse["card3"].Value;

            for (int i = 0; i < SeatContainer.transform.childCount; i++)
            {
                if (SeatContainer.transform.GetChild(i).gameObject.activeSelf && SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().PlayerType)
                {
                    for (int j = 0; j < winner.Length; j++)
                    {
                        if (string.Equals(SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName, winner[j]))
                        {
                            if (SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName != LoadGetUserDetailData.userName)
                            {
                                SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().getBonusCard(card1, card2, card3);
                            }
                            else
                            {
                                SetBonusCardsPlayingPlayer(card1, card2, card3);
                            }
                        }
                    }
                }
            }

        }
        else
        {
            Debug.Log("error Message : " + bonusResponse["msg"].Value);
        }
        Debug.Log("card1 : " + card1);
        Debug.Log("card2 : " + card2);
        Debug.Log("card3 : " + card3);
    }
    public void SendBonusCardResponse()
    {
        StartCoroutine(HandleBonusCardResponse());
    }
    /// <summary>
    /// Posts the bonusAmount last stored by HandleGetBonus, with the game mode and table name. Only
    /// success is logged.
    /// </summary>
    IEnumerator HandleBonusCardResponse()
    {
        WWWForm form = new WWWForm();
        form.AddField("user_id", LoadLoginData.userId);
        form.AddField("bonus_flag", gameMode);
        form.AddField("bonus_amount", bonusAmount);
        form.AddField("table_id", LobbyServer.tableName);
        WWW sendBonusSaveRequest = new WWW(WebServices.baseUrl + WebServices.saveService, form);
        yield return sendBonusSaveRequest;
        Debug.Log(sendBonusSaveRequest.text);
        JSONNode saveResponseHandle = JSON.Parse(sendBonusSaveRequest.text);
        if (saveResponseHandle["status"].Value == "1")
        {
            Debug.Log("BonusAmountStoredSuccessfully");
        }
    }
    /// <summary>
    /// The panel grows over 0.8 seconds, and HideBonusWonPanel runs after 3 seconds. The particles
    /// stay on, and ResetGameComponentOnResart turns them off again. The bonus is reported to the
    /// server at the same time.
    /// </summary>
    public void SetBonusCardsPlayingPlayer(string card1, string card2, string card3)
    {
        if (finalBonusCardsPlayingPlayer.Count == 0)
        {
            bonusWonPanelText.text = "You won a bonus for your card ranking";
            bonusWonPanel.SetActive(true);
            new Interpolate.Scale(bonusWonPanel.transform, Vector3.zero, Vector3.one, 0.8f);
            Delayed.Function(HideBonusWonPanel, 3.0f);
            Debug.Log("Yiepiee got the bonus");
            particleSystem.gameObject.SetActive(true);
            SendBonusCardResponse();
        }
        else
        {
            Debug.Log("Better luck next time");
        }
    }
    /// <summary>
    /// The panel is switched off at 0.81 seconds, just after the 0.8-second shrink ends, so the
    /// shrink is not cut short.
    /// </summary>
    void HideBonusWonPanel()
    {
        new Interpolate.Scale(bonusWonPanel.transform, Vector3.one, Vector3.zero, 0.8f);
        Delayed.Function<bool>(bonusWonPanel.SetActive, false, 0.81f);
    }
    /// <summary>
    /// Starts three card flights from dealerPosition to playingPlayerPosition, 0.1 seconds apart.
    /// </summary>
    public void AnimationStart()
    {
        for (int i = 0; i < 3; i++)
            StartCoroutine(AnimatetableCardsPlayingPlayer(i));
    }
    /// <summary>
    /// Hides the fifth child of seat 0, so it depends on the order of children in that seat object.
    /// </summary>
    public void PlayerSeatInactive()
    {
        Debug.Log("Activate Seat ##########################");
        SeatContainer.transform.GetChild(0).GetChild(4).gameObject.SetActive(false);
    }
    /// <summary>
    /// Waits cardIndex times 0.1 seconds so cards go out in index order, then flies one pooled card
    /// from fromPosition to the seat. The seat is checked before and after the flight, so a player
    /// who leaves mid-deal gets no card pair. With four players, the second player's third card has
    /// index 1 plus 8 and starts at 0.9 seconds.
    /// </summary>
    private IEnumerator AnimatetableCardsBoot(int cardIndex, int currentCycle, Transform toPosition, GameObject Player)
    {
        yield return new WaitForSeconds(cardIndex * 0.1f);

        if (Player.activeSelf == false || !Player.activeInHierarchy)
        {
            yield break;
        }

        cards[cardIndex].gameObject.SetActive(true);
        AudioPlayer.PlaySFX("CardsDistribution", 0f);
        posAnim = new Interpolate.Position(cards[cardIndex], fromPosition.position, toPosition.position, cardsAnimationSpeed, false);
        scaleAnim = new Interpolate.Scale(cards[cardIndex], Vector3.zero, Vector3.one, cardsAnimationSpeed);
        yield return new WaitForSeconds(cardsAnimationSpeed);
        cards[cardIndex].gameObject.SetActive(false);

        if (Player.activeSelf == false || !Player.activeInHierarchy)
        {
            yield break;
        }

        if (Player.activeSelf)
        {
            Player.GetComponent<SeatInfo>().PlayCardsPairAnim(currentCycle);
        }
    }
    /// <summary>
    /// Flies and scales in the pooled card without hiding it; winnerHandleAnim hides all pooled
    /// cards at the end of the round.
    /// </summary>
    private IEnumerator AnimatetableCardsPlayingPlayer(int cardIndex)
    {
        yield return new WaitForSeconds(cardIndex * 0.1f);
        cards[cardIndex].gameObject.SetActive(true);
        posAnim = new Interpolate.Position(cards[cardIndex], dealerPosition.position, playingPlayerPosition.position, cardsAnimationSpeed, false);
        scaleAnim = new Interpolate.Scale(cards[cardIndex], Vector3.zero, Vector3.one, cardsAnimationSpeed);

    }
    /// <summary>
    /// StartCoroutine runs only up to the first wait, so the dealer flags below are updated while
    /// the boot popup is still showing.
    /// </summary>
    public void PlayBootAmountNotification(string[] playersNameForBoot, double bootAmt, double[] playersAmount)
    {
        Debug.Log("Calling AnimateCollectingBootAmountImage from Hear");
        StartCoroutine(AnimateCollectingBootAmountImage(playersNameForBoot, bootAmt));

        string dealerName = string.Empty;

        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            SeatInfo seat = SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>();
            seat.SetDealer(seat.SetPlayerName == dealerName);
        }
    }
    /// <summary>
    /// Timeline: the amount popup shows for 2 seconds, then the seat coin animations start. One
    /// second later the pot appears, holding the boot times the number of non-empty names. With a
    /// boot of 10 and names a, empty, b, c, empty, the pot shows 30.
    /// </summary>
    private IEnumerator AnimateCollectingBootAmountImage(string[] playersNameForBoot, double bootAmt)
    {
        collectingAmountImage_Text.text = bootAmt.ToString();
        AudioPlayer.PlaySFX("PopUp", 0f);
        posAnim = new Interpolate.Position(collectingAmountImage, fromCollectingAmountPOsition.position, toCollectingAmountPOsition.position, collectingAmountImageSpeed, false);
        scaleAnim = new Interpolate.Scale(collectingAmountImage, Vector3.zero, Vector3.one, 0.3f);

        yield return new WaitForSeconds(2f);

        collectingAmountImage.gameObject.SetActive(false);

        CollectingBootAmount(playersNameForBoot, bootAmt);

        yield return new WaitForSeconds(1f);
        BootCollection.SetActive(true);

        int playerCount = 0;
        for (int i = 0; i < playersNameForBoot.Length; i++)
        {
            if (!string.IsNullOrEmpty(playersNameForBoot[i]))
                playerCount++;
        }

        double boot = bootAmt * playerCount;

        BootCollectionAmt_Text.text = boot.ToString();
    }
    /// <summary>
    /// The first pass animates every active seat whose name is in the list. The second pass pairs
    /// each list entry with the seat child at the same index and animates that seat when the names
    /// match. The list therefore must not be longer than SeatContainer's child count.
    /// </summary>
    private void CollectingBootAmount(string[] playersNameForBoot, double bootAmt)
    {
        Debug.Log("CollectingBootAmount");
        int joinPlayerCount = 0;

        playersNameListForBoot.Clear();
        AudioPlayer.PlaySFX("BootCollection", 0f);
        playersNameListForBoot.AddRange(playersNameForBoot);

        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            SeatInfo seat = SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>();
            if (playersNameListForBoot.Contains(seat.SetPlayerName))
            {
                if (seat.gameObject.activeSelf)
                {
                    seat.PlayBootCollectionAnim(toBootCoinsCollecting.transform.position, bootAmt);
                }
                joinPlayerCount++;
            }
        }

        for (int i = 0; i < playersNameForBoot.Length; i++)
        {
            SeatInfo seat = SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>();
            if (!string.IsNullOrEmpty(playersNameForBoot[i]) && playersNameForBoot[i].Equals(seat.SetPlayerName) && seat.gameObject.activeSelf)
            {
                seat.PlayBootCollectionAnim(toBootCoinsCollecting.transform.position, bootAmt);
            }
        }
    }
    /// <summary>
    /// Finds the local player's active seat, then the local name in Teen_Patti.playerNameFinal, and
    /// uses that index into playersAmount. The two arrays must be in the same order.
    /// </summary>
    public void HandlePlayerAmount(double[] playersAmount)
    {
        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            if (SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().PlayerType &&
                SeatContainer.transform.GetChild(i).gameObject.activeSelf &&
                SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName.CompareTo(MyInfo.My_UserName) == 0)
            {
                for (int j = 0; j < Teen_Patti.playerNameFinal.Length; j++)
                {
                    if (Teen_Patti.playerNameFinal[j].CompareTo(MyInfo.My_UserName) == 0)
                    {
                        SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().setPlayingPlayerAmount(playersAmount[j]);
                    }
                }
            }
        }
    }
    /// <summary>
    /// The pot is shown at once, and its text is updated 0.2 seconds later through Delayed.
    /// </summary>
    public void ShowCollectedAmount(double potAmt)
    {
        if (!BootCollection.activeSelf)
        {
            BootCollection.SetActive(true);
        }
        Delayed.Function(() =>
        {
            BootCollectionAmt_Text.text = potAmt.ToString();
        }, 0.2f);
    }
    /// <summary>
    /// Pooled cards and the See button are hidden first. A null winner name ends the method there,
    /// before bonuses, winner animations and the timer reset. After that, each active seated winner
    /// plays WinnerAnim with the amount at the same index in winAmount.
    /// </summary>
    public void winnerHandleAnim(string[] winnerPlayer, double[] winAmount, double[] playerAmount, int[] bonusCards, bool isBonusApplicable)
    {
        for (int i = 0; i < cards.Length; i++)
        {
            cards[i].gameObject.SetActive(false);
        }
        seeButton.SetActive(false);
        for (int j = 0; j < winnerPlayer.Length; j++)
        {
            if (winnerPlayer[j] == null)
            {
                return;
            }
        }
        if (isBonusApplicable)
        {
            BonusCards(winnerPlayer,bonusCards);
        }
        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            if (SeatContainer.transform.GetChild(i).gameObject.activeSelf && SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().PlayerType == true)
            {
                for (int j = 0; j < winnerPlayer.Length; j++)
                {
                    if (SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName.Equals(winnerPlayer[j]))
                    {
                        SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().WinnerAnim(winAmount[j]);
                    }
                }
            }
        }
        
        FillImage.GetComponent<Image>().fillAmount = 1;
    }
    public void assignCardsToPlayers()
    {
    }
    #region "Card Distribution"
    
    /// <summary>
    /// The first seat flagged IsDealer sets the starting point, or 0 if none is. Its child index is
    /// used as an offset into the server arrays. Dealing runs from the entry after it to the end,
    /// then from 0 through it: with dealer 2 and five entries the order is 3, 4, 0, 1, 2. Each
    /// entry is a comma-separated card list, and a first card of -1 or empty skips that player.
    /// </summary>
    public void PlayCardDistribution(string[] cards, string[] playersName)
    {
        if (cards == null)
        {
            return;
        }
        int dealerPlayer = 0;
        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            if (SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().IsDealer)
            {
                Debug.Log("**\tDealer is " + i);
                dealerPlayer = i;
                break;
            }
        }

        string[] playersCard;
        for (int i = dealerPlayer + 1; i < cards.Length; i++)
        {
            if (cards[i] == null)
                continue;
            playersCard = cards[i].Split(',');
            if (playersCard[0] != "-1" && !string.IsNullOrEmpty(playersCard[0]))
            {
                DistributeCards(playersName[i], playersCard);
            }
            else
            {
                Debug.Log("Cards Value is Zero!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
            }
        }

        for (int i = 0; i <= dealerPlayer; i++)
        {
            if (i >= cards.Length || cards[i] == null)
                continue;

            playersCard = cards[i].Split(',');
            if (playersCard[0] != "-1" && !string.IsNullOrEmpty(playersCard[0]))
            {
                DistributeCards(playersName[i], playersCard);
            }
        }
        // The popup and the deal animation play once per round; ResetGameComponentOnResart sets
        // the flag back.
        if (ShowDistributionCardPopUp)
        {
            ShowDistributionCardPopUp = false;

            StartCoroutine(DistributingCardsAnim(cards.Length));
        }
    }
    /// <summary>
    /// The seat is matched on the exact name, but the local player is matched without case. Packed
    /// players get nothing. The local player's cards are shown face up, and other seats play their
    /// own animation.
    /// </summary>
    private void DistributeCards(string playerName, string[] card)
    {
        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            if (SeatContainer.transform.GetChild(i).gameObject.activeSelf && SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName == playerName)
            {
                Debug.Log("playersName :: " + playerName + " , IsPlayerPaked :: " + SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().IsPlayerPaked + " , cndition :: " + String.Compare(SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName, MyInfo.My_UserName, true));
                if (!SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().IsPlayerPaked)
                {

                    if (String.Compare(SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName, MyInfo.My_UserName, true) == 0)
                    {
                        SetPlayingPlayercards(card);
                    }
                    else
                    {
                        SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().GetInfoShowAnim(card);
                    }
                }
            }
        }
    }
    /// <summary>
    /// The popup flies and grows in, and PlayerOnTable starts the deal on the next frame. The popup
    /// hides one second later while cards are still moving.
    /// </summary>
    private IEnumerator DistributingCardsAnim(int player)
    {
        cardDistributionBool = true;
        DistributingCardsPopUp.gameObject.SetActive(true);
        AudioPlayer.PlaySFX("PopUp", 0f);
        posAnim = new Interpolate.Position(DistributingCardsPopUp, fromDistributingPOsition.position, toDistributingPOsition.position, collectingAmountImageSpeed, false);
        scaleAnim = new Interpolate.Scale(DistributingCardsPopUp, Vector3.zero, Vector3.one, 0.3f);
        yield return null;

        PlayerOnTable(5);

        yield return new WaitForSeconds(1f);
        DistributingCardsPopUp.gameObject.SetActive(false);

    }
    
    #endregion
    /// <summary>
    /// Does nothing unless the local player is the sender or receiver (compared without case). Both
    /// references start at seat 0, so the final call always has a target. Each active seat named
    /// like the sender or receiver then reveals its cards, with the sender tested first. The
    /// sender's show animation heads toward the receiver's ApponentTurnAnnimation.
    /// </summary>
    public void SideShowHandle(string senderName, string recieverName, int[] senderCards, int[] receiverCards, string loosePlayer, string winnerPlayer)
    {
        if (String.Compare(senderName, MyInfo.My_UserName, true) != 0 && String.Compare(recieverName, MyInfo.My_UserName, true) != 0)
        {
            Debug.Log("----------------------------------side show");
            return;
        }
        SeatInfo sender = SeatContainer.transform.GetChild(0).GetComponent<SeatInfo>();
        SeatInfo receiver = SeatContainer.transform.GetChild(0).GetComponent<SeatInfo>();
        Debug.Log("==================================" + SeatContainer.transform.GetChild(0).GetComponent<SeatInfo>());
        Debug.Log("==================================" + SeatContainer.transform.GetChild(0).GetComponent<SeatInfo>());
        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            if (SeatContainer.transform.GetChild(i).gameObject.activeSelf)
            {
                if (SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName == senderName)
                {
                    Debug.Log("==================================" + senderName);
                    Debug.Log("==================================" + SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName);
                    sender = SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>();
                    sender.SideShowCards(loosePlayer, senderCards);
                }
                else if (SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName == recieverName)
                {
                    Debug.Log("==================================" + recieverName);
                    Debug.Log("==================================" + SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName);
                    receiver = SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>();
                    receiver.SideShowCards(loosePlayer, receiverCards);
                }
            }
        }
        Debug.Log("========================================================for==");
        sender.StartCoroutine("PlayShowAnimation", receiver.ApponentTurnAnnimation.transform.position);
    }
    /// <summary>
    /// After the 0.5-second grow, the result popup starts and the asking popup hides at once. The
    /// result appears 0.2 seconds later and stays for one second, with the winner shown in
    /// SideShowPopUp's second child, which must hold a Text.
    /// </summary>
    private IEnumerator askingForSideShow(string winnerPlayer)
    {
        askingForSidShow.gameObject.SetActive(true);
        scaleAnim = new Interpolate.Scale(askingForSidShow, Vector3.zero, Vector3.one, 0.5f);
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(showPopUp(winnerPlayer));
        askingForSidShow.gameObject.SetActive(false);

    }
    private IEnumerator showPopUp(string winnerPlayer)
    {
        yield return new WaitForSeconds(0.2f);
        SideShowPopUp.gameObject.SetActive(true);
        scaleAnim = new Interpolate.Scale(SideShowPopUp, Vector3.zero, Vector3.one, 0.5f);
        SideShowPopUp.GetChild(1).GetComponent<Text>().text = winnerPlayer;
        yield return new WaitForSeconds(1f);
        SideShowPopUp.gameObject.SetActive(false);
    }
    /// <summary>
    /// betOptions decides everything: forceSideShow sets the flag on Teen_Patti, while Show and
    /// sideShow set the header on the placer's seat. The local showCheck hides the field of the
    /// same name, which is not changed here.
    /// </summary>
    public void PlayerHeaderSet(Sfs2X.Entities.Data.SFSObject dataObject)
    {
        if (dataObject.GetUtfString("betOptions") == "forceSideShow")
        {
            Debug.Log("---------------------------------------------------forceSideShow--------------------------------------");
            Teen_Patti.isForeSideShow = true;
        }
        else
        {
            Teen_Patti.isForeSideShow = false;
        }



        bool showCheck = dataObject.GetUtfString("betOptions") == "Show";

        sideShow_bool = dataObject.GetUtfString("betOptions") == "sideShow";

        SeatInfo showPlayer = SeatContainer.transform.GetChild(0).GetComponent<SeatInfo>();
        SeatInfo opponentPlayer = SeatContainer.transform.GetChild(0).GetComponent<SeatInfo>();

        Debug.Log("player bet handle : " + dataObject.GetDump());

        // For Show, each other active seated player who has not packed becomes the opponent in
        // turn. The last such seat in child order is the one the show animation targets; if there
        // is none, both stay at seat 0.
        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            if (SeatContainer.transform.GetChild(i).gameObject.activeSelf && SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().PlayerType)
            {
                if (String.Compare(SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName, dataObject.GetUtfString("placedByName"), true) == 0)
                {
                    if (showCheck)
                    {
                        showPlayer = SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>();
                        SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetHeader(dataObject.GetUtfString("betOptions"));
                    }
                    else if (sideShow_bool)
                    {
                        showPlayer = SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>();
                        SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetHeader(dataObject.GetUtfString("betOptions"));
                    }

                }
                else if (showCheck)
                {
                    if (!SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().IsPlayerPaked)
                    {
                        opponentPlayer = SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>();
                    }
                }
            }
        }

        if (showCheck)
        {
            showPlayer.StartCoroutine("PlayShowAnimation", opponentPlayer.ApponentTurnAnnimation.transform.position);
        }
    }

    /// <summary>
    /// Only a bankrupt payload does anything: every seat named like placedByName, active or not,
    /// plays the pack animation.
    /// </summary>
    public void HandleBankrupt(Sfs2X.Entities.Data.SFSObject dataResponse)
    {
        Debug.Log("PlayerBet  : " + dataResponse.GetDump());
        if (dataResponse.GetBool("bankrupt"))
        {
            for (int i = 0; i < SeatContainer.transform.childCount; i++)
            {
                if (SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName == dataResponse.GetUtfString("placedByName"))
                {
                    SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().packAnimation();
                }
            }
            return;
        }
    }

    /// <summary>
    /// Every seat's progress bar starts, inactive ones included, and the bottom panel reopens once
    /// if cards were requested. The seat whose name equals whoseTurn is then marked and handled in
    /// the last loop; any return there ends the whole method.
    /// </summary>
    public void ShowTurn(SFSObject dataObject)
    {
        Debug.Log("ShowTurn---------------------------------------");
        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().StartProgressBar();
        }
        if (Teen_Patti.requestedForCards)
        {
            instance.OnBottomPanelShow();
            Teen_Patti.requestedForCards = false;
        }
        if (String.Compare(PLayerTurn, dataObject.GetUtfString("whoseTurn"), true) != 0)
        {
            PLayerTurn = dataObject.GetUtfString("whoseTurn");
            FillImage.GetComponent<FillImage>().StartAnnimation();
        }

        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            if (SeatContainer.transform.GetChild(i).gameObject.activeSelf && SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().PlayerType && string.Equals(SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName, dataObject.GetUtfString("whoseTurn")))
            {
                SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().setBetTextBool();
            }
        }

        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            if (SeatContainer.transform.GetChild(i).gameObject.activeSelf)
            {
                Debug.Log("----------------------------");
                if (string.Equals(SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName, dataObject.GetUtfString("whoseTurn")))
                {
                    Debug.Log("----------------------------");


                    // For the local player, a turn without canBet stops here. If BottomTableInfo
                    // is showing, it is hidden and the full turn start below runs. Otherwise the
                    // betting options are refreshed in place and the method returns without
                    // vibrating or replaying the turn animation.
                    if (MyInfo.My_UserName.Equals(dataObject.GetUtfString("whoseTurn")))
                    {
                        Debug.Log("----------------------------");
                        if (!dataObject.GetBool("canBet"))
                        {
                            Debug.Log("----------------------------");
                            return;
                        }

                        Debug.Log("----------------------------");
                        if (Teen_Patti.teen_patti.BottomTableInfo.activeSelf)
                        {
                            Debug.Log("----------------------------");
                            Debug.Log("----------------------------------------------------------------->>>>>>>>>>>>>>>>----------");
                            Teen_Patti.teen_patti.BottomTableInfo.SetActive(false);
                        }
                        else
                        {
                            Debug.Log("----------------------------");
                            Debug.Log("isPlayerBlinded----------------------------" + isPlayerBlinded);
                            Debug.Log("dataObject.GetBool(\"isBlindPlayer\")----------------------------" + dataObject.GetBool("isBlindPlayer"));

                            // A changed blind state is stored. In no_limit the options then get 0
                            // for both amounts plus the blind array; other game types get maxBlind
                            // and minBlind while blind, and maxChaal and minChaal once seen. An
                            // unchanged state passes the amounts with no blind array in every game
                            // type.
                            if (isPlayerBlinded != dataObject.GetBool("isBlindPlayer"))
                            {
                                Debug.Log("----------------------------");
                                isPlayerBlinded = dataObject.GetBool("isBlindPlayer");

                                if (Teen_Patti.teen_patti.GameType == "no_limit")
                                {
                                    Debug.Log("----------------------------" + Teen_Patti.teen_patti.GameType);

                                    if (dataObject.GetBool("isBlindPlayer"))
                                    {
                                        Debug.Log("--------------343434--------------" + dataObject.GetDouble("maxBlind"));
                                        My_Turn_PopUp.GetComponent<TurnHandler>().ShowBettingOptions(dataObject.GetBool("canSideShow"), 0,dataObject.GetBool("canBet"), dataObject.GetBool("minBlindAllowed"), dataObject.GetBool("canShow"), 0, dataObject.GetBool("maxBlindAllowed"), dataObject.GetBool("isBlindPlayer"), dataObject.GetBool("forceSideShow"), dataObject.GetDoubleArray("blind"), Teen_Patti.teen_patti.GameType, SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerAmount);

                                    }
                                    else
                                    {
                                        Debug.Log("--------------343434--------------" + dataObject.GetDouble("maxBlind"));

                                        My_Turn_PopUp.GetComponent<TurnHandler>().ShowBettingOptions(dataObject.GetBool("canSideShow"),0,dataObject.GetBool("canBet"), dataObject.GetBool("minChaalAllowed"), dataObject.GetBool("canShow"), 0, dataObject.GetBool("maxChaalAllowed"), dataObject.GetBool("isBlindPlayer"), dataObject.GetBool("forceSideShow"), dataObject.GetDoubleArray("blind"),Teen_Patti.teen_patti.GameType, SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerAmount);

                                    }
                                }
                                else
                                {
                                    Debug.Log("--------------343434--------------" + dataObject.GetDouble("maxBlind"));

                                    if (dataObject.GetBool("isBlindPlayer"))
                                        {
                                        Debug.Log("--------------343434--------------" + dataObject.GetDouble("maxBlind"));
                                        My_Turn_PopUp.GetComponent<TurnHandler>().ShowBettingOptions(dataObject.GetBool("canSideShow"), dataObject.GetDouble("maxBlind"),dataObject.GetBool("canBet"), dataObject.GetBool("minBlindAllowed"), dataObject.GetBool("canShow"), dataObject.GetDouble("minBlind"), dataObject.GetBool("maxBlindAllowed"), dataObject.GetBool("isBlindPlayer"), dataObject.GetBool("forceSideShow"), null, Teen_Patti.teen_patti.GameType, SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerAmount);

                                    }
                                    else
                                    {
                                        Debug.Log("--------------343434--------------" + dataObject.GetDouble("maxBlind"));

                                        My_Turn_PopUp.GetComponent<TurnHandler>().ShowBettingOptions(dataObject.GetBool("canSideShow"), dataObject.GetDouble("maxChaal"),dataObject.GetBool("canBet"), dataObject.GetBool("minChaalAllowed"), dataObject.GetBool("canShow"), dataObject.GetDouble("minChaal"), dataObject.GetBool("maxChaalAllowed"), dataObject.GetBool("isBlindPlayer"), dataObject.GetBool("forceSideShow"), null, Teen_Patti.teen_patti.GameType, SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerAmount);

                                    }
                                }
                                
                            }
                            else
                            {


                                Debug.Log("--------------343434--------------" + dataObject.GetDouble("maxBlind"));

                                if (dataObject.GetBool("isBlindPlayer"))
                                {
                                    My_Turn_PopUp.GetComponent<TurnHandler>().ShowBettingOptions(dataObject.GetBool("canSideShow"), dataObject.GetDouble("maxBlind"),dataObject.GetBool("canBet"), dataObject.GetBool("minBlindAllowed"), dataObject.GetBool("canShow"), dataObject.GetDouble("minBlind"), dataObject.GetBool("maxBlindAllowed"), dataObject.GetBool("isBlindPlayer"), dataObject.GetBool("forceSideShow"), null, Teen_Patti.teen_patti.GameType, SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerAmount);

                                }
                                else
                                {
                                    My_Turn_PopUp.GetComponent<TurnHandler>().ShowBettingOptions(dataObject.GetBool("canSideShow"), dataObject.GetDouble("maxChaal"),dataObject.GetBool("canBet"), dataObject.GetBool("minChaalAllowed"), dataObject.GetBool("canShow"), dataObject.GetDouble("minChaal"), dataObject.GetBool("maxChaalAllowed"), dataObject.GetBool("isBlindPlayer"), dataObject.GetBool("forceSideShow"), null, Teen_Patti.teen_patti.GameType, SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerAmount);

                                }
                            }
                            Debug.Log("----------------------------");
                            return;
                        }

                        // Vibrates only when both disableAll and Vibration are 0, the value the
                        // settings toggles save for on.
                        if (PlayerPrefs.GetInt("disableAll", 0) == 0 && PlayerPrefs.GetInt("Vibration", 0) == 0)
                        {
                            Handheld.Vibrate();
                        }
                        Debug.Log("----------------------------------------------------------------->>>>>>>>>>>>>>>>----------");
                        Teen_Patti.teen_patti.BottomTableInfo.SetActive(false);
                        SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().PlayTurnAnniamtion();
                        isPlayerBlinded = dataObject.GetBool("isBlindPlayer");
                        if (My_Turn_PopUp.activeSelf && !dataObject.GetBool("canBet"))
                        {
                            return;
                        }
                        My_Turn_PopUp.SetActive(true);
                        // In no_limit the options always get maxBlind, minBlind and the blind
                        // array, and only the allowed flags switch between blind and chaal. Other
                        // game types switch the amounts as well.
                        if (Teen_Patti.teen_patti.GameType == "no_limit")
                        {
                            if (isPlayerBlinded)
                            {
                                My_Turn_PopUp.GetComponent<TurnHandler>().ShowBettingOptions(dataObject.GetBool("canSideShow"), dataObject.GetDouble("maxBlind"), dataObject.GetBool("canBet"), dataObject.GetBool("minBlindAllowed"), dataObject.GetBool("canShow"), dataObject.GetDouble("minBlind"), dataObject.GetBool("maxBlindAllowed"), dataObject.GetBool("isBlindPlayer"), dataObject.GetBool("forceSideShow"), dataObject.GetDoubleArray("blind"), Teen_Patti.teen_patti.GameType, SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerAmount);
                                Debug.Log(".............................>>>>>>>>>>>>>1" + isPlayerBlinded);
                            }
                            else
                            {
                                My_Turn_PopUp.GetComponent<TurnHandler>().ShowBettingOptions(dataObject.GetBool("canSideShow"), dataObject.GetDouble("maxBlind"), dataObject.GetBool("canBet"), dataObject.GetBool("minChaalAllowed"), dataObject.GetBool("canShow"), dataObject.GetDouble("minBlind"), dataObject.GetBool("maxChaalAllowed"), dataObject.GetBool("isBlindPlayer"), dataObject.GetBool("forceSideShow"), dataObject.GetDoubleArray("blind"), Teen_Patti.teen_patti.GameType, SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerAmount);
                                Debug.Log(".............................>>>>>>>>>>>>>2" + isPlayerBlinded);
                            }
                        }
                        else if (isPlayerBlinded)
                        {
                            My_Turn_PopUp.GetComponent<TurnHandler>().ShowBettingOptions(dataObject.GetBool("canSideShow"), dataObject.GetDouble("maxBlind"), dataObject.GetBool("canBet"), dataObject.GetBool("minBlindAllowed"), dataObject.GetBool("canShow"), dataObject.GetDouble("minBlind"), dataObject.GetBool("maxBlindAllowed"), dataObject.GetBool("isBlindPlayer"), dataObject.GetBool("forceSideShow"), null, Teen_Patti.teen_patti.GameType, SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerAmount);
                            Debug.Log(".............................>>>>>>>>>>>>>3" + isPlayerBlinded);
                        }
                        else
                        {
                            My_Turn_PopUp.GetComponent<TurnHandler>().ShowBettingOptions(dataObject.GetBool("canSideShow"), dataObject.GetDouble("maxChaal"), dataObject.GetBool("canBet"), dataObject.GetBool("minChaalAllowed"), dataObject.GetBool("canShow"), dataObject.GetDouble("minChaal"), dataObject.GetBool("maxChaalAllowed"), dataObject.GetBool("isBlindPlayer"), dataObject.GetBool("forceSideShow"), null, Teen_Patti.teen_patti.GameType, SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerAmount);
                            Debug.Log(".............................>>>>>>>>>>>>>3" + isPlayerBlinded);
                        }
                    }
                    else
                    {

                        // On another player's turn, nothing is shown if canBet is false; otherwise
                        // that seat plays its turn animation.
                        if (!dataObject.GetBool("canBet"))
                        {
                            return;
                        }
                        if (SeatContainer.transform.GetChild(i).gameObject.activeSelf && SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName.Equals(dataObject.GetUtfString("whoseTurn")))
                        {
                            SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().PlayTurnAnniamtion();
                            playerBet = false;
                        }
                    }
                }
            }
        }
    }
    public void showCardsHandle(string[] cards)
    {

    }

    /// <summary>
    /// Stops the turn animation on every seat, active or not, and hides the local betting popup.
    /// </summary>
    public void StopAllTurn()
    {
        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().StopTurnAnniamtion();
        }
        My_Turn_PopUp.SetActive(false);
    }
    /// <summary>
    /// Marks the active seated player named in the payload as seen.
    /// </summary>
    public void SeenPlayer(SFSObject dataresponse)
    {
        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            if (SeatContainer.transform.GetChild(i).gameObject.activeSelf && SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().PlayerType && SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName == dataresponse.GetUtfString("player"))
            {
                SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetSeenPlayerText();
            }
        }
    }
    /// <summary>
    /// The placer's bet is shown on its seat, matched without case. A packed bet marks the seat as
    /// packed, shows the cover if the seat has one and sets the header to Packed.
    /// </summary>
    public void HandlePlacedBet(SFSObject dataObject)
    {
        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            if (SeatContainer.transform.GetChild(i).gameObject.activeSelf && SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().PlayerType && String.Compare(SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName, dataObject.GetUtfString("placedByName"), true) == 0)
            {
                SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().setPlayerBet(dataObject.GetDouble("bet"));
            }
        }
        if (dataObject.GetBool("packed"))
        {
            for (int i = 0; i < SeatContainer.transform.childCount; i++)
            {
                if (SeatContainer.transform.GetChild(i).gameObject.activeSelf && SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().PlayerType && String.Compare(SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName, dataObject.GetUtfString("placedByName"), true) == 0)
                {
                    SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().IsPlayerPaked = true;
                    SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().packAnimation();
                    if (SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().playerHeaderCover != null)
                    {
                        SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().playerHeaderCover.SetActive(true);
                    }
                    SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().Playerheader.text = "Packed";
                }
            }
        }
        else
        {
            // A live bet sends coins from the placer's seat to the pot, and for other players
            // SetPlayerAmount receives the bet value. The local balance is then taken from
            // playersAmount at the local name's index in playerNames and always goes to seat 0.
            Debug.Log("placedByName : " + dataObject.GetUtfString("placedByName"));
            for (int i = 0; i < SeatContainer.transform.childCount; i++)
            {
                if (SeatContainer.transform.GetChild(i).gameObject.activeSelf && SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName.Equals(dataObject.GetUtfString("placedByName")))
                {
                    SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().PlayBootCollectionAnim(toBootCoinsCollecting.transform.position, dataObject.GetDouble("bet"));

                    if (string.Compare(MyInfo.My_UserName, dataObject.GetUtfString("placedByName"), true) != 0)
                    {
                        SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerAmount = dataObject.GetDouble("bet");
                    }
                }
            }
            for (int j = 0; j < dataObject.GetUtfStringArray("playerNames").Length; j++)
            {
                if (!string.IsNullOrEmpty(dataObject.GetUtfStringArray("playerNames")[j]) && string.Compare(dataObject.GetUtfStringArray("playerNames")[j], MyInfo.My_UserName, true) == 0)
                {
                    SeatContainer.transform.GetChild(0).GetComponent<SeatInfo>().SetPlayerAmount = dataObject.GetDoubleArray("playersAmount")[j];
                    break;
                }
            }
        }
    }
    public void HideTurnPopUp()
    {
        if (My_Turn_PopUp.activeSelf)
        {
            My_Turn_PopUp.SetActive(false);
        }
    }
    /// <summary>
    /// Counts every seat whose PlayerType is true, overwriting the argument, and keeps the last
    /// seat flagged IsDealer. Dealing starts at the next position and skips positions that are
    /// hidden or empty. Each player gets three coroutines with indices i, i plus n and i plus 2n,
    /// so everyone receives a card before anyone gets a second. With three players and a speed of
    /// 0.3, distributingCards clears after 0.2 plus 0.3 plus 9 minus 1 seconds, which is 8.5
    /// seconds.
    /// </summary>
    private void PlayerOnTable(int numberOfPlayer)
    {
        // Set before the coroutines start, because they read it only after their stagger delay.
        fromPosition = dealerPosition;
        int dealarPlayer = 0;
        numberOfPlayer = 0;
        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            if (SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().IsDealer)
            {
                dealarPlayer = i;
            }
            if (SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().PlayerType)
            {
                numberOfPlayer++;
            }
        }
        int position = dealarPlayer + 1;
        if (position >= PlayersPosition.Length)
        {
            position = 0;
        }
        for (int i = 0; i < numberOfPlayer; i++)
        {
            while (!PlayersPosition[position].gameObject.activeSelf || !SeatContainer.transform.GetChild(position).GetComponent<SeatInfo>().PlayerType)
            {
                position++;
                if (position >= PlayersPosition.Length)
                {
                    position = 0;
                }
            }
            if (SeatContainer.transform.GetChild(position).gameObject.activeSelf)
            {
                StartCoroutine(AnimatetableCardsBoot(i, 1,PlayersPosition[position], PlayersPosition[position].gameObject));
                StartCoroutine(AnimatetableCardsBoot(i + numberOfPlayer, 2, PlayersPosition[position], PlayersPosition[position].gameObject));
                StartCoroutine(AnimatetableCardsBoot(i + numberOfPlayer * 2, 3, PlayersPosition[position], PlayersPosition[position].gameObject));
            }
            position++;
            if (position >= PlayersPosition.Length)
            {
                position = 0;
            }
        }
        Delayed.Function(() =>
        {
            distributingCards = false;
        }, 0.2f + cardsAnimationSpeed + numberOfPlayer * 3 - 1f);
    }
    #region GameplayCloseAnim

    public void GameplayCloseAnim()
    {
        StartCoroutine(CloseAnim());
    }
    /// <summary>
    /// Grows and slides the close screen in over 0.5 seconds.
    /// </summary>
    private IEnumerator CloseAnim()
    {
        scaleAnim = new Interpolate.Scale(closeScreen, Vector3.zero, Vector3.one, 0.5f);
        posAnim = new Interpolate.Position(closeScreen, fromCloseScreenpos.position, toCloseScreenPos.position, 0.5f, false);
        yield return new WaitForSeconds(0.2f);

    }
    #endregion
    /// <summary>
    /// Clears per-round flags and popups so the next round starts from its defaults, then lets each
    /// active seat reset itself. The loader is hidden only when asked. Side-pot objects are
    /// destroyed from the last child down.
    /// </summary>
    public void ResetGameComponentOnResart(bool loader)
    {
        seeButton.SetActive(false);
        My_Turn_PopUp.SetActive(false);
        PLayerTurn = string.Empty;
        chatToDisplay = string.Empty;
        showCheck = false;
        cardDistributionBool = false;
        showCardCheck = false;
        BootCollection.SetActive(false);
        ShowDistributionCardPopUp = true;
        blackBg.SetActive(false);
        PackButton.SetActive(false);
        particleSystem.gameObject.SetActive(false);
        playerBet = false;
        My_Turn_PopUp.GetComponent<TurnHandler>().resetBetText();
        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            if (SeatContainer.transform.GetChild(i).gameObject.activeSelf)
            {
                SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().ResetPlayerOnGameRestart();
            }
        }
        PlayerShowCards.SetActive(false);
        if (loader)
        {
            Loader.SetActive(false);
        }
        playerBet = false;
        Debug.Log("\t***\t Restarting");
        for (int i = Teen_Patti.Instance.sidePotParent.transform.childCount - 1; i >= 0; i--)
        {
            Destroy(Teen_Patti.Instance.sidePotParent.transform.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// Stores the payload and names for MoveBullet. The sender's seat, active or not, shows its gun
    /// and supplies the bullet object and its start point; the receiver's seat supplies the target.
    /// If either seat is missing, no animation runs.
    /// </summary>
    public void HandleForceSideShow(string senderName, string recieverName, Sfs2X.Entities.Data.SFSObject dataObject)
    {
        forceSideShowCardObject = dataObject;
        Debug.Log("sender name-------->>" + senderName);
        Debug.Log("recieverName name-------->>" + recieverName);
        this.sendername = senderName;
        this.recieverName_ = recieverName;
        Transform recieverBulletPos = null;
        Transform bulletStartingPos = null;
        Debug.Log("sender name-------->>" + SeatContainer.transform.childCount);
        // sender bullet
        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            if (SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName.Equals(senderName))
            {
                Debug.Log("SeatContainer.transform.GetChild (i).GetComponent<SeatInfo> ().SetPlayerName-------->>" + SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName);
                SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().gun.gameObject.SetActive(true);
                bulletStartingPos = SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().bulletStartingPos;
                bullet = SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().ForceSideShowBullet;
                senderInfo = SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>();
                break;
            }
        }

        //reciever pos
        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            if (SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName.Equals(recieverName))
            {
                Debug.Log("SeatContainer.transform.GetChild (i).GetComponent<SeatInfo> ().SetPlayerName-------->>" + SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName);
                recieverBulletPos = SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().forceSideShowCardPos;
                this.recieverBulletPos_ = recieverBulletPos;
                recieverInfo = SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>();
                break;
            }
        }

        if (bulletStartingPos == null)
        {
            Debug.Log("bulletStartingPos null");
            return;
        }
        else if (recieverBulletPos == null)
        {
            Debug.Log("recieverBulletPos null");
            return;
        }
        StartCoroutine(MoveBullet(bulletStartingPos, recieverBulletPos));
    }

    /// <summary>
    /// Timeline: the gun shows at once, and the bullet appears at 2 seconds and flies for one
    /// second. Both hands are revealed at 2.5 seconds along with the sender's show animation, and
    /// the bullet and gun hide at 3.5 seconds. The gun is mirrored only on the sender's own screen,
    /// and only when the receiver sits on the right.
    /// </summary>
    IEnumerator MoveBullet(Transform bulletStartingPos, Transform recieverBulletPos)
    {
        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            if (SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName.Equals(sendername))
            {
                Gun = SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().gun;
                break;
            }
        }
        if (MyInfo.My_UserName == sendername)
        {
            //if its a sender
            if (recieverInfo.seatSide == SeatInfo.SeatSide.RightDown ||
                recieverInfo.seatSide == SeatInfo.SeatSide.rightUp)
            {
                Gun.transform.eulerAngles = new Vector3(0, 180, 0);
            }
            else
            {
                Gun.transform.eulerAngles = Vector3.zero;
            }
        }
        // The gun's Z angle comes from the sender's seatAngles entry for the receiver's side. If
        // no entry matches, the earlier rotation stays.
        for (int i = 0; i < senderInfo.seatAngles.Length; i++)
        {
            if (recieverInfo.seatSide == senderInfo.seatAngles[i].seatSide_)
            {
                Debug.Log("senderInfo.seatAngles[i].angle : " + senderInfo.seatAngles[i].angle);
                Gun.transform.eulerAngles = new Vector3(Gun.transform.eulerAngles.x,
                    Gun.transform.eulerAngles.y, senderInfo.seatAngles[i].angle);
                break;
            }
        }
        Gun.gameObject.SetActive(true);
        senderInfo.OnRotateParent();
        yield return new WaitForSeconds(2.0f);
        bullet.gameObject.SetActive(true);
        Debug.Log("bullet------------>>>");
        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            if (SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName.Equals(sendername))
            {
                Debug.Log("SeatContainer.transform.GetChild (i).GetComponent<SeatInfo> ().SetPlayerName-------->>" + SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName);
                bulletStartingPos = SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().bulletStartingPos;
                bullet = SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().ForceSideShowBullet;
                break;
            }
        }
        posAnim = new Interpolate.Position(bullet.transform, bulletStartingPos.transform.position, recieverBulletPos.transform.position, 1f, false);
        yield return new WaitForSeconds(0.5f);
        // The card ids and the loser's name come from the payload saved by HandleForceSideShow.
        // The reveal follows the same pattern as SideShowHandle.
        string loosePlayer = forceSideShowCardObject.GetUtfString("loosePlayer");
        int[] senderCards = forceSideShowCardObject.GetIntArray("senderCards");
        int[] receiverCards = forceSideShowCardObject.GetIntArray("receiverCards");
        SeatInfo sender = SeatContainer.transform.GetChild(0).GetComponent<SeatInfo>();
        SeatInfo receiver = SeatContainer.transform.GetChild(0).GetComponent<SeatInfo>();
        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            if (SeatContainer.transform.GetChild(i).gameObject.activeSelf)
            {
                if (SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName == sendername)
                {
                    sender = SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>();
                    Debug.Log("-----sender---------" + sender);
                    sender.SideShowCards(loosePlayer, senderCards);
                }
                else if (SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName == recieverName_)
                {
                    receiver = SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>();
                    Debug.Log("-----receiver---------" + receiver);
                    receiver.SideShowCards(loosePlayer, receiverCards);
                }
            }
        }
        sender.StartCoroutine("PlayShowAnimation", receiver.ApponentTurnAnnimation.transform.position);
        yield return new WaitForSeconds(1.0f);
        bullet.gameObject.SetActive(false);
        Gun.gameObject.SetActive(false);
    }

    /// <summary>
    /// A maxChal of 0 means no cap and is shown as No Limit.
    /// </summary>
    public void AssignTableBoot(double bootAmount, double potAmount, double maxChal)
    {
        Debug.Log("bootAmount :: " + bootAmount + " , potAmount :: " + potAmount + " maxChal :: " + maxChal );
        TablebootAmount.text = "Boot : " + bootAmount.ToString();
        Debug.Log("bootAmt------->>" + TablebootAmount.text);
        TablepotLimit.text = potAmount.ToString();
        if (maxChal == 0)
        {
            TablemaxBet.text = "No Limit";
        }
        else
        {
            TablemaxBet.text = maxChal.ToString();
        }
    }
    /// <summary>
    /// Rebuilds the seat layout from the server's arrays, which share one index: playersName,
    /// playersID, playersAmount, playerType and playersAvtar. Active seats among the first five
    /// whose names are no longer listed are vacated. If that is the local player and they are not
    /// standing, the game quits after 2 seconds.
    /// </summary>
    public void AssignPlayersInfo(Sfs2X.Entities.Data.SFSObject dataObject)
    {
        count = 0;
        gotPlayersInfo = true;
        this.PlayersName.Clear();
        this.PlayersType.Clear();
        foldedPlayer_.Clear();
        GamePlay.playerName = dataObject.GetUtfStringArray("playersName");
        playerType = dataObject.GetBoolArray("playerType");
        if (dataObject.GetUtfStringArray("foldedPlayers") != null)
        {
            foldedPlayer_.AddRange(dataObject.GetUtfStringArray("foldedPlayers"));
        }
        PlayersName.AddRange(dataObject.GetUtfStringArray("playersName"));
        PlayersType.AddRange(dataObject.GetBoolArray("playerType"));

        string playerName = string.Empty;
        // Only the first five seat children are checked, so SeatContainer needs at least five.
        for (int i = 0; i < 5; i++)
        {
            if (SeatContainer.transform.GetChild(i).gameObject.activeSelf)
            {
                bool foundPlayer = false;
                for (int j = 0; j < dataObject.GetUtfStringArray("playersName").Length; j++)
                {
                    if (dataObject.GetUtfStringArray("playersName")[j] == SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName)
                    {
                        foundPlayer = true;
                        count++;
                        break;
                    }
                    else
                    {
                        foundPlayer = false;
                        playerName = SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName;
                    }
                }
                if (!foundPlayer)
                {
                    SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().OnLeveDesableSeat();
                    if (playerName == MyInfo.My_UserName)
                    {
                        Debug.Log("isStanding : " + isStanding);
                        if (!isStanding)
                        {
                            Delayed.Function(Teen_Patti.teen_patti.QuitGamePLay, 2f);
                        }
                    }
                }
            }
        }
        int seatIndex = 0;
        int myIndex = 0;
        bool isAssigned = false;
        // The local player always goes to seat 0, and myIndex records their server index.
        for (int i = 0; i < PlayersName.Count; i++)
        {
            if (string.Compare(PlayersName[i], MyInfo.My_UserName, true) == 0)
            {
                bool isFolded = false;
                if (foldedPlayer_ != null)
                {
                    if (foldedPlayer_.Contains(PlayersName[i]))
                    {
                        isFolded = true;
                    }
                    else
                    {
                        isFolded = false;
                    }
                }
                else
                {
                    isFolded = false;
                }
                Debug.Log("seatIndex : " + seatIndex);
                AssignSeatInfo(seatIndex, dataObject.GetIntArray("playersID")[i], dataObject.GetUtfStringArray("playersName")[i], dataObject.GetDoubleArray("playersAmount")[i], dataObject.GetBoolArray("playerType")[i], dataObject.GetBool("cardDistributed"), dataObject.GetUtfStringArray("playersAvtar")[i], isFolded);
                seatIndex++;
                myIndex = i;
                isAssigned = true;
                break;
            }
        }
        // Chat is enabled only when the local player is seated, the list holds more than one name
        // and more than one existing seat matched.
        if (isAssigned)
        {
            if (PlayersName.Count > 1 && count > 1)
            {
                Teen_Patti.Instance.OnChatButton.interactable = true;
            }
            else
            {
                Teen_Patti.Instance.OnChatButton.interactable = false;
            }
        }
        else
        {
            Teen_Patti.Instance.OnChatButton.interactable = false;
        }

        // The remaining players fill seats in server order, starting after the local player and
        // wrapping to the front. With names A, B, Me, C: Me gets 0, C gets 1, A gets 2 and B gets
        // 3. Empty names still advance the seat number.
        if (seatIndex == 0)
        {
            seatIndex = 1;
        }
        for (int i = myIndex + 1; i < PlayersName.Count; i++)
        {
            if (!string.IsNullOrEmpty(PlayersName[i]) && !IsPlayerAlreadyExist(PlayersName[i], dataObject.GetBoolArray("playerType")[i]))
            {
                bool isFolded = false;
                if (foldedPlayer_ != null)
                {
                    if (foldedPlayer_.Contains(PlayersName[i]))
                    {
                        isFolded = true;
                    }
                    else
                    {
                        isFolded = false;
                    }
                }
                else
                {
                    isFolded = false;
                }
                Debug.Log("seatIndex : " + seatIndex);
                AssignSeatInfo(seatIndex, dataObject.GetIntArray("playersID")[i], dataObject.GetUtfStringArray("playersName")[i], dataObject.GetDoubleArray("playersAmount")[i], dataObject.GetBoolArray("playerType")[i], dataObject.GetBool("cardDistributed"), dataObject.GetUtfStringArray("playersAvtar")[i], isFolded);
            }
            Debug.Log("seatIndex-----------------------------" + seatIndex);
            seatIndex++;
        }
        // When the local player is absent, the first pass has already put entries 1 onward into
        // seats 1 onward. This reset lets entry 0 take seat 0, so seats equal server indices: A,
        // B, C sit in seats 0, 1, 2.
        if (myIndex == 0 && (isAssigned == false))
        {
            myIndex = 1;
            seatIndex = 0;
        }
        for (int i = 0; i < myIndex; i++)
        {
            if (!string.IsNullOrEmpty(PlayersName[i]) && !IsPlayerAlreadyExist(PlayersName[i], dataObject.GetBoolArray("playerType")[i]))
            {
                bool isFolded = false;
                if (foldedPlayer_ != null)
                {
                    if (foldedPlayer_.Contains(PlayersName[i]))
                    {
                        isFolded = true;
                    }
                    else
                    {
                        isFolded = false;
                    }
                }
                else
                {
                    isFolded = false;
                }
                Debug.Log("seatIndex : " + seatIndex);
                AssignSeatInfo(seatIndex, dataObject.GetIntArray("playersID")[i], dataObject.GetUtfStringArray("playersName")[i], dataObject.GetDoubleArray("playersAmount")[i], dataObject.GetBoolArray("playerType")[i], dataObject.GetBool("cardDistributed"), dataObject.GetUtfStringArray("playersAvtar")[i], isFolded);
            }
            seatIndex++;
        }
        Debug.Log("gotPlayerBuys : " + gotPlayerBuys);
        // The loader stays up while logging out, and until player buys have arrived.
        if (!loggingOut)
        {
            if (gotPlayerBuys)
            {
                Loader.SetActive(false);
            }
        }
    }
    public void ActivateSitHere()
    {
        sitHereImage.SetActive(true);
    }
    public void DeactivateSitHere()
    {
        sitHereImage.SetActive(false);
    }
    public void DisableSitHereButtons()
    {
        sitHereImage.GetComponent<Button>().interactable = false;
    }
    public bool SitHereActive()
    {
        for (int i = 0; i < sitHereImages.Length; i++)
        {
            if (sitHereImages[i].activeSelf)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// A name already seated (compared without case) only has its PlayerType refreshed and is not
    /// assigned again.
    /// </summary>
    private bool IsPlayerAlreadyExist(string playerName, bool playerType)
    {
        bool playerFound = false;
        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            if (SeatContainer.transform.GetChild(i).gameObject.activeSelf)
            {
                if (String.Compare(playerName, SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName, true) == 0)
                {
                    SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().PlayerType = playerType;
                    playerFound = true;
                    break;
                }
                else
                {
                    playerFound = false;
                }
            }
        }

        return playerFound;
    }
    /// <summary>
    /// number must be a valid index in both sitHereImages and SeatContainer. The local balance goes
    /// through SetPlayerAmount, and other players' through SetPlayerAmountNotMe. A seated player
    /// who joins after cards were dealt is shown holding cards.
    /// </summary>
    private void AssignSeatInfo(int number, int playerid, string playersName, double playersAmt, bool playerType, bool isCardDistributed, string imgID, bool folded)
    {
        Debug.Log("");
        Debug.Log("number : " + number + " playersName : " + playersName + " playersAmt :" + playersAmt);

        Debug.Log("number" + number);
        Debug.Log("sitHereImages [number]" + sitHereImages[number].name);
        sitHereImages[number].SetActive(false);
        SeatContainer.transform.GetChild(number).gameObject.SetActive(true);
        SeatContainer.transform.GetChild(number).GetComponent<SeatInfo>().SetPlayerName = playersName;
        SeatContainer.transform.GetChild(number).GetComponent<SeatInfo>().playerId = playerid;
        if (string.Compare(MyInfo.My_UserName, playersName, true) == 0)
        {
            SeatContainer.transform.GetChild(number).GetComponent<SeatInfo>().SetPlayerAmount = playersAmt;
        }
        else
        {
            SeatContainer.transform.GetChild(number).GetComponent<SeatInfo>().SetPlayerAmountNotMe = playersAmt;
        }
        SeatContainer.transform.GetChild(number).GetComponent<SeatInfo>().IsPlayerPaked = folded;
        SeatContainer.transform.GetChild(number).GetComponent<SeatInfo>().PlayerType = playerType;

        if (!string.IsNullOrEmpty(imgID))
        {
            SeatContainer.transform.GetChild(number).GetComponent<SeatInfo>().SetPlayerProfileImage(int.Parse(imgID));
        }

        if (playerType && isCardDistributed)
        {
            SeatContainer.transform.GetChild(number).GetComponent<SeatInfo>().ShowCards();
        }
    }
    public void ShowToast(string message)
    {

        MessageManager.instance.ShowToastMessage(message);
    }

    /// <summary>
    /// Hide slides the panel from its initial anchor to its end anchor in 0.2 seconds; Show slides
    /// it back.
    /// </summary>
    public void OnBottomPanelHide()
    {
        posAnim = new Interpolate.Position(bottomPanel.transform, bottomPanelInitialPos.position
            , bottomPanelEndPos.position, 0.2f, false);
    }

    public void OnBottomPanelShow()
    {
        posAnim = new Interpolate.Position(bottomPanel.transform, bottomPanelEndPos.position
            , bottomPanelInitialPos.position, 0.2f, false);
    }

    /// <summary>
    /// Ignores failed database results and a gift index of -1. The gift flies for one second from
    /// the sender's coin point to the first receiver's point. Index 9 aims at the receiver's
    /// gunPos, plays its sound at 2.8 seconds, shows a bullet hole at 2.5 seconds and hides at 5
    /// seconds; other gifts hide at 3 seconds.
    /// </summary>
    public void GiftAnim(SFSObject dataObject)
    {
        if (!dataObject.GetBool("dbResult"))
        {
            return;
        }
        Transform bulletStartingPos = null;
        Transform recieverBulletPos = null;
        SeatInfo recieverInfo = null;
        Transform gift = null;
        string sendernmae = dataObject.GetUtfString("senderName");
        string[] recieverName = dataObject.GetUtfStringArray("receivername");
        int index = dataObject.GetInt("giftIndex");

        GiftFiller filler = null;
        if (index == -1)
        {
            return;
        }
        instance.giftPanel.SetActive(false);

        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {
            if (SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName == sendernmae &&
                SeatContainer.transform.GetChild(i).gameObject.activeSelf)
            {
                bulletStartingPos = SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().BootCollectionSourcePoint;
                break;
            }
        }
        for (int i = 0; i < SeatContainer.transform.childCount; i++)
        {

            // Positions are taken from any seat with the receiver's name, but the loop stops only
            // at an active one, so a later active seat with that name can replace the target.
            if (SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName == recieverName[0])
            {
                if (index == 9)
                {
                    Delayed.Function(delegate () { AudioPlayer.PlaySFX("gun", 0f); }, 2.8f);
                    recieverBulletPos = SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().gunPos;
                }
                else
                {
                    switch (index)
                    {
                        case 3:
                            AudioPlayer.PlaySFX("thullu", 0f);
                            break;
                        case 1:
                            AudioPlayer.PlaySFX("tomato", 0f);
                            break;
                        case 2:
                            AudioPlayer.PlaySFX("drink", 0f);
                            break;
                        case 4:
                            AudioPlayer.PlaySFX("drink", 0f);
                            break;
                        case 5:
                            AudioPlayer.PlaySFX("goggle", 0f);
                            break;
                        case 6:
                            AudioPlayer.PlaySFX("clock", 0f);
                            break;
                        case 7:
                            AudioPlayer.PlaySFX("drink", 0f);
                            break;
                        case 8:
                            AudioPlayer.PlaySFX("thumb", 0f);
                            break;
                        case 9:
                            Delayed.Function(delegate () { AudioPlayer.PlaySFX("gun", 0f); }, 2.8f);
                            break;
                        case 10:
                            AudioPlayer.PlaySFX("drink", 0f);
                            break;
                    }
                    recieverBulletPos = SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().BootCollectionSourcePoint;
                }
                if (SeatContainer.transform.GetChild(i).gameObject.activeSelf)
                {
                    recieverInfo = SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>();
                    break;
                }
            }
        }

        // The flight needs a giftList entry whose id equals giftIndex, plus both anchors. The
        // filler stays off during the flight and is switched back on at one second.
        for (int i = 0; i < giftList.Length; i++)
        {
            if (giftList[i].id == index)
            {
                gift = giftList[i].gift;
                filler = giftList[i].filler;
                break;
            }
        }
        if (filler != null)
        {
            filler.enabled = false;
        }
        gift.gameObject.SetActive(true);
        posAnim = new Interpolate.Position(gift, bulletStartingPos.transform.position, recieverBulletPos.transform.position, 1f, false);

        Delayed.Function(delegate ()
        {
            if (filler != null)
            {
                filler.enabled = true;
            }
        }, 1f);

        if (index == 9)
        {
            Delayed.Function(delegate ()
            {
                recieverInfo.BulletHoleActivate();
            }, 2.5f);
            Delayed.Function(delegate () { gift.gameObject.SetActive(false); }, 5f);
        }
        else
        {
            Delayed.Function(delegate () { gift.gameObject.SetActive(false); }, 3f);
        }
    }
    /// <summary>
    /// Logs out through Teen_Patti, passing false.
    /// </summary>
    public void ApplicationQuit()
    {
        Debug.Log("Application Quit");
        Teen_Patti.Instance.Logout(false);
    }
}
