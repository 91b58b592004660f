/*
 * Drives one seat at a card-game table as a Unity component: it shows the occupant's name, avatar,
 * balance and bet, and plays that seat's animations for boot collection, dealing, packing, side
 * show, winning, gifts and chat messages. Most visuals are Interpolate position or scale tweens
 * started in coroutines with fixed waits, so steps are chained by matching durations rather than
 * by callbacks. Many methods compare SetPlayerName with MyInfo.My_UserName or
 * LoadGetUserDetailData.userName to treat the local player's seat differently from the others.
 * Shared table state lives on GamePlay.instance and Teen_Patti, which these methods read and
 * write. ResetPlayerOnGameRestart returns the seat to its between-rounds look, and
 * OnLeveDesableSeat also hides it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SeatInfo : MonoBehaviour
{
	public enum SeatSide
	{
		leftUp,
		leftDown,
		rightUp,
		RightDown,
		MySeat
	}

	/// <summary>
	/// Serializable so that entries of the seatAngles array can be edited in the Unity Inspector.
	/// </summary>
	[Serializable]
	public class SeatAngles
	{
		public SeatSide seatSide_;

		public string seatType;

		public float angle;
	}

	public SeatAngles[] seatAngles;

	public SeatSide seatSide;

	public Transform gunPos;

	/// <summary>
	/// Holds only the most recent scale tween; each new assignment replaces the previous reference.
	/// </summary>
	private Interpolate.Scale scaleAnim;

	public Button giftIcon;

	public Image playerProfileImage;

	public Text PlayerName_Text;

	public Text PlayerAmount_Text;

	public GameObject PlayerAmount_img;

	public Text playerBootAmt;

	public Transform forceSideShowCardPos;

	public Transform bulletStartingPos;

	public Transform ForceSideShowBullet;

	public Transform gun;

	public GameObject PlayerBootAmount;

	public GameObject playerBootAmt_Image;

	public Text PlayerBootAmount_Text;

	public Transform BootCollectionSourcePoint;

	public GameObject CardsPair;

	public GameObject ApponentTurnAnnimation;

	public GameObject ShowAnimationObj;

	public GameObject[] playerShowcards;

	public ParticleSystem particleSystem_;

	public Transform particlePos;

	public GameObject dealerIcon;

	public GameObject WaitingProgressBar;

	public GameObject WaitingProgressBarBg;

	public Transform blackBg;

	public Transform packButton;

	public Transform rupeeSign;

	public Text Playerheader;

	public GameObject playerHeaderCover;

	public GameObject[] gunShots;

	public ParticleSystem bonusEffect;

	public GameObject Winner;

	public bool IsPlayerPaked;

	[SerializeField]
	private GameObject playerMessageObject;

	public int playerId;

	public string PlayerName;

	private bool Playertype;

	private double PlayerAmount;

	private int counter_;

	private bool Isfolded_;

	private Vector3 turnObjectInitialPosition;

	/// <summary>
	/// Static, so one flag is shared by every seat: any seat's Start clears it and any seat's
	/// packAnimation sets it.
	/// </summary>
	private static bool cradShownStatus;

	public string[] playerBonusCardUse = new string[3];

	private float elapsedRotationTime1;

	/// <summary>
	/// Length of the spin in seconds; its whole-second part also sets how many full turns
	/// RotateChildren1_c makes.
	/// </summary>
	[HideInInspector]
	public float totalRotationTime1 = 2f;

	/// <summary>
	/// Maps normalized spin time to spin progress; the default is linear, so progress equals
	/// elapsed time over total time.
	/// </summary>
	public AnimationCurve rotationCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);

	public Transform rotateChild;

	private List<string> finalBonusCard = new List<string>();

	/// <summary>
	/// Derived from the dealer icon's visibility, so SetDealer is the only place this state
	/// changes.
	/// </summary>
	public bool IsDealer
	{
		get
		{
			return dealerIcon.activeSelf;
		}
	}

	public string SetPlayerName
	{
		get
		{
			return PlayerName;
		}
		set
		{
			PlayerName = value;
			PlayerName_Text.text = PlayerName;
		}
	}

	/// <summary>
	/// Assigning here also overwrites the global LoadLoginData.currentBalance and refreshes the
	/// label, while SetPlayerAmountNotMe stores the value alone.
	/// </summary>
	public double SetPlayerAmount
	{
		get
		{
			return PlayerAmount;
		}
		set
		{
			LoadLoginData.currentBalance = value;
			PlayerAmount = value;
			UpdatePlayerAmount(PlayerAmount);
		}
	}

	public int Counter
	{
		get
		{
			return counter_;
		}
		set
		{
			counter_ = value;
		}
	}

	public bool Isfolded
	{
		get
		{
			return Isfolded_;
		}
		set
		{
			Isfolded_ = value;
		}
	}

	/// <summary>
	/// Writes the double's default ToString with no formatting, so 1500.5 shows as "1500.5" and
	/// 1500 as "1500".
	/// </summary>
	private void UpdatePlayerAmount(double amt)
	{
		PlayerAmount_Text.gameObject.SetActive(true);
		PlayerAmount_Text.text = amt.ToString();
	}

	public double SetPlayerAmountNotMe
	{
		get
		{
			return PlayerAmount;
		}
		set
		{
			PlayerAmount = value;
		}
	}

	public bool PlayerType
	{
		get
		{
			return Playertype;
		}
		set
		{
			Playertype = value;
		}
	}

	public void onPlayerHideCardsShow()
	{
		CardsPair.SetActive(true);
		scaleAnim = new Interpolate.Scale(CardsPair.transform, Vector3.one, Vector3.one, 0.2f);
	}

	/// <summary>
	/// Caches the turn indicator's world position as the home point that PlayShowAnimation moves
	/// away from and back to.
	/// </summary>
	private void Start()
	{
		cradShownStatus = false;
		turnObjectInitialPosition = ApponentTurnAnnimation.transform.position;
		PlayerAmount_Text.gameObject.SetActive(true);
		rupeeSign.gameObject.SetActive(true);
	}

	/// <summary>
	/// Relies on CardsPair having at least three children, one per dealt card.
	/// </summary>
	public void ShowCards()
	{
		CardsPair.SetActive(true);
		CardsPair.transform.GetChild(0).localScale = Vector3.one;
		CardsPair.transform.GetChild(1).localScale = Vector3.one;
		CardsPair.transform.GetChild(2).localScale = Vector3.one;
	}

	/// <summary>
	/// Moves out over 0.49 s and waits 0.5 s, then moves back and waits 0.51 s, so each wait
	/// outlasts its tween. The final snap to the home position removes any leftover offset before
	/// hiding. Needs Start to have run first, or the home position is still the zero vector.
	/// </summary>
	public IEnumerator PlayShowAnimation(Vector3 targetPosition)
	{
		Debug.Log("----------------PlayShowAnimation----------------------");
		ShowAnimationObj.SetActive(true);
		new Interpolate.Position(ShowAnimationObj.transform, turnObjectInitialPosition, targetPosition, 0.49f);
		yield return new WaitForSeconds(0.5f);
		new Interpolate.Position(ShowAnimationObj.transform, targetPosition, turnObjectInitialPosition, 0.49f);
		yield return new WaitForSeconds(0.51f);
		ShowAnimationObj.transform.position = turnObjectInitialPosition;
		ShowAnimationObj.SetActive(false);
	}

	/// <summary>
	/// The name check ignores case, so "Ann" and "ann" both count as the local player; the local
	/// seat and zero bets leave the label unchanged.
	/// </summary>
	public void setPlayerBet(double playerBet)
	{
		if (string.Compare(SetPlayerName, MyInfo.My_UserName, true) != 0 && playerBet != 0.0)
		{
			PlayerAmount_Text.gameObject.SetActive(true);
			rupeeSign.gameObject.SetActive(true);
			UpdatePlayerAmount(playerBet);
		}
	}

	public void SetSeenPlayerText()
	{
		if (playerHeaderCover != null)
		{
			playerHeaderCover.SetActive(true);
		}
		Playerheader.text = "Card Seen";
	}

	/// <summary>
	/// Unlike setPlayerBet, this uses an exact, case-sensitive match. Only the local seat updates
	/// its label and the bottom table panel.
	/// </summary>
	public void setPlayingPlayerAmount(double playerAmount)
	{
		Debug.Log("SettingAmount :: " + playerAmount);
		if (SetPlayerName == MyInfo.My_UserName)
		{
			PlayerAmount_Text.gameObject.SetActive(true);
			rupeeSign.gameObject.SetActive(true);
			Debug.Log("PlacedSettingAnount");
			UpdatePlayerAmount(playerAmount);
			BottomTableInfoPanel.Instance.playerAmount(playerAmount);
		}
	}

	/// <summary>
	/// avatarId is used directly as an index into GamePlay.instance.playerAvatarImages, so an
	/// out-of-range id throws.
	/// </summary>
	public void SetPlayerProfileImage(int avatarId)
	{
		playerProfileImage.sprite = GamePlay.instance.playerAvatarImages[avatarId].sprite;
	}

	/// <summary>
	/// The coin animation runs as a coroutine while setPlayerBet runs at once, so the seat's label
	/// changes before the coins arrive.
	/// </summary>
	public void PlayBootCollectionAnim(Vector3 bootCollectionTargetPos, double bootAmt)
	{
		StartCoroutine(CollectingCoinsAnim(bootCollectionTargetPos, bootAmt));
		setPlayerBet(bootAmt);
	}

	/// <summary>
	/// The 0.8 s wait matches the 0.8 s tween, so the boot chip is hidden just as it reaches the
	/// target.
	/// </summary>
	private IEnumerator CollectingCoinsAnim(Vector3 bootCollectionTargetPos, double bootAmt)
	{
		PlayerBootAmount.SetActive(true);
		PlayerAmount_img.SetActive(true);
		PlayerBootAmount_Text.text = bootAmt.ToString();
		playerBootAmt.text = bootAmt.ToString();
		AudioPlayer.PlaySFX("BootCollection", 0f);
		new Interpolate.Position(PlayerBootAmount.transform, BootCollectionSourcePoint.transform.position, bootCollectionTargetPos, 0.8f);
		yield return new WaitForSeconds(0.8f);
		PlayerBootAmount.SetActive(false);
	}

	/// <summary>
	/// currentCycle is a 1-based deal round. On round 1 all three cards are collapsed to zero scale
	/// so that each round pops in one card: round 3 animates child 2.
	/// </summary>
	public void PlayCardsPairAnim(int currentCycle)
	{
		if (currentCycle == 1)
		{
			CardsPair.transform.GetChild(0).localScale = Vector3.zero;
			CardsPair.transform.GetChild(1).localScale = Vector3.zero;
			CardsPair.transform.GetChild(2).localScale = Vector3.zero;
		}
		StartCoroutine(CardPairsAnim(currentCycle - 1));
	}

	/// <summary>
	/// After the third card on the local seat, it waits out the 0.15 s pop before hiding the see
	/// button on VIP tables.
	/// </summary>
	private IEnumerator CardPairsAnim(int i)
	{
		yield return new WaitForSeconds(0.05f);
		CardsPair.SetActive(true);
		new Interpolate.Scale(CardsPair.transform.GetChild(i), Vector3.zero, Vector3.one, 0.15f);
		if (i == 2 && PlayerName == MyInfo.My_UserName)
		{
			yield return new WaitForSeconds(0.15f);
			if (Teen_Patti.Instance.tableType == "VIP")
			{
				GamePlay.instance.seeButton.SetActive(false);
			}
			else if (gameObject.activeSelf)
			{
				Debug.Log("------------see----------------");
			}
		}
	}

	/// <summary>
	/// Pops the pack marker and dim background in from zero over 0.7 s and hides the seat's cards.
	/// Seats other than the one matching LoadGetUserDetailData.userName also hide their amount and
	/// rupee sign.
	/// </summary>
	public void packAnimation()
	{
		packButton.gameObject.SetActive(true);
		scaleAnim = new Interpolate.Scale(packButton, Vector3.zero, Vector3.one, 0.7f);
		blackBg.gameObject.SetActive(true);
		scaleAnim = new Interpolate.Scale(blackBg, Vector3.zero, Vector3.one, 0.7f);
		CardsPair.SetActive(false);
		cradShownStatus = true;
		for (int i = 0; i < playerShowcards.Length; i++)
		{
			playerShowcards[i].gameObject.SetActive(false);
		}
		if (SetPlayerName != LoadGetUserDetailData.userName)
		{
			rupeeSign.gameObject.SetActive(false);
			PlayerAmount_img.SetActive(false);
			PlayerAmount_Text.gameObject.SetActive(false);
		}
		else
		{
			Debug.Log("Me Player");
		}
	}

	public void SideShowCards(string loosePlayer, int[] cards)
	{
		StartCoroutine(sideShowAnim(loosePlayer, cards));
	}

	/// <summary>
	/// betSet becomes true for any other player's seat and false for the local player's own seat.
	/// </summary>
	public void setBetTextBool()
	{
		if (SetPlayerName != MyInfo.My_UserName)
		{
			GamePlay.instance.betSet = true;
		}
		else
		{
			GamePlay.instance.betSet = false;
		}
	}

	/// <summary>
	/// During a forced side show, cards appear only if the local player is the sender or the
	/// receiver, and slots that are already visible are skipped without a wait. Otherwise every
	/// slot is re-shown. Each reveal takes 0.5 s in sequence, and cards must have at least as many
	/// entries as playerShowcards.
	/// </summary>
	private IEnumerator sideShowAnim(string loosePlayer, int[] cards)
	{
		for (int i = 0; i < playerShowcards.Length; i++)
		{
			Debug.Log("-------MyInfo.My_UserName--------" + MyInfo.My_UserName);
			Debug.Log("-------MyInfo.My_UserName--------" + GamePlay.instance.sendername);
			Debug.Log("-------GamePlay.instance.recieverName_--------" + GamePlay.instance.recieverName_);
			if (Teen_Patti.isForeSideShow)
			{
				Debug.Log("--------------------------if-----------------");
				if (GamePlay.instance.sendername == MyInfo.My_UserName || GamePlay.instance.recieverName_ == MyInfo.My_UserName)
				{
					if (!playerShowcards[i].activeSelf)
					{
						playerShowcards[i].gameObject.SetActive(true);
						playerShowcards[i].GetComponent<Image>().sprite = CardManagerScript.instance.getCardSprite(cards[i]);
						scaleAnim = new Interpolate.Scale(playerShowcards[i].transform, Vector3.zero, Vector3.one, 0.5f);
						yield return new WaitForSeconds(0.5f);
					}
				}
			}
			else
			{
				Debug.Log("--------------------------else-----------------");
				if (!playerShowcards[i].activeSelf)
				{
					Debug.Log("--====================================================================================================================");
				}
				playerShowcards[i].gameObject.SetActive(true);
				playerShowcards[i].GetComponent<Image>().sprite = CardManagerScript.instance.getCardSprite(cards[i]);
				scaleAnim = new Interpolate.Scale(playerShowcards[i].transform, Vector3.zero, Vector3.one, 0.5f);
				yield return new WaitForSeconds(0.5f);
			}
		}
		yield return new WaitForSeconds(1f);
	}

	/// <summary>
	/// Counterpart to the rise in ShowPlayerMessage: moves the bubble down the same 0.07 units.
	/// </summary>
	private void lowerPlayerMessage()
	{
		new Interpolate.Position(playerMessageObject.transform, playerMessageObject.transform.position, playerMessageObject.transform.position - Vector3.up * 0.07f, 0.05f);
	}

	public void SetHeader(string headerText)
	{
		if (playerHeaderCover != null)
		{
			playerHeaderCover.SetActive(true);
		}
		Playerheader.text = headerText;
	}

	/// <summary>
	/// A first entry of "-1" or empty means there is nothing to reveal. Otherwise each string is
	/// parsed as an int card id, so non-numeric text throws. The log reads cards[2], so at least
	/// three entries are needed, and no more than there are playerShowcards slots.
	/// </summary>
	public void GetInfoShowAnim(string[] cards)
	{
		if (cards[0] != "-1" && !string.IsNullOrEmpty(cards[0]))
		{
			Debug.Log("card length :: " + cards.Length);
			for (int i = 0; i < cards.Length; i++)
			{
				Debug.Log("card :: " + cards[i]);
			}
			Debug.Log("card 0 " + cards[0] + " card 1 " + cards[1] + " card 2 ::  " + cards[2]);
			for (int j = 0; j < cards.Length; j++)
			{
				playerShowcards[j].GetComponent<Image>().sprite = CardManagerScript.instance.getCardSprite(int.Parse(cards[j]));
			}
			StartCoroutine(showCardAnim());
		}
	}

	/// <summary>
	/// The outcome depends only on whether finalBonusCard is empty. When it is, a toast announces
	/// GamePlay.instance.bonusAmount, the bonus response is sent and the bonus effect is shown.
	/// </summary>
	public void getBonusCard(string card1, string card2, string card3)
	{
		if (finalBonusCard.Count == 0)
		{
			Debug.Log("Yiepiee got the bonus");
			MessageManager.instance.ShowToastMessage(string.Empty + SetPlayerName + "won bonus of " + GamePlay.instance.bonusAmount + " coins");
			GamePlay.instance.SendBonusCardResponse();
			bonusEffect.gameObject.SetActive(true);
		}
		else
		{
			Debug.Log("Better luck next time");
		}
	}

	public void WinnerAnim(double winAmount)
	{
		StartCoroutine(playWinnerAnim(winAmount));
	}

	/// <summary>
	/// After a 1 s pause it shows the winner effects and formats the amount to two decimals (250
	/// becomes "250.00"). The chip flies from the pot position to this seat over 1.5 s and is
	/// hidden by Delayed at the same 1.5 s.
	/// </summary>
	private IEnumerator playWinnerAnim(double winAmount)
	{
		yield return new WaitForSeconds(1f);
		Debug.Log("--------------LOOK AT ME--------------------");
		AudioPlayer.PlaySFX("Winner", 0f);
		particleSystem_.gameObject.SetActive(true);
		Winner.SetActive(true);
		PlayerBootAmount.SetActive(true);
		PlayerBootAmount_Text.text = winAmount.ToString("F2");
		new Interpolate.Position(PlayerBootAmount.transform, GamePlay.instance.toCollectingAmountPOsition.position, transform.position, 1.5f);
		Delayed.Function(PlayerBootAmount.SetActive, false, 1.5f);
	}

	/// <summary>
	/// Packed seats, whose pack marker is visible, are skipped. WaitForSeconds(0) yields a frame,
	/// so each slot starts its 0.3 s pop one frame after the previous one.
	/// </summary>
	private IEnumerator showCardAnim()
	{
		if (!packButton.gameObject.activeSelf)
		{
			yield return new WaitForSeconds(0f);
			for (int i = 0; i < playerShowcards.Length; i++)
			{
				playerShowcards[i].gameObject.SetActive(true);
				scaleAnim = new Interpolate.Scale(playerShowcards[i].transform, Vector3.zero, Vector3.one, 0.3f);
				yield return new WaitForSeconds(0f);
			}
		}
	}

	public void PlayerCardsActive(bool active)
	{
		CardsPair.SetActive(active);
	}

	/// <summary>
	/// Also stops the turn indicator and hides the table-wide particle system on GamePlay.instance.
	/// The local seat keeps its amount and gets the header "Boot". Other seats clear their header,
	/// boot and amount texts and hide the amount image and rupee sign.
	/// </summary>
	public void ResetPlayerOnGameRestart()
	{
		bonusEffect.gameObject.SetActive(false);
		IsPlayerPaked = false;
		StopTurnAnniamtion();
		blackBg.gameObject.SetActive(false);
		packButton.gameObject.SetActive(false);
		CardsPair.SetActive(false);
		particleSystem_.gameObject.SetActive(false);
		Debug.Log("Disablng Winner......................");
		Winner.SetActive(false);
		GamePlay.instance.particleSystem.gameObject.SetActive(false);
		if (SetPlayerName != LoadGetUserDetailData.userName)
		{
			if (playerHeaderCover != null)
			{
				playerHeaderCover.SetActive(false);
			}
			Playerheader.text = string.Empty;
			PlayerAmount_img.SetActive(false);
			playerBootAmt.text = string.Empty;
		}
		else
		{
			if (playerHeaderCover != null)
			{
				playerHeaderCover.SetActive(true);
			}
			Playerheader.text = "Boot";
		}
		if (SetPlayerName != LoadGetUserDetailData.userName)
		{
			PlayerAmount_img.SetActive(false);
			playerBootAmt.text = string.Empty;
			Debug.Log("UpdatePlayerAmount  null ");
			PlayerAmount_img.SetActive(false);
			playerBootAmt.text = string.Empty;
			PlayerAmount_Text.text = string.Empty;
		}
		else
		{
			Debug.Log("Me Player");
		}
		if (SetPlayerName != LoadGetUserDetailData.userName)
		{
			playerBootAmt.text = string.Empty;
			PlayerAmount_img.SetActive(false);
			PlayerAmount_Text.gameObject.SetActive(false);
			rupeeSign.gameObject.SetActive(false);
		}
		for (int i = 0; i < playerShowcards.Length; i++)
		{
			PlayerAmount_img.SetActive(false);
			playerBootAmt.text = string.Empty;
			playerShowcards[i].gameObject.SetActive(false);
		}
	}

	public void ShowTurnAnimation()
	{
	}

	/// <summary>
	/// Returns true only when the turn indicator was already active, so the caller can tell a fresh
	/// start (false) from one already running. It also returns false when no indicator is assigned.
	/// </summary>
	public bool PlayTurnAnniamtion()
	{
		if (WaitingProgressBar != null && !WaitingProgressBar.activeSelf)
		{
			WaitingProgressBarBg.SetActive(true);
			WaitingProgressBar.SetActive(true);
		}
		if (ApponentTurnAnnimation != null)
		{
			if (ApponentTurnAnnimation.activeSelf)
			{
				return true;
			}
			ApponentTurnAnnimation.SetActive(true);
			return false;
		}
		return false;
	}

	/// <summary>
	/// The progress bar background is toggled only together with an active bar, mirroring
	/// PlayTurnAnniamtion.
	/// </summary>
	public void StopTurnAnniamtion()
	{
		if (WaitingProgressBar != null && WaitingProgressBar.activeSelf)
		{
			WaitingProgressBarBg.SetActive(false);
			WaitingProgressBar.SetActive(false);
		}
		if (ApponentTurnAnnimation != null)
		{
			ApponentTurnAnnimation.SetActive(false);
		}
	}

	/// <summary>
	/// Runs the full reset and then deactivates the seat's GameObject, which in Unity also stops
	/// the coroutines running on it.
	/// </summary>
	public void OnLeveDesableSeat()
	{
		PlayerType = false;
		ResetPlayerOnGameRestart();
		CardsPair.SetActive(false);
		if (ApponentTurnAnnimation != null)
		{
			ApponentTurnAnnimation.SetActive(false);
		}
		PlayerBootAmount.SetActive(false);
		gameObject.SetActive(false);
		Debug.Log("OnLeveDesableSeat Called");
	}

	public void SetDealer(bool isDealer)
	{
		dealerIcon.SetActive(isDealer);
	}

	public void OpenProfile()
	{
		Teen_Patti.Instance.GetPlayerProfile(playerId, PlayerName);
	}

	/// <summary>
	/// The text goes into the first Text found under the bubble. The bubble rises 0.07 units over
	/// 0.05 s, is lowered again after 0.051 s, and is hidden after 3.5 s.
	/// </summary>
	public void ShowPlayerMessage(string message)
	{
		playerMessageObject.SetActive(true);
		playerMessageObject.GetComponentInChildren<Text>().text = message;
		new Interpolate.Position(playerMessageObject.transform, playerMessageObject.transform.position, playerMessageObject.transform.position + Vector3.up * 0.07f, 0.05f);
		Delayed.Function(lowerPlayerMessage, 0.051f);
		Delayed.Function(playerMessageObject.SetActive, false, 3.5f);
	}

	/// <summary>
	/// Each call creates a new bonus object under GamePlay.instance.bonusParent and flies it from
	/// the dealer position to this seat over 1 s.
	/// </summary>
	public void OnBonusAnim()
	{
		GameObject bonus = Instantiate(GamePlay.instance.bonusPrefab);
		bonus.transform.SetParent(GamePlay.instance.bonusParent, false);
		bonus.SetActive(true);
		new Interpolate.Position(bonus.transform, GamePlay.instance.dealerPosition.position, BootCollectionSourcePoint.transform.position, 1f);
		Debug.Log("bonus animation");
	}

	public void StopProgressBar()
	{
	}

	/// <summary>
	/// The shared receiver list is cleared first, so the gift panel opens with this seat's player
	/// as its only recipient.
	/// </summary>
	public void OnGiftSend()
	{
		Teen_Patti.receiverNameList.Clear();
		Teen_Patti.receiverNameList.Add(SetPlayerName);
		GamePlay.instance.giftPanel.SetActive(true);
	}

	public void StartProgressBar()
	{
	}

	/// <summary>
	/// Started by name so that StopCoroutine with the same string can cancel a spin in progress;
	/// restarting resets the elapsed time.
	/// </summary>
	public void OnRotateParent()
	{
		StopCoroutine("RotateChildren1_c");
		StartCoroutine("RotateChildren1_c");
	}

	/// <summary>
	/// Stopping first means a repeat call restarts the shot sequence instead of running two at
	/// once.
	/// </summary>
	public void BulletHoleActivate()
	{
		StopCoroutine("HoleAnim");
		StartCoroutine("HoleAnim");
	}

	/// <summary>
	/// Shows the shots 0.6 s apart, then hides them in the same order with a 1 s pause before each
	/// one.
	/// </summary>
	private IEnumerator HoleAnim()
	{
		for (int i = 0; i < gunShots.Length; i++)
		{
			gunShots[i].SetActive(true);
			yield return new WaitForSeconds(0.6f);
		}
		for (int i = 0; i < gunShots.Length; i++)
		{
			yield return new WaitForSeconds(1f);
			gunShots[i].SetActive(false);
		}
	}

	/// <summary>
	/// totalDegree is whole seconds times -360: the default 2 s gives -720, two turns about z. The
	/// int cast truncates, so 2.7 s also gives -720 while the spin still lasts 2.7 s. Each frame
	/// the curve value sets the angle, z is kept modulo 360, and y is copied from the child's world
	/// y.
	/// </summary>
	private IEnumerator RotateChildren1_c()
	{
		elapsedRotationTime1 = 0f;
		float totalDegree = (int)totalRotationTime1 * -360;
		float lastThresholdAngle = 0f;
		rotateChild.gameObject.SetActive(true);
		while (elapsedRotationTime1 < totalRotationTime1)
		{
			float lerpFactor = rotationCurve.Evaluate(elapsedRotationTime1 / totalRotationTime1);
			float rotationAngle = Mathf.Lerp(0f, totalDegree, lerpFactor);
			rotateChild.localEulerAngles = new Vector3(0f, rotateChild.transform.eulerAngles.y, rotationAngle % 360f);
			Debug.Log("rotate----------------->>>>>>>>>" + rotateChild.transform.eulerAngles.y);
			yield return null;
			elapsedRotationTime1 += Time.deltaTime;
			if (Mathf.Abs(rotateChild.localEulerAngles.z - lastThresholdAngle) > 20f)
			{
				lastThresholdAngle = rotateChild.localEulerAngles.z;
			}
		}
		// The child stays at the last frame's angle, because it is not snapped to a final angle,
		// and the coroutine ends after another 0.5 s.
		yield return new WaitForSeconds(0.5f);
	}
}
