/*
 * Switches which child panels under this transform are visible, and handles the lobby back button.
 * Children 0 and 1 are shown by default. ActivateMenuManager shows one chosen child and hides the
 * rest, but never touches child 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    public GameObject[] Child;

    void Start()
    {
    }

    public void WhenScriptEnable()
    {
        // Turns on the first two children and turns off every other child.
        for (int i = 0; i < transform.childCount; i++)
        {
            if (i == 0 || i == 1)
            {
                transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    public void ActivateMenuManager(int getNumber)
    {
        Debug.Log("---------------getNumber-----------------" + getNumber);
        transform.GetChild(getNumber).gameObject.SetActive(true);
        // The loop starts at 1, so child 0 keeps its state. For example, with five children and
        // getNumber 3, child 3 turns on, children 1, 2 and 4 turn off, and child 0 is left as it
        // was.
        for (int i = 1; i < transform.childCount; i++)
        {
            if (i != getNumber)
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    public void LobbyBackButtonClick()
    {
        // The click sound plays only when the "sound" preference is 0.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            AudioPlayer.PlaySFX("Common_Button", 0f);
        }

        Debug.Log(" On Click LobbyBackButtonClick ");
        Teen_Patti.teen_patti.Logout(false);
    }
}
