/*
 * A side pot shown next to the players (Teen_Patti.HandlePlayerSidePot): its amount, shown in
 * amountText, and the position it was placed at.
 */
using UnityEngine;
using UnityEngine.UI;

public class SidePotItemList : MonoBehaviour
{
    public Text amountText;
    public Transform sidePotPosition;

    private double amount_;

    public double amount
    {
        get
        {
            return amount_;
        }

        set
        {
            amount_ = value;
            amountText.text = amount_.ToString();
        }
    }
}
