/*
 * One lobby table row. Properties hold the table's settings, and some setters also push their
 * value straight into the row's UI. A click on itemClickButton is raised through the static
 * JackPotLobbyitemclick event, with the clicked row as the argument. The listener is added on
 * enable and removed on disable, so hidden rows stay silent and re-enabling never adds a second
 * handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class JackPotLobbyItemList : MonoBehaviour {

    public Text BootAmountText, BuyAmountText;
    public Button itemClickButton;

    public Image coinImg;

    string bettingType_, bootAmt_, buyInShow_, trafficLight_, tableType_, moneyType_;
    double bootAmt_Double_, buyIn_;
    int gameId_, tableId_;

    /// <summary>
    /// Static and shared by all rows, so one subscriber hears clicks from every row and tells them
    /// apart by the argument.
    /// </summary>
    public static event System.Action<JackPotLobbyItemList> JackPotLobbyitemclick;
    private void OnEnable()
    {
        if (itemClickButton != null)
        {
            itemClickButton.onClick.AddListener(itemClick);
        }
    }
    private void OnDisable()
    {
        if (itemClickButton != null)
        {
            itemClickButton.onClick.RemoveListener(itemClick);
        }
    }
    void itemClick()
    {
        // The event is raised only when at least one subscriber exists.
        if (JackPotLobbyitemclick != null)
            JackPotLobbyitemclick(this);
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public string bettingType
    {
        get { return bettingType_; }
        set { bettingType_ = value; }
    }

    public string bootAmt
    {
        get { return bootAmt_; }
        // The setter writes to BootAmountText immediately, so that Text must be assigned before a
        // value is set.
        set { bootAmt_ = value; BootAmountText.text = bootAmt_; }
    }
    /// <summary>
    /// A numeric value kept apart from bootAmt; setting one never updates the other.
    /// </summary>
    public double bootAmt_Double
    {
        get { return bootAmt_Double_; }
        set { bootAmt_Double_ = value;}
    }
    public double buyIn
    {
        get { return buyIn_; }
        // The value is shown with the default ToString, so 1500 appears as "1500" with no
        // grouping.
        set { buyIn_ = value; BuyAmountText.text = buyIn_.ToString(); }
    }
    public string buyInShow
    {
        get { return buyInShow_; }
        set { buyInShow_ = value; }
    }
    public string trafficLight
    {
        get { return trafficLight_; }
        set
        {
            trafficLight_ = value;
            // "Red", "Yellow" and "Green" map to indexes 0, 1 and 2 of
            // LobbyServer.instance.trafficLight; the comparison is case-sensitive, and any other
            // value leaves the current sprite in place.
            if (trafficLight_ == "Red")
            {
                coinImg.GetComponent<Image>().sprite = LobbyServer.instance.trafficLight[0];
            }
            if (trafficLight_ == "Green")
            {
                coinImg.GetComponent<Image>().sprite = LobbyServer.instance.trafficLight[2];
            }
            if (trafficLight_ == "Yellow")
            {
                coinImg.GetComponent<Image>().sprite = LobbyServer.instance.trafficLight[1];
            }
        }
    }

    public string tableType
    {
        get { return tableType_; }
        set { tableType_ = value; }
    }

    public string moneyType
    {
        get { return moneyType_; }
        set { moneyType_ = value; }
    }

    public int gameId
    {
        get { return gameId_; }
        set { gameId_ = value; }
    }

    public int tableId
    {
        get { return tableId_; }
        set { tableId_ = value; }
    }
}
