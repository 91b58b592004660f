/*
 * Handles lobby button and settings callbacks and fills the bonus display. Awake exposes the
 * instance through a static field, Start keeps the screen awake, and HandleBonusData reads static
 * LoadLoginData card strings and amounts to show or hide the classic and phuti kismat panels and
 * their parent. Slider handlers forward settings to AudioPlayer or the device vibrator, and the
 * buttons delegate to MenuManager, MessageManager and LobbyServer.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lobby : MonoBehaviour
{
    /// <summary>
    /// True after onHelpButtonClick activates menu 3; false after it returns to menu 1.
    /// </summary>
    private bool helpShown;
    public static Lobby Instance;

    public MenuManager menuManager;
    public Slider soundSlider;
    public Slider chatSlider;
    public Slider vibrationSlider;
    public GameObject Teenpatti_popup;

    [Header("Bonus Info")]
    [SerializeField]
    GameObject bonusPanel;
    [SerializeField]
    GameObject classicBonusPanel;
    [SerializeField]
    Text classicBonusAmountText;
    [SerializeField]
    Text[] classicBonusCardsText;
    [SerializeField]
    GameObject phutiKismatBonusPanel;
    [SerializeField]
    Text phutiKismatBonusAmountText;
    [SerializeField]
    Text[] phutiKismatBonusCardsText;

    private void Awake()
    {
        // A later Lobby overwrites this, so it points at the most recently awakened one.
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Stops the device screen from dimming or sleeping while the app runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        helpShown = false;
        
    }

    public void HandleBonusData()
    {
        // A non-null array must hold at least three entries, since indexes 0 to 2 are read
        // unguarded.
        if (LoadLoginData.phutiKismatBonusCards != null)
        {
            phutiKismatBonusCardsText[0].text = LoadLoginData.phutiKismatBonusCards[0];
            phutiKismatBonusCardsText[1].text = LoadLoginData.phutiKismatBonusCards[1];
            phutiKismatBonusCardsText[2].text = LoadLoginData.phutiKismatBonusCards[2];

            // "F0" rounds to a whole number with no decimals, e.g. 1250.6 shows as "1251".
            phutiKismatBonusAmountText.text = LoadLoginData.phutikismatBonusAmt.ToString("F0");

            phutiKismatBonusPanel.SetActive(true);
        }
        else
        {
            phutiKismatBonusPanel.SetActive(false);
        }

        if (LoadLoginData.classicBonusCards != null)
        {
            classicBonusCardsText[0].text = LoadLoginData.classicBonusCards[0];
            classicBonusCardsText[1].text = LoadLoginData.classicBonusCards[1];
            classicBonusCardsText[2].text = LoadLoginData.classicBonusCards[2];

            classicBonusAmountText.text = LoadLoginData.classicBonusAmt.ToString("F0");

            classicBonusPanel.SetActive(true);
        }
        else
        {
            classicBonusPanel.SetActive(false);
        }

        // Runs after both child panels are set, so activeSelf reflects this call's choices; the
        // outer panel is hidden only when neither bonus is available.
        bonusPanel.SetActive(classicBonusPanel.activeSelf || phutiKismatBonusPanel.activeSelf);
    }

    /// <summary>
    /// Maps a rank string and suit index to a CardManagerScript sprite index. Numbers shift down by
    /// one ("10" gives 9); A, J and Q give 0, 10 and 11, and any other text gives 12. Suits 0, 1
    /// and 2 add 39, 26 and 13, e.g. ("Q", 1) gives 26 + 11 = 37; other suits return null.
    /// </summary>
    Sprite GetCard(string card, int suite)
    {
        int rank;
        if (!int.TryParse(card, out rank))
        {
            switch (card)
            {
                case "a":
                case "A":
                    rank = 0;
                    break;
                case "j":
                case "J":
                    rank = 10;
                    break;
                case "q":
                case "Q":
                    rank = 11;
                    break;
                default:
                    rank = 12;
                    break;
            }
        }
        else
            rank--;

        switch (suite)
        {
            case 0:
                return CardManagerScript.instance.getCardSprite(39 + rank);
            case 1:
                return CardManagerScript.instance.getCardSprite(26 + rank);
            case 2:
                return CardManagerScript.instance.getCardSprite(13 + rank);
            default:
                return null;
        }
    }
     
    public void getUserLogin()
    {
    }


    /// <summary>
    /// help button click
    /// </summary>
    public void onHelpButtonClick()
    {
       
        if (!helpShown)
        {
            menuManager.ActivateMenuManager(3);
            helpShown = true;
        }
        else if(helpShown)
        {
            menuManager.ActivateMenuManager(1);
            helpShown = false;
        }

    }

    #region Settings slider button

    public void OnSoundSliderValueChange()
    {
        if (soundSlider.value == 0)
        {
            AudioPlayer.SetFx(false);
        }
        else
        {
            AudioPlayer.SetFx(true);
        }
    }

    public void OnChatliderValueChange()
    {
        if (chatSlider.value == 0)
        {
        }
    }

    public void OnVibrationSliderValueChange()
    {
        if (vibrationSlider.value == 0)
        {
        }
        else
        {
            // Vibrates once on every value change while the slider is above zero.
            Handheld.Vibrate();
        }
    }

    #endregion

    #region Bottom Menu Buttons

    public void ShowComingSoonMessage()
    {
        MessageManager.instance.ShowToastMessage("Coming soon");
    }

    #endregion

    public void OnClickGamePlayButton()
    {
        LobbyServer.instance.JackpotLobbyList();
    }

    public void OnClickButtonHandleSound()
    {
        // Plays the click effect only when the stored "sound" value is 0, which is also the
        // default when the key is unset.
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            AudioPlayer.PlaySFX("Common_Button");
        }
    }
}
