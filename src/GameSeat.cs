/*
 * Drives one player's seat UI in a betting card game. It shows the name, balance, dealer and
 * winner markers, and switches between wait, turn, discard and bet panels. Turn and discard share
 * one countdown coroutine held in cr, which each panel switch stops before starting a new one.
 * Bets appear as pooled chip objects chosen greedily by denomination. Cards are dealt as pooled
 * objects spaced between two holders, using per-card arrays that UpdateCards resizes and
 * AnimateCard_c fills and clears. ShowTurnButtons must run before raise input, because it sets the
 * clamp bounds that UpdateRaiseAmount uses.
 */
using UnityEngine; using System.Collections; using UnityEngine.UI;

public class GameSeat : MonoBehaviour
{
    public string username;
    public string avatar;
    public int id;
    public double amount;
    public double betAmount; 
        /// <summary>
        /// Bounds for raiseAmount, set by ShowTurnButtons and applied in UpdateRaiseAmount.
        /// </summary>
        double minRaiseReq;
        double maxRaiseAllowed;
    public double raiseAmount;

    public Image avatarImage;
    public Text[] usernameTexts;
    public Text[] amountTexts;
    public Text[] betAmountTexts;
    public Text[] counterTexts;
    public Text betTypeText;
    public GameObject onWaitElements;
    public GameObject onTurnElements;
    public GameObject onDiscardElements;
    public GameObject onBetElements;
    public GameObject dealerIndicator;
    public GameObject winnerIndicator;
    public Transform[] betChipsStacks;

    [Space]
    public GameObject callBtn;
    public GameObject checkBtn;
    public GameObject betBtn;
    public GameObject raiseBtn;
    public Text raiseAmountText;

    [Space]
    public Toggle autoCheckOrFold;
    public Toggle autoCallOrRaise;
    public Toggle autoSitOutNext;

    [Space]
    public GameObject discardBtn;
    public GameObject standPatBtn;

    public Coroutine cr;
        Interpolate.Position anim;

    public Transform[] cardHolders;
        /// <summary>
        /// Last hand stored by UpdateCards when saveInfo is true; it can be reloaded later with
        /// loadInfo.
        /// </summary>
        public int[] savedCards;
        /// <summary>
        /// Per-card slots indexed by card position: the temporary dealing object, its motion and
        /// its coroutine. They are reallocated on every UpdateCards call so that the next call can
        /// stop or despawn whatever is still in flight.
        /// </summary>
        Transform[] tempTx;
        Interpolate.Position[] anims;
        Coroutine[] crs;
        Coroutine AnimateCards_cr;

    public Vector3 chipsAnimPos1 = new Vector3(0f, -85f, 0f);
    public Vector3 chipsAnimPos2 = new Vector3(-90f, -85f, 0f);

    public string baseUrl = string.Empty;
    /// <summary>
    /// Denominations in ascending order; UpdateChipsStack walks them from the end so larger chips
    /// are used first.
    /// </summary>
    int[] chipsAvailable = {1,5,10,20,50,100,200,500,1000,2000,5000,10000};

    #region Common
    public void UpdateInfo (string _username, string _avatar, int _id, double _amount, bool isDealer)
    {
        username = _username;
        avatar = _avatar;
        id = _id;
        UpdateAmount(_amount);

        for (int i = 0; i < usernameTexts.Length; i++)
            usernameTexts[i].text = _username;

        dealerIndicator.SetActive(isDealer);
    }
    public void UpdateAmount (double _amount)
    {
        amount = _amount;
        for (int i = 0; i < amountTexts.Length; i++)
            amountTexts[i].text = FormattedString.FromDouble(amount, true, true);
    } 
    #endregion 

    #region ShowTurn
    /// <summary>
    /// The countdown starts from maxTime minus time, so a 30 second turn with 10 seconds already
    /// gone counts from 20.
    /// </summary>
    public void ShowTurn (bool active, int time = 0, int maxTime = 1, double currentbet = 0f)
    {
        onWaitElements.SetActive(!active);
        onBetElements.SetActive(false);
        onDiscardElements.SetActive(false);
        onTurnElements.SetActive(active);
        if (cr != null) StopCoroutine(cr);

        if (active)
            cr = StartCoroutine(Counter_c(maxTime - time));


        ShowTurnExtended(active, time, maxTime, currentbet);
    }
    public virtual void ShowTurnExtended(bool active, int time = 0, int maxTime = 0, double currentbet = 0f)
    {

    }
    /// <summary>
    /// The first four branches cover fixed combinations. Any other combination, such as check
    /// allowed with raise not allowed and no bet, falls to the last branch.
    /// </summary>
    public void ShowTurnButtons (bool checkAllowed, bool raiseAllowed, bool ShowBet, double minRaise, double maxRaise, double currentBet)
    {
        if (checkAllowed && raiseAllowed && ShowBet)
        {
            checkBtn.SetActive(true);
            callBtn.SetActive(false);
            betBtn.SetActive(true);
            raiseBtn.SetActive(false);
        }
        else if (checkAllowed && raiseAllowed && !ShowBet)
        {
            checkBtn.SetActive(true);
            callBtn.SetActive(false);
            betBtn.SetActive(false);
            raiseBtn.SetActive(true);
        }
        else if (!checkAllowed && raiseAllowed && !ShowBet)
        {
            checkBtn.SetActive(false);
            callBtn.SetActive(true);
            betBtn.SetActive(false);
            raiseBtn.SetActive(true);
        }
        else if (!checkAllowed && !raiseAllowed && !ShowBet)
        {
            checkBtn.SetActive(false);
            callBtn.SetActive(true);
            betBtn.SetActive(false);
            raiseBtn.SetActive(false);
        }
        else
        {
            // In this branch check and call are mutually exclusive, bet follows raiseAllowed, and
            // raise stays hidden; for check allowed, raise not allowed and no bet, only check is
            // shown.
            checkBtn.SetActive(checkAllowed);
            callBtn.SetActive(!checkAllowed);
            betBtn.SetActive(raiseAllowed);
            raiseBtn.SetActive(false);
        }

        UpdateBetAmount(currentBet);

        // The bounds are stored before the update so the clamp uses the new limits. Because force
        // is false, a larger previous raise is kept: with a previous 200, min 50 and max 500 it
        // stays 200, and with max 150 it becomes 150.
        minRaiseReq = minRaise;
        maxRaiseAllowed = maxRaise;
        UpdateRaiseAmount(minRaise, false);
    }
    /// <summary>
    /// Text that fails to parse is ignored, leaving raiseAmount and its label unchanged. Parsed
    /// values are forced, so they may fall below the previous raise but are still clamped.
    /// </summary>
    public void RaiseInput (string val)
    {
        double amt;
        if (!double.TryParse(val, out amt))
            return;

        UpdateRaiseAmount(amt, true);
    }
    /// <summary>
    /// The clamp goes through float, so the bounds and amount are rounded to float precision before
    /// being stored back as double.
    /// </summary>
    public void UpdateRaiseAmount (double amt, bool force = true)
    {
        if (force == false && amt < raiseAmount)
            amt = raiseAmount;

        raiseAmount = Mathf.Clamp((float)amt, (float)minRaiseReq, (float)maxRaiseAllowed);
        raiseAmountText.text = FormattedString.FromDouble(raiseAmount, true, true);
    }
    #endregion

    #region ShowAutoControls
    /// <summary>
    /// Unlike the other panel switches, this leaves the countdown coroutine running.
    /// </summary>
    public void ShowAutoControls(bool active)
    {
        onWaitElements.SetActive(active);
        onBetElements.SetActive(false);
        onDiscardElements.SetActive(false);
        onTurnElements.SetActive(false);
    } 
    #endregion

    /// <summary>
    /// The label shows maxTime down to 0, once per second. Counter_c(20) displays 20, 19 and so on
    /// to 0 over about 21 seconds, while a negative maxTime displays nothing.
    /// </summary>
    public IEnumerator Counter_c(int maxTime)
    {
        AudioPlayer.PlaySFX("BtnClick", 0f);
        int t = maxTime + 1;
        while (t > 0)
        {
            t = Mathf.Clamp(t - 1, 0, maxTime);
            for (int i = 0; i < counterTexts.Length; i++)
                counterTexts[i].text = t.ToString();

            yield return new WaitForSeconds(1f);
        }
        cr = null;
    }

    /// <summary>
    /// Stops the countdown, and when active, sets the label, amount and chip stacks for the bet.
    /// </summary>
    public void ShowBet (bool active, string type = "", double amt = 0f)
    {
        onWaitElements.SetActive(!active);
        onTurnElements.SetActive(false);
        onDiscardElements.SetActive(false);
        onBetElements.SetActive(active);

        if (cr != null) StopCoroutine(cr);

        if (active)
        {
            if (betTypeText != null) betTypeText.text = type;
            UpdateBetAmount(amt);
            UpdateChipsStack(amt);
        }

        ShowBetExtended(active, type, amt);
    }
    public virtual void ShowBetExtended (bool active, string type = "", double amt = 0f)
    {

    }

    public void SetAsWinner (bool set)
    {
        winnerIndicator.SetActive(set);
    }

    public void UpdateBetAmount (double amt)
    {
        betAmount = amt;
        for (int i = 0; i < betAmountTexts.Length; i++)
            betAmountTexts[i].text = FormattedString.FromDouble(betAmount, true, true);
    }

    /// <summary>
    /// All pooled chips are returned first, so every call lays out the stacks from scratch.
    /// </summary>
    public void UpdateChipsStack (double newBetAmount)
    {
        UpdateBetAmount(newBetAmount);
        double remainder = newBetAmount;
        int spawnStackIndex = 0;
        float yPos = 6f;


        //reset
        for (int i = 0; i < betChipsStacks.Length; i++)
            while (betChipsStacks[i].childCount > 0) 
                OPool.Despawn("chips", betChipsStacks[i].GetChild(0));


        // A zero bet hides the shared parent of the stacks and spawns nothing.
        if (newBetAmount == 0)
        {
            betChipsStacks[0].parent.gameObject.SetActive(false);
            return;
        }
        else betChipsStacks[0].parent.gameObject.SetActive(true);

        // Each denomination that is used gets the next stack, wrapping to the first. With 1275 the
        // stacks get one 1000, one 200, one 50, one 20 and one 5. Any fractional part is left
        // unrepresented, and a negative amount spawns no chips while the container stays visible.
        for (int i = chipsAvailable.Length - 1; i  >= 0; i--)
        {
            // The cast applies to remainder before the division, so this is integer division,
            // while the modulo that follows keeps the double's fraction.
            int count = (int) remainder / chipsAvailable[i];
            remainder = remainder % chipsAvailable[i];
            if (count > 0)
            {
                for (int j = 0; j < count; j++)
                {
                    // Each chip sits 6 units above the previous one in its stack, based on the
                    // stack's current child count.
                    var chip = OPool.Spawn("chips", "chip" + chipsAvailable[i].ToString(), new Vector3(0f, betChipsStacks[spawnStackIndex].childCount * yPos, 0f), betChipsStacks[spawnStackIndex], true, default(Vector3));
                    chip.localScale = Vector3.one;
                }

                spawnStackIndex++;
                if (spawnStackIndex >= betChipsStacks.Length)
                    spawnStackIndex = 0;
            }
        }

        // A running slide is stopped first so that two motions never act on the container at once.
        if (anim != null) anim.Stop();
        anim = new Interpolate.Position(betChipsStacks[0].parent, chipsAnimPos1, chipsAnimPos2, 0.3f, true);
    
    }

    /// <summary>
    /// The container moves to Vector3.zero over 0.6 seconds, and the chips are despawned after the
    /// same delay so they vanish when the move ends.
    /// </summary>
    public void ChipsStacksToCentre ()
    {
        new Interpolate.Position(betChipsStacks[0].parent, betChipsStacks[0].parent.position, Vector3.zero, 0.6f, false);

        Delayed.Function (
            delegate
            {
                for (int i = 0; i < betChipsStacks.Length; i++)
                    while (betChipsStacks[i].childCount > 0)
                        OPool.Despawn("chips", betChipsStacks[i].GetChild(0));
             }
        , 0.6f);

    }

    #region AutoSetOpacity
    /// <summary>
    /// Returns at once whenever autoCallOrRaise is assigned. Otherwise it sets the alpha of Images
    /// under onWaitElements and of every Text in the seat to f, keeping their colours.
    /// </summary>
    public void SetOpacity (float f = 1f)
    { 
            if (autoCallOrRaise != null)
            {
                return;
            }

        ComponentsInChildren<Image> images = new ComponentsInChildren<Image>(onWaitElements.transform);
        for (int i = 0; i < images.comps.Count; i++) 
            images.comps[i].color = new Color(images.comps[i].color.r, images.comps[i].color.g, images.comps[i].color.b, f);

        ComponentsInChildren<Text> texts = new ComponentsInChildren<Text>(this.transform);
        for (int i = 0; i < texts.comps.Count; i++)
            texts.comps[i].color = new Color(texts.comps[i].color.r, texts.comps[i].color.g, texts.comps[i].color.b, f);
    } 
    #endregion

    #region UpdateCards
    /// <summary>
    /// The kill phase stops every card coroutine and motion, despawns in-flight dealing objects and
    /// clears holder 0, so each call starts from an empty hand.
    /// </summary>
    public void UpdateCards (bool show, int[] cards = null, bool animate = false, bool saveInfo = false, bool loadInfo = false, int replacedCards = 0)
    {
            #region KillAnimations
            if (AnimateCards_cr != null) StopCoroutine(AnimateCards_cr);
            if (crs != null) for (int i = 0; i < crs.Length; i++) if (crs[i] != null) StopCoroutine(crs[i]);
            if (anims != null) for (int i = 0; i < anims.Length; i++) if (anims[i] != null) anims[i].Stop();
            if (tempTx != null) for (int i = 0; i < tempTx.Length; i++) if (tempTx[i] != null) OPool.Despawn("playerCards", tempTx[i]);
            while (cardHolders[0].childCount > 0) OPool.Despawn("playerCards", cardHolders[0].GetChild(0)); 
            #endregion

            #region LoadOrSaveCardsInfo
            // Loading replaces the passed cards only when a saved hand exists; saving then stores
            // whatever cards holds at this point, even null.
            if (loadInfo) if (savedCards != null) cards = savedCards;
            if (saveInfo) savedCards = cards;
            // With show set and no cards, a saved hand's length yields an array of zeros, which
            // spawn as "card1" objects.
            if (show) if (cards == null) if (savedCards != null) cards = new int[savedCards.Length]; 
            // A null hand becomes empty, so the per-card arrays have length zero and nothing is
            // dealt.
            if (cards == null) cards = new int[0];
            #endregion

        
            #region ThereWillBeCards
            cardHolders[0].gameObject.SetActive(show);

            
                anims = new Interpolate.Position[cards.Length];
                tempTx = new Transform[cards.Length];
                crs = new Coroutine[cards.Length]; 
            #endregion

            #region DrawCards
            // When replacedCards is positive, the replacement overload is used and animate and
            // show are not consulted; otherwise animation requires both.
            if (replacedCards > 0)
            {
                AnimateCards_cr = StartCoroutine(AnimateCards_c(cards, replacedCards));
            }
            else
            {
                AnimateCards_cr = StartCoroutine(AnimateCards_c(cards, animate && show));
            }
            #endregion

        // Card indices are joined with no separator, so 1, 12 and 11, 2 both log as 112.
        string dbg = string.Empty;
        for (int i = 0; i < cards.Length; i++)
            dbg += cards[i].ToString();
        Debug.Log("Updating Cards: " + dbg, gameObject);
    }

    /// <summary>
    /// While animating, card starts are spaced 0.15 seconds apart; otherwise every card coroutine
    /// starts in the same frame.
    /// </summary>
    IEnumerator AnimateCards_c (int[] cards, bool animate)
    {
        for (int i = 0; i < cards.Length; i++)
        {
            crs[i] = StartCoroutine(AnimateCard_c(i, cards, animate));
            if (animate)
                yield return new WaitForSeconds(0.15f);
        }

        AnimateCards_cr = null;
    }

    IEnumerator AnimateCards_c(int[] cards, int replaceCardsCount)
    {
        for (int i = 0; i < cards.Length; i++)
        {
            // Only the last replaceCardsCount cards animate: with 5 cards and 2 replaced, indices
            // 3 and 4 animate.
            bool animate = i >= cards.Length - replaceCardsCount;

            crs[i] = StartCoroutine(AnimateCard_c(i, cards, animate));
            if (animate)
                yield return new WaitForSeconds(0.15f);
        }

        AnimateCards_cr = null;
    }

    IEnumerator AnimateCard_c (int i, int[] cards, bool animate)
    {
        // The x positions divide the span between the two holders into cards.Length + 1 gaps,
        // while y and z come from holder 0. With holder 0 at x 0, holder 1 at x 600 and 5 cards,
        // the cards land at 100, 200, 300, 400 and 500.
        Vector3 cardsPosition = new Vector3 (cardHolders[0].position.x + (cardHolders[1].position.x - cardHolders[0].position.x) / (cards.Length + 1) * (i + 1), cardHolders[0].position.y, cardHolders[0].position.z);
        if (animate)
        {
            float animTime = 0.25f;
            
            tempTx[i] = OPool.Spawn("playerCards", "card0", Vector3.zero, cardHolders[0].parent, false, default(Vector3));
            anims[i] = new Interpolate.Position(tempTx[i], Vector3.zero, cardsPosition, animTime * 1.5f, false);

            yield return new WaitForSeconds(animTime);
            anims[i].Stop();

            OPool.Despawn("playerCards", tempTx[i]);
            // Clearing the slot keeps the next UpdateCards from despawning the same object twice.
            tempTx[i] = null;
        }

        // The object name is the card value plus one, so value 0 spawns "card1".
        OPool.Spawn("playerCards", "card" + (cards[i] + 1).ToString(), cardsPosition, cardHolders[0], false, default(Vector3));
        crs[i] = null;
    } 
    #endregion

    #region ShowDiscard
    /// <summary>
    /// Parameters come in the order maxTime then time, the reverse of ShowTurn.
    /// </summary>
    public void ShowDiscardTurnStatus(bool active, int maxTime = 0, int time = 0)
    {
        onWaitElements.SetActive(!active);
        onTurnElements.SetActive(false);
        onBetElements.SetActive(false);
        onDiscardElements.SetActive(active);
        if (cr != null) StopCoroutine(cr);

        if (active)
            cr = StartCoroutine(Counter_c(maxTime - time));
    }

        public int[] selectedCardsToDiscard = new int[0];
        /// <summary>
        /// Selection is a 0 or 1 flag per card position. Until a set has been passed, the array is
        /// empty, so a set must come before any toggle or card lookup.
        /// </summary>
        public void UpdateCardsSelection(int[] set, int toggleCardIndex = -1)
        {
            if (set != null)
            {
                // Always five slots: entries beyond set's length stay 0, and extra entries in set
                // are ignored.
                selectedCardsToDiscard = new int[5];
                for (int i = 0; i < selectedCardsToDiscard.Length; i++)
                    if (i < set.Length)
                        selectedCardsToDiscard[i] = set[i];
            }

            // Indices outside 0 to 4, including the default -1, leave the selection unchanged.
            if (toggleCardIndex < 5 && toggleCardIndex > -1)
                 selectedCardsToDiscard[toggleCardIndex] = 1 -selectedCardsToDiscard[toggleCardIndex];

            // With no card marked, the seat offers stand pat; one or more marks switch it to the
            // discard button.
            bool standPat = true;
            for (int i = 0; i < cardHolders[0].childCount; i++)
            {
                cardHolders[0].GetChild(i).GetComponent<GameCard>().SelectToDiscard(selectedCardsToDiscard[i] == 1);
                if (selectedCardsToDiscard[i] == 1)
                    standPat = false;
            }

            standPatBtn.SetActive(standPat);
            discardBtn.SetActive(!standPat);
        } 
    #endregion

}
