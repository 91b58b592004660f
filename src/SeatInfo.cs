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

	[Serializable]
	public class SeatAngles
	{
		public SeatInfo.SeatSide seatSide_;

		public string seatType;

		public float angle;
	}

	public SeatInfo.SeatAngles[] seatAngles;

	public SeatInfo.SeatSide seatSide;

	public Transform gunPos;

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

	private static bool cradShownStatus;

	public string[] playerBonusCardUse = new string[3];

	private float elapsedRotationTime1;

	[HideInInspector]
	public float totalRotationTime1 = 2f;

	public AnimationCurve rotationCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);

	public Transform rotateChild;

	private List<string> finalBonusCard = new List<string>();

	public bool IsDealer
	{
		get
		{
			return this.dealerIcon.activeSelf;
		}
	}

	public string SetPlayerName
	{
		get
		{
			return this.PlayerName;
		}
		set
		{
			this.PlayerName = value;
			this.PlayerName_Text.text = this.PlayerName;
		}
	}

	public double SetPlayerAmount
	{
		get
		{
			return this.PlayerAmount;
		}
		set
		{
			LoadLoginData.currentBalance = value;
			this.PlayerAmount = value;
			this.UpdatePlayerAmount(this.PlayerAmount);
		}
	}

	public int Counter
	{
		get
		{
			return this.counter_;
		}
		set
		{
			this.counter_ = value;
		}
	}

	public bool Isfolded
	{
		get
		{
			return this.Isfolded_;
		}
		set
		{
			this.Isfolded_ = value;
		}
	}

	private void UpdatePlayerAmount(double amt)
	{
		this.PlayerAmount_Text.gameObject.SetActive(true);
		this.PlayerAmount_Text.text = amt.ToString();
	}

	public double SetPlayerAmountNotMe
	{
		get
		{
			return this.PlayerAmount;
		}
		set
		{
			this.PlayerAmount = value;
		}
	}

	public bool PlayerType
	{
		get
		{
			return this.Playertype;
		}
		set
		{
			this.Playertype = value;
		}
	}

	public void onPlayerHideCardsShow()
	{
		this.CardsPair.SetActive(true);
		this.scaleAnim = new Interpolate.Scale(this.CardsPair.transform, Vector3.one, Vector3.one, 0.2f);
	}

	private void Start()
	{
		SeatInfo.cradShownStatus = false;
		this.turnObjectInitialPosition = this.ApponentTurnAnnimation.transform.position;
		this.PlayerAmount_Text.gameObject.SetActive(true);
		this.rupeeSign.gameObject.SetActive(true);
	}

	public void ShowCards()
	{
		this.CardsPair.SetActive(true);
		this.CardsPair.transform.GetChild(0).localScale = Vector3.one;
		this.CardsPair.transform.GetChild(1).localScale = Vector3.one;
		this.CardsPair.transform.GetChild(2).localScale = Vector3.one;
	}

	public IEnumerator PlayShowAnimation(Vector3 targetPosition)
	{
		Debug.Log("----------------PlayShowAnimation----------------------");
		this.ShowAnimationObj.SetActive(true);
		new Interpolate.Position(this.ShowAnimationObj.transform, this.turnObjectInitialPosition, targetPosition, 0.49f);
		yield return new WaitForSeconds(0.5f);
		new Interpolate.Position(this.ShowAnimationObj.transform, targetPosition, this.turnObjectInitialPosition, 0.49f);
		yield return new WaitForSeconds(0.51f);
		this.ShowAnimationObj.transform.position = this.turnObjectInitialPosition;
		this.ShowAnimationObj.SetActive(false);
		yield break;
	}

	public void setPlayerBet(double playerBet)
	{
		if (string.Compare(this.SetPlayerName, MyInfo.My_UserName, true) != 0 && playerBet != 0.0)
		{
			this.PlayerAmount_Text.gameObject.SetActive(true);
			this.rupeeSign.gameObject.SetActive(true);
			this.UpdatePlayerAmount(playerBet);
		}
	}

	public void SetSeenPlayerText()
	{
		if (this.playerHeaderCover != null)
		{
			this.playerHeaderCover.SetActive(true);
		}
		this.Playerheader.text = "Card Seen";
	}

	public void setPlayingPlayerAmount(double playerAmount)
	{
		Debug.Log("SettingAmount :: " + playerAmount);
		if (this.SetPlayerName == MyInfo.My_UserName)
		{
			this.PlayerAmount_Text.gameObject.SetActive(true);
			this.rupeeSign.gameObject.SetActive(true);
			Debug.Log("PlacedSettingAnount");
			this.UpdatePlayerAmount(playerAmount);
			BottomTableInfoPanel.Instance.playerAmount(playerAmount);
		}
	}

	public void SetPlayerProfileImage(int avatarId)
	{
		this.playerProfileImage.sprite = GamePlay.instance.playerAvatarImages[avatarId].sprite;
	}

	public void PlayBootCollectionAnim(Vector3 bootCollectionTargetPos, double bootAmt)
	{
		base.StartCoroutine(this.CollectingCoinsAnim(bootCollectionTargetPos, bootAmt));
		this.setPlayerBet(bootAmt);
	}

	private IEnumerator CollectingCoinsAnim(Vector3 bootCollectionTargetPos, double bootAmt)
	{
		this.PlayerBootAmount.SetActive(true);
		this.PlayerAmount_img.SetActive(true);
		this.PlayerBootAmount_Text.text = bootAmt.ToString();
		this.playerBootAmt.text = bootAmt.ToString();
		AudioPlayer.PlaySFX("BootCollection", 0f);
		new Interpolate.Position(this.PlayerBootAmount.transform, this.BootCollectionSourcePoint.transform.position, bootCollectionTargetPos, 0.8f);
		yield return new WaitForSeconds(0.8f);
		this.PlayerBootAmount.SetActive(false);
		yield break;
	}

	public void PlayCardsPairAnim(int currentCycle)
	{
		if (currentCycle == 1)
		{
			this.CardsPair.transform.GetChild(0).localScale = Vector3.zero;
			this.CardsPair.transform.GetChild(1).localScale = Vector3.zero;
			this.CardsPair.transform.GetChild(2).localScale = Vector3.zero;
		}
		base.StartCoroutine(this.CardPairsAnim(currentCycle - 1));
	}

	private IEnumerator CardPairsAnim(int i)
	{
		yield return new WaitForSeconds(0.05f);
		this.CardsPair.SetActive(true);
		new Interpolate.Scale(this.CardsPair.transform.GetChild(i), new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.15f);
		if (i == 2 && this.PlayerName == MyInfo.My_UserName)
		{
			yield return new WaitForSeconds(0.15f);
			if (!(Teen_Patti.Instance.tableType != "VIP"))
			{
				GamePlay.instance.seeButton.SetActive(false);
			}
			else if (base.gameObject.activeSelf)
			{
				Debug.Log("------------see----------------");
			}
		}
		yield break;
	}

	public void packAnimation()
	{
		this.packButton.gameObject.SetActive(true);
		this.scaleAnim = new Interpolate.Scale(this.packButton, Vector3.zero, Vector3.one, 0.7f);
		this.blackBg.gameObject.SetActive(true);
		this.scaleAnim = new Interpolate.Scale(this.blackBg, Vector3.zero, Vector3.one, 0.7f);
		this.CardsPair.SetActive(false);
		SeatInfo.cradShownStatus = true;
		for (int i = 0; i < this.playerShowcards.Length; i++)
		{
			this.playerShowcards[i].gameObject.SetActive(false);
		}
		if (this.SetPlayerName != LoadGetUserDetailData.userName)
		{
			this.rupeeSign.gameObject.SetActive(false);
			this.PlayerAmount_img.SetActive(false);
			this.PlayerAmount_Text.gameObject.SetActive(false);
		}
		else
		{
			Debug.Log("Me Player");
		}
	}

	public void SideShowCards(string loosePlayer, int[] cards)
	{
		base.StartCoroutine(this.sideShowAnim(loosePlayer, cards));
	}

	public void setBetTextBool()
	{
		if (this.SetPlayerName != MyInfo.My_UserName)
		{
			GamePlay.instance.betSet = true;
		}
		else
		{
			GamePlay.instance.betSet = false;
		}
	}

	private IEnumerator sideShowAnim(string loosePlayer, int[] cards)
	{
		for (int i = 0; i < this.playerShowcards.Length; i++)
		{
			Debug.Log("-------MyInfo.My_UserName--------" + MyInfo.My_UserName);
			Debug.Log("-------MyInfo.My_UserName--------" + GamePlay.instance.sendername);
			Debug.Log("-------GamePlay.instance.recieverName_--------" + GamePlay.instance.recieverName_);
			if (Teen_Patti.isForeSideShow)
			{
				Debug.Log("--------------------------if-----------------");
				if (GamePlay.instance.sendername == MyInfo.My_UserName || GamePlay.instance.recieverName_ == MyInfo.My_UserName)
				{
					if (!this.playerShowcards[i].activeSelf)
					{
						this.playerShowcards[i].gameObject.SetActive(true);
						this.playerShowcards[i].GetComponent<Image>().sprite = CardManagerScript.instance.getCardSprite(cards[i]);
						this.scaleAnim = new Interpolate.Scale(this.playerShowcards[i].transform, Vector3.zero, Vector3.one, 0.5f);
						yield return new WaitForSeconds(0.5f);
					}
				}
			}
			else
			{
				Debug.Log("--------------------------else-----------------");
				if (!this.playerShowcards[i].activeSelf)
				{
					Debug.Log("--====================================================================================================================");
				}
				this.playerShowcards[i].gameObject.SetActive(true);
				this.playerShowcards[i].GetComponent<Image>().sprite = CardManagerScript.instance.getCardSprite(cards[i]);
				this.scaleAnim = new Interpolate.Scale(this.playerShowcards[i].transform, Vector3.zero, Vector3.one, 0.5f);
				yield return new WaitForSeconds(0.5f);
			}
		}
		yield return new WaitForSeconds(1f);
		yield break;
	}

	private void hm()
	{
		new Interpolate.Position(this.playerMessageObject.transform, this.playerMessageObject.transform.position, this.playerMessageObject.transform.position - Vector3.up * 0.07f, 0.05f);
	}

	public void SetHeader(string headerText)
	{
		if (this.playerHeaderCover != null)
		{
			this.playerHeaderCover.SetActive(true);
		}
		this.Playerheader.text = headerText;
	}

	public void GetInfoShowAnim(string[] cards)
	{
		string[] array = cards;
		if (array[0] != "-1" && !string.IsNullOrEmpty(array[0]))
		{
			Debug.Log("card length :: " + array.Length);
			for (int i = 0; i < array.Length; i++)
			{
				Debug.Log("card :: " + array[i]);
			}
			Debug.Log(string.Concat(new string[]
			{
				"card 0 ",
				array[0],
				" card 1 ",
				array[1],
				" card 2 ::  ",
				array[2]
			}));
			for (int j = 0; j < array.Length; j++)
			{
				this.playerShowcards[j].GetComponent<Image>().sprite = CardManagerScript.instance.getCardSprite(int.Parse(array[j]));
			}
			base.StartCoroutine(this.showCardAnim());
		}
	}

	public void getBonusCard(string card1, string card2, string card3)
	{
		if (this.finalBonusCard.Count == 0)
		{
			Debug.Log("Yiepiee got the bonus");
			MessageManager.instance.ShowToastMessage(string.Empty + this.SetPlayerName + "won bonus of " + GamePlay.instance.bonusAmount + " coins");
			GamePlay.instance.SendBonusCardResponse();
			this.bonusEffect.gameObject.SetActive(true);
		}
		else
		{
			Debug.Log("Better luck next time");
		}
	}

	public void WinnerAnim(double winAmount)
	{
		base.StartCoroutine(this.wait1___(winAmount));
	}

	private IEnumerator wait1___(double winAmount)
	{
		yield return new WaitForSeconds(1f);
		Debug.Log("--------------LOOK AT ME--------------------");
		AudioPlayer.PlaySFX("Winner", 0f);
		this.particleSystem_.gameObject.SetActive(true);
		this.Winner.SetActive(true);
		this.PlayerBootAmount.SetActive(true);
		this.PlayerBootAmount_Text.text = winAmount.ToString("F2");
		new Interpolate.Position(this.PlayerBootAmount.transform, GamePlay.instance.toCollectingAmountPOsition.position, base.transform.position, 1.5f);
		Delayed.Function<bool>(new Action<bool>(this.PlayerBootAmount.SetActive), false, 1.5f);
		yield break;
	}

	private IEnumerator showCardAnim()
	{
		if (!this.packButton.gameObject.activeSelf)
		{
			yield return new WaitForSeconds(0f);
			for (int i = 0; i < this.playerShowcards.Length; i++)
			{
				this.playerShowcards[i].gameObject.SetActive(true);
				this.scaleAnim = new Interpolate.Scale(this.playerShowcards[i].transform, Vector3.zero, Vector3.one, 0.3f);
				yield return new WaitForSeconds(0f);
			}
		}
		yield break;
	}

	public void PlayerCardsActive(bool active)
	{
		this.CardsPair.SetActive(active);
	}

	public void ResetPlayerOnGameRestart()
	{
		this.bonusEffect.gameObject.SetActive(false);
		this.IsPlayerPaked = false;
		this.StopTurnAnniamtion();
		this.blackBg.gameObject.SetActive(false);
		this.packButton.gameObject.SetActive(false);
		this.CardsPair.SetActive(false);
		this.particleSystem_.gameObject.SetActive(false);
		Debug.Log("Disablng Winner......................");
		this.Winner.SetActive(false);
		GamePlay.instance.particleSystem.gameObject.SetActive(false);
		if (this.SetPlayerName != LoadGetUserDetailData.userName)
		{
			if (this.playerHeaderCover != null)
			{
				this.playerHeaderCover.SetActive(false);
			}
			this.Playerheader.text = string.Empty;
			this.PlayerAmount_img.SetActive(false);
			this.playerBootAmt.text = string.Empty;
		}
		else
		{
			if (this.playerHeaderCover != null)
			{
				this.playerHeaderCover.SetActive(true);
			}
			this.Playerheader.text = "Boot";
		}
		if (this.SetPlayerName != LoadGetUserDetailData.userName)
		{
			this.PlayerAmount_img.SetActive(false);
			this.playerBootAmt.text = string.Empty;
			Debug.Log("UpdatePlayerAmount  null ");
			this.PlayerAmount_img.SetActive(false);
			this.playerBootAmt.text = string.Empty;
			this.PlayerAmount_Text.text = string.Empty;
		}
		else
		{
			Debug.Log("Me Player");
		}
		if (this.SetPlayerName != LoadGetUserDetailData.userName)
		{
			this.playerBootAmt.text = string.Empty;
			this.PlayerAmount_img.SetActive(false);
			this.PlayerAmount_Text.gameObject.SetActive(false);
			this.rupeeSign.gameObject.SetActive(false);
		}
		for (int i = 0; i < this.playerShowcards.Length; i++)
		{
			this.PlayerAmount_img.SetActive(false);
			this.playerBootAmt.text = string.Empty;
			this.playerShowcards[i].gameObject.SetActive(false);
		}
	}

	public void ShowTurnAnimation()
	{
	}

	public bool PlayTurnAnniamtion()
	{
		if (this.WaitingProgressBar != null && !this.WaitingProgressBar.activeSelf)
		{
			this.WaitingProgressBarBg.SetActive(true);
			this.WaitingProgressBar.SetActive(true);
		}
		if (this.ApponentTurnAnnimation != null)
		{
			if (this.ApponentTurnAnnimation.activeSelf)
			{
				return true;
			}
			this.ApponentTurnAnnimation.SetActive(true);
			return false;
		}
		return false;
	}

	public void StopTurnAnniamtion()
	{
		if (this.WaitingProgressBar != null && this.WaitingProgressBar.activeSelf)
		{
			this.WaitingProgressBarBg.SetActive(false);
			this.WaitingProgressBar.SetActive(false);
		}
		if (this.ApponentTurnAnnimation != null)
		{
			this.ApponentTurnAnnimation.SetActive(false);
		}
	}

	public void OnLeveDesableSeat()
	{
		this.PlayerType = false;
		this.ResetPlayerOnGameRestart();
		this.CardsPair.SetActive(false);
		if (this.ApponentTurnAnnimation != null)
		{
			this.ApponentTurnAnnimation.SetActive(false);
		}
		this.PlayerBootAmount.SetActive(false);
		base.gameObject.SetActive(false);
		Debug.Log("OnLeveDesableSeat Called");
	}

	public void SetDealer(bool isDealer)
	{
		this.dealerIcon.SetActive(isDealer);
	}

	public void OpenProfile()
	{
		Teen_Patti.Instance.GetPlayerProfile(this.playerId, this.PlayerName);
	}

	public void ShowPlayerMessage(string message)
	{
		this.playerMessageObject.SetActive(true);
		this.playerMessageObject.GetComponentInChildren<Text>().text = message;
		new Interpolate.Position(this.playerMessageObject.transform, this.playerMessageObject.transform.position, this.playerMessageObject.transform.position + Vector3.up * 0.07f, 0.05f);
		Delayed.Function(new Action(this.hm), 0.051f);
		Delayed.Function<bool>(new Action<bool>(this.playerMessageObject.SetActive), false, 3.5f);
	}

	public void OnBonusAnim()
	{
		GameObject obj = UnityEngine.Object.Instantiate<GameObject>(GamePlay.instance.bonusPrefab);
		obj.transform.SetParent(GamePlay.instance.bonusParent, false);
		obj.SetActive(true);
		new Interpolate.Position(obj.transform, GamePlay.instance.dealerPosition.position, this.BootCollectionSourcePoint.transform.position, 1f);
		Debug.Log("bonus animation");
	}

	public void StopProgressBar()
	{
	}

	public void OnGiftSend()
	{
		Teen_Patti.receiverNameList.Clear();
		Teen_Patti.receiverNameList.Add(this.SetPlayerName);
		GamePlay.instance.giftPanel.SetActive(true);
	}

	public void StartProgressBar()
	{
	}

	public void OnRotateParent()
	{
		base.StopCoroutine("RotateChildren1_c");
		base.StartCoroutine("RotateChildren1_c");
	}

	public void BulletHoleActivate()
	{
		base.StopCoroutine("HoleAnim");
		base.StartCoroutine("HoleAnim");
	}

	private IEnumerator HoleAnim()
	{
		for (int i = 0; i < this.gunShots.Length; i++)
		{
			this.gunShots[i].SetActive(true);
			yield return new WaitForSeconds(0.6f);
		}
		for (int i = 0; i < this.gunShots.Length; i++)
		{
			yield return new WaitForSeconds(1f);
			this.gunShots[i].SetActive(false);
		}
		yield break;
	}

	private IEnumerator RotateChildren1_c()
	{
		this.elapsedRotationTime1 = 0f;
		float totalDegree = (int)this.totalRotationTime1 * -360;
		float rotationThreshold = 0f;
		float lerpFactor = 0f;
		float lastThresholdAngle = 0f;
		this.rotateChild.gameObject.SetActive(true);
		while (this.elapsedRotationTime1 < this.totalRotationTime1)
		{
			lerpFactor = this.rotationCurve.Evaluate(this.elapsedRotationTime1 / this.totalRotationTime1);
			rotationThreshold = Mathf.Lerp(0f, totalDegree, lerpFactor);
			this.rotateChild.localEulerAngles = new Vector3(0f, this.rotateChild.transform.eulerAngles.y, rotationThreshold % 360f);
			Debug.Log("rotate----------------->>>>>>>>>" + this.rotateChild.transform.eulerAngles.y);
			yield return null;
			this.elapsedRotationTime1 += Time.deltaTime;
			if (Mathf.Abs(this.rotateChild.localEulerAngles.z - lastThresholdAngle) > 20f)
			{
				lastThresholdAngle = this.rotateChild.localEulerAngles.z;
			}
		}
		yield return new WaitForSeconds(0.5f);
		yield break;
	}
}
