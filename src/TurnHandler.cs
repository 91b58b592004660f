/*
 * Drives the local player's betting panel during a turn. ShowBettingOptions receives the
 * permissions and amounts for the turn, shows or hides each action button and sets the starting
 * bet. Plus and Minus then change CurrentAmt: on limit tables they jump between MinAmt and MaxAmt,
 * and on "no_limit" tables they step through BlindArray, capped by the player's balance. Each
 * action button plays a sound, sends its action and amount through Teen_Patti and updates flags on
 * GamePlay.instance. ShowBettingOptions must run before Plus or Minus, because they rely on the
 * fields it sets, including BlindArray.
 */
using UnityEngine;
using UnityEngine.UI;

public class TurnHandler : MonoBehaviour
{
    //Variables used for actual bet process-------------------------------------------------

    public GameObject Pack; //Button for Packing
    /// <summary>
    /// Holds the amount display and the Plus and Minus buttons; it is shown only when canBet is
    /// true.
    /// </summary>
    public GameObject AmountHandler;
    public GameObject Plus; //Button to increase bet amount
    public GameObject Minus; //Button to decrease bet amount

    /// <summary>
    /// Blind is shown to a blind player and Chaal to everyone else; each has a Text at child path
    /// 0/1/0 that mirrors the current bet.
    /// </summary>
    public GameObject Blind;
    public GameObject Chaal;
    public GameObject Sideshow;
    public GameObject Show;
    public GameObject BetOptionsBlind;
    public GameObject BetOptionsChaal;

    /// <summary>
    /// Shown only when betting is allowed, canForceSideShow is true and the balance is strictly
    /// above twice the minimum blind.
    /// </summary>
    public GameObject forceSideShowBtn;

    public Text BetAmt; //Shows current amount in bet area of screen
    public Text PlayerAmount_Text;

    //--------total amount of the player
    double PlayerCurrentAmt;

    //Used to store amount values that are used to place bet
    double CurrentAmt, MaxAmt, MinAmt, MinBlind, MaxBlind;
    /// <summary>
    /// The allowed bet steps on "no_limit" tables, walked by CurreentBetIndex; the last element is
    /// taken as the highest blind.
    /// </summary>
    double[] BlindArray;

    /// <summary>
    /// When a flag is false, the matching Plus or Minus click returns at once and changes nothing.
    /// </summary>
    bool MinBlindAllowed = true, MaxBlindAllowed = true;

    /// <summary>
    /// Set in OnEnable, so the most recently enabled handler is the one other scripts reach.
    /// </summary>
    public static TurnHandler instance;
    public string TableType;

    /// <summary>
    /// Index in BlindArray of the current bet; ShowBettingOptions resets it to 0 each turn.
    /// </summary>
    int CurreentBetIndex;

    public static string forceSideShowKey = "forceSideShow";
    double forceSideShowBet;

    private void OnEnable()
    {
        instance = this;
        // When "disableAll" is 1, muting follows "PlayerTurnSound"; when it is 0 or missing, turn
        // audio is always muted.
        if (PlayerPrefs.GetInt("disableAll", 0) == 1)
        {
            if (PlayerPrefs.GetInt("PlayerTurnSound", 0) == 0) //0 means true
            {
                transform.GetComponent<AudioSource>().mute = false;
            }
            else //1 means false
            {
                transform.GetComponent<AudioSource>().mute = true;
            }
        }
        else
        {
            transform.GetComponent<AudioSource>().mute = true;
        }
    }

    void Start()
    {

    }


    public void ShowBettingOptions(bool canSideShow, double maxBlind, bool canBet, bool minBlindAllowed,
        bool canShow, double minBlind, bool maxBlindAllowed, bool isBlindPlayer, bool canForceSideShow,
        double[] blindArray, string tableType, double currentAmt)
    {
        Debug.Log("----------------------@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@2222222" + maxBlind);
        Debug.Log("canSideShow----------------------------------------" + canSideShow);
        Debug.Log("maxBlind----------------------------------------" + maxBlind);
        Debug.Log("canBet----------------------------------------" + canBet);
        Debug.Log("minBlindAllowed----------------------------------------" + minBlindAllowed);
        Debug.Log("canShow----------------------------------------" + canShow);
        Debug.Log("minBlind----------------------------------------" + minBlind);
        Debug.Log("maxBlindAllowed----------------------------------------" + maxBlindAllowed);
        Debug.Log("isBlindPlayer----------------------------------------" + isBlindPlayer);
        Debug.Log("minBlind----------------------------------------" + minBlind);

        Debug.Log("----------minBlind---------" + minBlind);

        // When canBet is false, the else branch shows a toast and hides every action button; Pack
        // is never touched here.
        if (canBet)
        {           
            // The threshold is twice the minimum blind. Example: with minBlind 10 the threshold is
            // 20, so a balance of 25 enables the button and a balance of exactly 20 does not. In
            // that case the button only loses interactivity; its active state is left as it was.
            forceSideShowBet = minBlind * 2;           
            if (currentAmt > forceSideShowBet)
            {
                forceSideShowBtn.gameObject.GetComponent<Button>().interactable = true;
                forceSideShowBtn.SetActive(canForceSideShow);
            }
            else
            {
                forceSideShowBtn.gameObject.GetComponent<Button>().interactable = false;
            }
            Blind.SetActive(isBlindPlayer);
            Chaal.SetActive(!isBlindPlayer);
            Sideshow.SetActive(canSideShow);
            Show.SetActive(canShow);
            PlayerCurrentAmt = currentAmt;
            AmountHandler.SetActive(canBet);
            this.TableType = tableType;
            // On limit tables the bet starts at minBlind, and Plus can only jump to maxBlind.
            if (this.TableType != "no_limit")
            {
                Debug.Log("----------------------@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@222222===============2");
                this.MinBlind = minBlind;
                this.MaxBlind = maxBlind;
                this.CurrentAmt = minBlind;
                this.MaxAmt = maxBlind;
                this.MinAmt = minBlind;
                this.MinBlindAllowed = minBlindAllowed;
                this.MaxBlindAllowed = maxBlindAllowed;
                BetAmt.text = minBlind.ToString();
                Blind.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>().text = minBlind.ToString();
                Chaal.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>().text = minBlind.ToString();

                // Set true here and cleared by OnClickBlindButton and OnClickChaal.
                GamePlay.instance.playerBet = true;
                // Minus starts disabled because the bet begins at its minimum; Plus is enabled
                // only when a higher blind is allowed.
                Minus.GetComponent<Button>().interactable = false;
                Plus.GetComponent<Button>().interactable = maxBlindAllowed;
            }
            else
            {
                Debug.Log("----------------------@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@2222222");
                // The starting bet and MinBlind and MaxBlind come from the ends of BlindArray, but
                // MinAmt and MaxAmt come from the parameters, and Plus and Minus compare against
                // those. blindArray needs at least one entry. Example: {10, 20, 40} gives a
                // starting bet of 10 and a MaxBlind of 40.
                this.CurreentBetIndex = 0;
                this.BlindArray = blindArray;
                this.MinBlind = blindArray[CurreentBetIndex];
                this.MaxBlind = blindArray[blindArray.Length - 1];
                this.MaxAmt = maxBlind;
                this.MinAmt = minBlind;
                this.CurrentAmt = MinBlind;
                this.MinBlindAllowed = minBlindAllowed;
                this.MaxBlindAllowed = maxBlindAllowed;
                BetAmt.text = CurrentAmt.ToString();
                Blind.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>().text = CurrentAmt.ToString();
                Chaal.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>().text = CurrentAmt.ToString();
                GamePlay.instance.playerBet = true;
                Minus.GetComponent<Button>().interactable = false;
                Plus.GetComponent<Button>().interactable = maxBlindAllowed;
            }
        }
        else
        {
            Debug.Log("----------------------@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@2222222");
            MessageManager.instance.ShowToastMessage("You do not have sufficient amount to place this bet ");
            BetOptionsBlind.SetActive(false);
            BetOptionsChaal.SetActive(false);

            // The balance label is refreshed only in this branch.
            PlayerAmount_Text.text = FormattedString.FromDouble(currentAmt, false, false);
            PlayerCurrentAmt = currentAmt;
            Blind.SetActive(canBet);
            Chaal.SetActive(canBet);
            Sideshow.SetActive(canBet);
            Sideshow.SetActive(canBet);
            Show.SetActive(canBet);
            AmountHandler.SetActive(canBet);

        }
    }

    public void enableSideShow(bool isBlind)
    {

    }

    public void resetBetText()
    {
        BetAmt.text = string.Empty;
        // Besides clearing the label, this flags GamePlay that the bet has been set.
        GamePlay.instance.betSet = true;
    }

    public void OnClickPlus()
    {
        if (!MaxBlindAllowed)
            return;
        if (TableType != "no_limit")
        {
            // CurrentAmt has just been set to MaxAmt, so the check below always passes: Plus turns
            // off and Minus turns on.
            CurrentAmt = MaxAmt;
            BetAmt.text = CurrentAmt.ToString();
            Blind.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>().text = CurrentAmt.ToString();
            Chaal.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>().text = CurrentAmt.ToString();
            if (CurrentAmt == MaxAmt)
            {
                Debug.Log("Plus Button interactable :: " + Plus.GetComponent<Button>().interactable);
                Plus.GetComponent<Button>().interactable = false;
                Debug.Log("Plus Button interactable :: " + Plus.GetComponent<Button>().interactable);
                Minus.GetComponent<Button>().interactable = true;
            }
        }
        else
        {
            // Example: BlindArray {10, 20, 40}, index 0 and a balance of 30. A click moves to
            // index 1 and a bet of 20, and since the next step, 40, exceeds 30, Plus turns off.
            Debug.Log("CurreentBetIndex :: " + CurreentBetIndex + " BlindArray.Length - 1 : " + (BlindArray.Length - 1));
            // At the last index the click returns without changing anything.
            if (CurreentBetIndex < BlindArray.Length - 1)
            {
                CurreentBetIndex++;
                Minus.GetComponent<Button>().interactable = true;
            }
            else
            {
                return;
            }

            // Looks one step ahead, so Plus turns off as soon as the next step would exceed the
            // balance.
            if (CurreentBetIndex < BlindArray.Length - 1)
            {
                if (BlindArray[CurreentBetIndex + 1] > PlayerCurrentAmt)
                {
                    Debug.Log("Plus Button interactable :: " + Plus.GetComponent<Button>().interactable);
                    Plus.GetComponent<Button>().interactable = false;
                    Debug.Log("Plus Button interactable :: " + Plus.GetComponent<Button>().interactable);
                }
            }



            CurrentAmt = BlindArray[CurreentBetIndex];
            BetAmt.text = CurrentAmt.ToString();
            Blind.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>().text = CurrentAmt.ToString();
            Chaal.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>().text = CurrentAmt.ToString();

            // Plus also turns off once the bet reaches MaxAmt or at least the whole balance.
            if (CurrentAmt == MaxAmt || CurrentAmt >= PlayerCurrentAmt)
            {
                Debug.Log("Plus Button interactable :: " + Plus.GetComponent<Button>().interactable);
                Plus.GetComponent<Button>().interactable = false;
                Debug.Log("Plus Button interactable :: " + Plus.GetComponent<Button>().interactable);
                Minus.GetComponent<Button>().interactable = true;
            }
        }
    }


    public void OnClickMinus()
    {
        if (!MinBlindAllowed)
            return;
        if (TableType != "no_limit")
        {
            // On limit tables Minus always returns to MinAmt, which mirrors Plus.
            CurrentAmt = MinAmt;
            BetAmt.text = CurrentAmt.ToString();
            Blind.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>().text = CurrentAmt.ToString();
            Chaal.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>().text = CurrentAmt.ToString();
            if (CurrentAmt == MinAmt)
            {
                Minus.GetComponent<Button>().interactable = false;
                Debug.Log("Plus Button interactable :: " + Plus.GetComponent<Button>().interactable);
                Plus.GetComponent<Button>().interactable = true;
                Debug.Log("Plus Button interactable :: " + Plus.GetComponent<Button>().interactable);
            }
        }
        else
        {
            Debug.Log("CurreentBetIndex :: " + CurreentBetIndex);
            // At index 0 the click returns without changing anything.
            if (CurreentBetIndex > 0)
            {
                CurreentBetIndex--;
                Debug.Log("Plus Button interactable :: " + Plus.GetComponent<Button>().interactable);
                Plus.GetComponent<Button>().interactable = true;
                Debug.Log("Plus Button interactable :: " + Plus.GetComponent<Button>().interactable);
            }
            else
            {
                return;
            }
            CurrentAmt = BlindArray[CurreentBetIndex];
            BetAmt.text = CurrentAmt.ToString();
            Blind.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>().text = CurrentAmt.ToString();
            Chaal.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>().text = CurrentAmt.ToString();
            // Minus turns off only when the step equals MinAmt, which is set from the minBlind
            // parameter rather than from BlindArray[0].
            if (CurrentAmt == MinAmt)
            {
                Minus.GetComponent<Button>().interactable = false;
                Debug.Log("Plus Button interactable :: " + Plus.GetComponent<Button>().interactable);
                Plus.GetComponent<Button>().interactable = true;
                Debug.Log("Plus Button interactable :: " + Plus.GetComponent<Button>().interactable);
            }
        }
    }



    public void OnClickPackButton()
    {
        Debug.Log("OnClickPackButton");

        AudioPlayer.PlaySFX("Pack", 0f);
        // Packing sends an amount of 0.
        Teen_Patti.teen_patti.PlaceBet("Packed", 0);
    }

    public void OnClickBlindButton()
    {
        AudioPlayer.PlaySFX("Blind", 0f);
        // Blind and Chaal both send CurrentAmt, as adjusted by Plus and Minus, and clear
        // playerBet.
        Teen_Patti.teen_patti.PlaceBet("Blind", CurrentAmt);
        GamePlay.instance.playerBet = false;
    }


    public void OnClickChaal()
    {
        Teen_Patti.teen_patti.PlaceBet("Chaal", CurrentAmt);
        AudioPlayer.PlaySFX("Chall", 0f);
        GamePlay.instance.playerBet = false;
    }

    public void OnClickSideShow()
    {
        AudioPlayer.PlaySFX("SideShow", 0f);
        // A side show sends CurrentAmt and sets sideShowCheck, but leaves playerBet unchanged.
        Teen_Patti.teen_patti.PlaceBet("sideShow", CurrentAmt);
        GamePlay.instance.sideShowCheck = true;
    }

    public void OnClickShowButton()
    {
        AudioPlayer.PlaySFX("Show", 0f);
        // A show always sends MinAmt, whatever Plus has selected.
        Teen_Patti.teen_patti.PlaceBet("Show", MinAmt);
        GamePlay.instance.showCheck = true;
    }

    public void OnClickForceSideShow()
    {
        // The static flag is set before the bet is placed. The amount is recomputed as twice
        // MinAmt, which matches the threshold used in ShowBettingOptions because MinAmt equals
        // minBlind in both branches. This call goes through Teen_Patti.Instance instead of
        // teen_patti.
        Teen_Patti.isForeSideShow = true;
        forceSideShowBet = MinAmt*2;
        Teen_Patti.Instance.PlaceBet(forceSideShowKey, forceSideShowBet);
    }
   

}
