/*
 * Holds the data for one store entry and keeps its price and quantity labels in step with it; a
 * tap on its button raises a static event that carries the entry. The button listener is added in
 * OnEnable and removed in OnDisable, so an entry that is disabled stops reporting taps. Setting a
 * positive amount writes the rupee label and shows the discount marker, while SetImage hides that
 * marker again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PurchaseItemList : MonoBehaviour {

	public Text amountText;
	public Text quantityText;
	public Button itemButton;
	public GameObject discountObject;

	private int itemId_;
	private string name_;
	private double amount_;
	private double quantity_;
	private string tableDuration_;
	private string itemKey_;
	private int noOfClubs_;
	private int noOfTabels_;
	private string image_;
	private string noOfValidity_;
	private string extendDuration_;
	private int isActive_;
	private string itemType_;
	private string categoryType_;
	private string fromDate_;
	private string toDate_;

	/// <summary>
	/// Shared by every entry: subscribers get the tapped instance, so one handler can serve the
	/// whole list, and it stays subscribed until it is removed.
	/// </summary>
	public static event Action<PurchaseItemList> OnPurchaseItemClick;

	public int itemId {
		get{
			return itemId_;
		}
		set{
			itemId_ = value;
		}
	}

	public string name {
		get{
			return name_;
		}
		set{
			name_ = value;
		}
	}

	public double amount {
		get{
			return amount_;
		}
		set{
			amount_ = value;
			// A zero or negative amount only updates the stored value and leaves both the label
			// and the marker as they were; for example, 49 gives "₹ 49" and shows the marker.
			if (amount_ <= 0) {
			} else {
				
				amountText.text = "₹ " + amount_.ToString (); 


				if (discountObject != null) {
					discountObject.SetActive (true);
				}
			}
			Debug.Log ("amount_" + amount_);
		}
	}

	public double quantity {
		get{
			return quantity_;
		}
		set{
			quantity_ = value;
			// Uses the default double formatting, so 100 shows as "100" and 2.5 as "2.5" with the
			// current culture's decimal separator.
			quantityText.text = quantity_.ToString ();
		}
	}

	public string tableDuration {
		get{
			return tableDuration_;
		}
		set{
			tableDuration_ = value;
		}
	}

	public string itemKey {
		get{
			return itemKey_;
		}
		set{
			itemKey_ = value;
		}
	}

	public int noOfClubs {
		get{
			return noOfClubs_;
		}
		set{
			noOfClubs_ = value;
		}
	}

	public int noOfTabels {
		get{
			return noOfTabels_;
		}
		set{
			noOfTabels_ = value;
		}
	}

	public string image {
		get{
			return image_;
		}
		set{
			image_ = value;
		}
	}

	public string noOfValidity {
		get{
			return noOfValidity_;
		}
		set{
			noOfValidity_ = value;
		}
	}

	public string extendDuration {
		get{
			return extendDuration_;
		}
		set{
			extendDuration_ = value;
		}
	}

	public int isActive {
		get{
			return isActive_;
		}
		set{
			isActive_ = value;
		}
	}

	public void SetImage()
	{
		// Only hides the marker, so a later positive amount assignment shows it again; the last of
		// these two calls decides what is seen.
		if (discountObject != null) {
			discountObject.SetActive (false);
		}
	}

	public string itemType {
		get{
			return itemType_;
		}
		set{
			itemType_ = value;
		}
	}

	public string categoryType {
		get{
			return categoryType_;
		}
		set{
			categoryType_ = value;
		}
	}

	public string fromDate {
		get{
			return fromDate_;
		}
		set{
			fromDate_ = value;
		}
	}

	public string toDate {
		get{
			return toDate_;
		}
		set{
			toDate_ = value;
		}
	}



	void OnEnable() {
		if (itemButton != null) {
			itemButton.onClick.AddListener (OnClick);
		}
	}

	void OnDisable() {
		if (itemButton != null) {
			itemButton.onClick.RemoveListener (OnClick);
		}
	}

	private void OnClick() {
		// With no subscribers, the tap is ignored.
		if (OnPurchaseItemClick != null) {
			OnPurchaseItemClick.Invoke (this);
		}
	}
	
	void Start () {
	}
}
