/*
 * Runs the launch screen. Start keeps the screen awake, shows the app version and starts
 * CheckVersion after 0.8 seconds. CheckVersion checks connectivity, posts the device type and
 * client id to the version service, and compares the reply with Application.version. A newer
 * server version opens the download prompt; otherwise DownloadBundle saves the version and loads
 * sceneName. Each network stage records itself in coroutineToCall, so RetryInternet can rerun
 * whichever stage stopped on a failed connection check.
 */
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SplashScreen : MonoBehaviour
{
    public Transform LogoImage;

    Interpolate.Position posAnim;
    Interpolate.Scale scalePOs;

    [SerializeField] GameObject noInternetPopup;
    [SerializeField] GameObject serverErrorPopup;
    [SerializeField] GameObject downloadConfirmPopup;
    [SerializeField] Text popupMessageText;
    [SerializeField] Image loaderImg;
    [SerializeField] Text loadingText;
    [SerializeField] string sceneName;

    bool gotServerDetails = false;
    /// <summary>
    /// Filled from the app_link field of the version reply; Download opens this link.
    /// </summary>
    public static string appLink = string.Empty;

    /// <summary>
    /// The server's app_version as a float, -1 until a reply arrives; DownloadBundle saves it under
    /// the Version PlayerPrefs key.
    /// </summary>
    float version = -1;
    /// <summary>
    /// Set true only when the installed version is current, which makes DownloadBundle choose the
    /// Loading label over Downloading.
    /// </summary>
    bool normalLoad = false;
    bool internetConnected = false;

    public Text currentVersion;

    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        StartCoroutine(LogoAndGirlAnim());
        currentVersion.text = "Ver -" + Application.version;

    }

    /// <summary>
    /// The stage to resume once connectivity returns; GetServerDetail, CheckVersion and
    /// DownloadBundle each store themselves here before checking the connection.
    /// </summary>
    System.Func<IEnumerator> coroutineToCall = null;

    /// <summary>
    /// Get the Server Details And Validates.
    /// </summary>
    /// <returns></returns>
    IEnumerator GetServerDetail()
    {
        coroutineToCall = GetServerDetail;

        // Waits for the ping to finish so internetConnected is current. On failure the no-internet
        // popup is showing and this stage ends, to be rerun by RetryInternet.
        yield return StartCoroutine(CheckInternet());

        if (!internetConnected)
            yield break;


        if (SFS.databaseAddress.Contains("demo"))
        {
            WebServices.baseUrl = "https://demo.dorridor.example/index.php/Web_service/";
        }
        else
        {
            WebServices.baseUrl = "https://" + SFS.databaseAddress + "/index.php/Web_service/";
        }

        Debug.Log("--------web--------" + WebServices.baseUrl);

        UnityWebRequest request = UnityWebRequest.Get(WebServices.baseUrl + "serverconfire");

        yield return request.Send();

        if (request.isNetworkError)
        {
            serverErrorPopup.SetActive(true);
        }
        else
        {
            Debug.Log(request.downloadHandler.text);
            JSONNode node = JSON.Parse(request.downloadHandler.text);
            // Status 1 means the server supplies a replacement web URL, server host and port;
            // int.Parse throws if new_port is not a whole number. Any other status keeps the URL
            // built above.
            if (node["status"].Value == "1")
            {
                WebServices.baseUrl = node["new_url"].Value + "/";
                SFS_Online.serverHost = node["new_sfsip"].Value;
                SFS_Online.serverPort = int.Parse(node["new_port"].Value);
            }
            // The chosen base URL is saved under the url key before the version check starts.
            PlayerPrefs.SetString("url", WebServices.baseUrl);
            gotServerDetails = true;
            StartCoroutine(CheckVersion());
        }
        request.Dispose();
    }

    public void ChangeScene()
    {
        SceneManager.LoadScene("Login");
    }

    IEnumerator LogoAndGirlAnim()
    {
        yield return new WaitForSeconds(0.8f);
        StartCoroutine(CheckVersion());
    }

    /// <summary>
    /// Pings a public site to set internetConnected and show or hide the no-internet popup. Only
    /// when call is true and the ping succeeds does it restart coroutineToCall, which is how the
    /// retry button resumes the interrupted stage. The stages pass false because they continue by
    /// themselves.
    /// </summary>
    IEnumerator CheckInternet(bool call = false)
    {
        UnityWebRequest request = UnityWebRequest.Get("https://www.google.com");
        yield return request.Send();
        if (request.isNetworkError)
        {
            noInternetPopup.SetActive(true);
            internetConnected = false;
        }
        else
        {
            noInternetPopup.SetActive(false);
            internetConnected = true;
            if (call)
            {
                if (coroutineToCall != null)
                {
                    StartCoroutine(coroutineToCall());
                }
            }
        }
        request.Dispose();
    }
    /// <summary>
    /// Check the app version to latest Version Of the App.
    /// </summary>
    /// <returns></returns>
    IEnumerator CheckVersion()
    {
        coroutineToCall = CheckVersion;

        yield return StartCoroutine(CheckInternet());

        if (!internetConnected)
            yield break;

        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("device_type", "android");
        dict.Add("client_id", LoadLoginData.clientId.ToString());
        Debug.Log("clientId--->" + LoadLoginData.clientId.ToString());
        Debug.Log("Platform : " + dict["device_type"]);

        if (SFS.databaseAddress.Contains("demo"))
        {
            WebServices.baseUrl = "https://" + SFS.databaseAddress + "/index.php/Web_service/";
        }
        else
        {
            WebServices.baseUrl = "https://" + SFS.databaseAddress + "/index.php/Web_service/";
        }

        Debug.Log("-----------web------------------------" + WebServices.getversion);

        // The dictionary goes out as a form POST; the reply is read for app_version and app_link.
        UnityWebRequest request = UnityWebRequest.Post(WebServices.getversion, dict);

        yield return request.Send();

        if (request.isNetworkError)
        {
            serverErrorPopup.SetActive(true);
            Debug.Log("Error connecting to server");
        }
        else
        {
            JSONNode node = JSON.Parse(request.downloadHandler.text);
            Debug.Log(request.downloadHandler.text);
            version = node["app_version"].AsFloat;
            appLink = node["app_link"].Value;
            Debug.Log("appversion->" + version);
            Debug.Log("appversion->" + Application.version);
            // The string form is compared rather than the float, so 1.10 ranks above 1.9. For
            // example, installed 1.2 against server 1.3 gives -1 and shows the update prompt,
            // while an equal or older server version continues loading.
            if (CompareVersions(Application.version, node["app_version"].Value) < 0)
            {
                popupMessageText.text = "We've made changes to the game that will improve your experience";
                downloadConfirmPopup.SetActive(true);
            }
            else
            {
                Debug.Log("----------");
                normalLoad = true;
                StartCoroutine(DownloadBundle());
            }
        }
        request.Dispose();
    }
    /// <summary>
    /// Compares two dotted versions part by part as whole numbers (1.10 is above 1.9; a missing part counts as 0).
    /// </summary>
    static int CompareVersions(string a, string b)
    {
        // Example: "1.9" against "1.10" compares 1 with 1, then 9 with 10, and returns -1. A part
        // that is not a whole number parses as 0, so "1.x" equals "1.0".
        string[] x = a.Split('.'), y = b.Split('.');
        for (int i = 0; i < System.Math.Max(x.Length, y.Length); i++)
        {
            int p = 0, q = 0;
            if (i < x.Length) int.TryParse(x[i], out p);
            if (i < y.Length) int.TryParse(y[i], out q);
            if (p != q) return p < q ? -1 : 1;
        }
        return 0;
    }
    /// <summary>
    /// Going To Load Asset Bundle Screen.
    /// </summary>
    /// <returns></returns>
    IEnumerator DownloadBundle()
    {
        coroutineToCall = DownloadBundle;

        yield return StartCoroutine(CheckInternet());

        if (!internetConnected)
            yield break;

        downloadConfirmPopup.SetActive(false);
        if (normalLoad)
        {
            loadingText.text = "Loading...";
        }
        else
        {
            loadingText.text = "Downloading...";
        }
        Debug.Log(" System.DateTime.Now.ToString()" + System.DateTime.Now.ToString());

        // Waiting a frame lets the Loading or Downloading label render before the text resets and
        // the scene load begins.
        yield return new WaitForEndOfFrame();
        loadingText.text = "Loading...";

        PlayerPrefs.SetFloat("Version", version);

        SceneManager.LoadScene(sceneName);
    }
    public void RetryInternet()
    {
        // Passing true makes a successful ping restart the stage stored in coroutineToCall.
        StartCoroutine(CheckInternet(true));
    }

    public void Download()
    {
        Application.OpenURL(appLink);
    }
    public void Quit()
    {
        Application.Quit();
    }
}
