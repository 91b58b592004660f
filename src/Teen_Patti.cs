/*
 * Runs one card table in the game scene and talks to the game server through Sfs2X extension
 * requests and responses. When the component is enabled it subscribes to the SFS response and
 * connection events, and OnExtensionResponseReceived routes each response by command name to a
 * handler that updates GamePlay.instance (seats, turns, pots, dealer, theme) or this component's
 * own panels. Requests leave as SFSObject payloads through SFS.SendExtensionRequest. Start
 * switches zone and room by game mode, and the server's Info reply then fills the table limits and
 * sends the join request. Logout and table switching set flags that make the dispatcher ignore
 * later responses while the room is left and another scene loads. Much of the state is static so
 * that it outlives a scene reload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Interpolate;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Teen_Patti : MonoBehaviour
{
	//SFS SETUP
	public static Teen_Patti Instance;

	public GameObject noServerConnectionPopup;
	public GameObject maintenancePanel;
	public Text maintenanceText;
	/// <summary>
	/// Zone used by StartGame for the classic, phuti_kismat and empty game modes; zonePrivateTable
	/// is used for the private mode, and currentZone records which of the two was chosen so
	/// OnApplicationResume can log back into it.
	/// </summary>
	private string zone = "Jpatti_Game";
	private string zonePrivateTable = "Jpatti_pvt_Game";
	public Text sessionId_txt;
	public GameObject sessionId;
	/// <summary>
	/// Cleared each time the component is enabled and set to true when a Winner response has been
	/// processed by HandleSidePotOnWinner.
	/// </summary>
	public static bool winner_ = false;

	/// <summary>
	/// Server command names. The dispatcher matches responses against them, and the request methods
	/// reuse the same strings when they send.
	/// </summary>
	private const string INFO = "Info";
	private const string WAIT_STATUS = "WaitStatus";
	private const string GAME_AND_PLAYER_INFO = "GameAndPlayersInfo";
	private const string PLAYERS_INFO = "PlayersInfo";
	private const string JOIN_IN = "JoinIn";
	private const string STANDUP_JOIN = "JoinIn";
	private const string BOOT_DETECTED = "BootDeducted";
	private const string BET_PLACED = "BetPlaced";
	private const string ROUND_OVER = "RoundOver";
	private const string SIDE_SHOW = "SideShowRequest";
	private const string SIDE_SHOW_CARDS = "SideShowCards";
	private const string GET_PLAYERS_BUYS = "GetPlayersBuys";
	private const string GET_ITEMS_PRICE = "GetItemsPrice";
	private const string PAYER_ITEMS_PURCHASE = "PlayerItemsPurchase";
	private const string STAND_UP_NEXT = "StandUpNext";
	private const string STAND_UP = "StandUp";
	private const string TIP_RANGE = "GetTipRange";
	private const string GIVE_TIP = "SendTip";
	private const string TURN_STATUS = "TurnStatus";
	private const string SESSION = "session";
	private const string SEND_SIDESHOW_REQUEST = "SendSideShowRequest";
	private const string GIFT_INFO = "GiftInfo";
	private const string ITEM_LIST_GAME = "ItemListGame";
	private const string CHANGE_DEALER = "ChangeDealer";


	#region GAMEPLAY_MEMBERS
	private string gameRoom = "NO_0001";
	private int desiredSeat = -1;
	/// <summary>
	/// Name from the latest TurnStatus "whoseTurn"; BetPlaced and PlayerBet compare it with
	/// "placedByName" to decide whether the turn visuals stop.
	/// </summary>
	private string currentPlayer = string.Empty;
	private string lastBettingOption = string.Empty;
	/// <summary>
	/// Set by HandlePlayersInfo_ to the 1-based position of the first empty name in playersName,
	/// e.g. ["a", "", "b"] gives 2, and sent by OnClickSitHereJoinRequest. If no slot is empty, it
	/// keeps its previous value.
	/// </summary>
	public int seatIndex = -1;
	/// <summary>
	/// Gates AIPlayerMessage: cleared once boot is deducted and set again on GameRestarted, so the
	/// waiting message only appears between a restart and the next boot collection.
	/// </summary>
	private bool ShowPlayerWaitMsg = true;

	[Header ("Table Info")]
	public GameObject waitTimerTxt;
	public Text BootValue;
	public Text ChaalLimt;
	public Text PotLimit;
	public GameObject playingPlayer;

	public GameObject MySeat;
	public GameObject BottomTableInfo;
	public GameObject SwitchTableButton_GameObj;

	/// <summary>
	/// Side-show request details, stored from SendSideShowRequest and echoed back unchanged by
	/// SideShowRequestAcceptOrReject.
	/// </summary>
	public static int sideShow_requestId;
	public static string sideShow_senderName;
	public static long sideShow_senderId;
	public static string sideShow_recieverName;
	public static long sideShow_recieverId;
	public static int sideShow_turnTime;
	public static bool SideShowAcceptReject_b = false;

	public Text sideShowSenderNameText;
	public GameObject sideShowPanel;

	public  GameObject commissionAmountObject;
	public  Text commissionAmountText;


	//for dealer info
	public Text byDealerPriceTxt;

	//for chips amount for gift purchase
	public GameObject[] tipAmountObjects;
	/// <summary>
	/// Indexed by seat child position in the SendTip handler, so tipAmountTexts and
	/// tipAmountObjects need at least as many entries as SeatContainer has children.
	/// </summary>
	public Text[] tipAmountTexts;
	public Transform tipAmountFromPos;
	public Transform tipAmountToPos;
	/// <summary>
	/// Tip amounts allowed by the server; HandleTipRange clears the list before refilling it.
	/// </summary>
	List<double> Tips = new List<double> ();

	public Button buyBtn;
	public string[] proType = new string[0];


	/// <summary>
	/// Item names from GetPlayersBuys, parallel to proType and to the response's is_active and
	/// creationTime arrays.
	/// </summary>
	public string[] name = new string[0];
	public Transform[] leftPos;
	public Transform[] rightPos;

	public Text[] bootAmountText;

	public string[] playerName;
	public int[] playerId;
	public int[] reservedSeats;
	/// <summary>
	/// Displayed boot total: player count times the boot amount truncated to int (see
	/// CollectionOfbootAmount).
	/// </summary>
	private int bootAmountCollection = 0;
	/// <summary>
	/// Boot amount from the Info response, passed to the boot notification when boot is deducted.
	/// </summary>
	private double getBootAMount = 0;
	public Text tableBootCollectionText;

	public GameObject showButton;
	public static Teen_Patti teen_patti;
	#endregion GAMEPLAY_MEMBERS

	#region THEME and DEALER
	private string currentOpenTheme = string.Empty;

	public string [] themeName = new string [] 
	{ 
		"festival",
		"places",
		"sports",
		"nature",
		"mood",
		"color",
	 };


	public Text[] themePriceSet;
	public Text[] dealerPriceSet;

	public List<string> proTypePurchased = new List<string> ();
	public List<string> namePurchasedtheme = new List<string> ();

	public List<string> namePurchasedDealer = new List<string> ();
	public string currentDealerOpen = string.Empty;

	public GameObject Loader;

	/// <summary>
	/// Reset to 15 on each TurnStatus, so the count &lt;= 15 check in ShowWaitingProgressBar passes
	/// for every turn.
	/// </summary>
	public static int counter = 0;

	public static int BettingTimer;

	/// <summary>
	/// applyingTheme and applyingDealer tell HandlePlayerPurchaseitem which toast to show; that
	/// method clears the flag on a successful reply.
	/// </summary>
	private bool applyingTheme = false;
	private bool applyingDealer = false;

	#region switch table

	/// <summary>
	/// When true, the dispatcher drops every response, and Logout reloads the GamePlay scene
	/// instead of going to the lobby.
	/// </summary>
	private bool LogOutForSwitchTable = false;

	public string switchTableName = string.Empty;

	#endregion switch table

	/// <summary>
	/// Latest pot total from UpdateAmountOfUser; HandleWinner multiplies it by the commission
	/// percentage.
	/// </summary>
	double potAmount;

	string currentZone;
	public Button OnChatButton;

	public Transform[] sidePotEndPosition;
	public GameObject sidePotObjInst;
	public GameObject sidePotParent;
	public Text sidepotText;

	#endregion 

	/// <summary>
	/// Seconds left before the game starts, taken from WaitStatus and counted down by the Timer
	/// coroutine.
	/// </summary>
	public float waitTimer;

	// Tip
	double tipAmount;


	/// <summary>
	/// Holds the most recently created Position animation; each side-pot animation overwrites it.
	/// </summary>
	Position posAnim;

	/// <summary>
	/// Next free slot in sidePotEndPosition for HandleSidePot, which only ever increments it.
	/// </summary>
	int j = 0;

	/// <summary>
	/// Stored in a field so that OnDisable removes the same delegate instance that OnEnable added.
	/// </summary>
	UnityAction dealerBuyListener;

	#region DEALER_AND_THEME
	public GameObject buyscreen;
	public GameObject applyButton;


	public GameObject themebuyButton;
	public double themePrice, dealerPrice;

	public GameObject waitingText;

	public List<string> playersName = new List<string> ();
	public bool standUpRestart = false;
	private int PlayerSeat;
	public string[] playersAvatar;
	public string[] playerName_Avatar;
	public double[] playerBalance;

	public bool isMePresent = false;
	public bool sitHere = false;
	bool IsForcefullylogOut = false;
	private int storePlayingPlayerName = 0;
	#endregion DEALER_AND_THEME

	public bool gameRestart = false;

	#region GameMode info
	public double maxPot;
	public double maxChaal;
	public double bootAmt;
	public string bettingType;
	public string moneyType;
	public string tableType;
	public string GameType;
	public string TableType;
	#endregion GameMode info


	#region LOGOUT_MEMBERS
	bool loggingOut = false;
	#endregion LOGOUG_MEMBERS

	#region SIDEPOT
	public GameObject sidePotPrefab;
	public Transform playerSidePotParent;
	public Transform sidePotPosParent;
	int playerSidePotsShown = 0;
	/// <summary>
	/// Static holder for the latest side-pot amounts; HandleSidePot and HandlePlayerSidePot both
	/// overwrite sidePots.
	/// </summary>
	public static class sidePotClass
	{
		public static string roomName;
		public static long responseTime;
		public static double[] sidePots = null;
	}
	/// <summary>
	/// Winner-response arrays read in parallel: for index j, gameSidePots[j] is a pot amount,
	/// sidePotPlayers[j] is who receives it and distributedSidePotAmts[j] is the amount as a
	/// string.
	/// </summary>
	public static class dataWinnerLoad
	{
		public static double[] gameSidePots;
		public static string[] sidePotPlayers;
		public static string[] distributedSidePotAmts;
		public static double[] refundAmounts;
	}
	#endregion SIDEPOT

	#region Awake and Start
	/// <summary>
	/// Sets Instance in Awake, before any Start runs, so the handlers that read Instance.tableType
	/// find it set.
	/// </summary>
	void Awake()
	{
		Instance = this;
	}
	/// <summary>
	/// Starts the zone and room switch, then schedules InfoTimeout after 4 s; HandleInfo and the
	/// table-full path cancel it.
	/// </summary>
	void Start()
	{
		currentZone = zone;
		teen_patti = this;
		StartGame();
		Invoke("InfoTimeout", 4f);
	}
	#endregion Awake and Start

	void Update()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
		}
	}

	/// <summary>
	/// Subscribes to SFS responses, connection loss and the Reconnection events. GamePlay.instance
	/// must already exist, because the dealer buy button listener is attached here.
	/// </summary>
	void OnEnable()
	{
		// Clears the winner flag so a reloaded scene does not start in the winner state.
		winner_ = false;
		SFS.ExtensionResponseReceived += OnExtensionResponseReceived;
		SFS.ConnectionToServerLost += OnConnectionLost;
		Reconnection.OnApplicationResumed += OnApplicationResume;
		Reconnection.OnInternetReconnected += OnInternetReconnection;

		dealerBuyListener = () =>
		{
			Debug.Log("AddedListener");
			PlayerItemsPurchaseForDealer(currentDealerOpen);
		};
		GamePlay.instance.dealerBuyButton.GetComponent<Button>().onClick.AddListener(dealerBuyListener);


	}
	/// <summary>
	/// Reconnects only if the SFS connection is gone; an internet return while still connected
	/// changes nothing.
	/// </summary>
	void OnInternetReconnection()
	{
		Debug.Log("\t***\t Internet Reconnected");
		if (!SFS.connectedToServer)
		{
			NetAvailable();
		}
	}
	void OnLeaveRoomSuccess()
	{

		Debug.Log("OnLeaveRoomSuccess--------------------------------->>>>>>>>>>>>>>>>>>>>");
		SceneManager.LoadScene("Lobby");
	}
	public void QuitGamePLay()
	{
		Debug.Log("QuitGamePLay");
		SceneManager.LoadScene("Lobby");
	}
	/// <summary>
	/// Mirrors OnEnable, so a disabled or destroyed table gets no callbacks and the buy button
	/// keeps no stale listener.
	/// </summary>
	void OnDisable()
	{
		SFS.ExtensionResponseReceived -= OnExtensionResponseReceived;
		SFS.ConnectionToServerLost -= OnConnectionLost;
		Reconnection.OnApplicationResumed -= OnApplicationResume;
		Reconnection.OnInternetReconnected -= OnInternetReconnection;
		GamePlay.instance.dealerBuyButton.GetComponent<Button>().onClick.RemoveListener(dealerBuyListener);
	}

	/// <summary>
	/// Searches the seats for an active one whose name text equals the local user. If one is found,
	/// nothing is done. If none is found and the socket is up, it logs into currentZone again and
	/// rejoins the table room, going to the lobby if the rejoin fails. If the socket is down, it
	/// runs the full NetAvailable path.
	/// </summary>
	void OnApplicationResume()
	{
		int i = 0;
		for (; i < GamePlay.instance.SeatContainer.transform.childCount; i++)
		{
			if (GamePlay.instance.SeatContainer.transform.GetChild(i).gameObject.activeSelf && GamePlay.instance.SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().PlayerName_Text.text == MyInfo.My_UserName)
			{
				break;
			}
		}

		// i equals childCount only when the loop ended without a break, that is, when no seat
		// matched.
		if (i == GamePlay.instance.SeatContainer.transform.childCount)
		{
			if (SFS_Online.sfs.IsConnected)
				SFS.Login(MyInfo.My_UserName, string.Empty, currentZone, () =>
				{
					SFS.SwitchRoom(LobbyServer.tableName, () =>
				{
				}, () =>
				{
					MessageManager.instance.ShowToastMessage("You disconnected from the table");
					SceneManager.LoadScene("Lobby");
				});
				}, null);
			else
				NetAvailable();
		}
	}

	/// <summary>
	/// Shows a toast for every reason. It reconnects on "idle" only when the internet is reachable,
	/// and on "unknown" in every case; other reasons do nothing more.
	/// </summary>
	public void OnConnectionLost(string reason)
	{
		GamePlay.instance.ShowToast("Connection lost");
		Debug.Log("OnConnectionLost " + reason);
		if (reason == "idle")
		{
			if (Reconnection.IsInternetAvailable)
			{
				NetAvailable();
			}
		}
		else if (reason == "unknown")
		{
			Debug.Log("Reconnection.IsInternetAvailable : " + Reconnection.IsInternetAvailable);
			NetAvailable();
		}
	}

	/// <summary>
	/// Reconnect chain: connect, log into the lobby zone, join the lobby room, then load the Lobby
	/// scene. A failed login or room join disconnects and quits to Login, and a failed connect or a
	/// thrown exception shows the no-connection popup and loads Login 2 s later.
	/// </summary>
	void NetAvailable()
	{
		Debug.Log("NetAvailable called");
		try
		{
			SFS.Connect(() =>
			{
				SFS.Login(MyInfo.My_UserName, string.Empty, LobbyServer.LobyZone, () =>
				{
					SFS.SwitchRoom(LobbyServer.roomName, () =>
					{
						SceneManager.LoadScene("Lobby");
					}, ForceQuitToLogin);
				}, ForceQuitToLogin);
			}, ShowNoConnectionAndQuit);
		}
		catch (Exception)
		{
			ShowNoConnectionAndQuit();
		}
	}

	void NetIsNotAvailable()
	{

	}

	/// <summary>
	/// Both Disconnect callbacks go to ShowNoConnectionAndQuit, so the outcome is the same whether
	/// the disconnect succeeds or fails.
	/// </summary>
	void ForceQuitToLogin()
	{
		SFS.Disconnect(ShowNoConnectionAndQuit, ShowNoConnectionAndQuit);
	}

	void ShowNoConnectionAndQuit()
	{
		noServerConnectionPopup.SetActive(true);
		Delayed.Function(() => QuitGamePlayToLogin(), 2f);
	}

	void QuitGamePlayToLogin()
	{
		SceneManager.LoadScene("Login");
	}

	/// <summary>
	/// Central dispatcher for every extension response. Each case forwards the payload to a handler
	/// or updates UI directly. Nothing is processed once a logout or table switch has begun.
	/// </summary>
	public void OnExtensionResponseReceived(string _extName, SFSObject _dataObject)
	{

		if (LogOutForSwitchTable || loggingOut)
			return;

		switch (_extName)
		{

		case INFO:
			Debug.Log("EXTENSION NAME---------" + _extName);
			HandleInfo(_dataObject);
			break;

		// Clears the standing flag before the join is handled.
		case JOIN_IN:
			Debug.Log("EXTENSION NAME---------" + _extName);
			GamePlay.instance.isStanding = false;
			Debug.Log(string.Format("Response of : {0} {1}", _extName, _dataObject.GetDump()));
			HandleJoinIn(_dataObject);
			break;

		// Runs two handlers: HandleGameAndPlayerInfo checks low funds and sit-here, and
		// HandleGameAndPlayersinfoForStandUp passes the same data to AssignPlayersInfo.
		case GAME_AND_PLAYER_INFO:
			Debug.Log("EXTENSION NAME---------" + _extName);
			if (LogOutForSwitchTable)
				return;
			if (loggingOut)
				return;
			HandleGameAndPlayerInfo(_dataObject);
			HandleGameAndPlayersinfoForStandUp(_dataObject);
			break;
		// Restarts the countdown. Because Timer is started by its string name,
		// StopCoroutine("Timer") can stop an earlier run before the new one begins.
		case "WaitStatus":
			Debug.Log("EXTENSION NAME---------" + _extName);
			waitTimer = _dataObject.GetInt("wait");
			StopCoroutine("Timer");
			StartCoroutine("Timer");
			break;

		case PLAYERS_INFO:
			Debug.Log("EXTENSION NAME---------" + _extName);
			Debug.Log("$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$");
			if (LogOutForSwitchTable)
				return;
			if (loggingOut)
				return;
			// A maintenance flag shows the panel and skips the seat and avatar updates entirely.
			if (_dataObject.GetInt("maintanance") == 1)
				{
				maintenanceText.text = _dataObject.GetUtfString("message");
				maintenancePanel.SetActive(true);
				Debug.Log("___________________________________________________1");
				return;
			}
			HandlePlayersInfo_(_dataObject);
			HandlePlayerAvatar(_dataObject);

			break;
		case BOOT_DETECTED: //boot points deducted / collected
			Debug.Log("EXTENSION NAME---------" + _extName);

			ShowPlayerWaitMsg = false;
			HandleBootDeducted(_dataObject);
			break;
		// potAmount is stored at once, but the pot label (only if the boot collection view is
		// visible) and the player balances update 0.5 s later from the captured payload.
		case "UpdateAmountOfUser":
			Debug.Log("EXTENSION NAME---------" + _extName);
			potAmount = _dataObject.GetDouble("potAmount");
			Delayed.Function(()=>{
			if (GamePlay.instance.BootCollection.activeSelf)
				GamePlay.instance.ShowCollectedAmount(potAmount);
		GamePlay.instance.HandlePlayerAmount(_dataObject.GetDoubleArray("playersAmount"));
			},0.5f);
			break;
		// Cards are dealt only when the response names the table this client is on.
		case "PlayerCards": //cards distributed to all players
			Debug.Log("EXTENSION NAME---------" + _extName);
			GamePlay.instance.distributingCards = true;
			if (_dataObject.GetUtfString("roomName") == LobbyServer.tableName)
				HandlePlayersCards(_dataObject);
			break;
		case TURN_STATUS:
			Debug.Log("EXTENSION NAME---------" + _extName);
			Debug.Log("EXTENSION counter---------" + counter);
			Debug.Log("EXTENSION timer------------" + Teen_Patti.BettingTimer);
			currentPlayer = _dataObject.GetUtfString("whoseTurn");
			counter = 15;
			BettingTimer = _dataObject.GetInt("bettingTimer");
			Debug.Log("currentPlayer timer------------" + currentPlayer);
			ShowWaitingProgressBar(counter, currentPlayer);
			// Hides the see button whenever the server reports it unavailable; when available, it
			// is shown only on the local user's turn.
			if (!_dataObject.GetBool("seeButton"))
			{
				GamePlay.instance.seeButton.SetActive(false);
			}
			if (_dataObject.GetBool("seeButton"))
			{
				currentPlayer.ToLower();
				LoadGetUserDetailData.userName.ToLower();
				Debug.Log("-------username--------" + LoadGetUserDetailData.userName);
				Debug.Log("-------currentPlayer--------" + currentPlayer);

					// Case-insensitive match of the turn holder against the logged-in user name.
					// On the user's own turn the see button appears except on VIP tables and the
					// info button hides; on other turns the see button hides and the info button
					// shows.
					if (currentPlayer.Equals(LoadGetUserDetailData.userName, StringComparison.InvariantCultureIgnoreCase))
					{
					Debug.Log("------------username" + LoadGetUserDetailData.userName);
					Debug.Log("------------username" + currentPlayer);

					if (Instance.tableType != "VIP")
					{
						GamePlay.instance.seeButton.SetActive(true);
					}
					else
					{
						GamePlay.instance.seeButton.SetActive(false);
					}
					GamePlay.instance.InfoButton.SetActive(false);
					Debug.Log("Player itself button enable..............");
				}
				else
				{
					GamePlay.instance.seeButton.SetActive(false);
					GamePlay.instance.InfoButton.SetActive(true);
					Debug.Log("Player itself button not enable..............");
				}
			}


			//setting info on play turn
			GamePlay.instance.ShowTurn(_dataObject);

			break;
		case BET_PLACED:        //player selected a betting option(blind/chaal/side-show/pack)
			Debug.Log("EXTENSION NAME---------" + _extName);

			// Stops the turn visuals unless this is a pack by someone other than the known turn
			// holder. Example: currentPlayer "A" with "Packed" placed by "B" leaves A's turn
			// running; any non-pack bet, or a pack by A, stops it.
			if (_dataObject.GetUtfString("betOptions") != "Packed"
			    || string.IsNullOrEmpty(currentPlayer)
			    || currentPlayer == _dataObject.GetUtfString("placedByName"))
			{

				GamePlay.instance.StopAllTurn();

			}
			break;
		case ROUND_OVER:        //betting round is over
			Debug.Log("EXTENSION NAME---------" + _extName);
			GamePlay.instance.StopAllTurn();
			break;
		// Reply to this client's own bet. It uses the same stop rule as BetPlaced and also shows
		// the bottom table info, and the bet, header and bankrupt handlers run in every case.
		case "PlayerBet":       //response for bet placed request 
			Debug.Log("EXTENSION NAME---------" + _extName);
			lastBettingOption = _dataObject.GetUtfString("betOptions");
			if (lastBettingOption != "Packed"
			    || string.IsNullOrEmpty(currentPlayer)
			    || currentPlayer == _dataObject.GetUtfString("placedByName"))
			{
				GamePlay.instance.StopAllTurn();
				BottomTableInfo.SetActive(true);
			}

			GamePlay.instance.HandlePlacedBet(_dataObject);
			GamePlay.instance.PlayerHeaderSet(_dataObject);
			GamePlay.instance.HandleBankrupt(_dataObject);
			break;

		case SIDE_SHOW_CARDS:
			Debug.Log("EXTENSION NAME---------" + _extName);
			SideShowCards(_dataObject);
			break;

		case SIDE_SHOW:
			Debug.Log("EXTENSION NAME---------" + _extName);

			HandleSideShow(_dataObject);
			break;

		// Hides any open side-show prompt, then runs the winner animation and moves the side pots
		// to their winners.
		case "Winner": //winner has been announced

			sideShowPanel.SetActive(false);

			Debug.Log("EXTENSION NAME---------" + _extName);

			HandleWinner(_dataObject);
			HandleSidePotOnWinner(_dataObject);
			break;

		// A maintenance flag ends handling here. Otherwise the wait message is re-enabled and the
		// side-pot counter is reset, so the next round's pots start at slot 0.
		case "GameRestarted":
			if (_dataObject.GetInt("maintanance") == 1)
				{
				maintenanceText.text = _dataObject.GetUtfString("message");
				maintenancePanel.SetActive(true);
				Debug.Log("___________________________________________________1");
				return;
			}
			Debug.Log("EXTENSION NAME---------" + _extName);
			ShowPlayerWaitMsg = true;
			playerSidePotsShown = 0;
			HandleRestart();
			break;
		case "LogoutUser":
			Debug.Log("EXTENSION NAME---------" + _extName);
			HandleLogoutUser(_dataObject);
			break;
		case "BettingRoundIsOver":
			Debug.Log("EXTENSION NAME---------" + _extName);
			HandleBettingRound(_dataObject);
			break;
		case "QuickMatchRequest":
			Debug.Log("EXTENSION NAME---------" + _extName);
			HandleQuickMatchRequest(_dataObject);
			break;

		/*ON SEEING PLAYERS CARD BY DOUBLE TAPPING PLAYER AVATAR.*/
		case "SeenPlayer":
			Debug.Log("EXTENSION NAME---------" + _extName);
			HandleSeenPlayer(_dataObject);
			break;



		case STAND_UP:
			Debug.Log("EXTENSION NAME---------" + _extName);
			StandUp(_dataObject);
			break;
		case STAND_UP_NEXT:
			Debug.Log("EXTENSION NAME---------" + _extName);
			StandUpNext(_dataObject);

			break;
		/*ai player waiting message*/
		case "AIPlayerMessage":
			Debug.Log("EXTENSION NAME---------" + _extName);
			if (ShowPlayerWaitMsg)
				HandleAiPlayer(_dataObject);
			break;
		case "GetPlayersBuys":       //get all playes buys
			Debug.Log("EXTENSION NAME---------" + _extName);
			HandlePlayerBuy(_dataObject);
			break;
		case GET_ITEMS_PRICE:                // get Prices for Theme and Dealer
			Debug.Log("EXTENSION NAME---------" + _extName);
			break;
		case PAYER_ITEMS_PURCHASE:
			Debug.Log("EXTENSION NAME---------" + _extName);
			Debug.Log("--------------------------------------------------------------------------------------------------------");
			HandlePlayerPurchaseitem(_dataObject);
			break;
		case "SidePot":
			Debug.Log("EXTENSION NAME---------" + _extName);
			HandlePlayerSidePot(_dataObject);
			break;
		case TIP_RANGE:
			Debug.Log("EXTENSION NAME---------" + _extName);
			break;

		// On a successful tip, finds the tipping player's seat index by name. If a seat matches,
		// it shows the amount with no decimals and animates it from that seat to tipAmountToPos
		// over 1.4 s, then hides it with a thanks toast; the lambda captures i after the loop has
		// finished, so it refers to the matched seat.
		case GIVE_TIP:
			Debug.Log("EXTENSION NAME---------" + _extName);
			if (_dataObject.GetBool("dbResult"))
			{
				string userName = _dataObject.GetUtfString("username");
				int i;
				for (i = 0; i < GamePlay.instance.SeatContainer.transform.childCount; i++)
				{
					if (userName == GamePlay.instance.SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName)
					{
						break;
					}
				}

				if (i != GamePlay.instance.SeatContainer.transform.childCount)
				{
					tipAmountTexts[i].text = _dataObject.GetDouble("amount").ToString("F0");
					tipAmountObjects[i].SetActive(true);
					new Position(tipAmountObjects[i].transform, GamePlay.instance.SeatContainer.transform.GetChild(i).transform.position, tipAmountToPos.position, 1.4f, false);
					Delayed.Function(() =>
					{
						GamePlay.instance.ShowToast("Thanks for Tip");
						tipAmountObjects[i].SetActive(false);
					}, 1.4f);
				}
			}

			break;

		case "UserHistory":
			Debug.Log("EXTENSION NAME---------" + _extName);
			Debug.Log(string.Format("Response of : {0} {1}", _extName, _dataObject.GetDump()));
			PlayerProfile.Instance.ShowProfile(
				_dataObject.GetInt("userDetailId"),
				_dataObject.GetUtfString("userName"),
				_dataObject.GetInt("gameMoney"),
				_dataObject.GetInt("totalWin"),
				_dataObject.GetInt("totalPlay"),
				_dataObject.GetDouble("totalWinamt"),
				_dataObject.GetUtfString("usetAvtar"),
				_dataObject.GetInt("userLevel"),
				_dataObject.GetUtfString("playerTableStatus"),
				_dataObject.GetDouble("totBetAmt"),
				_dataObject.GetDouble("currentBalance")
			);
			break;

		case SESSION:
			sessionId_txt.text = "Hand ID :" + _dataObject.GetUtfString("currentSession");
			sessionId.SetActive(true);
			break;

		// Stores the request, then looks for an active seat whose PlayerType is set and whose
		// non-empty name equals the receiver. If that receiver is the local user, the
		// accept/reject panel opens and the bottom panels hide; otherwise the panel is hidden.
		case SEND_SIDESHOW_REQUEST:
			sideShow_requestId = _dataObject.GetInt("requestId");
			sideShow_senderName = _dataObject.GetUtfString("senderName");
			sideShow_senderId = _dataObject.GetLong("senderId");
			sideShow_recieverName = _dataObject.GetUtfString("recieverName");
			sideShow_recieverId = _dataObject.GetLong("recieverId");
			sideShow_turnTime = _dataObject.GetInt("turnTime");

			for (int i = 0; i < GamePlay.instance.SeatContainer.transform.childCount; i++)
			{
				Debug.Log("GamePlay.instance.SeatContainer.transform.GetChild (i).GetComponent<SeatInfo> ().SetPlayerName" + GamePlay.instance.SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName);
				Debug.Log("sideshowR_Name----------->>" + sideShow_recieverName);
				Debug.Log("sideshowR_Name----------->>" + GamePlay.instance.SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName);
				if (GamePlay.instance.SeatContainer.transform.GetChild(i).gameObject.activeSelf
				    && GamePlay.instance.SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().PlayerType
				    && sideShow_recieverName == GamePlay.instance.SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName
				    && GamePlay.instance.SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName != string.Empty)
				{
					Debug.Log("000-----------000" + GamePlay.instance.SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName);
					Debug.Log("000-----------000" + sideShow_recieverName);
					Debug.Log("000-----------000" + MyInfo.My_UserName);
					if (sideShow_recieverName != MyInfo.My_UserName)
					{
						sideShowPanel.SetActive(false);
					}
					else
					{
						sideShowSenderNameText.text = sideShow_senderName + " asking for side show";
						GamePlay.instance.bottomPanel.SetActive(false);
						BottomTableInfo.SetActive(false);
						sideShowPanel.SetActive(true);
						Debug.Log("000-----------0000000000000000000000000000000000000000000000" + MyInfo.My_Name);

					}
				}
			}
			break;

		case "SideShowRequestAcceptOrReject":
			break;

		case GIFT_INFO:
			GamePlay.instance.GiftAnim(_dataObject);
			break;

		// Five parallel arrays from the server, indexed together by HandleItemList.
		case ITEM_LIST_GAME:
			ItemListData.amountList = _dataObject.GetDoubleArray("amounts");
			ItemListData.itemIds = _dataObject.GetIntArray("itemIds");
			ItemListData.categoryType = _dataObject.GetUtfStringArray("categoryType");
			ItemListData.name = _dataObject.GetUtfStringArray("names");
			ItemListData.itemTypes = _dataObject.GetUtfStringArray("itemTypes");

			HandleItemList();
			break;


		// The server name "Dealer0" maps to the local dealer key "dealer1", while the label shows
		// the raw server name. The table theme from the same response is then applied and opened
		// through HandleTheme.
		case CHANGE_DEALER:
			if (string.Compare(_dataObject.GetUtfString("currentDealer"), "Dealer0") == 0)
			{
				MyInfo.CurrentDealer = "dealer1";
			}
			else
			{
				Debug.Log("current dealer------------->>" + _dataObject.GetUtfString("currentDealer"));
				MyInfo.CurrentDealer = _dataObject.GetUtfString("currentDealer");
			}
			GamePlay.instance.dealerNameText.text = _dataObject.GetUtfString("currentDealer");
			GamePlay.instance.DealerManagerOnStart(MyInfo.CurrentDealer);
			themeName_Info = _dataObject.GetUtfString("tableTheme");
			GamePlay.instance.ThemeManagerOnStart("classic", themeName_Info);
			HandleTheme(themeName_Info);
			break;


		}
	}

	/// <summary>
	/// Uses the same index i for the response arrays and for giftList, dealerList and themesList. A
	/// server entry at position i fills the i-th slot of the list named by its category, so each
	/// list must be at least as long as the positions used for its category.
	/// </summary>
	public void HandleItemList()
	{

		for (int i = 0; i < ItemListData.amountList.Length; i++)
		{

			if (ItemListData.categoryType[i] == "gifts")
			{
				GamePlay.instance.giftList[i].amount = ItemListData.amountList[i];
				GamePlay.instance.giftList[i].giftAmtText.text = ItemListData.amountList[i].ToString();

			}
			if (ItemListData.categoryType[i] == "dealer")
			{
				GamePlay.instance.dealerList[i].dealerName = ItemListData.name[i];
				GamePlay.instance.dealerList[i].amount = ItemListData.amountList[i];
				GamePlay.instance.dealerList[i].id = ItemListData.itemIds[i];
				GamePlay.instance.dealerList[i].itemTypes = ItemListData.itemTypes[i];
				GamePlay.instance.dealerNametext[i].text = GamePlay.instance.dealerList[i].dealerName;

				GamePlay.instance.dealerPriceText[i].text = "Price : " + ItemListData.amountList[i].ToString();

			}
			if (ItemListData.categoryType[i] == "theme")
			{
				GamePlay.instance.themesList[i].themeName = ItemListData.name[i];
				GamePlay.instance.themesList[i].amount = ItemListData.amountList[i];
				GamePlay.instance.themesList[i].id = ItemListData.itemIds[i];
				GamePlay.instance.themesList[i].itemTypes = ItemListData.itemTypes[i];
				GamePlay.instance.themesList[i].themeAmtText.text = ItemListData.amountList[i].ToString();
			}
		}
	}

	/// <summary>
	/// Static storage for the last ItemListGame response; all five arrays share one index.
	/// </summary>
	public class ItemListData
	{
		public static double[] amountList;
		public static int[] itemIds;
		public static string[] categoryType;
		public static string[] name;
		public static string[] itemTypes;
	}
	/// <summary>
	/// Counts waitTimer down once per frame and shows the ceiling of the time left, e.g. 4.3 s
	/// shows "Game will start in 5". The text hides when the timer reaches zero, and also right
	/// away if the timer was not positive to begin with.
	/// </summary>
	IEnumerator Timer()
	{
		while (waitTimer > 0)
		{
			waitTimer -= Time.deltaTime;
			float waitTime = Mathf.CeilToInt(waitTimer);
			waitTimerTxt.SetActive(true);
			waitTimerTxt.GetComponent<Text>().text = "Game will start in " + waitTime.ToString();
			yield return null;
		}
		waitTimerTxt.SetActive(false);
	}

	/// <summary>
	/// Sets the answer flag before sending, because SideShowRequestAcceptOrReject reads it from the
	/// static field.
	/// </summary>
	public void SideShowRequestAccept()
	{
		SideShowAcceptReject_b = true;
		SideShowRequestAcceptOrReject();
		sideShowPanel.SetActive(false);
	}

	public void SideShowRequestReject()
	{
		SideShowAcceptReject_b = false;
		SideShowRequestAcceptOrReject();
		sideShowPanel.SetActive(false);
	}


	/// <summary>
	/// Sends the stored side-show ids back with the answer; the long ids are cast to int for
	/// PutInt.
	/// </summary>
	public void SideShowRequestAcceptOrReject()
	{
		SFSObject sfsObj = new SFSObject();
		sfsObj.PutInt("senderId", (int)(sideShow_senderId));
		sfsObj.PutInt("receiverId", (int)(sideShow_recieverId));
		sfsObj.PutBool("requestStatus", SideShowAcceptReject_b);
		sfsObj.PutInt("requestId", sideShow_requestId);
		SFS.SendExtensionRequest("SideShowRequestAcceptOrReject", sfsObj);

	}

	/// <summary>
	/// Requests another player's history; the UserHistory reply opens PlayerProfile with the
	/// returned stats. The SFS id is stored on the profile only when that instance exists.
	/// </summary>
	public void GetPlayerProfile(int playerId, string playerName)
	{
		SFSObject sfsObj = new SFSObject();
		sfsObj.PutInt("userId", LoadLoginData.userId);
		sfsObj.PutUtfString("userName", playerName);
		SFS.SendExtensionRequest("UserHistory", sfsObj);

		Debug.Log("Request for UserHistory : \n" + sfsObj.GetDump());

		if (PlayerProfile.Instance != null)
			PlayerProfile.Instance.sfsId = playerId;
	}
	/*Give tip request to Dealer*/
	public void GiveTipToDealer(double tipAmount)
	{
		SFSObject sfsObj = new SFSObject();
		sfsObj.PutInt("userId", LoadLoginData.userId);
		sfsObj.PutInt("gameId", 1);
		sfsObj.PutInt("clientId", LoadLoginData.clientId);
		sfsObj.PutUtfString("dealer_name", MyInfo.CurrentDealer);
		sfsObj.PutDouble("amount", tipAmount);

		SFS.SendExtensionRequest(GIVE_TIP, sfsObj);
		Debug.Log("Request for SendTip :\n" + sfsObj.GetDump());

		this.tipAmount = tipAmount;

	}

	//perform gift request in the game

	public static List<string> receiverNameList = new List<string>();
	/// <summary>
	/// Looks up the gift by id in GamePlay's giftList to get its name and value, then sends one
	/// GiftInfo request to every selected receiver. If no id matches, the request carries an empty
	/// name and a value of 0. The server's GiftInfo broadcast drives GiftAnim.
	/// </summary>
	public void GiftInfo(int giftIndex)
	{

		if (receiverNameList.Count == 0)
		{
			Debug.Log("Please Select any User");
			return;
		}

		string giftName = string.Empty;

		double giftValue = 0.0;

		for (int i = 0; i < GamePlay.instance.giftList.Length; i++)
		{
			if (giftIndex == GamePlay.instance.giftList[i].id)
			{
				giftName = GamePlay.instance.giftList[i].giftName;
				giftValue = GamePlay.instance.giftList[i].amount;
				AudioPlayer.PlaySFX("click", 0f);
				break;
			}
		}


		string[] realReceiverName = receiverNameList.ToArray();
		for (int i = 0; i < realReceiverName.Length; i++)
		{
			Debug.Log("receiverName -----" + realReceiverName[i]);
		}

		SFSObject sfsobj = new SFSObject();
		sfsobj.PutInt("senderId", LoadLoginData.userId);
		sfsobj.PutUtfString("senderName", MyInfo.My_UserName);
		sfsobj.PutUtfStringArray("receiverName", realReceiverName);
		sfsobj.PutInt("giftIndex", giftIndex);
		sfsobj.PutDouble("giftValue", giftValue);
		sfsobj.PutUtfString("giftName", giftName);
		sfsobj.PutInt("clientId", LoadLoginData.clientId);

		SFS.SendExtensionRequest(GIFT_INFO, sfsobj);
		Debug.Log("Request for GiftInfo :\n" + sfsobj.GetDump());
	}

	//Request to get tip range
	void GetTipRange()
	{
		SFSObject sfsObj = new SFSObject();
		sfsObj.PutInt("clientId", 1);
		Debug.Log("Request for tip range");
		SFS.SendExtensionRequest(TIP_RANGE, sfsObj);
	}

	/// <summary>
	/// Replaces the allowed tip amounts only when tipping is permitted; otherwise the list stays
	/// empty and a toast explains why.
	/// </summary>
	void HandleTipRange(SFSObject dataObject)
	{
		Tips.Clear();
		if (dataObject.GetBool("canTip"))
		{
			Tips.AddRange(dataObject.GetDoubleArray("tip"));
		}
		else
		{
			GamePlay.instance.ShowToast("You can't give tip");
		}
	}

	//Handle Gameandplayersinfor for standup
	public void HandleGameAndPlayersinfoForStandUp(SFSObject dataObject)
	{
		GamePlay.instance.AssignPlayersInfo(dataObject);
	}

	/// <summary>
	/// Creates an object only for the pots from index j onward, so pots already shown are not
	/// duplicated. Each one is placed at sidePotEndPosition[j] and then j advances. Example: j = 1
	/// with three pots creates indices 1 and 2 and leaves j at 3. sidePotEndPosition must hold as
	/// many entries as the largest pot count.
	/// </summary>
	public void HandleSidePot(SFSObject dataResponse)
	{
		if (dataResponse.ContainsKey("sidePots"))
		{
			sidePotClass.sidePots = dataResponse.GetDoubleArray("sidePots");
			for (int i = j; i < sidePotClass.sidePots.Length; i++)
			{
				GameObject sidePotObjInstance = Instantiate(sidePotObjInst);
				sidePotObjInstance.transform.SetParent(this.sidePotParent.transform, false);
				Debug.Log("i------------------------" + i + "j-------------------------" + j);
				sidePotObjInstance.SetActive(true);
				sidePotManager manager = sidePotObjInstance.transform.GetComponent<sidePotManager>();
				manager.sidePotText.text = sidePotClass.sidePots[i].ToString();
				manager.sidePot_Pos_.position = sidePotEndPosition[j].position;
				posAnim = new Position(sidePotObjInstance.transform, sidePotParent.transform.position, sidePotEndPosition[j].position, 0.5f, false);
				j++;
			}
		}
	}


	/// <summary>
	/// On success it closes the buy screen, shows apply, switches the menu and refreshes the
	/// dealer. The toast depends on which flag is set, checked dealer first and then theme; with
	/// neither set, theme purchases are fetched again and the server's message is shown. A failed
	/// result changes nothing.
	/// </summary>
	public void HandlePlayerPurchaseitem(SFSObject dataResponse)
	{
		Debug.Log("Response PlayerPurchaseitem : " + dataResponse.GetDump());
		if (dataResponse.GetBool("dbResult"))
		{

			buyscreen.SetActive(false);
			applyButton.SetActive(true);
			Debug.Log("----------------------------------------------------------------------------------->>>>>>>>>>");
			GamePlay.instance.gameplayScreenMenuManager.ActivateMenuManager(1);
			GamePlay.instance.SetDealer();

			if (applyingDealer)
			{
				applyingDealer = false;
				GamePlay.instance.ShowToast("Dealer changed");

			}
			else if (applyingTheme)
			{
				applyingTheme = false;
				GamePlay.instance.ShowToast("Theme changed");

			}
			else
			{
				GetPlayersBuysForTheme("theme");
				GamePlay.instance.ShowToast(dataResponse.GetUtfString("message"));
			}



		}
	}


	//theme buy screen
	public void HandleTheme(string themeName)
	{
		currentOpenTheme = themeName;
		GamePlay.instance.buyThemeBool = true;
		Debug.Log("Apply Button Hide From Here-------------------------------------------------------------------");
		string price = string.Empty;
		// Ownership is checked against the names last received from GetPlayersBuys.
		bool check = namePurchasedtheme.Contains(themeName);
		for (int i = 0; i < GamePlay.instance.themesList.Length; i++)
		{
			if (themeName == GamePlay.instance.themesList[i].themeName)
			{
				price = GamePlay.instance.themesList[i].amount.ToString();
				buyscreen.SetActive(true);
				Debug.Log("Apply Button Hide From Here-------------------------------------------------------------------");
				break;
			}
		}

		GamePlay.instance.themePriceText.text = price;

		for (int i = 0; i < namePurchasedtheme.Count; i++)
		{
			Debug.Log("Purchased theme :: " + namePurchasedtheme[i]);
		}
		if (themeName == "festival")
		{
			buyscreen.SetActive(false);
			applyButton.SetActive(true);
			Debug.Log("Apply Button Hide From Here-------------------------------------------------------------------");

		}
		else
		{
			if (!check)
			{
				Debug.Log("Apply Button Hide From Here-------------------------------------------------------------------");
				themebuyButton.GetComponent<Button>().onClick.RemoveAllListeners();
				themebuyButton.GetComponent<Button>().onClick.AddListener(() =>
				{
					PlayerItemsPurchaseForTheme(themeName);
					buyscreen.SetActive(false);
					applyButton.SetActive(true);
				GamePlay.instance.ThemeContainer.gameObject.SetActive (false);
				});
			}
			else
			{
				buyscreen.SetActive(false);
				applyButton.SetActive(true);
				Debug.Log("Apply Button Hide From Here-------------------------------------------------------------------");


			}
		}


	}

	/// <summary>
	/// Returns from apply mode to the buy screen.
	/// </summary>
	public void OnClicKBackBtnTheme()
	{
		buyscreen.SetActive(true);
		applyButton.SetActive(false);
	}

	//get PlayerBuys handler
	public void HandlePlayerBuy(SFSObject dataResponse)
	{

		if (dataResponse.GetBool("dbResult"))
		{
			proType = dataResponse.GetUtfStringArray("proType");
			name = dataResponse.GetUtfStringArray("name");
			for (int i = 0; i < proType.Length; i++)
			{
				if (proType[i] == "theme")
				{

					int activeId = 0;
					for (int j = 0; j < dataResponse.GetIntArray("is_active").Length; j++)
					{
						if (dataResponse.GetIntArray("is_active")[j] == 1)
						{
							GamePlay.instance.ThemeManagerOnStart(GameType, name[j]);
							break;
						}
					}
					proTypePurchased.Clear();
					for (int j = 0; j < proType.Length; j++)
					{
						proTypePurchased.Add(proType[j]);
					}
					namePurchasedtheme.Clear();
					for (int j = 0; j < name.Length; j++)
					{
						namePurchasedtheme.Add(name[j]);
					}

				}
				else if (proType[i] == "dealer")
				{
					for (int j = 0; j < dataResponse.GetIntArray("is_active").Length; j++)
					{
						if (dataResponse.GetIntArray("is_active")[j] == 1)
						{
							string dealerCreationTime = dataResponse.GetUtfStringArray("creationTime")[j];
							// The server time's space is turned into 'T' and "00Z" is appended
							// before it is stored as the dealer creation time.
							dealerCreationTime = dealerCreationTime.Replace(' ', 'T') + "00Z";
							MyInfo.DealerCreated_Time = dealerCreationTime;
							MyInfo.CurrentDealer = name[j];
							GamePlay.instance.DealerManagerOnStart(MyInfo.CurrentDealer);
							break;
						}
					}
					namePurchasedDealer.Clear();
					for (int j = 0; j < name.Length; j++)
					{
						namePurchasedDealer.Add(name[j]);
					}
					SetPurchagedDealer(LoadLoginData.dealerPrice.ToString("F0"), namePurchasedDealer);
				}
			}
		}
		GamePlay.instance.gotPlayerBuys = true;
		if (GamePlay.instance.gotPlayersInfo)
		{
			Loader.SetActive(false);
		}
	}

	/// <summary>
	/// On success, stores the theme and dealer prices and refreshes the theme price label from
	/// LoadLoginData.
	/// </summary>
	public void HandleThemeAndDealerPrice(SFSObject dataResponse)
	{
		Debug.Log("Response HandleThemeAndDealerBuy : " + dataResponse.GetDump());
		if (dataResponse.GetBool("dbResult"))
		{
			themePrice = dataResponse.GetDouble("themePrice");
			dealerPrice = dataResponse.GetDouble("dealerPrice");
			GamePlay.instance.themePriceText.text = LoadLoginData.themePrice.ToString("F0");

			string price = dealerPrice.ToString();
			if (namePurchasedDealer != null)
			{
				SetPurchagedDealer(LoadLoginData.dealerPrice.ToString("F0"), namePurchasedDealer);
			}

		}
		else
		{

			Debug.Log("DbResultFalse_PRICE");
		}

	}

	void SetPurchagedDealer(string price, List<string> purchagedDealer)
	{
		for (int i = 0; i < GamePlay.instance.dealerName.Count; i++)
		{
			for (int j = 0; j < purchagedDealer.Count; j++)
			{
				if (GamePlay.instance.dealerName[i] == purchagedDealer[j])
				{
					break;
				}
			}
		}
	}

	//buy dealer handler
	public void HandleDealerBuy(string dealerName)
	{
		selectedDealer = dealerName;
		Debug.Log("-------------HandleDealerBuy----------------");
		string dealerPrice = string.Empty;
		string zoneName = string.Empty;
		for (int i = 0; i < GamePlay.instance.dealerList.Length; i++)
		{
			if (dealerName == GamePlay.instance.dealerList[i].dealerName)
			{
				dealerPrice = GamePlay.instance.dealerList[i].amount.ToString();
				zoneName = GamePlay.instance.dealerList[i].dealerName;
				Debug.Log("dealername---------------" + dealerPrice);
				break;
			}
		}

		currentDealerOpen = dealerName;
		if (!namePurchasedDealer.Contains(dealerName))
		{
			GamePlay.instance.dealerBuyScreen.SetActive(true);
			byDealerPriceTxt.text = string.Empty;
			byDealerPriceTxt.text = dealerPrice;
			Debug.Log("-------------HandleDealerBuy----------------333333333333333333333333333333333333333333333333333333333333333333333333333333333");
			Debug.Log("-------------HandleDealerBuy----------------");
		}
		else
		{

			applyingDealer = true;
			PlayerItemsPurchaseForDealer(currentDealerOpen);
			GamePlay.instance.dealerBuyScreen.SetActive(false);
			GamePlay.instance.ChangeDealer(currentDealerOpen);
			Debug.Log("-------------HandleDealerBuy----------------333333333333333333333333333333333333333333333333333333333333333333333333333333333");
		}
	}

	/// <summary>
	/// Shows the waiting text only when the last PlayersInfo list had exactly one entry.
	/// </summary>
	public void HandleAiPlayer(SFSObject dataResponse)
	{
		Debug.Log("dataResponse : " + dataResponse.GetDump());
		if (playerNameFinal.Length == 1)
		{
			StartCoroutine(waitText());
		}
	}

	IEnumerator waitText()
	{
		waitingText.SetActive(true);
		yield return new WaitForSeconds(3f);
		waitingText.SetActive(false);
		yield return new WaitForSeconds(1f);
	}

	/// <summary>
	/// Shows the sit-here option once both a restart and a requested stand-up have been seen, then
	/// clears both flags.
	/// </summary>
	public void HandleStandUpNextRound(SFSObject dataResponse)
	{
		Debug.Log("Handling Stand Up Next Round");
		{
			if (gameRestart && standUpRestart)
			{
				GamePlay.instance.ActivateSitHere();
				standUpRestart = false;
				gameRestart = false;
			}
		}
	}

	/// <summary>
	/// Only a successful leave by the local user marks them as standing; standUpRestart then makes
	/// HandleRestart show sit-here after the round.
	/// </summary>
	public void StandUpNext(SFSObject dataResponse)
	{
		if (dataResponse.GetBool("leavingStatus") && dataResponse.GetUtfString("playerName") == LoadGetUserDetailData.userName)
		{
			GamePlay.instance.isStanding = true;
			standUpRestart = true;
		}
	}

	public void HandleSitHereNextRound(bool gamerestarted)
	{
		Debug.Log("game restarted________________ : " + gamerestarted);
		Debug.Log("standUpRestart______________________ : " + standUpRestart);
	}

	public void OnClickSitHereButton(int seatNumber)
	{
		sitHere = true;
		PlayerSeat = seatNumber;
		Debug.Log("PlayerSeat : " + PlayerSeat);
		GamePlay.instance.DisableSitHereButtons();
		SFSObject sfsobj = new SFSObject();
		sfsobj.PutInt("seatNumber", PlayerSeat);
		sfsobj.PutInt("clientId", 1);
		GamePlay.instance.isStanding = false;
		Debug.Log("Sending Request of Join In : " + sfsobj.GetDump());
	}

	/// <summary>
	/// Asks to sit at seatIndex, the first empty seat found by HandlePlayersInfo_.
	/// </summary>
	public void OnClickSitHereJoinRequest()
	{
		Debug.Log("----------------------------------------------------------------------------------------------");
		SFSObject sfsobj = new SFSObject();
		sfsobj.PutInt("clientId", 1);
		sfsobj.PutInt("seatNumber", seatIndex);
		SFS.SendExtensionRequest(JOIN_IN, sfsobj);
		Debug.Log("Sending Request of Join In : " + sfsobj.GetDump());
	}
	//handle standup response
	public void StandUp(SFSObject dataResponse)
	{
		Debug.Log("STAND_UP : " + dataResponse.GetDump());
		if (dataResponse.GetBool("standUpStatus"))
		{
			GamePlay.instance.ActivateSitHere();
			GamePlay.instance.StopAllTurn();
		}

	}

	public void handlegetDump(SFSObject dataresponse)
	{
		Debug.Log("UpdateAmount of User !!!!!!!!!!!!!!!!!!!!!!!!!! : " + dataresponse.GetDump());
	}
	/*handle the avatar info*/
	public void HandlePlayerAvatar(SFSObject dataObject)
	{
		playerName_Avatar = dataObject.GetUtfStringArray("playersName");
		playersAvatar = dataObject.GetUtfStringArray("playersAvtar");
		playerBalance = dataObject.GetDoubleArray("playersAmount");
		GamePlay.instance.SetAvatarPlayerImage(playersAvatar, playerName_Avatar, playerBalance);
	}

	/// <summary>
	/// Builds a readable dump with one line per key in the form "[type]key:value", e.g.
	/// "[int]wait:5". Type codes strictly between UTF_STRING and SFS_OBJECT are treated as
	/// collections and listed one element per line through GetCollectionDump. The text is logged
	/// and returned.
	/// </summary>
	string DumbDetails(string _extName, SFSObject dataObject)
	{
		StringBuilder sb = new StringBuilder();
		string[] _keys = dataObject.GetKeys();
		for (int i = 0; i < _keys.Length; i++)
		{
			SFSDataWrapper _data = dataObject.GetData(_keys[i]);
			sb.AppendFormat("[{1}]{0}:", _keys[i], ((SFSDataType)_data.Type).ToString().ToLower());
			if (_data.Type > (int)SFSDataType.UTF_STRING && _data.Type < (int)SFSDataType.SFS_OBJECT)
			{
				sb.Append(GetCollectionDump(_data.Data as IEnumerable));
			}
			else
			{
				sb.Append(_data.Data);
			}
			sb.Append("\n");
		}
		Debug.Log(string.Format("Response of {0} : {1}", _extName, sb.ToString()));
		return sb.ToString();
	}


	/// <summary>
	/// Puts each element on its own line, each preceded by a newline; the enumerator is reset first
	/// so listing starts at the first element.
	/// </summary>
	public static string GetCollectionDump(IEnumerable collection)
	{
		StringBuilder sb = new StringBuilder();
		var enu = collection.GetEnumerator();
		enu.Reset();
		while (enu.MoveNext())
		{
			sb.Append("\n" + enu.Current.ToString());
		}
		return sb.ToString();
	}
	/*ON SEEING PLAYERS CARD BY DOUBLE TAPPING PLAYER AVATAR.*/
	public void HandleSeenPlayer(SFSObject dataObject)
	{
		GamePlay.instance.SeenPlayer(dataObject);
	}

	/// <summary>
	/// A reply naming the current table only hides the loader and shows a toast. Otherwise the new
	/// name is stored in LobbyServer and PlayerPrefs. If it differs from the last joined room,
	/// LogOutForSwitchTable is set and Logout(false) runs; its LeaveRoom success sets
	/// MyInfo.switched and reloads GamePlay, where StartGame joins the new room directly.
	/// </summary>
	public void HandleQuickMatchRequest(SFSObject dataObject)
	{
		Debug.Log("In HandleQuickMatchRequest");
		if (dataObject.GetUtfString("tableName") == LobbyServer.tableName)
		{
			Loader.SetActive(false);
			GamePlay.instance.ShowToast("Already in same table ");
			Debug.Log("Already in same table");

		}
		else
		{
			switchTableName = dataObject.GetUtfString("tableName");
			LobbyServer.tableName = dataObject.GetUtfString("tableName");
			PlayerPrefs.SetString("tableName", switchTableName);
			if (LobbyServer.lastRoomJoin != LobbyServer.tableName)
			{
				LobbyServer.lastRoomJoin = dataObject.GetUtfString("tableName");
				Debug.Log("starting to switch room");
				LogOutForSwitchTable = true;
				Debug.Log("___________________________________________________1");
				Logout(false);
			}
			else
			{
				Debug.Log("LobbyServer.lastRoomJoin == LobbyServer.tableName");
			}
		}
	}

	/// <summary>
	/// Leaves the room and reloads the game scene on success; a failure is only logged.
	/// </summary>
	private void LeaveRoomForSwitchTable()
	{
		Debug.Log("Leaving for Switch Table");
		SFS.LeaveRoom(() =>
		{
			ReloadGame();
		},
		() =>
		{
			Debug.Log("error while leaaving room");
		});
	}

	/// <summary>
	/// Shows the loader, then loads the GamePlay scene asynchronously, which recreates this
	/// component.
	/// </summary>
	void ReloadGame()
	{
		Debug.Log("Reloading now");
		Loader.SetActive(true);
		SceneManager.LoadSceneAsync("GamePlay");
	}

	void GoToLobby()
	{
		Loader.SetActive(true);
		SceneManager.LoadScene("Lobby");
	}

	/// <summary>
	/// Joins the stored table room, then lets GamePlay reload its own state.
	/// </summary>
	void SwitchTable()
	{
		SFS.SwitchRoom(LobbyServer.tableName, () =>
		{
			GamePlay.instance.ReloadGameOnSwitchTable();
		}, null);
	}

	public void ResetTableInfo()
	{
		tableBootCollectionText.text = "";
		GamePlay.instance.BootReset();
	}

	public void HandleSideShow(SFSObject dataObject)
	{
		Debug.Log("response SideShowRequesy : " + dataObject.GetDump());
	}

	/// <summary>
	/// A forced side show passes the whole payload to GamePlay; a normal one passes both names,
	/// both card sets, the loser and the winner.
	/// </summary>
	public void SideShowCards(SFSObject dataObject)
	{
		Debug.Log("SideShowCards : " + dataObject.GetDump());
		if (isForeSideShow)
			GamePlay.instance.HandleForceSideShow(dataObject.GetUtfString("senderName"), dataObject.GetUtfString("receiverName"), dataObject);
		else
			GamePlay.instance.SideShowHandle(dataObject.GetUtfString("senderName"), dataObject.GetUtfString("receiverName"), dataObject.GetIntArray("senderCards"), dataObject.GetIntArray("receiverCards"), dataObject.GetUtfString("loosePlayer"), dataObject.GetUtfString("winner"));

	}

	public void HandleBettingRound(SFSObject dataObject)
	{
	}

	/// <summary>
	/// When bootPlayers is present, it plays the boot notification and marks the dealer.
	/// whoIsDealer runs parallel to bootPlayers, the first non-zero entry names the dealer, and
	/// each seat is marked only if it is active and carries that name, while all others are
	/// cleared. If no entry is non-zero the name stays empty. Without bootPlayers, the server
	/// message is shown and the user is logged out after 2 s.
	/// </summary>
	public void HandleBootDeducted(SFSObject dataObject)
	{
		if (dataObject.ContainsKey("bootPlayers"))
		{
			GamePlay.instance.PlayBootAmountNotification(dataObject.GetUtfStringArray("bootPlayers"), getBootAMount, dataObject.GetDoubleArray("playerAmounts"));


			int[] dealerDetect = dataObject.GetIntArray("whoIsDealer");
			string dealerDetect_string = "";
			for (int i = 0; i < dealerDetect.Length; i++)
			{
				if (dealerDetect[i] != 0)
				{
					dealerDetect_string = dataObject.GetUtfStringArray("bootPlayers")[i];
					break;
				}
			}
			for (int i = 0; i < GamePlay.instance.SeatContainer.transform.childCount; i++)
			{
				SeatInfo seatInfo = GamePlay.instance.SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>();
				if (seatInfo.gameObject.activeSelf && seatInfo.SetPlayerName == dealerDetect_string)
				{
					seatInfo.SetDealer(true);
				}
				else
				{
					seatInfo.SetDealer(false);
				}
			}

			GamePlay.instance.BootCollectionAmt_Text.text = "";
		}
		else
		{
			GamePlay.instance.ShowToast(dataObject.GetUtfString("message"));
			Debug.Log("___________________________________________________1");
			Delayed.Function(Logout, false, 2f);
		}

	}

	public void HandleLogoutUser(SFSObject dataObject)
	{
		Debug.Log(" HandleLogoutUser : " + dataObject.GetDump());
	}

	/// <summary>
	/// Last playersName array from PlayersInfo; HandleAiPlayer reads its length.
	/// </summary>
	public static string[] playerNameFinal = new string[0];
	/// <summary>
	/// For status true, it records card distribution, then checks the lists. Low funds for this
	/// user log out after 4 s, and listing as inactive logs out at once. If the user is absent from
	/// playersName while not standing, the seats are left unassigned. For status false, the table
	/// is full: the info timeout is cancelled and the user is logged out after 1.5 s.
	/// </summary>
	public void HandlePlayersInfo_(SFSObject dataObject)
	{

		waitingText.SetActive(false);
		Debug.Log("HandlePlayersInfo_   : " + dataObject.GetDump());
		playerNameFinal = dataObject.GetUtfStringArray("playersName");
		for (int i = 0; i < playerNameFinal.Length; i++)
		{
			if (string.IsNullOrEmpty(playerNameFinal[i]))
			{
				Debug.Log("string null or empty --- ");
				seatIndex = i + 1;
				break;
			}
		}
		if (dataObject.GetBool("status"))
		{
			isCardDistributed = dataObject.GetBool("cardDistributed");
			if (dataObject.ContainsKey("lowFundPlayers"))
			{
				for (int i = 0; i < dataObject.GetUtfStringArray("lowFundPlayers").Length; i++)
				{
					if (MyInfo.My_UserName.Equals(dataObject.GetUtfStringArray("lowFundPlayers")[i]))
					{
						MessageManager.instance.ShowToastMessage("You don't have amount to play");
						Debug.Log("___________________________________________________2");
						Delayed.Function(() => Logout(), 4f);
						break;
					}
				}
			}
			if (dataObject.ContainsKey("inactiveUsers"))
			{
				for (int i = 0; i < dataObject.GetUtfStringArray("inactiveUsers").Length; i++)
				{
					if (dataObject.GetUtfStringArray("inactiveUsers")[i] == MyInfo.My_UserName)
					{
						IsForcefullylogOut = true;
						Debug.Log("___________________________________________________1");
						teen_patti.Logout(false);
						break;
					}
				}
			}

			// Each non-matching name sets isMePresent to false until a match sets it to true and
			// stops the loop; an empty array leaves the previous value.
			for (int i = 0; i < dataObject.GetUtfStringArray("playersName").Length; i++)
			{
				if (MyInfo.My_UserName == dataObject.GetUtfStringArray("playersName")[i])
				{
					isMePresent = true;
					break;
				}
				else
					isMePresent = false;
			}
			if (!isMePresent && !GamePlay.instance.isStanding)
			{
				IsForcefullylogOut = true;
				Debug.Log("kya batao!!");
				return;
			}

			GamePlay.instance.AssignPlayersInfo(dataObject);
		}
		else
		{
			CancelInvoke("InfoTimeout");
			MessageManager.instance.ShowToastMessage("Table already full!");
			Debug.Log("___________________________________________________4");
			Delayed.Function(() => Logout(), 1.5f);
		}
	}

	public void GotoLobby()
	{
		SceneManager.LoadScene("Lobby");
	}

	#region  DEALER_AND_THEME

	/// <summary>
	/// Sets applyingTheme so the purchase reply shows "Theme changed", and sends the purchase for
	/// the theme last opened by HandleTheme.
	/// </summary>
	public void OnThemeApplyButtonClick()
	{
		applyingTheme = true;
		teen_patti.PlayerItemsPurchaseForTheme(currentOpenTheme);
		GamePlay.instance.OnThemeApplyClick();
		buyscreen.SetActive(true);
		applyButton.SetActive(false);
	}

	/// <summary>
	/// The GetPlayersBuys reply is handled by HandlePlayerBuy.
	/// </summary>
	public void GetPlayersBuysForTheme(string product)
	{
		SFSObject sfsobj = new SFSObject();
		sfsobj.PutInt("userId", LoadLoginData.userId);
		sfsobj.PutUtfString("proType", product);
		SFS.SendExtensionRequest(GET_PLAYERS_BUYS, sfsobj);
		Debug.Log("Request for GetPlayersBuys :\n" + sfsobj.GetDump());
	}

	//request buy dealer
	public void PlayerItemsPurchaseForDealer(string dealerName)
	{
		Debug.Log("------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------" + themeName);
		string dealerName1 = string.Empty;
		string dealerType = string.Empty;
		string dealerPrice = string.Empty;

		for (int i = 0; i < GamePlay.instance.dealerNametext.Length; i++)
		{
			if (dealerName == GamePlay.instance.dealerList[i].dealerName)
			{
				dealerName1 = GamePlay.instance.dealerList[i].dealerName;
				dealerType = GamePlay.instance.dealerList[i].itemTypes;
				dealerPrice = GamePlay.instance.dealerList[i].amount.ToString();
				break;
			}
		}
		byDealerPriceTxt.text = dealerPrice;

		SFSObject dataObject = new SFSObject();
		dataObject.PutInt("userId", LoadLoginData.userId);
		dataObject.PutUtfString("propName", dealerName1);
		dataObject.PutUtfString("propType", dealerType);
		dataObject.PutInt("clientId", LoadLoginData.clientId);
		dataObject.PutInt("gameId", 1);
		dataObject.PutUtfString("itemName", dealerName1);
		dataObject.PutUtfString("itemCat", dealerType);
		SFS.SendExtensionRequest(PAYER_ITEMS_PURCHASE, dataObject);
		Debug.Log("Request : PlayerItemsPurchase" + dataObject.GetDump());
	}

	//request buy theme handler
	public void PlayerItemsPurchaseForTheme(string themeName)
	{
		Debug.Log("------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------" + themeName);
		if (!GamePlay.instance.buyThemeBool)
		{
			Debug.Log("------------------------------------------------------------------------------bool false-----------------------------------------------------------------------");
			MessageManager.instance.ShowToastMessage("Please Select Theme");
			return;
		}

		string themeName1 = string.Empty;
		string themeType = string.Empty;
		string themePrice = string.Empty;


		for (int i = 0; i < GamePlay.instance.themesList.Length; i++)
		{
			if (themeName == GamePlay.instance.themesList[i].themeName)
			{
				themeName1 = GamePlay.instance.themesList[i].themeName;
				themeType = GamePlay.instance.themesList[i].itemTypes;
				themePrice = GamePlay.instance.themesList[i].amount.ToString();
				break;
			}
		}
		Debug.Log("------------------------------------------");
		SFSObject dataObject = new SFSObject();
		dataObject.PutInt("userId", LoadLoginData.userId);
		dataObject.PutUtfString("propName", themeName1);
		dataObject.PutUtfString("propType", themeType);

		dataObject.PutInt("clientId", 1);
		dataObject.PutInt("gameId", 1);
		dataObject.PutUtfString("itemName", themeName1);
		dataObject.PutUtfString("itemCat", themeType);
		SFS.SendExtensionRequest(PAYER_ITEMS_PURCHASE, dataObject);
		Debug.Log("Request for purchase or apply theme ");
		Debug.Log("Request : PlayerItemsPurchase" + dataObject.GetDump());
	}

	//get Theme and Dealer Price
	public void GetThemeAndDealerPrice()
	{
		SFSObject dataObject = new SFSObject();

		SFS.SendExtensionRequest(GET_ITEMS_PRICE, dataObject);
		Debug.Log("Request : GetItemsPrice" + dataObject.GetDump());
	}

	/// <summary>
	/// Plays the click only when the "sound" preference is 0, which is also its default. The
	/// StandUpNext reply is handled by StandUpNext(SFSObject).
	/// </summary>
	public void StandUpNext()
	{
		if (PlayerPrefs.GetInt("sound", 0) == 0)
		{
			AudioPlayer.PlaySFX("Common_Button", 0f);
		}
		SFSObject sfsobj = new SFSObject();
		SFS.SendExtensionRequest(STAND_UP_NEXT, sfsobj);
	}

	/// <summary>
	/// Deals the cards only when the payload carries a "cards" array, paired with "playerNames".
	/// </summary>
	public void HandlePlayersCards(SFSObject dataObject)
	{
		if (dataObject.ContainsKey("cards"))
		{

			GamePlay.instance.PlayCardDistribution(dataObject.GetUtfStringArray("cards"), dataObject.GetUtfStringArray("playerNames"));

		}
	}

	#endregion DEALER_AND_THEME

	#region WINNER
	/// <summary>
	/// Chooses the forced side-show path in SideShowCards.
	/// </summary>
	public static bool isForeSideShow = false;


	/// <summary>
	/// Shows how the hand was won and runs the winner animation. When both the commission rate and
	/// the stored pot are non-zero, it shows commission = rate * pot / 100, e.g. 5 and 200 give
	/// "10.00", animated to tipAmountToPos and hidden after 1.5 s. A maintenance flag opens the
	/// panel after 4 s and logs out 2 s after that.
	/// </summary>
	void HandleWinner(SFSObject dataObject)
	{
		{ 
GamePlay.instance.ShowToast(dataObject.GetUtfString("winBy"));
GamePlay.instance.winnerHandleAnim(dataObject.GetUtfStringArray("winnerPlayers"), dataObject.GetDoubleArray("winAmount"), dataObject.GetDoubleArray("playerAmounts"), dataObject.GetIntArray("bonusCards"), dataObject.GetBool("bonusWinner"));

if(dataObject.GetDouble("commissionAmt")!=0 && potAmount!= 0)
{
commissionAmountText.text= (dataObject.GetDouble("commissionAmt")*potAmount/100).ToString("F2");
			commissionAmountObject.SetActive(true);
			new Position(commissionAmountObject.transform,GamePlay.instance.toCollectingAmountPOsition.position,tipAmountToPos.position,1.5f,false);
			Delayed.Function(commissionAmountObject.SetActive,false,1.5f);

}
if (dataObject.GetInt("maintanance") == 1)
{

	Delayed.Function(() =>
	{
		maintenanceText.text = dataObject.GetUtfString("message");
		maintenancePanel.SetActive(true);
		Debug.Log("___________________________________________________1");
		Delayed.Function(Logout, true, 2f);
	}, 4f);
}

}
	}

	#endregion WINNER

	#region  GAMEPLAY_BUTTONS
	/// <summary>
	/// Marks the user as standing before the request, so a later PlayersInfo that no longer lists
	/// them still assigns the seats instead of returning early.
	/// </summary>
	public void OnClickStandUp()
	{
		GamePlay.instance.isStanding = true;
		if (PlayerPrefs.GetInt("sound", 0) == 0)
		{
			AudioPlayer.PlaySFX("Common_Button", 0f);
		}
		SFSObject sfsobj = new SFSObject();
		SFS.SendExtensionRequest(STAND_UP, sfsobj);
		Debug.Log("Stand Up : " + sfsobj.GetDump());
	}

	/// <summary>
	/// Removes the side-pot objects, clears card distribution and marks the restart. The sit-here
	/// option appears only if a stand-up-next was accepted; standUpRestart itself is not cleared
	/// here.
	/// </summary>
	private void HandleRestart()
	{
		onGamerestart();
		isCardDistributed = false;
		gameRestart = true;
		GamePlay.instance.ResetGameComponentOnResart(false);
		Debug.Log("Activating sitHereImage");
		if (standUpRestart)
		{

			GamePlay.instance.ActivateSitHere();
		}
	}


	/// <summary>
	/// Both logging-out flags are set before anything is sent, so responses that arrive while
	/// leaving are ignored. It sends LogoutUser and leaves the room. During a table switch it sets
	/// MyInfo.switched and reloads GamePlay; otherwise it loads the Lobby. A failed leave is only
	/// logged.
	/// </summary>
	public void Logout(bool maintenance = false)
	{
		Loader.SetActive(true);
		GamePlay.instance.loggingOut = true;
		loggingOut = true;
		SFSObject dataObject = new SFSObject();

		SFS.SendExtensionRequest("LogoutUser", dataObject);
		Debug.Log("LogoutUser : " + dataObject.GetDump());
		Loader.SetActive(true);
		if (LogOutForSwitchTable)
		{
			Debug.Log("--------------------if-------------");
			SFS.LeaveRoom(() =>
			{
				MyInfo.switched = true;
				ReloadGame();
			}, null);
		}
		else
		{
			Debug.Log("--------------------else-------------");
			SFS.LeaveRoom(() =>
			{
				OnLeaveRoomSuccess();
			},
			() =>
			{
				Debug.Log("error while leaaving room");
			});
		}
	}

	public void JoinInrequest()
	{
		SFSObject sfsobj = new SFSObject();
		sfsobj.PutInt("seatNumber", desiredSeat);
		Debug.Log("Request  :  JoinIn : " + sfsobj.GetDump());
	}

	/// <summary>
	/// Fills the red timer image back to full, sends the bet and stops the turn visuals right away,
	/// without waiting for the PlayerBet reply.
	/// </summary>
	public void PlaceBet(string betType, double Amt)
	{
		GamePlay.instance.timerRedImage.fillAmount = 1;
		SFSObject sfsobj = new SFSObject();
		sfsobj.PutUtfString("BetType", betType);
		sfsobj.PutDouble("Bet", Amt);
		Debug.Log("Request  :  BetPlaced : " + sfsobj.GetDump());

		SFS.SendExtensionRequest(BET_PLACED, sfsobj);
		GamePlay.instance.StopAllTurn();
	}

	/// <summary>
	/// Sends an empty side-show request; the SideShowRequest reply is only logged by
	/// HandleSideShow.
	/// </summary>
	public void RequestForSideShow()
	{
		SFSObject sfsobj = new SFSObject();
		Debug.Log("Request  :  SideShowRequest : " + sfsobj.GetDump());
		SFS.SendExtensionRequest(SIDE_SHOW, sfsobj);
	}
	#endregion GAMEPLAY_BUTTONS

	#region HANDLE RESPONSES

	/// <summary>
	/// A maintenance flag opens the panel and logs out after 2 s. A successful join with a low
	/// balance hides the loader and logs out after 2 s; otherwise sit-here is hidden and both
	/// stand-up buttons are enabled. A failed status changes nothing.
	/// </summary>
	private void HandleJoinIn(SFSObject dataObject)
	{
		if (dataObject.GetInt("maintanance") == 1)
		{
			maintenanceText.text = dataObject.GetUtfString("message");
			maintenancePanel.SetActive(true);
			Debug.Log("___________________________________________________1");
			Delayed.Function(Logout, true, 2f);

			return;
		}
		if (dataObject.GetBool("status"))
		{
			if (dataObject.GetBool("lowBal"))
			{
				Loader.SetActive(false);
				GamePlay.instance.ShowToast("You don't have sufficent amount to play game");
				Debug.Log("___________________________________________________1");
				Delayed.Function(Logout, false, 2f);
			}
			else
			{


				GamePlay.instance.DeactivateSitHere();
				GamePlay.instance.standUpButton.interactable = true;
				GamePlay.instance.standUpNextButton.interactable = true;
			}
		}
		else
		{

		}
	}

	/// <summary>
	/// Requires the lowFundPlayers key. A case-insensitive match on the user name logs out after 2
	/// s and skips the rest. While sit-here is shown, finding the user in playersName hides it.
	/// </summary>
	private void HandleGameAndPlayerInfo(SFSObject dataObject)
	{
		for (int i = 0; i < dataObject.GetUtfStringArray("lowFundPlayers").Length; i++)
		{
			if (string.Compare(dataObject.GetUtfStringArray("lowFundPlayers")[i], MyInfo.My_UserName, true) == 0)
			{
				GamePlay.instance.ShowToast("You don't have sufficent amount to play game");
				Debug.Log("___________________________________________________1");
				Delayed.Function(Logout, false, 2f);
				return;
			}
		}
		if (GamePlay.instance.SitHereActive())
		{
			for (int i = 0; i < dataObject.GetUtfStringArray("playersName").Length; i++)
			{
				if (string.Compare(dataObject.GetUtfStringArray("playersName")[i], MyInfo.My_UserName, true) == 0)
				{
					GamePlay.instance.DeactivateSitHere();
					break;
				}
			}
		}
		if (GamePlay.instance.IsGameStarted)
		{
		}
	}

	/// <summary>
	/// Runs 4 s after Start unless HandleInfo or the table-full path has cancelled it; it only
	/// logs.
	/// </summary>
	private void InfoTimeout()
	{
		Debug.Log("___________________________________________________1");
	}

	/// <summary>
	/// Copies the turn timer into FillImage before the maintenance check. On success it cancels the
	/// timeout, shows any positive pot and stores the limits. A maxChaal of 0 is shown as "No
	/// Limit". Private tables lock the switch button and show the table code. The server dealer
	/// "Dealer0" maps to "dealer1", and a dealer named "dealer1" is labelled "Rose". The theme is
	/// applied, then both join requests are sent. A failed result shows a toast and loads the
	/// Lobby.
	/// </summary>
	public void HandleInfo(SFSObject dataObject)
	{
		Debug.Log("---------------- " + dataObject.GetDump());
		Debug.Log("---------HandleInfo------------HandleInfo-----------------HandleInfo--- " + dataObject.GetDump());
		FillImage.WaitTime = dataObject.GetInt("turnTimer");
		Debug.Log("WaitTime----------------->>>" + FillImage.WaitTime);
		if (dataObject.GetInt("maintanance") == 1)
		{
			maintenanceText.text = dataObject.GetUtfString("message");
			maintenancePanel.SetActive(true);
			Debug.Log("___________________________________________________1");
		}
		else
		{
			if (dataObject.GetBool("dbResult"))
			{
				Loader.SetActive(false);
				CancelInvoke("InfoTimeout");
				if (dataObject.ContainsKey("potAmt")&& dataObject.GetDouble("potAmt") > 0)
				{
					GamePlay.instance.BootCollectionAmt_Text.text = dataObject.GetDouble("potAmt").ToString();
					GamePlay.instance.BootCollection.SetActive(true);
				}
				MyInfo.DealerCreated_Time = dataObject.GetUtfString("dealerTime");
				maxPot = dataObject.GetDouble("maxPot");
				maxChaal = dataObject.GetDouble("maxChaal");
				bootAmt = dataObject.GetDouble("bootAmt");
				BootValue.text = bootAmt.ToString();
				if (maxChaal == 0)
					ChaalLimt.text = "No Limit";
				else
					ChaalLimt.text = maxChaal.ToString();
				PotLimit.text = maxPot.ToString();
				getBootAMount = dataObject.GetDouble("bootAmt");
				GamePlay.instance.AssignTableBoot(getBootAMount, maxPot, maxChaal);
				playerName = dataObject.GetUtfStringArray("playersName");
				playerId = dataObject.GetIntArray("playersID");
				reservedSeats = dataObject.GetIntArray("resevedSeats");

				if (dataObject.GetBool("isPrivateTable"))
				{
					SwitchTableButton_GameObj.GetComponent<Button>().interactable = false;
				}
				GameType = dataObject.GetUtfString("gameType");
				tableType = dataObject.GetUtfString("tableType");
				if (Instance.tableType == "VIP")
				{
					GamePlay.instance.ShowToast("VIP-" + bootAmt + "-4 blinds");
				}
				MyInfo.isPrivateTable = dataObject.GetBool("isPrivateTable");
				if (MyInfo.isPrivateTable)
				{
					GamePlay.instance.tableIdCode.text = LobbyServer.tableName;
					GamePlay.instance.tableId.SetActive(true);
				}
				else
				{
					GamePlay.instance.tableId.SetActive(false);
				}
				BottomTableInfo.SetActive(true);
				if (BottomTableInfo != null)
					BottomTableInfo.transform.GetComponent<BottomTableInfoPanel>().InitializeInfo(bootAmt, maxPot, maxChaal, tableType);
				// Stores the names in the static playersNames so they outlive this instance.
				playersNames = dataObject.GetUtfStringArray("playersName");
				GamePlay.instance.IsGameStarted = dataObject.GetBool("gameStarted");
				GamePlay.instance.ShowDistributionCardPopUp = !GamePlay.instance.IsGameStarted;
				if (string.Compare(dataObject.GetUtfString("dealer"), "Dealer0") == 0)
				{
					MyInfo.CurrentDealer = "dealer1";
					selectedDealer = "Rose";
					GamePlay.instance.SetDealer();
				}
				else
				{
					MyInfo.CurrentDealer = dataObject.GetUtfString("dealer");
				}
				GamePlay.instance.dealerNameText.text = dataObject.GetUtfString("dealer");
				if (dataObject.GetUtfString("dealer") == "dealer1")
				{
					GamePlay.instance.dealerNameText.text = "Rose";
				}
				GamePlay.instance.SetDealer();
				GamePlay.instance.DealerManagerOnStart(MyInfo.CurrentDealer);
				themeName_Info = dataObject.GetUtfString("tableTheme");
				GamePlay.instance.ThemeManagerOnStart("classic", themeName_Info);
				JoinInrequest();
				CommonJoinInRequest();




			}
			else
			{
				GamePlay.instance.ShowToast("There is some problem at server side..");
				OnLeaveRoomSuccess();
			}
		}

	}
	#endregion HANDLE RESPONSES


	/// <summary>
	/// Chooses the zone from GamePlay.gameMode. After a table switch, MyInfo.switched means the
	/// session is already in the zone, so only the room is joined and the flag is cleared.
	/// Otherwise the zone is switched first, then the room. Each path fetches the theme purchases
	/// once the room is joined. Any other mode requests nothing.
	/// </summary>
	public void StartGame()
	{
		Debug.Log(" =========================== " + MyInfo.switched);
		Debug.Log(" =========================== " + GamePlay.gameMode);
		if (GamePlay.gameMode == string.Empty || GamePlay.gameMode == "classic" || GamePlay.gameMode == "phuti_kismat")
		{
			currentZone = zone;
			Debug.Log(" =========================== " + MyInfo.switched);
			if (MyInfo.switched)
			{
				SFS.SwitchRoom(LobbyServer.tableName, () =>
				{
					GetPlayersBuysForTheme("theme");
					MyInfo.switched = false;
				}, null);
			}
			else
			{
				SFS.SwitchZone(zone, () =>
				{
					Debug.Log("Switched zone Classic");

					SFS.SwitchRoom(LobbyServer.tableName, () =>
					{
						GetPlayersBuysForTheme("theme");
					}, null);

				}, () =>
				{
					Debug.Log("error while switching zone!!");
				});
			}
		}
		else
			if (GamePlay.gameMode == "Jpatti_pvt_Game")
		{
			currentZone = zonePrivateTable;
			SFS.SwitchZone(zonePrivateTable, () =>
			{
				Debug.Log("---------------------Switched zone : " + currentZone);
				SFS.SwitchRoom(LobbyServer.tableName, () =>
				{
					GetPlayersBuysForTheme("theme");
				}, null);

			}, null);
		}
	}


	/// <summary>
	/// The boot is cast to int before multiplying, so a 2.5 boot with 4 players shows 8.
	/// </summary>
	public void CollectionOfbootAmount(int playersMax)
	{
		bootAmountCollection = playersMax * (int)getBootAMount;
		tableBootCollectionText.text = bootAmountCollection.ToString();
	}


	/// <summary>
	/// Sends "Logout" with the user name, then Logout() sends LogoutUser and leaves the room, and a
	/// further LeaveRoom follows with no callbacks.
	/// </summary>
	void OnApplicationQuit()
	{
		Debug.Log("OnApplicationQuit in Game Play");
		SFSObject dataObject = new SFSObject();
		dataObject.PutUtfString("userName", LoadGetUserDetailData.userName);
		Debug.Log("___________________________________________________1");
		SFS.SendExtensionRequest("Logout", dataObject);
		Logout();
		SFS.LeaveRoom(null, null);
	}






	/// <summary>
	/// Asks the server for this player's cards; the PlayerCards reply passes the room check in the
	/// dispatcher. It also clears playerBet, sets requestedForCards and hides the bottom panel and
	/// the blind button.
	/// </summary>
	public void OnClickSeeButton()
	{
		Debug.Log("insisde ---  OnClickSeeButton ----------");
		GamePlay.instance.playerBet = false;
		SFSObject sfsobj = new SFSObject();
		Debug.Log("Request for PlayerCards : " + sfsobj.GetDump());
		SFS.SendExtensionRequest("PlayerCards", sfsobj);
		requestedForCards = true;
		GamePlay.instance.OnBottomPanelHide();
		TurnHandler.instance.Blind.SetActive(false);

	}


	/// <summary>
	/// Static state shared across scene reloads; isCardDistributed is set from PlayersInfo and
	/// cleared on restart.
	/// </summary>
	public static bool requestedForCards = false;
	public static string[] playersNames = new string[0];
	public static string selectedDealer = string.Empty;
	public static bool isCardDistributed = false;
	public static string themeName_Info = string.Empty;

	/*The player requests a random table in the game*/
	public void OnClickSwitchTable()
	{
		if (PlayerPrefs.GetInt("sound", 0) == 0)
		{
			AudioPlayer.PlaySFX("Common_Button", 0f);
		}
		Loader.SetActive(true);
		SFSObject sfsobj = new SFSObject();
		sfsobj.PutInt("userId", LoadLoginData.userId);
		sfsobj.PutInt("gameId", 1);
		sfsobj.PutInt("clientId", 1);
		sfsobj.PutDouble("maxPot", maxPot);
		sfsobj.PutDouble("maxChaal", maxChaal);
		sfsobj.PutDouble("bootAmt", bootAmt);
		sfsobj.PutUtfString("bettingType", GamePlay.gameMode);
		sfsobj.PutUtfString("moneyType", "Real Money");
		sfsobj.PutUtfString("tableType", "normal");
		sfsobj.PutUtfString("previousTable", SFS.currentRoom.Name);
		SFS.SendExtensionRequest("QuickMatchRequest", sfsobj);
		Debug.Log("QuickMatchRequest : " + sfsobj.GetDump());
	}

	/// <summary>
	/// Creates objects only for pots from playerSidePotsShown onward, placing pot i at child i of
	/// sidePotPosParent. Example: two already shown and three received creates only index 2. The
	/// counter is reset on GameRestarted.
	/// </summary>
	public void HandlePlayerSidePot(SFSObject dataObject)
	{
		if (dataObject.ContainsKey("sidePots"))
		{
			sidePotClass.sidePots = dataObject.GetDoubleArray("sidePots");
			for (int i = playerSidePotsShown; i < sidePotClass.sidePots.Length; i++)
			{
				Debug.Log("side pot creating ");
				Debug.Log("amount " + sidePotClass.sidePots[i]);
				GameObject sidePotInstance = Instantiate(sidePotPrefab);
				sidePotInstance.transform.SetParent(playerSidePotParent, false);
				SidePotItemList sidepotinfo = sidePotInstance.GetComponent<SidePotItemList>();
				sidepotinfo.amount = sidePotClass.sidePots[i];
				sidepotinfo.sidePotPosition = sidePotPosParent.transform.GetChild(i).transform;
				sidePotInstance.SetActive(true);
				posAnim = new Position(sidePotInstance.transform, GamePlay.instance.toMid.position, sidePotPosParent.transform.GetChild(i).transform.position, 1f, false);
				playerSidePotsShown++;
			}
		}
	}

	/// <summary>
	/// Stores the winner arrays, then finds each side-pot winner's seat boot point by name, leaving
	/// null when the winner has no seat. Each shown pot object whose amount equals gameSidePots[j]
	/// and whose winner has a seat gets the distributed amount (parsed from its string) and moves
	/// to that seat over 1 s.
	/// </summary>
	public void HandleSidePotOnWinner(SFSObject dataObject)
	{
		dataWinnerLoad.refundAmounts = dataObject.GetDoubleArray("refundAmounts");
		dataWinnerLoad.gameSidePots = dataObject.GetDoubleArray("gameSidePots");
		dataWinnerLoad.sidePotPlayers = dataObject.GetUtfStringArray("sidePotPlayers");
		dataWinnerLoad.distributedSidePotAmts = dataObject.GetUtfStringArray("distributedSidePotAmts");
		winner_ = true;
		List<Transform> distributingPositions = new List<Transform>();
		distributingPositions.AddRange(new Transform[dataWinnerLoad.sidePotPlayers.Length]);
		for (int i = 0; i < GamePlay.instance.SeatContainer.transform.childCount; i++)
		{
			for (int j = 0; j < dataWinnerLoad.sidePotPlayers.Length; j++)
			{
				if (GamePlay.instance.SeatContainer.transform.GetChild(i).GetComponent<SeatInfo>().SetPlayerName == dataWinnerLoad.sidePotPlayers[j])
				{
					distributingPositions[j] = GamePlay.instance.SeatContainer.transform.GetChild(i).
					GetComponent<SeatInfo>().BootCollectionSourcePoint;
				}
			}
		}
		for (int i = 0; i < playerSidePotParent.transform.childCount; i++)
		{
			for (int j = 0; j < dataWinnerLoad.sidePotPlayers.Length; j++)
			{
				if (playerSidePotParent.transform.GetChild(i).GetComponent<SidePotItemList>().amount == dataWinnerLoad.gameSidePots[j] && distributingPositions[j] != null)
				{
					playerSidePotParent.transform.GetChild(i).GetComponent<SidePotItemList>().amount = double.Parse(dataWinnerLoad.distributedSidePotAmts[j]);
					posAnim = new Position(playerSidePotParent.transform.GetChild(i).transform, playerSidePotParent.transform.GetChild(i)
					.GetComponent<SidePotItemList>().sidePotPosition.position, distributingPositions[j].position, 1f, false);
				}
			}
		}
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame, so the children stay in place and childCount
	/// stays fixed while this loop walks them.
	/// </summary>
	public void onGamerestart()
	{
		for (int i = 0; i < playerSidePotParent.transform.childCount; i++)
		{
			Destroy(playerSidePotParent.transform.GetChild(i).gameObject);
		}
	}

	/// <summary>
	/// Join request sent after Info, with seat number -1 instead of a chosen seat.
	/// </summary>
	public void CommonJoinInRequest()
	{
		SFSObject sfsobj = new SFSObject();
		sfsobj.PutInt("seatNumber", -1);
		sfsobj.PutInt("clientId", 1);
		SFS.SendExtensionRequest(JOIN_IN, sfsobj);
		Debug.Log("JOIN_IN : " + sfsobj.GetDump());
	}
	/// <summary>
	/// For the turn holder it starts the progress bar unless one is already showing; for every
	/// other seat it stops the bar. Nothing happens if count is above 15 or the seat container is
	/// missing.
	/// </summary>
	public void ShowWaitingProgressBar(int count, string whoseTurn)
	{
		Debug.Log("counter------------------------------" + count);
		Debug.Log("counter------------------------------" + whoseTurn);

		if (count <= 15)
		{
			if (GamePlay.instance.SeatContainer != null)
			{
				for (int i = 0; i < GamePlay.instance.PlayersPosition.Length; i++)
				{
					if (GamePlay.instance.PlayersPosition[i].GetComponent<SeatInfo>().PlayerName == whoseTurn)
					{

						if(!GamePlay.instance.PlayersPosition[i].GetComponent<SeatInfo>().WaitingProgressBar.activeSelf)
							GamePlay.instance.PlayersPosition[i].GetComponent<SeatInfo>().StartProgressBar();
					}
					else
					{
						GamePlay.instance.PlayersPosition[i].GetComponent<SeatInfo>().StopProgressBar();
					}
				}
			}
		}
	}
	//request for get buy themes
	public void OnGetItems(string category)
	{
		GamePlay.instance.buyThemeBool = false;
		SFSObject dataObject = new SFSObject();
		dataObject.PutInt("userId", LoadLoginData.userId);
		dataObject.PutUtfString("category", category);
		dataObject.PutInt("clientId", LoadLoginData.clientId);
		Debug.Log("request ITEM_LIST_GAME :ItemListGame" + dataObject.GetDump());
		SFS.SendExtensionRequest(ITEM_LIST_GAME, dataObject);
	}
}
