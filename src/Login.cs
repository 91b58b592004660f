/*
 * Handlers for the login screen. On start, the screen scales up from nothing to full size over 0.3
 * seconds. Other methods hide the loader object, show a "Coming soon" toast, or load the Lobby
 * scene when the login button is clicked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Login : MonoBehaviour
{
    public GameObject Loader;

    public Transform loaderBG;
    public Transform fromLoader;
    public Transform toLoader;

    public Transform loginScreen;
    Interpolate.Position posAnim;
    Interpolate.Scale scaleAnim;

    void Start()
    {
        StartCoroutine(LoginScreenAnim());
    }

    IEnumerator LoaderBgAnim()
    {
        // Moves loaderBG from the fromLoader position to the toLoader position over 0.6 seconds,
        // and the wait that follows lasts just as long.
        posAnim = new Interpolate.Position(loaderBG, fromLoader.position, toLoader.position, 0.6f, false);
        yield return new WaitForSeconds(0.6f);
    }

    IEnumerator LoginScreenAnim()
    {
        // The screen grows from zero scale to one, and the wait matches the 0.3 second duration.
        scaleAnim = new Interpolate.Scale(loginScreen, Vector3.zero, Vector3.one, 0.3f);
        yield return new WaitForSeconds(0.3f);
    }

    public void StopLoader()
    {
        Loader.SetActive(false);
    }

    public void ShowComingSoon()
    {
        MessageManager.instance.ShowToastMessage("Coming soon");
    }

    void Update()
    {

    }

    public void OnClickLoginButton()
    {
        // Opens the scene named "Lobby" by name, so that scene must be in the build settings.
        SceneManager.LoadScene("Lobby");
    }
}
