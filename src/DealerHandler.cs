/*
 * Drives a dealer-tip panel: on enable it resets the tip multiplier, asks Teen_Patti for theme and
 * dealer price, and fills the texts with the dealer's display name, the base tip and minutes
 * dealt. Plus and minus buttons step a multiple of LoadLoginData.tipAmount, and PlaceTip hides the
 * popup and sends the chosen amount to Teen_Patti.GiveTipToDealer.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class DealerHandler : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points at the most recently awoken component.
    /// </summary>
    public static DealerHandler instance;
    public Text Dealer_Name, Tips, Dealing_since, TipsSelection;
    /// <summary>
    /// Multiplier on LoadLoginData.tipAmount; the buttons keep it at 1 or more.
    /// </summary>
    int SelectBootRatio = 1;
    private void Awake()
    {
        instance = this;
    }
               
    void OnEnable()
    {
        SelectBootRatio = 1;
        Teen_Patti.teen_patti.GetThemeAndDealerPrice();
        Debug.Log(" MyInfo.CurrentDealer :: " + MyInfo.CurrentDealer +" , DealerManagerOnStart(MyInfo.CurrentDealer) :: "+ DealerManagerOnStart(MyInfo.CurrentDealer));
        Debug.Log(" DealerManagerOnStart :: " + DealerManagerOnStart(MyInfo.CurrentDealer));
        Debug.Log("DealerCreated_Time :: " + MyInfo.DealerCreated_Time);
        // Only Dealer_Name is null-checked; the other three texts are assumed assigned whenever it
        // is.
        if (Dealer_Name != null)
        {
            Dealer_Name.text = DealerManagerOnStart(MyInfo.CurrentDealer);
            Tips.text = LoadLoginData.tipAmount.ToString("F0");
            TipsSelection.text = LoadLoginData.tipAmount.ToString("F0");
            // The parsed creation time is shifted back 5h30m before the elapsed minutes are taken
            // and truncated: parsed 10:00 becomes 04:30, so at 05:00 it shows "30 minutes".
            Dealing_since.text = (int)(DateTime.Now.Subtract(DateTime.Parse(MyInfo.DealerCreated_Time).Subtract(new TimeSpan(5, 30, 00))).TotalMinutes) + " minutes";
        }
    }

    /// <summary>
    /// Maps "Dealer1".."Dealer8" (either initial case) to a display name; any other input returns
    /// an empty string.
    /// </summary>
    public string DealerManagerOnStart(string dealerName)
    {
        Debug.Log("Set Dealer :: " + dealerName);
        string DealerName = string.Empty;
        switch (dealerName)
        {
            case "Dealer1":
            case "dealer1":
                 DealerName = "Azalia";
                 break;
            case "Dealer2":
            case "dealer2":
                 DealerName = "Daisy";
                 break;
            case "Dealer3":
            case "dealer3":
                 DealerName = "Tansy";
                 break;
            case "Dealer4":
            case "dealer4":
                 DealerName = "Pooja";
                 break;
            case "Dealer5":
            case "dealer5":
                 DealerName = "Orchid";
                 break;
            case "Dealer6":
            case "dealer6":
                 DealerName = "Rose";
                 break;
            case "Dealer7":
            case "dealer7":
                 DealerName = "Tulip";
                 break;
            case "Dealer8":
            case "dealer8":
                 DealerName = "Jasmine";
                 break;
        }
       return DealerName;
    }


    public void OnClickPlusButton()
    {
        SelectBootRatio +=1;
        double amout = SelectBootRatio * LoadLoginData.tipAmount;
        // Balance must strictly exceed the new total: with tip 10 and balance 30, ratio 2 (20) is
        // accepted, ratio 3 (30) shows the toast and reverts to 2.
        if (LoadLoginData.currentBalance > amout)
        {
            TipsSelection.text = amout.ToString("F0");
            Tips.text = amout.ToString("F0");
        }
        else
        {
            GamePlay.instance.ShowToast("Your amount limit filled");
            SelectBootRatio -=1;
        }
    }


    public void OnClickMinusButton()
    {
        if (SelectBootRatio > 1)
        {
            SelectBootRatio -=1;
            double amout = SelectBootRatio * LoadLoginData.tipAmount;
            TipsSelection.text = amout.ToString("F0");
            Tips.text = amout.ToString("F0");
        }
    }

    public void UpdateDealerInfo(int price)
    {
    }

    public void PlaceTip()
    {
        GamePlay.instance.DealerTipPopUp.SetActive(false);
        // The amount is read back from the displayed "F0" text, so it is the rounded value the
        // player saw.
        Teen_Patti.teen_patti.GiveTipToDealer(double.Parse(TipsSelection.text));
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
