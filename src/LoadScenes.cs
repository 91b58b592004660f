/*
 * Gets the game's asset bundle up to date and then loads the configured scene. Start runs
 * CheckVersion, which first tests connectivity and then asks the server for the current version
 * number. That number is compared with the one saved in PlayerPrefs: a missing or older saved
 * version shows a confirmation popup, and a current one goes straight to DownloadBundle.
 * DownloadBundle fetches the bundle through Unity's cache, keyed by that version, and shows
 * progress; only after a successful fetch does it save the version and load sceneName. Each
 * networked step records itself in coroutineToCall before checking the connection, so
 * RetryInternet can restart whichever step was interrupted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using SimpleJSON;
using UnityEngine.SceneManagement;

public class LoadScenes : MonoBehaviour {

    /// <summary>
    /// Set only when the saved version is already current; it changes nothing but the loading
    /// label.
    /// </summary>
    bool normalLoad = false;
    bool internetConnected = false;

    /// <summary>
    /// Stays -1 until the server answers, and is then used as the cache version.
    /// </summary>
    int version = -1;
    [SerializeField] GameObject noInternetPopup;
    [SerializeField] GameObject downloadConfirmPopup;
    [SerializeField] Text popupMessageText;
    [SerializeField] Image loaderImg;
    [SerializeField] Text loadingText;
    [SerializeField] string sceneName;

    /// <summary>
    /// The step to resume once connectivity returns.
    /// </summary>
    Func<IEnumerator> coroutineToCall;

    // Use this for initialization
    void Start () {
        StartCoroutine(CheckVersion());
	}

    /// <summary>
    /// Only a network-level error counts as offline, so an HTTP error status still sets
    /// internetConnected. With call true, as from RetryInternet, a successful check reruns
    /// coroutineToCall.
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
            if (call && coroutineToCall != null)
            {
                StartCoroutine(coroutineToCall());
            }
        }
        request.Dispose();
    }

    IEnumerator CheckVersion()
    {
        // Recorded before the check, so a retry after a failed connection restarts the version
        // check.
        coroutineToCall = CheckVersion;
        yield return StartCoroutine(CheckInternet());
        if (!internetConnected)
        {
            yield break;
        }
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("device_type", "android");
        UnityWebRequest request = UnityWebRequest.Post("http://203.0.113.10/flex_admin/index.php/Web_service/getversion", dict);
        yield return request.Send();
        if (request.isNetworkError)
        {
            Debug.Log("Error connecting to server");
            noInternetPopup.SetActive(true);
        }
        else
        {
            JSONNode res = JSON.Parse(request.downloadHandler.text);
            version = res["version"].AsInt;
            // Example: a saved version of 3 and a server version of 4 shows the update prompt; a
            // saved version of 4 skips both prompts. Having no saved key at all means no bundle
            // has been downloaded yet.
            if (!PlayerPrefs.HasKey("Version"))
            {
                popupMessageText.text = "Additional data needs to be downloaded to play the game. Continue?";
                downloadConfirmPopup.SetActive(true);                
            }
            else if (PlayerPrefs.GetInt("Version") < version)
            {
                popupMessageText.text = "There is an update available for the game. Would you like to download it now?";
                downloadConfirmPopup.SetActive(true);
            }
            else
            {
                normalLoad = true;
                // Even this path goes through LoadFromCacheOrDownload, which serves the cached
                // copy when the version matches.
                StartCoroutine(DownloadBundle());
            }
        }
        request.Dispose();
    }

    IEnumerator DownloadBundle()
    {
        coroutineToCall = DownloadBundle;
        yield return StartCoroutine(CheckInternet());
        if (!internetConnected)
        {
            yield break;
        }
        downloadConfirmPopup.SetActive(false);
        // The cache is keyed by URL and version, so a higher version number forces a fresh
        // download.
        WWW www = WWW.LoadFromCacheOrDownload("http://203.0.113.10/app/AssetBundles/scene-bundle", version);
        if (normalLoad)
        {
            loadingText.text = "Loading...";
        }
        else
        {
            loadingText.text = "Downloading...";
        }
        // The loader fill follows download progress from 0 to 1, once per frame.
        while (!www.isDone)
        {
            yield return null;
            loaderImg.fillAmount = www.progress;
        }
        // On failure the version is not saved, so the next launch runs the same prompt logic
        // again.
        if (!string.IsNullOrEmpty(www.error))
        {
            www.Dispose();
            noInternetPopup.SetActive(true);
            yield break;
        }
        www.Dispose();
        loadingText.text = "Loading...";
        // The version is recorded only after a successful fetch, which marks the cached bundle as
        // current for later launches.
        PlayerPrefs.SetInt("Version", version);
        SceneManager.LoadScene(sceneName, LoadSceneMode.Single);
    }

    public void RetryInternet()
    {
        // Passing true makes a successful check resume the step stored in coroutineToCall.
        StartCoroutine(CheckInternet(true));
    }

    public void Download()
    {
        StartCoroutine(DownloadBundle());
    }

    public void Quit()
    {
        Application.Quit();
    }
}
