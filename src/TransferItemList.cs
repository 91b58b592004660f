/*
 * Backs one row of a chip-transfer list. Setting amount, dateTime, playerName or status stores the
 * value and updates the row's labels at once. Clicking the row's button raises the static
 * TransferItemList_ event with this row, so a listener can read its fields, including
 * chipsTransferId.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransferItemList : MonoBehaviour
{

    public Text amounttxt;
    public Text dateTimetxt;
    public Text playerNametxt;
    public GameObject itemClickButton;
    public Text StatusTxt;

    private int amount_;
    private string dateTime_;
    private string playerName_;
    private string status_;
    private int chipsTransferId_;

    /// <summary>
    /// Static, so one subscription hears clicks from every row; the row is passed as the argument
    /// to tell rows apart.
    /// </summary>
    public static event System.Action<TransferItemList> TransferItemList_;
    public static string Rejected;

    /// <summary>
    /// Subscribing on enable and unsubscribing on disable keeps one listener per active row. An
    /// inactive row never raises the event, and re-enabling a row does not add a duplicate
    /// listener.
    /// </summary>
    void OnEnable()
    {
        if (itemClickButton != null)
        {
            itemClickButton.GetComponent<Button>().onClick.AddListener(itemClick);
        }
    }

    void OnDisable()
    {
        if (itemClickButton != null)
        {
            itemClickButton.GetComponent<Button>().onClick.RemoveListener(itemClick);
        }
    }

    private void itemClick()
    {
        if (TransferItemList_ != null)
        {
            TransferItemList_(this);
        }
    }

    public int amount
    {
        get
        {
            return amount_;
        }

        set
        {
            amount_ = value;
            amounttxt.text = amount_.ToString();
        }
    }

    public string dateTime
    {
        get
        {
            return dateTime_;
        }

        set
        {
            dateTime_ = value;
            dateTimetxt.text = dateTime_;
        }
    }

    public string playerName
    {
        get
        {
            return playerName_;
        }

        set
        {
            playerName_ = value;
            // Shown with a To prefix, so abc displays as To abc; the getter returns the bare name.
            playerNametxt.text ="To " + playerName_;
        }
    }

    public string status
    {
        get
        {
            return status_;
        }

        set
        {
            // Codes 1, 2 and 3 mark the transfer Accepted (green), Rejected (red) or Cancelled
            // (red) and hide the click button. Any other code leaves the button and the status
            // label as they were.
            status_ = value;
            if (status_ == "3")
            {
                itemClickButton.SetActive(false);
                StatusTxt.GetComponent<Text>().color = Color.red;
                StatusTxt.text = "Cancelled";
            }
            if (status_ == "2")
            {
                itemClickButton.SetActive(false);
                StatusTxt.GetComponent<Text>().color = Color.red;
                StatusTxt.text = "Rejected";
            }
            if (status_ == "1")
            {
                itemClickButton.SetActive(false);
                StatusTxt.GetComponent<Text>().color = Color.green;
                StatusTxt.text = "Accepted";
            }
            // In the requests view, codes 3 and 1 hide the button and set red or green again,
            // without changing the label text.
            if (LobbyServer.rtType == "requests")
            {
                if (status_ == "3")
                {
                    itemClickButton.SetActive(false);
                    StatusTxt.GetComponent<Text>().color = Color.red;
                }
                if (status_ == "1")
                {
                    itemClickButton.SetActive(false);
                    StatusTxt.GetComponent<Text>().color = Color.green;
                }
            }
        }
    }

    public int chipsTransferId
    {
        get
        {
            return chipsTransferId_;
        }

        set
        {
            // Stored but not shown on the row; listeners read it from the row passed with the
            // event.
            chipsTransferId_ = value;
        }
    }
}
