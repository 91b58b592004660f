/*
 * The Login scene's server side: the login button logs the user in to the login zone, asks the
 * server for the user's data ("Login"), keeps it in LoadLoginData and MyInfo, and loads the Lobby.
 * A refused login shows the server's reason in a toast and stays on the Login scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Sfs2X.Core;
using Sfs2X.Entities.Data;

public class LoginServer : MonoBehaviour
{
    public static LoginServer Instance;

    private string zone = "Jpatti_login";
    private const string LOGIN = "Login";

    public InputField userName;
    public InputField password;
    public GameObject ForgotPassword;

    // Set when the server says the account is in a game already (databaseGameStatus 1).
    public bool alreadyLoginBool;

    private string pin = string.Empty;
    // The reason of the last refused SFS login, as the server gave it.
    private static string loginError;

    private void OnEnable()
    {
        Instance = this;
        SFS.ExtensionResponseReceived += OnExtensionResponseReceived;
    }

    private void OnDisable()
    {
        SFS.ExtensionResponseReceived -= OnExtensionResponseReceived;
    }

    public void OnClickLogin()
    {
        if (userName.text == string.Empty)
        {
            MessageManager.instance.ShowToastMessage("Please Enter User Name");
            return;
        }
        if (password.text == string.Empty)
        {
            MessageManager.instance.ShowToastMessage("Please Enter Password");
            return;
        }
        string user = userName.text;
        pin = password.text;
        loginError = null;
        // A session left from before is closed first, so the login is always the typed user's.
        SFS.Logout(() =>
        {
            // OnLoginError only keeps the reason, so a second copy of it left from an earlier try
            // does no harm.
            SFS_Online.sfs.AddEventListener(SFSEvent.LOGIN_ERROR, OnLoginError);
            SFS.Login(user, pin, zone, SendLoginRequest, () => StartCoroutine(ShowLoginRefused()));
        });
    }

    public void OpenForgotPassword()
    {
        ForgotPassword.SetActive(true);
    }

    private static void OnLoginError(BaseEvent evt)
    {
        loginError = (string)evt.Params["errorMessage"];
    }

    IEnumerator ShowLoginRefused()
    {
        // The failure callback may run before OnLoginError; both have run by the next frame.
        yield return null;
        MessageManager.instance.ShowToastMessage(loginError != null ? loginError : "Unable to connect to server");
    }

    private void SendLoginRequest()
    {
        SFSObject login = new SFSObject();
        login.PutUtfString("userName", SFS.loggedInUsername);
        login.PutUtfString("password", pin);
        login.PutInt("clientId", 1);
        Debug.Log("Request for Login : " + SFS.loggedInUsername);
        SFS.SendExtensionRequest(LOGIN, login);
    }

    void OnExtensionResponseReceived(string _extName, SFSObject dataObject)
    {
        if (_extName == LOGIN)
        {
            HandleLogin(dataObject);
        }
    }

    void HandleLogin(SFSObject dataObject)
    {
        LoadLoginData.loginStatus = dataObject.GetBool("loginStatus");
        LoadLoginData.message = dataObject.GetUtfString("message");
        if (!LoadLoginData.loginStatus)
        {
            MessageManager.instance.ShowToastMessage(LoadLoginData.message);
            return;
        }
        LoadLoginData.clientId = dataObject.GetInt("clientId");
        LoadLoginData.userId = dataObject.GetInt("userId");
        LoadLoginData.userAvtar = dataObject.GetUtfString("userAvtar");
        LoadLoginData.currentBalance = dataObject.GetDouble("currentBalance");
        LoadLoginData.currentLevel = dataObject.GetInt("currentLevel");
        LoadLoginData.dealerPrice = dataObject.GetDouble("dealerPrice");
        LoadLoginData.themePrice = dataObject.GetDouble("themePrice");
        LoadLoginData.tipAmount = dataObject.GetDouble("tipAmount");
        LoadLoginData.classicBonusAmt = dataObject.GetDouble("classicBonusAmt");
        LoadLoginData.phutikismatBonusAmt = dataObject.GetDouble("phutikismatBonusAmt");
        LoadLoginData.classicBonusCards = dataObject.GetUtfStringArray("classicBonusCards");
        LoadLoginData.phutiKismatBonusCards = dataObject.GetUtfStringArray("phutiKismatBonusCards");
        LoadLoginData.databaseGameStatus = dataObject.GetInt("databaseGameStatus");

        MyInfo.My_UserName = dataObject.GetUtfString("userName");
        MyInfo.Pin = pin;
        MyInfo.UserAmount = LoadLoginData.currentBalance;
        MyInfo.MyAmount = LoadLoginData.currentBalance;
        alreadyLoginBool = LoadLoginData.databaseGameStatus == 1;

        SceneManager.LoadScene("Lobby");
    }
}
