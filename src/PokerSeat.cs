/*
 * Displays one poker seat: the player's name, stack and current bet, and which of the waiting,
 * turn, discard and betting element groups is visible. ShowTurn, ShowBet and ShowAutoControls each
 * switch those four groups, and ShowTurn and ShowBet also stop any running countdown before
 * starting another. ShowTurnButtons chooses the check, call, bet and raise buttons and stores the
 * raise limits that UpdateRaiseAmount clamps against, so raise input only makes sense after it has
 * run. UpdateChipsStack turns a bet into pooled chip objects, and ChipsStacksToCentre slides them
 * to the table centre and then returns them to the pool.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SimpleJSON;

public class PokerSeat : MonoBehaviour {

	public string username;
    public string avatar;
    public int id;
    public double amount;
    public double betAmount;
    /// <summary>
    /// Set only by ShowTurnButtons, so until it runs both limits are 0 and any raise is clamped to
    /// 0.
    /// </summary>
    private double minRaiseReq, maxRaiseAllowed;
    public double raiseAmount;

    public Image avatarImage;
    public Text[] usernameTexts, amountTexts, betAmountTexts, counterTexts;
    public Text betTypeText;

    public GameObject onWaitElements, onTurnElements, onDiscardElements, onBetElements;
    public GameObject dealerIndicator;
    public GameObject winnerIndicator;

    public Transform[] betChipsStacks;

    public GameObject callBtn, checkBtn, betBtn, raiseBtn;
    public Text raiseAmountText;
    public Toggle autoCheckOrFold, autoCallOrRaise, autoSitOutNext;
    public GameObject discardBtn, standPatBtn;
    /// <summary>
    /// Handle of the running Counter_c countdown. ShowTurn and ShowBet stop it, and Counter_c sets
    /// it back to null when it finishes.
    /// </summary>
    public Coroutine cr;
    private Interpolate.Position anim;
    /// <summary>
    /// Chip denominations in ascending order. UpdateChipsStack walks them from the largest down.
    /// </summary>
    private int[] chipsAvailable = new int[] { 1, 5, 10, 20, 50, 100, 200, 500, 1000, 2000, 5000, 10000 };
    public Vector3 chipsAnimPos1 = new Vector3(0, -85, 0), chipsAnimPos2 = new Vector3(-90, -85, 0);
    public string baseUrl = string.Empty;

    public void UpdateInfo(string _username, string _avatar, int _id, double _amount, bool isDealer) {
        username = _username;
        avatar = _avatar;
        id = _id;

        UpdateAmount(_amount);
        for (int i = 0; i < usernameTexts.Length; i++) {
            usernameTexts[i].text = _username;
        }

        dealerIndicator.SetActive(isDealer);
    }

    public void UpdateAmount(double _amount) {
        amount = _amount;
        for (int i = 0; i < amountTexts.Length; i++) {
            amountTexts[i].text = FormattedString.FromDouble(amount);
        }
    }

    /// <summary>
    /// The countdown starts from the time left: with maxTime 20 and time 5 it shows 15 and counts
    /// down to 0.
    /// </summary>
    public void ShowTurn(bool active, int time = 0, int maxTime = 1, double currentbet = 0) {
        onWaitElements.SetActive(!active);
        onBetElements.SetActive(false);
        onDiscardElements.SetActive(false);
        onTurnElements.SetActive(active);
        if(cr != null) StopCoroutine(cr);
        if (active) cr = StartCoroutine(Counter_c(maxTime - time));
        ShowTurnExtended(active, time, maxTime, currentbet);
    }

    public virtual void ShowTurnExtended(bool active, int time = 0, int maxTime = 0, double currentbet = 0) {
    }

    /// <summary>
    /// When ShowBet is true and check or raise is not allowed, the final branch applies: for
    /// example, check allowed without raise shows only the check button, and the raise button is
    /// never shown there.
    /// </summary>
    public void ShowTurnButtons(bool checkAllowed, bool raiseAllowed, bool ShowBet, double minRaise, double maxRaise, double currentBet) {
        if(checkAllowed && raiseAllowed && ShowBet) {
            checkBtn.SetActive(true);
            callBtn.SetActive(false);
            betBtn.SetActive(true);
            raiseBtn.SetActive(false);
        }
        else if (checkAllowed && raiseAllowed && !ShowBet) {
            checkBtn.SetActive(true);
            callBtn.SetActive(false);
            betBtn.SetActive(false);
            raiseBtn.SetActive(true);
        }
        else if (!checkAllowed && raiseAllowed && !ShowBet) {
            checkBtn.SetActive(false);
            callBtn.SetActive(true);
            betBtn.SetActive(false);
            raiseBtn.SetActive(true);
        }
        else if (!checkAllowed && !raiseAllowed && !ShowBet) {
            checkBtn.SetActive(false);
            callBtn.SetActive(true);
            betBtn.SetActive(false);
            raiseBtn.SetActive(false);
        }
        else {
            checkBtn.SetActive(checkAllowed);
            callBtn.SetActive(!checkAllowed);
            betBtn.SetActive(raiseAllowed);
            raiseBtn.SetActive(false);
        }
        
        UpdateBetAmount(currentBet);
        minRaiseReq = minRaise;
        maxRaiseAllowed = maxRaise;
        // force is false, so a raise already chosen that is higher than the new minimum survives
        // into this turn if it is within range.
        UpdateRaiseAmount(minRaise, false);
    }

    public void RaiseInput(string val) {
        double amt;
        if (!double.TryParse(val, out amt)) return;
        UpdateRaiseAmount(amt);
    }

    public void UpdateRaiseAmount(double amt, bool force = true) {
        // Without force, the amount can only go up: with raiseAmount 50, limits 20 to 100 and amt
        // 20, the result stays 50.
        if (!force && amt < raiseAmount) amt = raiseAmount;

        // Clamping is done in float and the result is stored back as a double.
        raiseAmount = Mathf.Clamp((float)amt, (float)minRaiseReq, (float)maxRaiseAllowed);
        raiseAmountText.text = FormattedString.FromDouble(raiseAmount);
    }

    public void ShowAutoControls(bool active) {
        onWaitElements.SetActive(active);
        onBetElements.SetActive(false);
        onDiscardElements.SetActive(false);
        onTurnElements.SetActive(false);
    }

    public IEnumerator Counter_c(int maxTime) {
        AudioPlayer.PlaySFX("BtnClick");

        // Starting one above maxTime makes the first shown value maxTime. It then drops once per
        // second to 0, giving maxTime + 1 displays. A negative maxTime skips the loop entirely.
        int t = maxTime + 1;
        while (t > 0) {
            t = Mathf.Clamp(--t, 0, maxTime);
            for (int i = 0; i < counterTexts.Length; i++) {
                counterTexts[i].text = t.ToString();
            }
            yield return new WaitForSeconds(1);
        }
        cr = null;
    }

    public void ShowBet(bool active, string type = "", double amt = 0) {
        onWaitElements.SetActive(!active);
        onTurnElements.SetActive(false);
        onDiscardElements.SetActive(false);
        onBetElements.SetActive(active);
        if (cr != null) StopCoroutine(cr);
        if (active) {
            if(betTypeText != null) betTypeText.text = type;
            UpdateBetAmount(amt);
            UpdateChipsStack(amt);
        }
        ShowBetExtended(active, type, amt);
    }

    public virtual void ShowBetExtended(bool active, string type = "", double amt = 0) {
    }

    public void SetAsWinner(bool set) {
        winnerIndicator.SetActive(set);
    }

    public void UpdateBetAmount(double amt) {
        betAmount = amt;
        for(int i = 0; i < betAmountTexts.Length; i++) { 
            betAmountTexts[i].text = FormattedString.FromDouble(betAmount);
        }
    }

    public void UpdateChipsStack(double newBetAmount) {
        UpdateBetAmount(newBetAmount);
        int targetStack = 0;
        float spaceBetweenChips = 6;
        // Every chip under every stack goes back to the "chips" pool before the stacks are
        // rebuilt, so chips never pile up across calls.
        for (int t = 0; t < betChipsStacks.Length; t++) {
            while (betChipsStacks[t].childCount > 0) {
                OPool.Despawn("chips", betChipsStacks[t].GetChild(0));
            }
        }

        // A zero bet hides the whole stack group and skips the slide animation.
        if(newBetAmount == 0) {
            betChipsStacks[0].parent.gameObject.SetActive(false);
            return;
        }
        else betChipsStacks[0].parent.gameObject.SetActive(true);

        // Greedy split from the largest chip: 1270 gives one 1000, one 200, one 50 and one 20. The
        // amount is cast to int for the division, so any fractional part never produces a chip.
        // Each denomination that is used fills the next stack in turn, wrapping to the first. Each
        // chip is placed 6 units above the previous one, based on how many chips the stack already
        // holds.
        for (int i = chipsAvailable.Length - 1; i >= 0; --i) {
            int chipsToGenerate = (int)newBetAmount / chipsAvailable[i];
            newBetAmount = newBetAmount % chipsAvailable[i];
            if (chipsToGenerate > 0) {
                for (int j = 0; j < chipsToGenerate; j++) {
                    OPool.Spawn("chips", "chip" + chipsAvailable[i].ToString(), new Vector3(0, betChipsStacks[targetStack].childCount * spaceBetweenChips, 0), betChipsStacks[targetStack]).localScale = Vector3.one;
                }
                targetStack++;
                if (targetStack >= betChipsStacks.Length) targetStack = 0;
            }
        }

        // The previous slide is stopped so two animations don't move the same transform at once.
        if (anim != null) anim.Stop();
        anim = new Interpolate.Position(betChipsStacks[0].parent, chipsAnimPos1, chipsAnimPos2, 0.3f);
    }

    public void ChipsStacksToCentre() {

        // The stacks move to the world origin over 0.6 seconds, and the delayed despawn uses the
        // same 0.6 so the chips disappear as they arrive.
        new Interpolate.Position(betChipsStacks[0].parent, betChipsStacks[0].parent.position, Vector3.zero, 0.6f, isLocal: false);
        Delayed.Function(() => {
            for (int t = 0; t < betChipsStacks.Length; t++) {
                while (betChipsStacks[t].childCount > 0) {
                    OPool.Despawn("chips", betChipsStacks[t].GetChild(0));
                }
            }
        }, 0.6f);
    }

    public void SetOpacity(float f = 1.0f) {
        if (autoCallOrRaise != null) return;//for now let's not do it for self

        // Only alpha changes. Images are faded only under the waiting elements, while texts are
        // faded across the whole seat.
        ComponentsInChildren<Image> waits = new ComponentsInChildren<Image>(onWaitElements.transform);
        for (int i = 0; i < waits.comps.Count; i++) {
            waits.comps[i].color = new Color(waits.comps[i].color.r, waits.comps[i].color.g, waits.comps[i].color.b, f);
        }

        ComponentsInChildren<Text> txts = new ComponentsInChildren<Text>(transform);
        for (int i = 0; i < txts.comps.Count; i++) {
            txts.comps[i].color = new Color(txts.comps[i].color.r, txts.comps[i].color.g, txts.comps[i].color.b, f);
        }
    }
}
