/*
 * Slides lobby screens and logos between paired "from" and "to" transforms using
 * Interpolate.Position, and tints the dot images with random colors every frame. Open methods move
 * a screen from its from-position to its to-position; close methods run coroutines that move it
 * back, wait as long as the move's last argument, then switch a MenuManager to menu 1. Many
 * handlers first play the click effect when the "sound" preference is 0. languageScreenBool lets
 * the language screen open only once until Start or SettingAnim sets it true again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LobbyAnimation : MonoBehaviour
{
    public Transform helpFromScreen, toFromScreen, helpButtonFromScreen, helpButtonToScreen, fromTeenPatti, toTeenPatti, fromPlayerprofileScreen, toPlayerprofileScreen,
        fromSettingScreen, toSettingScreen, fromChangePassword, toChangePassword, fromClassicMode, toClassicMode;
    /// <summary>
    /// Holds the last Interpolate.Position created; each animation method replaces it.
    /// </summary>
    Interpolate.Position posAnim;
    Interpolate.Scale scaleAnim;

    public Transform helpScreen;
    public Transform helpButton;
    public Transform teenPattiLogo;
    public Transform playerProfileScreen;
    public Transform settingScreenScreen;
    public Transform changePasswordScreen;
    public Transform classicModeScreen;
    public MenuManager menuManagerLobbyScreen;
    public MenuManager menuManagerCanvas;
    public MenuManager menuManagerSetting;
    public AnimationCurve animCure;
    public Image[] dots;

    public Transform teenPattiLogoFuttiKismat, teenPattiLogoPlayNow, toTeenPattiFuttiKismat, toTeenPattiPlayNow;

    public Transform languageScreen, fromLanguageScreen, toLanguageScreen;
    /// <summary>
    /// Gate for OnLanguageScreenButtonClick: true permits one opening, which clears it.
    /// </summary>
    public bool languageScreenBool;

    // Start is called before the first frame update
    void Start()
    {
        // Runs the two-logo entry slide once at startup.
        TeenPattiLogoAnim();
        languageScreenBool = true;
    }



    public void OnLanguageScreenButtonClick()
    {
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            AudioPlayer.PlaySFX("Common_Button");
        }
        if (languageScreenBool)
        {           
            StartCoroutine(LanguaegeScreenAnimOpen());
            languageScreenBool = false;
        }
    }
    IEnumerator LanguaegeScreenAnimOpen()
    {
        posAnim = new Interpolate.Position(languageScreen, fromLanguageScreen.position, toLanguageScreen.position, 0.3f);
        yield return new WaitForSeconds(0.2f);
    }
    IEnumerator LanguaegeScreenAnimClose()
    {
        posAnim = new Interpolate.Position(languageScreen, toLanguageScreen.position, fromLanguageScreen.position, 0.3f);
        yield return new WaitForSeconds(0.3f);
        // Runs after the 0.3 second wait, matching the slide-back length, so the menu changes once
        // the screen has moved back.
        menuManagerLobbyScreen.ActivateMenuManager(1);
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame every dot gets a new random HSV color, producing a flicker.
        for (var i = 0; i < dots.Length; i++)
        {
            dots[i].color = Random.ColorHSV();
        }
    }

    public void HelpAnimation()
    {
        posAnim = new Interpolate.Position(helpScreen, helpFromScreen.position, toFromScreen.position, 0.5f);
    }

    public void HelpButtonAnimation()
    {
        posAnim = new Interpolate.Position(helpButton, helpButtonFromScreen.position, helpButtonToScreen.position, 0.5f);
    }

    /// <summary>
    /// Moves the button and the help screen back along the paths HelpButtonAnimation and
    /// HelpAnimation used, reversed.
    /// </summary>
    public void OnHelpClose()
    {
        posAnim = new Interpolate.Position(helpButton, helpButtonToScreen.position, helpButtonFromScreen.position, 0.5f);
        posAnim = new Interpolate.Position(helpScreen, toFromScreen.position, helpFromScreen.position, 0.5f);
    }
    public void TeenPattiLogoAnim()
    {

        // Both logos start at fromTeenPatti but end at their own targets.
        posAnim = new Interpolate.Position(teenPattiLogoFuttiKismat, fromTeenPatti.position, toTeenPattiFuttiKismat.position, 0.8f);
        posAnim = new Interpolate.Position(teenPattiLogoPlayNow, fromTeenPatti.position, toTeenPattiPlayNow.position, 0.8f);
    }

    public void RotateTeenPattiLogiAnim()
    {
        posAnim = new Interpolate.Position(teenPattiLogo, fromTeenPatti.position, toTeenPatti.position, 0.7f);
    }

    public void PlayerProfileAnim()
    {
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            AudioPlayer.PlaySFX("Common_Button");
        }
        posAnim = new Interpolate.Position(playerProfileScreen, fromPlayerprofileScreen.position, toPlayerprofileScreen.position, 0.5f);
    }


    public void PlayerProfileBAckButtonClick()
    {
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            AudioPlayer.PlaySFX("Common_Button");
        }
        StartCoroutine(coroutinePlayerProfileBAckButtonClick());
    }

    IEnumerator coroutinePlayerProfileBAckButtonClick()
    {
        posAnim = new Interpolate.Position(playerProfileScreen, toPlayerprofileScreen.position, fromPlayerprofileScreen.position, 0.5f);
        yield return new WaitForSeconds(0.5f);
        // Switches the lobby MenuManager to menu 1 only after the 0.5 second wait, so the slide
        // back plays first.
        menuManagerLobbyScreen.ActivateMenuManager(1);
    }


    public void SettingAnim()
    {
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            AudioPlayer.PlaySFX("Common_Button");
        }
        // Re-arms the language screen so it can be opened again from settings.
        languageScreenBool = true;
        posAnim = new Interpolate.Position(settingScreenScreen, fromSettingScreen.position, toSettingScreen.position, 0.5f);
    }

    public void SettingBAckButtonClick()
    {
        StartCoroutine(coroutineSettingBAckButtonClick());
    }

    IEnumerator coroutineSettingBAckButtonClick()
    {
        posAnim = new Interpolate.Position(settingScreenScreen, toSettingScreen.position, fromSettingScreen.position, 0.5f);
        yield return new WaitForSeconds(0.5f);
        // Uses menuManagerCanvas rather than the lobby manager, so closing settings changes the
        // canvas-level menu.
        menuManagerCanvas.ActivateMenuManager(1);
    }

    public void HelpBAckButtonClick()
    {
        StartCoroutine(coroutineHelpBAckButtonClick());
    }

    IEnumerator coroutineHelpBAckButtonClick()
    {
        // Same reversed moves as OnHelpClose, followed by a 0.5 second wait and the switch to
        // lobby menu 1.
        posAnim = new Interpolate.Position(helpButton, helpButtonToScreen.position, helpButtonFromScreen.position, 0.5f);
        posAnim = new Interpolate.Position(helpScreen, toFromScreen.position, helpFromScreen.position, 0.5f);
        yield return new WaitForSeconds(0.5f);
        menuManagerLobbyScreen.ActivateMenuManager(1);
    }


    public void ChangePasswordScreenAnim()
    {
        posAnim = new Interpolate.Position(changePasswordScreen, fromChangePassword.position, toChangePassword.position, 0.5f);
    }

    public void ChangePasswordClose()
    {
        StartCoroutine(coroutineChangepasswordBackButtonClick());
    }

    IEnumerator coroutineChangepasswordBackButtonClick()
    {
        posAnim = new Interpolate.Position(changePasswordScreen, toChangePassword.position, fromChangePassword.position, 0.5f);
        yield return new WaitForSeconds(0.5f);
        // Returns the settings MenuManager, not the lobby one, to menu 1 after the password screen
        // slides back.
        menuManagerSetting.ActivateMenuManager(1);
    }

    public void OnClickPrivateTable()
    {
        // Only plays the click effect when the stored "sound" value is 0 or unset; no movement
        // happens here.
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            AudioPlayer.PlaySFX("Common_Button");
        }
    }
}
