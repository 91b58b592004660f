/*
 * Sends UI messages to four on-screen channels: a popup and three toasts (general, player profile
 * and chat). Each Show method writes the text into that channel's Text field and then plays that
 * channel's animator. The static instance gives other scripts a way to reach the manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it stays null until this object wakes; a second MessageManager that wakes
    /// later replaces it.
    /// </summary>
    public static MessageManager instance;

    public ToastAnimator toast;
    public Text toastText;

    public ToastAnimator toastPlayerProfile;
    public Text toastTextPlayerProfile;

    public PopupAnimator popup;
    public Text popupText;

    public ToastAnimator toastChat;
    public Text toastTextChat;

    private void Awake()
    {
        instance = this;
    }

    public void ShowPopupMessage(string message)
    {
        popupText.text = message;
        popup.ShowPopUpAnimation();
    }

    public void ShowToastMessage(string message)
    {
        toastText.text = message;
        toast.ShowToastAnimation();
    }

    public void ShowPlayerNameToast(string message)
    {
        toastTextPlayerProfile.text = message;
        toastPlayerProfile.ShowToastAnimation();
    }

    public void ShowChatToast(string message)
    {
        toastTextChat.text = message;
        toastChat.ShowToastAnimation();
    }
}
