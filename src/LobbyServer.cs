/*
 * Runs the lobby scene of a card game client that talks to a SmartFox server extension. On enable
 * it switches to the lobby zone and room, asks for the user's details, subscribes to server
 * replies and connection loss, and restores the sound, vibration and chat toggles from
 * PlayerPrefs. UI handlers build SFSObject requests keyed by extension names for quick match,
 * jackpot tables, private tables, profile edits, password change and chip transfers.
 * OnExtensionResponseReceived routes each reply by that name to a handler that updates the UI,
 * nested static stores and shared statics such as MyInfo. Most handlers first check a maintanance
 * flag and show the maintenance panel instead. After a lost connection, guarded actions reconnect
 * and log back in rather than send.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using SimpleJSON;
using Sfs2X.Entities.Data;


/// <summary>
/// Lobby controller placed in the scene. OnEnable publishes it through the static instance field,
/// and it stays subscribed to SFS events only while enabled.
/// </summary>
public class LobbyServer : MonoBehaviour
{
    /// <summary>
    /// Static, so it outlives the scene. It is set from GetUserDetails and EditProfileInfo replies
    /// and sent with Logout and EditProfileInfo requests.
    /// </summary>
    public static string userName = string.Empty;
    public string maxPlayer = string.Empty;
    /// <summary>
    /// Filled only by HandleChangeAvatarAnduserName from the reply's userName, then copied into
    /// userName.
    /// </summary>
    public string updateduserName = string.Empty;
    /// <summary>
    /// These hold the web service's encrypted forms of the old and new passwords. SendingRequest
    /// and newPasswordEncrypt fill them in turn before CHANGEPASS is sent.
    /// </summary>
    public string oldPassEncrypted = string.Empty;
    public string newPassEncrypted = string.Empty;

    /// <summary>
    /// Assigned in OnEnable, so other code can reach the lobby once the scene's object has been
    /// enabled.
    /// </summary>
    public static LobbyServer instance;
    /// <summary>
    /// The zone and room that OnEnable and ConnectToSFS enter. ConnectToSFS also logs in to
    /// LobyZone.
    /// </summary>
    public static string LobyZone = "Jpatti_Lobby";
    public static string roomName = "Lobby";
    /// <summary>
    /// Table chosen for play. HandleQuickMatchRequest, HandlePrivateTable and JoinPrivateTable set
    /// it before loading the GamePlay scene.
    /// </summary>
    public static string tableName = string.Empty;
    public static string lastRoomJoin = string.Empty;
    /// <summary>
    /// Game mode set by the quick match buttons ("classic" or "phuti_kismat").
    /// HandleQuickMatchRequest copies it into GamePlay.gameMode. JackPotLobbyOnClick does not set
    /// it, so a jackpot join carries whatever value was left here, which is empty before any quick
    /// match.
    /// </summary>
    public string mode = string.Empty;
    private string zone = "Jpatti_login";
    /// <summary>
    /// Sent as moneyType in both quick match requests.
    /// </summary>
    private string moneyType = "Real Money";
    /// <summary>
    /// Each constant must equal the command name the server uses. OnExtensionResponseReceived
    /// matches replies against these same strings, and a mismatch leaves the reply unhandled.
    /// </summary>
    private const string QUICK_MATCH_REQUEST = "QuickMatchRequest";
    private const string GET_USER_DETAILS = "GetUserDetails";
    private const string LOGOUT = "Logout";
    private const string CHANGEPASS = "ChangePassword";
    private const string GETALLAVATARS = "GetAllAvtars";
    private const string EDIT_PROFILE_INFO = "EditProfileInfo";
    private const string JACKPOT_LOBBY_LIST = "JackPotLobbyList";
    private const string CREATE_GAME_TABLE = "CreateGameTable";

    /// <summary>
    /// This panel is shown, and its text set from the reply's message, whenever a reply carries
    /// maintanance == 1.
    /// </summary>
    [Header("Maintenance")]
    public GameObject maintenancePanel;
    public Text maintenanceText;

    /// <summary>
    /// Shown by NetAvailable when the connection dropped for an unknown reason while the internet
    /// was still reachable.
    /// </summary>
    public GameObject otherdeviceLogin;
    public GameObject PrivateTable;
    public GameObject playerProfileEdit;

    #region ChangeSetting_component

    /// <summary>
    /// Each setting has an on and an off indicator object, and exactly one of them is active. The
    /// click handlers read which one is active to decide the new state.
    /// </summary>
    [Header("Setting Component")]
    // ------- Vibration
    public GameObject onVibreation;
    public GameObject offVibration;
    // ------ SOUND
    public GameObject onSound;
    public GameObject offSound;
    // ------ CHAT
    public GameObject onChatBtn;
    public GameObject offChatBtn;

    /// <summary>
    /// These are read by OnChangePasswordButtonClick for validation and by the encryption
    /// coroutines for the values they post.
    /// </summary>
    public InputField oldPassword;
    public InputField newPassword;
    public InputField confirmPassword;
    /// <summary>
    /// HandleChangePass switches this manager to menu 1 after a successful change.
    /// </summary>
    public MenuManager settingMenuManager;
    #endregion

    [Header("Other Component")]
    public MenuManager canvasManager;
    public MenuManager lobbymanager;
    public Text levelText;
    /// <summary>
    /// Every element gets the same value: the user's name, the balance to two decimals, or the
    /// avatar sprite.
    /// </summary>
    public Text[] playerName;
    public Text[] playerAmount;
    public Image[] playerAvatar;

    public Sprite[] trafficLight;

    #region Profile_Section

    /// <summary>
    /// setProfilePicture reads the first active toggle of this group. The toggle's Text child holds
    /// the avatar id, and its Background image holds the sprite.
    /// </summary>
    public ToggleGroup avatarGroup;
    public Text selectedtext;
    public Image selectedImage;
    public string Image_ID;
    public InputField potLimitPrivateTable;
    public InputField chaalLimitPrivateTable;
    public InputField bootAmountPrivateTable;
    public InputField maxPlayerPrivateTable;
    public Button createPrivateTableButton;
    public Image playerProfileImage;
    public Sprite[] avatarImages;
    /// <summary>
    /// Avatar id sent with EditProfileInfo. It comes from GetUserDetails or from setProfilePicture,
    /// and it keeps the last chosen value even if the profile screen is left without saving.
    /// </summary>
    private int avatarId;
    private string textToSHow;
    
    public GameObject Loader;
    #endregion

    private bool waitingForQuickMatchResponse;

    #region Transfer chips
    [Header("Transfer Chips")]
    public GameObject cashier_Panel;

    /// <summary>
    /// Transfer form fields, validated in TransferAmount and cleared by ClearTransferText.
    /// </summary>
    public InputField t_reciverName, transfer_User_Password, transfer_amount;
    public GameObject transfer_panel;
    public GameObject Transfer_chips_Lists, ReceivableTransferable_parent, ReceivableTransferable_prefab, Transferable_parent, Transferable_prefab;
    /// <summary>
    /// Tab button sprites. Index 1 marks the selected tab and index 0 the others.
    /// </summary>
    public Sprite[] transferSpritebtn;
    #endregion

    #region Receive_chips
    [Header("Receive Chips")]
    public GameObject chips_Receive_panel;
    public GameObject chips_Receive_panel_Nodata;

    public Button ReceiveBtn;
    #endregion

    #region Transfer_chips
    [Header("Transfer Chips")]
    public GameObject chips_transfer_panel;
    public GameObject chips_transfer_panel_Nodata;

    public Button transferBtn;
    #endregion

    #region Request_chips
    [Header("Request Chips")]
    public GameObject chips_request_panel;
    public GameObject chips_request_panel_Nodata;

    public Button sequestsBtn;

    #endregion

    #region getChips
    [Header("Get Chips")]
    public GameObject getChipsPanel;
    public InputField GetChipsPassword, GetChipsAmt;
    public GameObject getChipsParent, getChipsPrefab;
    #endregion

    /// <summary>
    /// Transfer and chip-request commands, dispatched in OnExtensionResponseReceived like the
    /// constants above.
    /// </summary>
    private const string TRANSFER_AMOUNT_ = "TransferAmount";
    private const string RECEIVE_TRANSFERABLE = "ReceivableTransferable";
    private const string TRANSFER_ACCEPTREJECT = "TransferAcceptReject";
    private const string GET_CHIPS = "GetChips";
    private const string TRANSFER_NOTIFICATION = "receiveTransferNotification";

    [Header("shop")]
    public GameObject shopPanel;

    #region Variables

    /// <summary>
    /// Set true only on an idle disconnect and reset to false once ConnectToSFS connects again.
    /// While it is true, guarded actions call Reconnect instead of sending.
    /// </summary>
    private bool IsConnectionLost;
    /// <summary>
    /// Current transfer tab: "receivable", "transferable" or "requests". It is set by the tab
    /// handlers and read when building requests, when handling TransferAcceptReject replies and
    /// when populating rows.
    /// </summary>
    public static string rtType;

    /// <summary>
    /// The jackpot table last clicked, stored by JackPotLobbyOnClick.
    /// </summary>
    public static string moneyType_;
    public static double bootAmt_;
    public static string bettingType_;
    public static double buyIn_;

    #endregion

    /// <summary>
    /// The loader stays visible until HandleGetUserDetail hides it. The instance is published
    /// before the zone switch so that the replies, which arrive later, find it set.
    /// </summary>
    private void OnEnable(){
        TransferItemList.TransferItemList_ += TransferAcceptCancel;
        JackPotLobbyItemList.JackPotLobbyitemclick += JackPotLobbyOnClick;
        ReceiveChipsDataItemList.ReceiveChipsDataItemList_ += TransferAcceptReject;
        Loader.SetActive(true);
        playerProfileImageDestroy.sprite = playerMainProfile.sprite;
        instance = this;   
        // The user details request is sent only after both the zone switch and the room switch
        // report success. Each null second argument leaves that step without its own handling for
        // the other outcome.
        SFS.SwitchZone(LobyZone, () => {
            SFS.SwitchRoom(roomName, () => {
            Debug.Log("Sending Request GetUserInfo");
                GetUserInfo();
            }, null);
        }, null);

        // Paired with the unsubscriptions in OnDisable, so that a disabled lobby receives no
        // replies.
        SFS.ExtensionResponseReceived += OnExtensionResponseReceived;
        SFS.ConnectionToServerLost += OnConnectionLost;
        
        // A stored 0, or no key at all, means on. A stored 1 means off. The same convention holds
        // for Vibration and Chat, matching what the click handlers write.
        if(PlayerPrefs.GetInt("sound",0) == 0) {
            Sound(true);
            AudioPlayer.SetFx(true);
        } else { 
            Sound(false);
            AudioPlayer.SetFx(false);
        }
        if(PlayerPrefs.GetInt("Vibration",0) == 0) {
            Vibration(true);
        } else {
            Vibration(false);
        }
        if (PlayerPrefs.GetInt("Chat", 0) == 0){
            Chat(true);
        }else{
            Chat(false);
        }
        // Hidden until HandleGetUserDetail shows it again.
        namePanel.SetActive(false);
    }

    /// <summary>
    /// The image must be a valid index into avatarImages. It is called with the server's user_avtar
    /// value.
    /// </summary>
    public void setPLayerAvataronEnable(int image){
        for (int i = 0; i < playerAvatar.Length; i++){
            playerAvatar[i].sprite = avatarImages[image];
        }
    }
    /// <summary>
    /// An "idle" reason shows a toast and returns to the Login scene after 3 seconds. An "unknown"
    /// reason shows the loader and checks internet reachability. Any other reason only shows the
    /// loader.
    /// </summary>
    private void OnConnectionLost(string reason){
        if(reason == "idle"){
            IsConnectionLost = true;
            MessageManager.instance.ShowToastMessage("You were Idle. Connection lost!");
            Delayed.Function(SceneManager.LoadScene, "Login", 3f);
                        
        }else{
            Loader.SetActive(true);
            if(reason == "unknown"){      
                InternetConnection.mInternetAvailability.CheckConnection(NetAvailable, NetIsNotAvailable);
            }
        }
    }
    
    /// <summary>
    /// Called when the internet is reachable after an unknown drop. It shows the other-device-login
    /// panel and then loads Login after 3 seconds.
    /// </summary>
    void NetAvailable()
    {
        otherdeviceLogin.SetActive(true);
        Delayed.Function(SceneManager.LoadScene, "Login", 3f);
    }

    void NetIsNotAvailable()
    {
        MessageManager.instance.ShowToastMessage("Your Connection lost ....! ");
        Delayed.Function(SceneManager.LoadScene, "Login", 3f);
    }

    /// <summary>
    /// Input.GetKey is true on every frame the key is held down, so both menu switches repeat for
    /// as long as Escape stays pressed.
    /// </summary>
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape)){
            Debug.Log("GoingForLogOut");
            canvasManager.ActivateMenuManager(1);
            lobbymanager.ActivateMenuManager(6);
        }
    }

    /// <summary>
    /// The reply is handled by Handlelevel. After a lost connection this only reconnects, and the
    /// request is not sent.
    /// </summary>
    public void getLevelRequest()
    {
        if(IsConnectionLost){
            Reconnect();
            return;
        }
        SFSObject lvlObj = new SFSObject();
        lvlObj.PutInt("userId", LoadLoginData.userId);
        lvlObj.PutInt("clientId", 1);
        SFS.SendExtensionRequest("GetUserLevel", lvlObj);
    }

    /// <summary>
    /// The reply is handled by HandleGetAllAvatars.
    /// </summary>
    public void getAllAvatars()
    {
        if(IsConnectionLost){
            Reconnect();
            return;
        }
        SFSObject avatarobj = new SFSObject();
        SFS.SendExtensionRequest(GETALLAVATARS, avatarobj);
        Debug.Log("request GetAllAvtars : " + avatarobj.GetDump());
    }

    /// <summary>
    /// Checks run in order. Both old and new must be non-empty and must differ. The new password
    /// must be 4 to 12 characters. The confirmation must match. For example, new "abc" fails the
    /// length check before the match is tested.
    /// </summary>
    public void OnChangePasswordButtonClick()
    {
        if(IsConnectionLost){
            Reconnect();
            return;
        }
        if (oldPassword.text != string.Empty && newPassword.text != string.Empty){
            if (oldPassword.text == newPassword.text){
                MessageManager.instance.ShowToastMessage("Old password and new must be diffrent");
                return;
            }
        }else{
            MessageManager.instance.ShowToastMessage("Fields can't be empty");
            return;
        }

        if (newPassword.text.Length < 4 || newPassword.text.Length>12){
            MessageManager.instance.ShowToastMessage("Password Length should be in between 4 to 12");
             return;
        } else if (newPassword.text != confirmPassword.text) {
            MessageManager.instance.ShowToastMessage("Confirm password must be same as new");
            return;   
        }
        
        // Only after every check has passed does the two-step encryption chain start in
        // SendingRequest.
        if ((newPassword.text == confirmPassword.text) && (oldPassword.text != newPassword.text)) {
            StartCoroutine(SendingRequest());
        }
    }

    /// <summary>
    /// The chaal limit is boot × 128 and the pot limit is boot × 1024. For example, boot 50 gives
    /// 6400 and 51200. An empty, non-numeric or out-of-range value shows "N/A" and disables the
    /// create button.
    /// </summary>
    public void OnBootAmountEntered(string val) {
        if (string.IsNullOrEmpty(val)){
            chaalLimitPrivateTable.text = "N/A";
            potLimitPrivateTable.text = "N/A";
            createPrivateTableButton.interactable = false;
            return;
        }
        int boot;
        // The upper bound keeps boot within int. The products use long literals because
        // 999,999,999 × 1024 is about 1.02e12, which is past the int range.
        if (int.TryParse(val.ToString(), out boot) && boot > 0 && boot <= 999999999){
            chaalLimitPrivateTable.text = (boot * 128L).ToString();
            Debug.Log("chaalLimitPrivateTable------>>" + (boot * 1024L).ToString());
            potLimitPrivateTable.text = (boot * 1024L).ToString();
            createPrivateTableButton.interactable = true;
        }else{
            chaalLimitPrivateTable.text = "N/A";
            potLimitPrivateTable.text = "N/A";
            createPrivateTableButton.interactable = false;
        }
    }

    /// <summary>
    /// Table ids are uppercased before sending. The reply goes to HandleCheckPrivateTable, which
    /// calls JoinPrivateTable on success.
    /// </summary>
    public void CheckPrivateTableExists() {
        if(!string.IsNullOrEmpty(tableId.text)) {
            zone = "Jpatti_pvt_Game";
            Loader.SetActive(true);
            SFSObject nameObj = new SFSObject();
            nameObj.PutUtfString("ptbl_name", tableId.text.ToUpper());
            nameObj.PutInt("clientId", LoadLoginData.clientId);
            SFS.SendExtensionRequest("CheckPrivateTableActivation", nameObj);
            Debug.Log("Request for CheckPrivateTableActivation : \n" + nameObj.GetDump());    
        }else{
            MessageManager.instance.ShowToastMessage("Please enter table id");
        }
    }

    /// <summary>
    /// Reads tableId again at this point, so the join uses the field's current text, uppercased.
    /// </summary>
    public void JoinPrivateTable(){
        GamePlay.gameMode = "Jpatti_pvt_Game";
        tableName = tableId.text.ToUpper();
        SceneManager.LoadScene("GamePlay");
    }

    /// <summary>
    /// Sends the boot, with the chaal and pot limits recomputed from it using the same 128 and 1024
    /// factors as OnBootAmountEntered. Boot 10 sends 10, 1280 and 10240. The reply is handled by
    /// HandlePrivateTable.
    /// </summary>
    public void CreatePrivateTable()
    {
        if(IsConnectionLost) {
            Reconnect();
            return;
        }
        // Max players is forced to 5 before the check, so that part of the check always passes.
        maxPlayerPrivateTable.text = "5";
        if (!string.IsNullOrEmpty(bootAmountPrivateTable.text) && !string.IsNullOrEmpty(potLimitPrivateTable.text) && !string.IsNullOrEmpty(maxPlayerPrivateTable.text)){
            // Only the literal text "0" is rejected here. double.Parse throws a FormatException if
            // the boot text is not numeric.
            if(bootAmountPrivateTable.text == "0"){
                MessageManager.instance.ShowToastMessage("Boot should be greater than zero");
                return;
            }
            Loader.SetActive(true);
            SFSObject createPrivateTable = new SFSObject();
            createPrivateTable.PutInt("clientId", 1);
            createPrivateTable.PutInt("gameId", 1);
            createPrivateTable.PutInt("userId", LoadLoginData.userId);
            createPrivateTable.PutDouble("bootAmt", double.Parse(bootAmountPrivateTable.text));
            createPrivateTable.PutDouble("maxChaal", (double.Parse(bootAmountPrivateTable.text) * 128));
            createPrivateTable.PutDouble("ppot_limit", (double.Parse(bootAmountPrivateTable.text) * 1024));
            createPrivateTable.PutInt("pmax_player", int.Parse(maxPlayerPrivateTable.text));
            createPrivateTable.PutUtfString("ptable_type", "private");

            SFS.SendExtensionRequest("CreatePrivateTable", createPrivateTable);
            Debug.Log("Request CreatePrivateTable : " + createPrivateTable.GetDump());
        }else{
            MessageManager.instance.ShowToastMessage("Please fill all field");
        }
    }

    /// <summary>
    /// Only boot and max players are cleared. The pot and chaal fields keep their last text until
    /// OnBootAmountEntered runs again.
    /// </summary>
    public void ClearPrivateTableInput()
    {
        bootAmountPrivateTable.text = string.Empty;
        maxPlayerPrivateTable.text = string.Empty;
    }

    /// <summary>
    /// Removes every handler added in OnEnable.
    /// </summary>
    void OnDisable(){
        ReceiveChipsDataItemList.ReceiveChipsDataItemList_ -= TransferAcceptReject;
        TransferItemList.TransferItemList_ -= TransferAcceptCancel;
        JackPotLobbyItemList.JackPotLobbyitemclick -= JackPotLobbyOnClick;
        SFS.ExtensionResponseReceived -= OnExtensionResponseReceived;
        SFS.ConnectionToServerLost -= OnConnectionLost;
    }

    /// <summary>
    /// When connected, it sends Logout and also forces the logout 3 seconds later whether or not a
    /// reply arrives. When the connection is lost, it logs out at once.
    /// </summary>
    public void Logout()
    {
        if(!IsConnectionLost){
            Loader.SetActive(true);
            SFSObject logout = new SFSObject();
            logout.PutUtfString("userName", userName);
            SFS.SendExtensionRequest(LOGOUT, logout);
            Debug.Log("Request For :: Logout " + logout.GetDump());
            Delayed.Function(ForceFullyLogOut, 3f);
        }else{
            ForceFullyLogOut();
        }
    }

    /// <summary>
    /// Sends only the client id. HandleGetUserDetail handles the reply, hides the loader and shows
    /// the name panel.
    /// </summary>
    public void GetUserInfo()
    {
        SFSObject getInfo = new SFSObject();
        getInfo.PutInt("clientId", LoadLoginData.clientId);
        Debug.Log("Request for GetUserDetails : " + getInfo.GetDump());
        SFS.SendExtensionRequest(GET_USER_DETAILS, getInfo);
    }

    /// <summary>
    /// Sends the current name, the typed new name and the chosen avatarId in one EditProfileInfo
    /// request. The menu switches before the reply, which HandleEditPlayerProfile handles.
    /// </summary>
    public void changeUserName()
    {
        if(IsConnectionLost){
            Reconnect();
            return;
        }
        Debug.Log("userName" + userName);
        Debug.Log("changedName" + changedName.text);
        if (string.IsNullOrEmpty(changedName.text)){
            MessageManager.instance.ShowToastMessage("Enter valid username");
            return;
        }
        SFSObject changeAvatarAdnUserName = new SFSObject();
        changeAvatarAdnUserName.PutInt("userId", LoadLoginData.userId);
        changeAvatarAdnUserName.PutUtfString("userName", userName);
        changeAvatarAdnUserName.PutInt("avtarId",avatarId);
        changeAvatarAdnUserName.PutInt("clientId", 1);
        changeAvatarAdnUserName.PutUtfString("updatedValue", changedName.text);
        Debug.Log("EditProfileInfo : " + changeAvatarAdnUserName.GetDump());
        SFS.SendExtensionRequest(EDIT_PROFILE_INFO, changeAvatarAdnUserName);
        lobbymanager.ActivateMenuManager(1);
        Debug.Log("-----------------------------------------------" + playerAvatar.Length);
    }

    /// <summary>
    /// The reply arrives under JACKPOT_LOBBY_LIST and rebuilds both table lists.
    /// </summary>
    public void JackpotLobbyList()
    {
        SFSObject jackpotLobby = new SFSObject();
        jackpotLobby.PutInt("clientId", LoadLoginData.clientId);
        Debug.Log("JackPotLobbyList : " + jackpotLobby.GetDump());
        SFS.SendExtensionRequest(JACKPOT_LOBBY_LIST, jackpotLobby);
    }

    public void OnGameplayButtonClick()
    {
        SceneManager.LoadScene("GamePlay");
    }

    /// <summary>
    /// Replies are routed by extension name, and names not listed here are ignored.
    /// </summary>
    void OnExtensionResponseReceived(string _extName, SFSObject _dataObject)
    {
        switch (_extName)
        {
            // QuickMatchRequest replies do nothing. The match result arrives under
            // CREATE_GAME_TABLE.
            case QUICK_MATCH_REQUEST:
                break;
            case GET_USER_DETAILS:
                HandleGetUserDetail(_dataObject);
                break;
            case LOGOUT:
                HandleLogoutUser(_dataObject);
                break;
            case CHANGEPASS:
                HandleChangePass(_dataObject);
                break;
            case GETALLAVATARS:
                HandleGetAllAvatars(_dataObject);
                break;
            case ("GetUserLevel"):
                Handlelevel(_dataObject);
                break;
            case ("CreatePrivateTable"):
                HandlePrivateTable(_dataObject);
                break;
            case EDIT_PROFILE_INFO:
                HandleEditPlayerProfile(_dataObject);
                break;
            case "CheckPrivateTableActivation":
                HandleCheckPrivateTable(_dataObject);
                break;
            case JACKPOT_LOBBY_LIST:
                if(_dataObject.GetInt("maintanance")==1){
                    maintenanceText.text = _dataObject.GetUtfString("message");
                    maintenancePanel.SetActive(true);
                    break;
                }
                // The lists are rebuilt only when bettingType is present. The arrays are parallel,
                // one entry per table. populateData loops over bettingType's length and indexes
                // every other array with the same index.
                if (_dataObject.GetUtfStringArray("bettingType") != null)
                {
                    JackPotLobbyStoreData.bettingType = (_dataObject.GetUtfStringArray("bettingType"));
                    JackPotLobbyStoreData.bootAmt = _dataObject.GetUtfStringArray("bootAmtShow");
                    JackPotLobbyStoreData.buyInAmtShow = _dataObject.GetUtfStringArray("buyInAmtShow");
                    JackPotLobbyStoreData.buyIn = _dataObject.GetDoubleArray("buyIn");
                    JackPotLobbyStoreData.tableType = _dataObject.GetUtfStringArray("tableType");
                    JackPotLobbyStoreData.bootAmt_Double = _dataObject.GetDoubleArray("bootAmt");
                    JackPotLobbyStoreData.moneyType = _dataObject.GetUtfStringArray("moneyType");
                    JackPotLobbyStoreData.trafficLight = _dataObject.GetUtfStringArray("trafficLight");
                    JackPotLobbyStoreData.gameId = _dataObject.GetIntArray("gameId");
                    JackPotLobbyStoreData.tableId = _dataObject.GetIntArray("tableId");
                    // Old rows are removed before new ones are added, so repeated list requests do
                    // not duplicate tables.
                    clearJackpotKingClassicParent();
                    ClearJackpotKingVipParent();
                    populateData();
                }
                break;
            case CREATE_GAME_TABLE:
                HandleQuickMatchRequest(_dataObject);
                break;
            // Reply to accepting, rejecting or cancelling a transfer. On success it reloads the
            // current tab's list and the balance.
            case TRANSFER_ACCEPTREJECT:
                if(_dataObject.GetInt("maintanance")==1){
                    maintenanceText.text = _dataObject.GetUtfString("message");
                    maintenancePanel.SetActive(true);
                    break;
                }
                if (_dataObject.GetBool("dbResult")){
                Loader.SetActive(false);
                    // rtType holds a single value, so at most one of these branches runs. Each
                    // branch re-requests its list through the tab handler and refreshes the
                    // balance.
                    if (rtType == "receivable") {
                        OnClickReceivable();
                        GetUserInfo();
                    } if (rtType == "transferable") {
                        OnClickTransferable();
                        GetUserInfo();
                    } if (rtType == "requests") {
                        OnClickRequestable();
                        GetUserInfo();
                    }
                    // A static status of "3" triggers one more balance refresh on top of the tab
                    // branch.
                    if(ReceiveChipsDataItemList.Rejected=="3"){
                        GetUserInfo();
                    }

                }else{
                Loader.SetActive(false);
                    MessageManager.instance.ShowToastMessage("No Data Found.");
                }
                break;
            // On success the server's message is shown, the get-chips panel is closed and the view
            // switches to the requests tab, which reloads that list.
            case GET_CHIPS:
                if(_dataObject.GetInt("maintanance")==1){
                    maintenanceText.text = _dataObject.GetUtfString("message");
                    maintenancePanel.SetActive(true);
                    break;
                }
                if (_dataObject.GetBool("dbResult")){
                    var msg = _dataObject.GetUtfString("message");
                    MessageManager.instance.ShowToastMessage(msg);
                    Debug.Log("msg==>>>" + msg);
                    getChipsPanel.SetActive(false);
                    OnClickRequestable();
                }else{
                    var msg = _dataObject.GetUtfString("message");
                    MessageManager.instance.ShowToastMessage(msg);
                }
                break;
            // Pushed by the server when a transfer arrives. Only the balance is refreshed.
            case TRANSFER_NOTIFICATION:
                if(_dataObject.GetInt("maintanance")==1){
                    maintenanceText.text = _dataObject.GetUtfString("message");
                    maintenancePanel.SetActive(true);
                    break;
                }if (_dataObject.GetBool("dbResult")){
                    GetUserInfo();

                }
                break;
            // The balance is refreshed either way. For four exact failure messages the transfer
            // panel, which TransferAmount hid on send, is reopened with a matching toast. Other
            // failure messages only refresh the balance.
            case TRANSFER_AMOUNT_:
                if(_dataObject.GetInt("maintanance")==1){
                    maintenanceText.text = _dataObject.GetUtfString("message");
                    maintenancePanel.SetActive(true);
                    break;
                }
                if (_dataObject.GetBool("dbResult"))
                {
                    var msg = _dataObject.GetUtfString("message");
                    MessageManager.instance.ShowToastMessage(msg);
                    Debug.Log("msg==>>>" + msg );
                    GetUserInfo();

                } else {
                    GetUserInfo();
                    if (_dataObject.GetUtfString("message") == "you have insufficient balance") {
                        MessageManager.instance.ShowToastMessage("you have insufficient balance");
                        transfer_panel.SetActive(true);
                    }if (_dataObject.GetUtfString("message") == "Receiver Not Found") {
                        MessageManager.instance.ShowToastMessage("Player not registered Please Enter valid Player Name");
                        transfer_panel.SetActive(true);
                    }if (_dataObject.GetUtfString("message") == "Receiver Inactive") {
                        MessageManager.instance.ShowToastMessage("Player is inactive Please Enter Valid Player Name");
                        transfer_panel.SetActive(true);
                    }if (_dataObject.GetUtfString("message") == "Receiver Deleted") {
                        MessageManager.instance.ShowToastMessage("Player is Deleted Please Enter Valid Player Name");
                        transfer_panel.SetActive(true);
                    }
                }
                break;
            // On failure the amount array is replaced by an empty one, so PopulateReceiveListData
            // still clears the old rows but creates none. The other arrays keep their previous
            // values, and the loop never reads them because it runs over amount's length.
            case RECEIVE_TRANSFERABLE:
                if(_dataObject.GetInt("maintanance")==1){
                    maintenanceText.text = _dataObject.GetUtfString("message");
                    maintenancePanel.SetActive(true);
                    break;
                }
                if (_dataObject.GetBool("dbResult")){
                    ReceivableTransferableStoreData.amount = _dataObject.GetIntArray("amount");
                    ReceivableTransferableStoreData.dateTime = _dataObject.GetUtfStringArray("dateTime");
                    ReceivableTransferableStoreData.playerName = _dataObject.GetUtfStringArray("playerName");
                    ReceivableTransferableStoreData.status = _dataObject.GetUtfStringArray("status");
                    ReceivableTransferableStoreData.chipsTransferId = _dataObject.GetIntArray("chipsTransferId");
                    GetUserInfo();
                    PopulateReceiveListData();
                }else{
                    ReceivableTransferableStoreData.amount = new int[0];
                    PopulateReceiveListData();
                }
                break;
        }
    }

    /// <summary>
    /// On failure it hides the loader and shows the server's message. On success it joins the
    /// table. On maintenance it returns before either branch.
    /// </summary>
    void HandleCheckPrivateTable(SFSObject dataResponse)
    {
        if(dataResponse.GetInt("maintanance")==1){
            maintenanceText.text = dataResponse.GetUtfString("message");
            maintenancePanel.SetActive(true);
            return;
        }
        if (!dataResponse.GetBool("dbResult")){
            Loader.SetActive(false);
            MessageManager.instance.ShowToastMessage(dataResponse.GetUtfString("message"));
        }else{
            JoinPrivateTable();
        }
    }

    /// <summary>
    /// On success all three copies of the name are updated: LoadGetUserDetailData,
    /// MyInfo.My_UserName and the static userName. Along with them the name labels are updated and,
    /// if an avatar was picked, the avatars too.
    /// </summary>
    public void HandleEditPlayerProfile(SFSObject dataResponse)
    {
        Debug.Log("HandleEditPlayerProfile : " + dataResponse);
        if (dataResponse.GetInt("maintanance") == 1){
            maintenanceText.text = dataResponse.GetUtfString("message");
            maintenancePanel.SetActive(true);
            return;
        }
        if (dataResponse.GetBool("dbResult")){                
            LoadGetUserDetailData.userName = dataResponse.GetUtfString("updatedValue");
            MyInfo.My_UserName = LoadGetUserDetailData.userName;
            userName = LoadGetUserDetailData.userName;
            for (int i = 0; i < playerName.Length; i++){
                playerName[i].text = dataResponse.GetUtfString("updatedValue");
            }
            // selectedImage is set only by setProfilePicture, so when no avatar has been picked
            // the avatars and the stored "id" pref are left as they were.
            if(selectedImage != null){
                for (int i = 0; i < playerAvatar.Length; i++){
                    playerAvatar[i].sprite = selectedImage.sprite;
                }
            PlayerPrefs.SetInt("id",avatarId);   
            }
            lobbymanager.ActivateMenuManager(1);
        } else if ((string.Equals(dataResponse.GetUtfString("message"), "user_name_already_exits"))){
            MessageManager.instance.ShowPlayerNameToast("Player name already exist!");
        }
    }

    /// <summary>
    /// A false status hides the private table panel and shows the server's message. Scene loading
    /// happens only when both dbResult and status are true.
    /// </summary>
    public void HandlePrivateTable(SFSObject datatResponse)
    {
        Debug.Log("HandlePrivateTable :" + datatResponse.GetDump());
        if (datatResponse.GetInt("maintanance") == 1)
        {
            maintenanceText.text = datatResponse.GetUtfString("message");
            maintenancePanel.SetActive(true);
            return;
        }
        if (!datatResponse.GetBool("status")) {
            textToSHow = datatResponse.GetUtfString("message");
            this.PrivateTable.SetActive(false);
            MessageManager.instance.ShowToastMessage(textToSHow);
                Debug.Log("HandlePrivateTable");
        }
        if (datatResponse.GetBool("dbResult")){
            Debug.Log("I m here");
            if (datatResponse.GetBool("status")){
                tableName = datatResponse.GetUtfString("tableName");
                PlayerPrefs.SetString("tableName",tableName);
                GamePlay.gameMode = "Jpatti_pvt_Game";
                SceneManager.LoadScene("GamePlay");
                // SceneManager.LoadScene completes the switch at the end of the frame, so this
                // pref is still written before the GamePlay scene starts.
                PlayerPrefs.SetString("RequestedSFSRoomValue", tableName);
            }else{
                Loader.SetActive(false);
                Debug.Log("Something went wrong");
            }
        }else
        {
            Loader.SetActive(false);
        }
    }

    /// <summary>
    /// The level arrives as a string and is shown as is.
    /// </summary>
    public void Handlelevel(SFSObject dataObject)
    {
        if (dataObject.GetInt("maintanance") == 1)
        {
            maintenanceText.text = dataObject.GetUtfString("message");
            maintenancePanel.SetActive(true);
            return;
        }
        Debug.Log("GET USER LEVEL----------------------------");
        levelText.text = dataObject.GetUtfString("level");
    }

    /// <summary>
    /// keyName selects the updated field. A user_name result copies the changedName input into the
    /// name labels and takes userName from the reply. An avtar result needs selectedImage and
    /// gameplayImage to be already assigned.
    /// </summary>
    void HandleChangeAvatarAnduserName(SFSObject dataobject)
    {
        Debug.Log(" HandleChangeAvatar And PlayerChangeName: " + dataobject.GetDump());
        if (dataobject.GetUtfString("keyName") == "user_name"){
            if (dataobject.GetBool("dbResult")){
                Debug.Log("UserNameUpdated");
                for (int i = 0; i < playerName.Length; i++){
                    playerName[i].text = changedName.text;
                }
                updateduserName = dataobject.GetUtfString("userName");
                userName = updateduserName;
                MessageManager.instance.ShowToastMessage("User name successfully updated");
                lobbymanager.ActivateMenuManager(1);
                menuManagerPlayerProfile.ActivateMenuManager(1);
            }else{
                MessageManager.instance.ShowToastMessage("User name can't be updated");
                Debug.Log("can't be updated");
            }
        }else if (dataobject.GetUtfString("keyName") == "avtar"){
            if (dataobject.GetBool("dbResult"))
            {

                Debug.Log("AvatarUpdated");
                    // Image_ID is stored as the text form of the server's avtarId.
                    Image_ID = dataobject.GetInt("avtarId").ToString();
                    for (int i = 0; i < playerAvatar.Length; i++)
                    {
                        playerAvatar[i].sprite = selectedImage.sprite;
                    }
                    playerProfileImageDestroy.sprite = selectedImage.sprite; gameplayImage.sprite = selectedImage.sprite;
                    MessageManager.instance.ShowToastMessage("User Avatar successfully updated");
                    menuManagerPlayerProfile.ActivateMenuManager(1);
                }
            else
            {
                    MessageManager.instance.ShowToastMessage("User Avatar Cannot be updated");
                    Debug.Log("cannot be updated");
            }
        }
    }

    /// <summary>
    /// image_names is only logged. Each id in imageIds is written into the last child's Text of the
    /// container child at the same index, so the container needs at least as many children as there
    /// are ids.
    /// </summary>
    private void HandleGetAllAvatars(SFSObject dataObject)
    {
        Debug.Log("HandleGetAllAvatars : " + dataObject.GetDump());
        if (dataObject.GetInt("maintanance") == 1){
            maintenanceText.text = dataObject.GetUtfString("message");
            maintenancePanel.SetActive(true);
            return;
        }
        for (int i = 0; i < dataObject.GetUtfStringArray("image_names").Length; i++){
            Debug.Log(" image_names : " + dataObject.GetUtfStringArray("image_names")[i]);
        }
        for (int i = 0; i < dataObject.GetIntArray("imageIds").Length; i++){
            Transform child = containor.transform.GetChild(i);
            Text imgage_id = child.GetChild(child.childCount - 1).GetComponent<Text>();
            imgage_id.text = dataObject.GetIntArray("imageIds")[i].ToString();
            Debug.Log("Showing Text : " + imgage_id.text);
        }
    }

    /// <summary>
    /// A true logoutStatus leaves the room, then logs out, disconnects and loads Login through
    /// nested callbacks. LeveRoomSuccess is passed as the second argument to LeaveRoom. A false
    /// status disconnects and loads Login directly.
    /// </summary>
    private void HandleLogoutUser(SFSObject dataObject)
    {
        Debug.Log("LogoutResponse : " + dataObject.GetDump());
        if (dataObject.GetInt("maintanance") == 1)
        {
            maintenanceText.text = dataObject.GetUtfString("message");
            maintenancePanel.SetActive(true);
            return;
        }
        if (dataObject.GetBool("logoutStatus")){
            SFS.LeaveRoom(() => {
                SFS.Logout(delegate{
                    SFS.Disconnect();
                    SceneManager.LoadScene("Login");
                });
            }, LeveRoomSuccess);
        }else{
            SFS.Disconnect();
            SceneManager.LoadScene("Login");
        }
    }

    private void LeveRoomSuccess()
    {
        Debug.Log("LeveRoomSuccess");
    }

    /// <summary>
    /// Logs out without a server Logout request and loads Login in the logout callback. Logout uses
    /// it as its 3-second fallback.
    /// </summary>
    private void ForceFullyLogOut()
    {
        SFS.Logout(()=>{ChangeScene();});
    }

    private void ChangeScene()
    {
        SceneManager.LoadScene("Login");
    }

    /// <summary>
    /// Restores the preview to the main profile sprite. avatarId and selectedImage stay at the last
    /// pick, so a later save still sends them.
    /// </summary>
    public void OnPlayerProfileBackButtonClick()
    {
        this.playerProfileEdit.SetActive(false);
        playerProfileImage.sprite = playerMainProfile.sprite;
    }

    /// <summary>
    /// Only the preview and avatarId change here. The server learns the new avatar when
    /// changeUserName sends avatarId.
    /// </summary>
    public void setProfilePicture()
    {
        if (!avatarGroup.AnyTogglesOn())
        {
            return;
        }
        // Only the first active toggle is used. A ToggleGroup normally keeps at most one toggle
        // on.
        List<Toggle> toggles = new List<Toggle>(avatarGroup.ActiveToggles());
        selectedtext = toggles[0].transform.Find("Text").GetComponent<Text>();
        selectedImage = toggles[0].transform.Find("Background").GetComponent<Image>();
        // int.Parse throws if the toggle's Text child does not hold a whole number.
        avatarId = int.Parse(selectedtext.text.ToString());
        Debug.Log("selected Image id__________________ : " + avatarId);
        if (selectedImage.sprite != null)
        {
            playerProfileImage.sprite = selectedImage.sprite;
        }
        menuManagerPlayerProfile.ActivateMenuManager(1);
    }

    /// <summary>
    /// First of two chained web calls. It posts the old password to the encryption endpoint and
    /// reads pass_encript from the JSON reply. On a network error it shows a toast and stops before
    /// the new password is encrypted.
    /// </summary>
    IEnumerator SendingRequest()
        {
            WWWForm form = new WWWForm();
            form.AddField("password", oldPassword.text);
            WWW sendOldPassRequest = new WWW(WebServices.baseUrl + WebServices.passEncrypt, form);
            yield return sendOldPassRequest;
            if (!string.IsNullOrEmpty(sendOldPassRequest.error)){
                MessageManager.instance.ShowToastMessage("Please try later.");
                yield break;
            }
            oldPassEncrypted = JSON.Parse(sendOldPassRequest.text)["pass_encript"].Value;
            StartCoroutine(newPasswordEncrypt());
        }

        /// <summary>
        /// Second web call. It encrypts the new password the same way and then sends both encrypted
        /// values in CHANGEPASS, so the server never receives the plain inputs. Each input field is
        /// read at the moment its own request is built.
        /// </summary>
        IEnumerator newPasswordEncrypt() {
            WWWForm form = new WWWForm();
            form.AddField("password", newPassword.text);
            Debug.Log("passEncrypt url : " + WebServices.baseUrl + WebServices.passEncrypt);
            WWW sendNewPassRequest = new WWW(WebServices.baseUrl + WebServices.passEncrypt, form);
            yield return sendNewPassRequest;
            if (!string.IsNullOrEmpty(sendNewPassRequest.error)){
                MessageManager.instance.ShowToastMessage("Please try later.");
                yield break;
            }
            newPassEncrypted = JSON.Parse(sendNewPassRequest.text)["pass_encript"].Value;
            SFSObject objOut = new SFSObject();
            objOut.PutInt("userId", LoadLoginData.userId);
		    objOut.PutUtfString("oldPassword", oldPassEncrypted);
		    objOut.PutUtfString("newPassword", newPassEncrypted);
		    objOut.PutInt("clientId", 1);
		    SFS.SendExtensionRequest(CHANGEPASS, objOut);
            Debug.Log("Change pass request sent");
    }

    /// <summary>
    /// Fills the shared user state from the reply: names, bonus cards and amounts, balance and
    /// avatar. The name panel and loader are toggled even when dbResult is false, but not on
    /// maintenance.
    /// </summary>
    void HandleGetUserDetail(SFSObject dataObject)
    {
        if(dataObject.GetInt("maintanance")==1){
            maintenanceText.text = dataObject.GetUtfString("message");
            maintenancePanel.SetActive(true);
            return;
        }if (dataObject.GetBool("dbResult")){
            userName = dataObject.GetUtfString("userName");
            changedName.text = dataObject.GetUtfString("userName");
            LoadGetUserDetailData.userName = dataObject.GetUtfString("userName");
            // The bonus card strings are comma-separated. A value "x,y" becomes a two-element
            // array. An empty value leaves the previous cards and amount untouched.
            if(!string.IsNullOrEmpty(dataObject.GetUtfString("classicBonusCards"))){
                LoadLoginData.classicBonusCards = dataObject.GetUtfString("classicBonusCards").Split(',');
                LoadLoginData.classicBonusAmt = dataObject.GetDouble("classicBonusAmt");
                }
            if(!string.IsNullOrEmpty(dataObject.GetUtfString("phutiKismatBonusCards"))){
                LoadLoginData.phutiKismatBonusCards = dataObject.GetUtfString("phutiKismatBonusCards").Split(',');
                LoadLoginData.phutikismatBonusAmt = dataObject.GetDouble("phutikismatBonusAmt");
                }
            for (int i = 0; i < playerName.Length; i++){
                playerName[i].text = dataObject.GetUtfString("userName");
            }
            for (int i = 0; i < playerAmount.Length; i++){
                // ToString("F2") shows two decimals, so 1234.5 becomes "1234.50".
                playerAmount[i].text = dataObject.GetDouble("real_money").ToString("F2");
            }
            MyInfo.UserAmount = dataObject.GetDouble("real_money");
            // A non-empty user_avtar must parse as an int and index avatarImages. When it is
            // empty, Image_ID takes the current avatarId, which is 0 before any avatar has been
            // set.
            if (!string.IsNullOrEmpty(dataObject.GetUtfString("user_avtar")))
            {
                Debug.Log("---------------------" + dataObject.GetUtfString("user_avtar"));
                avatarId = int.Parse(dataObject.GetUtfString("user_avtar"));
                setPLayerAvataronEnable(avatarId);
            }else{
                Debug.Log("Default  Profile IMage " + dataObject.GetUtfString("user_avtar"));
                Image_ID = avatarId.ToString();
            }
        }
        namePanel.SetActive(true);
        Loader.SetActive(false);
    }

    /// <summary>
    /// A verticalNormalizedPosition of 1 scrolls the avatar list to the top.
    /// </summary>
    public void UserAvatarScrollBar()
    {
        UserAvatarScrollBar_Rect.verticalNormalizedPosition = 1f;
        Debug.Log("-------scroll--------" + UserAvatarScrollBar_.value);

    }

    /// <summary>
    /// Handles CreateGameTable replies from both quick match and jackpot joins. The table name is
    /// stored in several places before status is checked. A true status with a tableName loads
    /// GamePlay using the mode field.
    /// </summary>
    private void HandleQuickMatchRequest(SFSObject dataObject) {
        // Cancels the 4-second timeout first, so that a maintenance reply does not also produce
        // the timeout toast.
        CancelInvoke("QuickMatchTimeout");
        if (dataObject.GetInt("maintanance") == 1){
            maintenanceText.text = dataObject.GetUtfString("message");
            maintenancePanel.SetActive(true);
            return;
        }
        tableName = dataObject.GetUtfString("tableName");
        PlayerPrefs.SetString("tableName",tableName);
        MyInfo.GameTableName = tableName;
        MyInfo.CurrentZone = SFS.currentZone;
        lastRoomJoin = dataObject.GetUtfString("tableName");
        
        if (dataObject.GetBool("status")){
            if (dataObject.ContainsKey("tableName")) {
                PlayerPrefs.SetString("RequestedSFSRoomValue", dataObject.GetUtfString("tableName"));
                GamePlay.gameMode = mode;
                SceneManager.LoadScene("GamePlay");
            }
        }else{
            // Every false status is reported as insufficient balance, whatever the server's
            // reason.
            Loader.SetActive(false);
            MessageManager.instance.ShowToastMessage("you have insufficient balance");
            Debug.Log("Couldn't join room.... status false");
        }
    }

    /// <summary>
    /// On success the typed new password becomes MyInfo.Pin, which TransferAmount and
    /// GetChipsHandler compare against locally. Failures other than invalid_current_password are
    /// not shown.
    /// </summary>
    public void HandleChangePass(SFSObject dataObject)
    {
        Debug.Log("Changepassword data : " + dataObject.GetDump());
        if(dataObject.GetInt("maintanance")==1){
            maintenanceText.text = dataObject.GetUtfString("message");
            maintenancePanel.SetActive(true);
            return;
        }if (dataObject.GetInt("maintanance") == 1) {
            return;
        }if (dataObject.GetBool("dbResult")){
            LoadChangePasswordData.newPassword = dataObject.GetUtfString("newPassword");
            MyInfo.Pin = newPassword.text;
            MessageManager.instance.ShowToastMessage("Password updated successfully");
            settingMenuManager.ActivateMenuManager(1);
        }else if(dataObject.GetUtfString("message") == "invalid_current_password"){
            MessageManager.instance.ShowToastMessage("invalid Old password");
        }
    }

    /// <summary>
    /// Holds the newPassword value returned by a successful ChangePassword reply.
    /// </summary>
    public static class LoadChangePasswordData
    {
        public static string message;
        public static string newPassword;
    }

    /// <summary>
    /// Parallel arrays for the current transfer tab, one index per row. They are filled by
    /// RECEIVE_TRANSFERABLE replies and read by PopulateReceiveListData.
    /// </summary>
    public static class ReceivableTransferableStoreData
    {
        public static int[] amount;
        public static string[] dateTime;
        public static string[] playerName;
        public static string[] status;
        public static int[] chipsTransferId;
    }

    /// <summary>
    /// Starts a classic quick match. The click sound plays only when the sound pref is 0, meaning
    /// on. If no CreateGameTable reply cancels it, QuickMatchTimeout runs 4 seconds later.
    /// </summary>
    public void TableMatchRequest()
    {
        if (PlayerPrefs.GetInt("sound", 0) == 0) {
            AudioPlayer.PlaySFX("Common_Button");
        }
        if(IsConnectionLost){
            Reconnect();
            return;
        }
        waitingForQuickMatchResponse = true;
        Loader.SetActive(true);
        SFSObject quickMatch = new SFSObject();
        quickMatch.PutUtfString("game", "classic");
        quickMatch.PutInt("clientId",1);
        quickMatch.PutInt("gameId", 1);
        quickMatch.PutUtfString("moneyType", moneyType);
        // Unlike most requests here, userId is sent as a string.
        quickMatch.PutUtfString("userId", LoadLoginData.userId.ToString());
        Debug.Log("Request for QuickMatchRequest : " + quickMatch.GetDump());
        mode = "classic";
        SFS.SendExtensionRequest(QUICK_MATCH_REQUEST, quickMatch);
        Invoke("QuickMatchTimeout", 4);
    }

    /// <summary>
    /// Same flow as TableMatchRequest, for the phuti_kismat game and mode.
    /// </summary>
    public void TableMatchRequestPhutiKismat(){
        if (PlayerPrefs.GetInt("sound", 0) == 0) {
            AudioPlayer.PlaySFX("Common_Button");
        }
        if(IsConnectionLost){
            Reconnect();
            return;
        }
        waitingForQuickMatchResponse = true;
        Loader.SetActive(true);
        SFSObject quickMatch = new SFSObject();
        quickMatch.PutUtfString("game", "phuti_kismat");
        quickMatch.PutInt("clientId",1);
        quickMatch.PutInt("gameId", 1);
        quickMatch.PutUtfString("moneyType", moneyType);
        quickMatch.PutUtfString("userId", LoadLoginData.userId.ToString());
        Debug.Log("Request for QuickMatchRequest : " + quickMatch.GetDump());
        mode = "phuti_kismat";
        SFS.SendExtensionRequest(QUICK_MATCH_REQUEST, quickMatch);
        Invoke("QuickMatchTimeout", 4);
    }

    /// <summary>
    /// Runs through Invoke only if HandleQuickMatchRequest has not cancelled it. It hides the
    /// loader and asks the user to try later.
    /// </summary>
    private void QuickMatchTimeout()
    {
        Debug.Log("Quick Match request timeout");
        waitingForQuickMatchResponse = false;
        Loader.SetActive(false);
        MessageManager.instance.ShowToastMessage("Please try later.");
    }

    /// <summary>
    /// The indicator that is currently active decides the new state. The stored pref is 1 for off
    /// and 0 for on, matching OnEnable.
    /// </summary>
    public void OnClickVibrationBtn()
    {
        if (onVibreation.activeSelf){
            PlayerPrefs.SetInt("Vibration", 1);
            Vibration(false);
        }else{
            PlayerPrefs.SetInt("Vibration", 0);
            Vibration(true);
        }
    }

    /// <summary>
    /// Shows exactly one of the two indicators. The same pattern applies to Sound and Chat.
    /// </summary>
    void Vibration(bool isVibrationEnable)
    {
        onVibreation.SetActive(isVibrationEnable);
        offVibration.SetActive(!isVibrationEnable);
    }

    /// <summary>
    /// Also switches AudioPlayer effects on or off, so sound output follows the toggle as well as
    /// the indicator.
    /// </summary>
    public void OnSoundButtonClick()
    {
        if (onSound.activeSelf){
            AudioPlayer.SetFx(false);
            PlayerPrefs.SetInt("sound", 1);
            Sound(false);
            Debug.Log("PlayerPrefs.SetString (sound) off : " + PlayerPrefs.GetInt("sound"));
        }else{
            AudioPlayer.SetFx(true);
            PlayerPrefs.SetInt("sound", 0);
            Sound(true);
            Debug.Log("PlayerPrefs.SetString (sound) on : " + PlayerPrefs.GetInt("sound"));
        }
    }

    void Sound(bool isSoundEnable)
    {
        onSound.SetActive(isSoundEnable);
        offSound.SetActive(!isSoundEnable);
    }

    /// <summary>
    /// Stores Chat as 1 for off and 0 for on.
    /// </summary>
    public void OnClickChatBtn()
    {
        if (onChatBtn.activeSelf){
            PlayerPrefs.SetInt("Chat", 1);
            Chat(false);
            Debug.Log("Chat off : " + PlayerPrefs.GetInt("Chat"));
        }else{
            PlayerPrefs.SetInt("Chat", 0);
            Chat(true);
            Debug.Log("Chat on: " + PlayerPrefs.GetInt("Chat"));
        }
    }

    void Chat(bool isChatEnable)
    {
        onChatBtn.SetActive(isChatEnable);
        offChatBtn.SetActive(!isChatEnable);
    }

    /// <summary>
    /// Parallel arrays from the jackpot lobby reply, one index per table. populateData reads every
    /// array at the same index.
    /// </summary>
    public static class JackPotLobbyStoreData
    {
        //Array to store incoming data from json
        public static string[] bettingType;
        public static string[] bootAmt;
        public static double[] buyIn;
        public static string[] tableType;
        public static string[] moneyType;
        public static double[] bootAmt_Double;
        public static string[] buyInAmtShow;
        public static string[] trafficLight;
        public static int[] gameId;
        public static int[] tableId;
    }


    /// <summary>
    /// Classic tables are instantiated under the first parent and VIP tables under the second.
    /// </summary>
    public Transform JackpotKingClassicParent;
    public GameObject JackPotKingClassicPrefab;

    public Transform JackpotKingVipParent;
    public GameObject JackPotKingVipPrefab;

    /// <summary>
    /// Each table whose tableType is exactly "normal" or "VIP" gets a prefab row under the matching
    /// parent, and any other type is skipped. Every field is copied before the row is activated.
    /// </summary>
    public void populateData()
    {
        for (int i = 0; i < JackPotLobbyStoreData.bettingType.Length; i++){
            if (JackPotLobbyStoreData.tableType[i] == "normal"){

                GameObject go = Instantiate(JackPotKingClassicPrefab);
                // Passing false for worldPositionStays keeps the prefab's local layout values
                // under the UI parent.
                go.transform.SetParent(JackpotKingClassicParent, false);
                JackPotLobbyItemList item = go.transform.GetComponent<JackPotLobbyItemList>();
                item.bettingType = JackPotLobbyStoreData.bettingType[i];
                item.bootAmt = JackPotLobbyStoreData.bootAmt[i];
                item.buyInShow = JackPotLobbyStoreData.buyInAmtShow[i];
                item.bootAmt_Double = JackPotLobbyStoreData.bootAmt_Double[i];
                item.moneyType = JackPotLobbyStoreData.moneyType[i];
                Debug.Log("moneyType---"+ item.moneyType);
                item.buyIn = JackPotLobbyStoreData.buyIn[i];
                item.tableType = JackPotLobbyStoreData.tableType[i];
                item.trafficLight = JackPotLobbyStoreData.trafficLight[i];
                item.gameId = JackPotLobbyStoreData.gameId[i];
                item.tableId = JackPotLobbyStoreData.tableId[i];

                go.SetActive(true);
            }
            if (JackPotLobbyStoreData.tableType[i] == "VIP"){
                GameObject go = Instantiate(JackPotKingVipPrefab);
                go.transform.SetParent(JackpotKingVipParent, false);
                JackPotLobbyItemList item = go.transform.GetComponent<JackPotLobbyItemList>();
                item.bettingType = JackPotLobbyStoreData.bettingType[i];
                item.bootAmt = JackPotLobbyStoreData.bootAmt[i];
                item.buyInShow = JackPotLobbyStoreData.buyInAmtShow[i];
                item.bootAmt_Double = JackPotLobbyStoreData.bootAmt_Double[i];
                item.moneyType = JackPotLobbyStoreData.moneyType[i];
                item.buyIn = JackPotLobbyStoreData.buyIn[i];
                item.tableType = JackPotLobbyStoreData.tableType[i];
                item.trafficLight = JackPotLobbyStoreData.trafficLight[i];
                item.gameId = JackPotLobbyStoreData.gameId[i];
                item.tableId = JackPotLobbyStoreData.tableId[i];

                go.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Walks from the last child down to index 1, so the first child is kept. Destroy removes the
    /// objects at the end of the frame.
    /// </summary>
    public void clearJackpotKingClassicParent(){
        for (int i = JackpotKingClassicParent.transform.childCount - 1; i > 0; i--)
        {
            Destroy(JackpotKingClassicParent.transform.GetChild(i).gameObject);
        }
    }

    public void ClearJackpotKingVipParent(){
        for (int i = JackpotKingVipParent.transform.childCount - 1; i > 0; i--)
        {
            Destroy(JackpotKingVipParent.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Logs out and disconnects when the application closes.
    /// </summary>
    void OnApplicationQuit(){
        Debug.Log("OnApplicationQuit");
        SFS.Logout();
        SFS.Disconnect();
    }
    void Reconnect(){
        ConnectToSFS();
    }
    /// <summary>
    /// Does nothing while still connected, leaving IsConnectionLost as it is. Otherwise it
    /// connects, clears the flag, logs in to the lobby zone with the saved name and an empty
    /// password, enters the lobby room and requests user details.
    /// </summary>
    public void ConnectToSFS(){
        if (!SFS.connectedToServer){
            SFS.Connect(() => {
                IsConnectionLost = false;
                Debug.Log("  currentRoom :: " + SFS.currentRoom +" , currentZone :: "+ SFS.currentZone);
                // Connection failure goes to the last callback, which calls ConnectToSFS again, so
                // attempts repeat until one connects.
                SFS.Login(MyInfo.My_UserName, string.Empty, LobyZone, () => {
                    Debug.Log(" currentRoom :: " + SFS.currentRoom +" , currentZone :: "+ SFS.currentZone);
                    SFS.SwitchRoom(roomName, () => {
                        Debug.Log("Sending Request GetUserInfo");
                        GetUserInfo();
                    }, null);
            }, delegate{});
            }, () => {ConnectToSFS();});
        }
    }

    /// <summary>
    /// The balance check allows an equal amount: a balance of 500 may join a table with a buy-in of
    /// 500. The chosen table's values are stored in the statics, and the reply is handled by
    /// HandleQuickMatchRequest.
    /// </summary>
    public void JackPotLobbyOnClick(JackPotLobbyItemList item){
        if(MyInfo.UserAmount < item.buyIn){
            MessageManager.instance.ShowToastMessage("you don't have sufficient balance");
            return;
        }
            SFSObject createGameTable = new SFSObject();
            createGameTable.PutInt("userId", LoadLoginData.userId);
            Debug.Log("moneyType---"+ item.moneyType);
            createGameTable.PutUtfString("moneyType", item.moneyType);
            createGameTable.PutDouble("bootAmt", item.bootAmt_Double);
            createGameTable.PutUtfString("bettingType", item.bettingType);
            createGameTable.PutDouble("buyIn", item.buyIn);
            createGameTable.PutInt("clientId", LoadLoginData.clientId);
            createGameTable.PutUtfString("tableType", item.tableType);
            createGameTable.PutInt("gameId", item.gameId);
            createGameTable.PutInt("tableId", item.tableId);
            Debug.Log("myAmount"+MyInfo.MyAmount);
            moneyType_ =item.moneyType;
            bootAmt_ = item.bootAmt_Double;
            bettingType_ = item.bettingType;
            buyIn_ = item.buyIn;
            MyInfo.tableBuyInAmt = item.buyIn.ToString();
            Debug.Log("request CreateGameTable : CreateGameTable" + createGameTable.GetDump());
            SFS.SendExtensionRequest(CREATE_GAME_TABLE, createGameTable);
    }

    #region TransferChips

    /// <summary>
    /// Opens the transfer lists on the receivable tab, which also requests that tab's rows.
    /// </summary>
    public void OnClickTransferBtn()
    {
        cashier_Panel.SetActive(false);
        Transfer_chips_Lists.SetActive(true);
        OnClickReceivable();
    }

    /// <summary>
    /// Checks run in order: receiver name, password against MyInfo.Pin, empty password, empty
    /// amount, own name, and the literal "0". The first failure shows its toast and stops.
    /// </summary>
    public void TransferAmount()
    {
        if(t_reciverName.text == string.Empty)
        {
            MessageManager.instance.ShowToastMessage("Please Enter Player Name.");
            return;
        }if (MyInfo.Pin != transfer_User_Password.text)
        {
            MessageManager.instance.ShowToastMessage("Please Enter Valid Password.");
            return;
        } if (transfer_User_Password.text == string.Empty)
        {
            MessageManager.instance.ShowToastMessage("Please Enter Password.");
            return;
        }if (transfer_amount.text == string.Empty)
        {
            MessageManager.instance.ShowToastMessage("Please Enter Amount.");
            return;
        }if(MyInfo.My_UserName == t_reciverName.text)
        {
            MessageManager.instance.ShowToastMessage("Please Enter Different Player Name.");
            return;
        }if(transfer_amount.text == "0")
        {
            MessageManager.instance.ShowToastMessage("Amount should be greater than zero");
            return;
        }
        SFSObject transferAmt = new SFSObject();
        transferAmt.PutUtfString("reciverName", t_reciverName.text);
        transferAmt.PutUtfString("senderName", MyInfo.My_UserName);
        transferAmt.PutInt("clientId", 1);
        // double.Parse throws if the amount text is not numeric.
        transferAmt.PutDouble("amount", double.Parse(transfer_amount.text));
        Debug.Log("request TRANSFER_AMOUNT : TransferAmount" + transferAmt.GetDump());
        SFS.SendExtensionRequest(TRANSFER_AMOUNT_, transferAmt);
        // The panel is hidden right after sending. The TRANSFER_AMOUNT_ reply reopens it for the
        // known failure messages.
        ClearTransferText();
    }

    public void ClearTransferText()
    {
        transfer_panel.SetActive(false);
        t_reciverName.text = string.Empty;
        transfer_amount.text = string.Empty;
        transfer_User_Password.text = string.Empty;
    }

    /// <summary>
    /// The tab handlers set rtType before requesting, so the request, its reply handling and
    /// PopulateReceiveListData all refer to this tab.
    /// </summary>
    public void OnClickReceivable()
    {
        ReceiveBtn.GetComponent<Image>().sprite = transferSpritebtn[1];
        transferBtn.GetComponent<Image>().sprite = transferSpritebtn[0];
        sequestsBtn.GetComponent<Image>().sprite = transferSpritebtn[0];
        rtType = "receivable";
        chips_Receive_panel.SetActive(true);
        chips_transfer_panel.SetActive(false);
        chips_request_panel.SetActive(false);

        ReceivableTransferable();
    }

    public void OnClickTransferable()
    {
        ReceiveBtn.GetComponent<Image>().sprite = transferSpritebtn[0];
        transferBtn.GetComponent<Image>().sprite = transferSpritebtn[1];
        sequestsBtn.GetComponent<Image>().sprite = transferSpritebtn[0];
        rtType = "transferable";
        chips_Receive_panel.SetActive(false);
        chips_transfer_panel.SetActive(true);
        chips_request_panel.SetActive(false);

        ReceivableTransferable();
    }

    public void OnClickRequestable()
    {
        ReceiveBtn.GetComponent<Image>().sprite = transferSpritebtn[0];
        transferBtn.GetComponent<Image>().sprite = transferSpritebtn[0];
        sequestsBtn.GetComponent<Image>().sprite = transferSpritebtn[1];
        rtType = "requests";
        chips_Receive_panel.SetActive(false);
        chips_transfer_panel.SetActive(false);
        chips_request_panel.SetActive(true);

        ReceivableTransferable();
    }

    /// <summary>
    /// Asks the server for the rows of the tab named by rtType. The reply is handled under
    /// RECEIVE_TRANSFERABLE.
    /// </summary>
    public void ReceivableTransferable()
    {

        SFSObject receivableTransferable = new SFSObject();
        receivableTransferable.PutInt("userId", LoadLoginData.userId);
        receivableTransferable.PutUtfString("rtType", rtType);
        receivableTransferable.PutInt("clientId", LoadLoginData.clientId);
        Debug.Log("request ReceivableTransferable : ReceivableTransferable" + receivableTransferable.GetDump());
        SFS.SendExtensionRequest(RECEIVE_TRANSFERABLE, receivableTransferable);
    }

    /// <summary>
    /// Picks the target list from rtType at the moment the reply arrives. If the tab changed while
    /// the reply was in flight, the rows go to the tab now selected. Receivable rows use
    /// ReceiveChipsDataItemList, and the other two tabs use TransferItemList.
    /// </summary>
    public void PopulateReceiveListData()
    {
        if (rtType == "receivable") {
            ClearOldEntries();
            // The loop runs over amount's length, so every other store array must have at least as
            // many entries.
            for (int i = 0; i < ReceivableTransferableStoreData.amount.Length; i++) {
                GameObject go = Instantiate(ReceivableTransferable_prefab);
                go.SetActive(true);
                go.transform.SetParent(ReceivableTransferable_parent.transform, false);
                ReceiveChipsDataItemList ui = go.transform.GetComponent<ReceiveChipsDataItemList>();
                ui.amount = ReceivableTransferableStoreData.amount[i];
                ui.dateTime = ReceivableTransferableStoreData.dateTime[i];
                ui.playerName = ReceivableTransferableStoreData.playerName[i];
                ui.status = ReceivableTransferableStoreData.status[i];
                ui.chipsTransferId = ReceivableTransferableStoreData.chipsTransferId[i];
                go.SetActive(true);
            }
        }
        if (rtType == "transferable")
        {
            ClearOldEntriesTransferable();
            Debug.Log("Transferable---------->>");
            for (int i = 0; i < ReceivableTransferableStoreData.amount.Length; i++)
            {
                Debug.Log("Transferable---------->>");
                GameObject go = Instantiate(Transferable_prefab);
                go.SetActive(true);
                go.transform.SetParent(Transferable_parent.transform, false);
                Debug.Log("Transferable---------->>");
                TransferItemList ui = go.transform.GetComponent<TransferItemList>();
                ui.amount = ReceivableTransferableStoreData.amount[i];
                ui.dateTime = ReceivableTransferableStoreData.dateTime[i];
                ui.playerName = ReceivableTransferableStoreData.playerName[i];
                ui.status = ReceivableTransferableStoreData.status[i];
                ui.chipsTransferId = ReceivableTransferableStoreData.chipsTransferId[i];
                go.SetActive(true);
            }
        }
        if (rtType == "requests")
        {
            ClearOldEntriesRequest();
            Debug.Log("requests---------->>");
            for (int i = 0; i < ReceivableTransferableStoreData.amount.Length; i++)
            {
                Debug.Log("requests---------->>");
                // Request rows reuse the get-chips prefab and parent.
                GameObject go = Instantiate(getChipsPrefab);
                go.SetActive(true);
                go.transform.SetParent(getChipsParent.transform, false);
                Debug.Log("requests---------->>");
                TransferItemList ui = go.transform.GetComponent<TransferItemList>();
                ui.amount = ReceivableTransferableStoreData.amount[i];
                ui.dateTime = ReceivableTransferableStoreData.dateTime[i];
                ui.playerName = ReceivableTransferableStoreData.playerName[i];
                ui.status = ReceivableTransferableStoreData.status[i];
                ui.chipsTransferId = ReceivableTransferableStoreData.chipsTransferId[i];
                go.SetActive(true);
            }
        }

    }

    /// <summary>
    /// Like the jackpot clears, these keep child 0 and remove the rest at the end of the frame.
    /// </summary>
    public void ClearOldEntries()
    {
        for (int i = ReceivableTransferable_parent.transform.childCount - 1; i > 0; i--)
        {
            Destroy(ReceivableTransferable_parent.transform.GetChild(i).gameObject);
        }
    }
    public void ClearOldEntriesTransferable()
    {
        for (int i = Transferable_parent.transform.childCount - 1; i > 0; i--)
        {
            Destroy(Transferable_parent.transform.GetChild(i).gameObject);
        }
    }

    public void ClearOldEntriesRequest()
    {
        for (int i = getChipsParent.transform.childCount - 1; i > 0; i--)
        {
            Destroy(getChipsParent.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Closes the cashier and opens the transfer form.
    /// </summary>
    public void OnClickTransferChips()
    {
        cashier_Panel.SetActive(false);
        transfer_panel.SetActive(true);

    }

    /// <summary>
    /// Triggered by a receive row's event. The static Rejected value "1", "2" or "3" becomes
    /// reqStatus, and any other value sends no reqStatus. The loader shown here is hidden by the
    /// TRANSFER_ACCEPTREJECT reply.
    /// </summary>
    public void TransferAcceptReject(ReceiveChipsDataItemList item)
    {
        Loader.SetActive(true);
        SFSObject receivableTransferabe = new SFSObject();
        receivableTransferabe.PutInt("userId", LoadLoginData.userId);
        receivableTransferabe.PutUtfString("reqType", rtType);
        if (ReceiveChipsDataItemList.Rejected == "1")
        {
            receivableTransferabe.PutInt("reqStatus", 1);
        }
        if (ReceiveChipsDataItemList.Rejected == "2")
        {
            receivableTransferabe.PutInt("reqStatus", 2);
        }
        if (ReceiveChipsDataItemList.Rejected == "3")
        {
            receivableTransferabe.PutInt("reqStatus", 3);
        }
        receivableTransferabe.PutInt("chipsTransferId", item.chipsTransferId);
        receivableTransferabe.PutUtfString("reciverName", item.playerName);
        receivableTransferabe.PutInt("clientId", LoadLoginData.clientId);
        receivableTransferabe.PutUtfString("userName", MyInfo.My_UserName);

        Debug.Log("request TRANSFER_ACCEPTREJECT : TransferAcceptReject" + receivableTransferabe.GetDump());
        SFS.SendExtensionRequest(TRANSFER_ACCEPTREJECT, receivableTransferabe);
    }
    /// <summary>
    /// Triggered by a TransferItemList row. It always sends reqStatus 3 and shows no loader.
    /// </summary>
    public void TransferAcceptCancel(TransferItemList item)
    {
        SFSObject transferableTransferabe = new SFSObject();
        transferableTransferabe.PutInt("userId", LoadLoginData.userId);
        transferableTransferabe.PutUtfString("reqType", rtType);
        transferableTransferabe.PutInt("reqStatus", 3);
        transferableTransferabe.PutInt("chipsTransferId", item.chipsTransferId);
        transferableTransferabe.PutUtfString("reciverName", item.playerName);
        transferableTransferabe.PutInt("clientId", LoadLoginData.clientId);
        transferableTransferabe.PutUtfString("userName", MyInfo.My_UserName);

        Debug.Log("request TRANSFER_ACCEPTREJECT : TransferAcceptReject" + transferableTransferabe.GetDump());
        SFS.SendExtensionRequest(TRANSFER_ACCEPTREJECT, transferableTransferabe);
    }

    public void OnClickKeepPlaying()
    {
    }

    #endregion


    #region GETCHIPS
    /// <summary>
    /// Compares the typed password with MyInfo.Pin, then requires an amount. int.Parse accepts only
    /// whole numbers and throws otherwise. The reply is handled under GET_CHIPS.
    /// </summary>
    public void GetChipsHandler()
    {

        if (MyInfo.Pin != GetChipsPassword.text)
        {
            MessageManager.instance.ShowToastMessage("Please Enter Valid Password.");
            return;
        }if (GetChipsAmt.text == string.Empty)
        {
            MessageManager.instance.ShowToastMessage("Please enter Amount");
            return;
        }
        SFSObject getChips = new SFSObject();
        getChips.PutInt("userId", LoadLoginData.userId);
        getChips.PutInt("clientId", LoadLoginData.clientId);
        getChips.PutUtfString("userName", MyInfo.My_UserName);
        getChips.PutInt("amount", int.Parse(GetChipsAmt.text));

        Debug.Log("request GetChips : GetChips" + getChips.GetDump());
        SFS.SendExtensionRequest(GET_CHIPS, getChips);
    }

    /// <summary>
    /// Both closing and opening the panel clear the amount and password fields.
    /// </summary>
    public void CloseGetChipsPanel()
    {
        GetChipsAmt.text = string.Empty;
        GetChipsPassword.text = string.Empty;
        getChipsPanel.SetActive(false);
    }

    public void ActiveGetChipsPanel()
    {
        cashier_Panel.SetActive(false);
        GetChipsAmt.text = string.Empty;
        GetChipsPassword.text = string.Empty;
        getChipsPanel.SetActive(true);
    }
    #endregion

    #region NewVar

    /// <summary>
    /// Private table id, uppercased wherever it is sent or used.
    /// </summary>
    public InputField tableId;
    public InputField changedName;
    public MenuManager menuManagerPlayerProfile;

    /// <summary>
    /// Static, and set outside this class. HandleChangeAvatarAnduserName writes the new avatar
    /// sprite into it.
    /// </summary>
    public static Image gameplayImage;


    public string[] imageNames;
    public int[] imageIds;

    /// <summary>
    /// HandleGetAllAvatars writes each avatar id into the last child's Text of this object's
    /// children.
    /// </summary>
    public GameObject containor;

    /// <summary>
    /// Its sprite seeds playerProfileImageDestroy in OnEnable and resets the preview in
    /// OnPlayerProfileBackButtonClick.
    /// </summary>
    public Image playerMainProfile;
    public Image playerProfileImageDestroy;
    public GameObject namePanel;

    /// <summary>
    /// UserAvatarScrollBar resets the rect and logs the bar's value.
    /// </summary>
    public Scrollbar UserAvatarScrollBar_;
    public ScrollRect UserAvatarScrollBar_Rect;
    #endregion

    /// <summary>
    /// Same as Logout, so it sends the logout request when connected and forces the logout after 3
    /// seconds.
    /// </summary>
    public void ApplicationQuit(){
        Debug.Log("Application Quit");
        Logout();
    }

}
