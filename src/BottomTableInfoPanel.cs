/*
 * Fills the bottom table-info labels from values passed in by other code, which reaches the panel
 * through the static Instance set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class BottomTableInfoPanel : MonoBehaviour {

    public static BottomTableInfoPanel Instance;

    public Text BootValue_Text; 
    public Text PotLimit_Text; 
    public Text MaxBet_Text;
    public InputField TableTypeText;
    public Text playerAmt;

    // Use this for initialization
    void Awake ()
    {
        // The latest Awake wins, so with two panels Instance points at the one that awoke last.
        Instance = this;
    }

    public void InitializeInfo(double bootValue, double potLimit, double maxBet, string gameType)
    {
        BootValue_Text.text = bootValue.ToString();
        PotLimit_Text.text = potLimit.ToString();
        TableTypeText.text = gameType;
        Debug.Log("maxBet :: " + maxBet);
        // A max bet of exactly 0 is shown as "No Limit" instead of a number.
        if (maxBet == 0)
        {
            MaxBet_Text.text = "No Limit";
        }
        else
        {
            MaxBet_Text.text = maxBet.ToString();
        }
    }

    public void playerAmount(double amt)
    {
        playerAmt.text = amt.ToString();
    }
}
