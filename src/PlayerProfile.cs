/*
 * Fills in and shows a player's profile panel, and sends a private message to that player.
 * ShowProfile writes the texts and avatar first, and SendPrivateMessage then looks up the
 * recipient by the shown name in the current room. A coroutine can replace both avatar images with
 * a picture downloaded from a URL.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Sfs2X.Requests;

public class PlayerProfile : MonoBehaviour
{
    #region PROPERTIES
    public static PlayerProfile Instance; 

    [SerializeField]
    private Text playerNameText, moneyText, handsWonText, tableStatusText, wonLostAmountText, levelText;


    [SerializeField]
    private Image profilePic, profilePic2;

    [SerializeField]
    private GameObject profilePanel;

    [SerializeField]
    private InputField messageField;

    [SerializeField]
    private GameObject messagePanel;

    private int id;

    public int sfsId;
    #endregion

    #region UNITY CALLBACKS
    private void Awake()
    {
        Instance = this;
    }
    #endregion


    #region CLASS METHODS
    public void ShowProfile(int id, string playerName, double money, int handsWon, int handsPlayed, double lostAmount, string avatarId, int level, string tableStatus, double totalBetAmt, double _currentAmt)
    {
        this.id = id;
        playerNameText.text = playerName;
        // "F0" rounds to a whole number, so 1234.6 shows as "1235".
        moneyText.text = money.ToString("F0");
        handsWonText.text = handsWon + "/" + handsPlayed;
        tableStatusText.text = tableStatus + " :";
        // For example, a totalBetAmt of 500 and a lostAmount of 200 show "300".
        wonLostAmountText.text = (totalBetAmt - lostAmount).ToString("F0");
        levelText.text = _currentAmt.ToString();

        int avatarIndex;
        // A numeric avatarId picks that index from GamePlay.instance.playerAvatarImages. Any other
        // value falls back to index 0.
        if (int.TryParse(avatarId, out avatarIndex))
        {
            profilePic.sprite = GamePlay.instance.playerAvatarImages[avatarIndex].sprite;
        }
        else
        {
            profilePic.sprite = GamePlay.instance.playerAvatarImages[0].sprite;
        }
        profilePic2.sprite = profilePic.sprite;
        profilePanel.SetActive(true);
    }
    
    IEnumerator LoadPicture(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        // The sprite covers the whole downloaded texture, with its pivot at the center.
        profilePic.sprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0.5f, 0.5f));
        profilePic2.sprite = profilePic.sprite;
    }

    public void SendPrivateMessage()
    {
        if (!string.IsNullOrEmpty(messageField.text))
        {
            // The recipient is found by the name in playerNameText, so ShowProfile must have
            // filled that text first.
            SFS_Online.sfs.Send(new PrivateMessageRequest(messageField.text, SFS.currentRoom.GetUserByName(playerNameText.text).Id));
            messagePanel.SetActive(false);
        }
        else
        {
            MessageManager.instance.ShowToastMessage("Enter message to send");
        }
    }
    #endregion
}
