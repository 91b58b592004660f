/*
 * A row of the receivable chips list that LobbyServer fills: amount, date, sender and status, with
 * accept and reject buttons while the transfer is pending. Accept or reject sets Rejected ("1"
 * accept, "2" reject) and raises ReceiveChipsDataItemList_ with this row.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each property setter stores the value and writes it into its Text or buttons straight away, so
/// the Text and button fields must be assigned before any value is set.
/// </summary>
public class ReceiveChipsDataItemList : MonoBehaviour
{

    public Text amounttxt;
    public Text dateTimetxt;
    public Text playerNametxt;
    public Text StatusTxt;
    public GameObject acceptButton;
    public GameObject rejectButton;

    private int amount_;
    private string dateTime_;
    private string playerName_;
    private string status_;
    private int chipsTransferId_;

    /// <summary>
    /// Static, so one subscriber hears the clicks of every row. It gets the clicked row and reads
    /// Rejected to learn which button was pressed.
    /// </summary>
    public static event System.Action<ReceiveChipsDataItemList> ReceiveChipsDataItemList_;
    /// <summary>
    /// Shared by all rows and only ever overwritten, so it holds the choice of the latest click. A
    /// handler should read it during the event, before another click changes it.
    /// </summary>
    public static string Rejected;

    /// <summary>
    /// Each enable adds one listener per button and OnDisable removes it, so disabling and enabling
    /// a row again does not stack extra calls.
    /// </summary>
    void OnEnable()
    {
        if (acceptButton != null)
        {
            acceptButton.GetComponent<Button>().onClick.AddListener(OnClickAccept);
        }
        if (rejectButton != null)
        {
            rejectButton.GetComponent<Button>().onClick.AddListener(OnClickReject);
        }
    }

    void OnDisable()
    {
        if (acceptButton != null)
        {
            acceptButton.GetComponent<Button>().onClick.RemoveListener(OnClickAccept);
        }
        if (rejectButton != null)
        {
            rejectButton.GetComponent<Button>().onClick.RemoveListener(OnClickReject);
        }
    }

    public void OnClickAccept()
    {
        itemClick("1");
    }

    public void OnClickReject()
    {
        itemClick("2");
    }

    /// <summary>
    /// Rejected is set before the event is raised, so handlers see this click's value. With no
    /// subscriber, the click only sets Rejected.
    /// </summary>
    private void itemClick(string rejected)
    {
        Rejected = rejected;
        if (ReceiveChipsDataItemList_ != null)
        {
            ReceiveChipsDataItemList_(this);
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
            // Only the shown text gets the "From " prefix; the getter returns the bare name.
            playerNametxt.text = "From " + playerName_;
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
            status_ = value;
            // Any value other than "1", "2" or "3", including null or empty, counts as pending and
            // shows both buttons. StatusTxt is not changed for a pending status.
            bool pending = status_ != "1" && status_ != "2" && status_ != "3";
            acceptButton.SetActive(pending);
            rejectButton.SetActive(pending);
            // The checks are exclusive, so at most one label is written. For example, "1" hides
            // both buttons and shows a green "Accepted", and "3" shows a red "Cancelled".
            if (status_ == "3")
            {
                StatusTxt.color = Color.red;
                StatusTxt.text = "Cancelled";
            }
            if (status_ == "2")
            {
                StatusTxt.color = Color.red;
                StatusTxt.text = "Rejected";
            }
            if (status_ == "1")
            {
                StatusTxt.color = Color.green;
                StatusTxt.text = "Accepted";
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
            // Stored only and shown in no Text; a handler of the row's event can read it from the
            // row.
            chipsTransferId_ = value;
        }
    }
}
