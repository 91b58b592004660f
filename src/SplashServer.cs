using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Sfs2X;
using Sfs2X.Entities.Data;

public class SplashServer : MonoBehaviour
{
    private void OnEnable()
    {
    }

    void GetCurrentSeverDetails()
    {
    }

    private void OnDisable()
    {
    }

    /// <summary>
    /// Check the Internet Connectivity Of the Client.
    /// </summary>
    /// <returns></returns>
    IEnumerator ConnectToInternet()
    {
        WWW ping = new WWW("http://google.com");
        yield return ping;

        if (string.IsNullOrEmpty(ping.error))
        {
            ConnectToSFS();
        }
        else
        {
            // The three waits add up to seven seconds between attempts, and each retry runs as a
            // new coroutine started by name.
            yield return new WaitForSeconds(1f);
            Debug.Log("Failed to Connect!");
            yield return new WaitForSeconds(1f);
            Debug.Log("Failed to Connect!\\nRetrying in 5 seconds...");
            yield return new WaitForSeconds(5f);
            StartCoroutine("ConnectToInternet");
        }

    }
    void Start()
    {
        StartCoroutine("ChangeScene");
    }

    IEnumerator ChangeScene()
    {
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("Login");
    }

    void Update()
    {
    }

    void ConnectToSFS()
    {
        Debug.Log(string.Empty);
        if (!SFS.connectedToServer)
        {
            // The second argument is null, so only the success callback is supplied.
            SFS.Connect(() =>
           {
               SceneManager.LoadScene("Login");
           }, null);
        }
        else
        {
            SceneManager.LoadScene("Login");
        }
    }

    void OnSFSExtensionResponse(string cmd, SFSObject dataObject)
    {
    }
}
