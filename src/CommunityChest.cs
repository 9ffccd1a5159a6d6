/*
 * Runs the Community Chest deck. Awake gathers seventeen card coroutines into a list of delegates
 * and shuffles it once; CC0 only fills the scratch slot that Shuffle discards. Execute draws from
 * the front and moves each drawn card to the back, so the deck cycles. Each card shows a pop-up
 * under the canvas for popUpDuration seconds, destroys it, and then applies its effect to the
 * player at Manager1.Instance.activePlayerId. The cash cards and the jail card end by calling
 * SetNextPlayer, but the Go card does not. Because Awake reads Manager1.Instance, that instance
 * must exist before this component wakes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class CommunityChest : MonoBehaviour {
    /// <summary>
    /// Each card is a parameterless method that returns IEnumerator, so the same delegate can be
    /// passed to StartCoroutine when the card is drawn.
    /// </summary>
    private delegate IEnumerator CommunityChestIEnumerator();
    /// <summary>
    /// This is the draw pile, and index 0 is the next card to draw. Awake fills it, and Shuffle and
    /// Execute reorder it in place.
    /// </summary>
    private List<CommunityChestIEnumerator> CommunityChestList;

    /// <summary>
    /// This prefab is instantiated for each card. It must carry a PopUpChanceScript, whose
    /// popUpText receives the card's wording.
    /// </summary>
    public GameObject popUpObject;
    /// <summary>
    /// Pop-ups are parented here with worldPositionStays false, so the scale and position set
    /// afterwards are relative to this canvas.
    /// </summary>
    public GameObject canvas;

    /// <summary>
    /// This is the same list object as Manager1.Instance.players, so changes made there are seen
    /// here. Cards index it by activePlayerId.
    /// </summary>
    private List<Player> players;
    /// <summary>
    /// Reading .decks in Awake needs a DeckManager on the same GameObject, or it throws.
    /// </summary>
    private GameObject[] decks;

    /// <summary>
    /// Seconds each pop-up stays visible before it is destroyed and the card takes effect.
    /// </summary>
    public float popUpDuration = 2;

    private void Awake()
    {
        CommunityChestList = new List<CommunityChestIEnumerator>();

        this.players = Manager1.Instance.players;
        this.decks = this.GetComponent<DeckManager>().decks;

        // CC0 goes in first so it sits at index 0, the slot that Shuffle uses as scratch space and
        // then removes.
        CommunityChestList.Add(CC0);
        CommunityChestList.Add(CC1);
        CommunityChestList.Add(CC2);
        CommunityChestList.Add(CC3);
        CommunityChestList.Add(CC4);
        CommunityChestList.Add(CC5);
        CommunityChestList.Add(CC6);
        CommunityChestList.Add(CC7);
        CommunityChestList.Add(CC8);
        CommunityChestList.Add(CC9);
        CommunityChestList.Add(CC10);
        CommunityChestList.Add(CC11);
        CommunityChestList.Add(CC12);
        CommunityChestList.Add(CC13);
        CommunityChestList.Add(CC14);
        CommunityChestList.Add(CC15);
        CommunityChestList.Add(CC16);
        // The order is fixed here, before the first Execute call can draw.
        Shuffle();
    }

    public void Shuffle()
    {
        // The loop starts at 1 because slot 0 is the buffer. r is drawn from slots 1 to t, so every
        // order of the cards is equally likely.
        for (int t = 1; t < this.CommunityChestList.Count; t++)
        {
            // Random.Range with int arguments excludes the upper bound, so for t = 3 the call
            // Range(1, 4) yields 1, 2 or 3.
            int r = Random.Range(1, t + 1);
            // When r equals t the card stays where it is, and the swap is skipped.
            if (r != t)
            {
                // The swap goes through slot 0: the card at t is copied into the buffer, the card
                // at r moves into t, and the buffered card goes into r. For t = 5 and r = 2, the
                // cards at 5 and 2 trade places.
                this.CommunityChestList[0] = this.CommunityChestList[t];
                this.CommunityChestList[t] = this.CommunityChestList[r];
                this.CommunityChestList[r] = this.CommunityChestList[0];
            }
        }
        // Slot 0 now holds CC0 or a copy of a card that also sits at a higher index. Remove
        // deletes the first match, which is index 0, so after the call from Awake the list holds
        // CC1 to CC16 once each.
        this.CommunityChestList.Remove(this.CommunityChestList[0]);
    }
    /// <summary>
    /// The coroutine runs on this component, so deactivating its GameObject or destroying it stops
    /// a card partway through its effect.
    /// </summary>
    public void Execute()
    {
        if (this.CommunityChestList.Count >= 0)
        {
            this.StartCoroutine(this.CommunityChestList[0]());
            // The card is appended before it is removed because both steps read index 0, so
            // RemoveAt must come last. With cards A, B, C the list becomes A, B, C, A and then B,
            // C, A.
            this.CommunityChestList.Add(this.CommunityChestList[0]);
            this.CommunityChestList.RemoveAt(0);

        }
    }

    /// <summary>
    /// Placeholder that waits zero seconds and does nothing. Shuffle removes it before any draw.
    /// </summary>
    IEnumerator CC0()
    {
        yield return new WaitForSeconds(0f);
    }

    IEnumerator CC1()
    {
        // Every card repeats this pop-up sequence: instantiate, attach under the canvas, reset
        // scale and position, then set the text.
        GameObject go = Instantiate(this.popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "Advance to Go \n (Collect $200)";

        // The effect is applied only after this wait, so money and moves change once the pop-up is
        // gone.
        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        // Unlike the other cards, nothing after this move calls SetNextPlayer.
        this.players[Manager1.Instance.activePlayerId].GetComponent<GacukScript>().GacukGoMoveTo(0);
    }
    IEnumerator CC2()
    {
        GameObject go = Instantiate(this.popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "Go to Jail \n Do not pass Go, \n do not collect $200";

        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);

        // SetNextPlayer is called below, after a one-second pause that follows this jail move.
        this.players[Manager1.Instance.activePlayerId].GetComponent<GacukScript>().GacukMoveToJailNotSetNextPlayer();
        yield return new WaitForSeconds(1f);
        Manager1.Instance.SetNextPlayer();
    }
    IEnumerator CC3()
    {
        GameObject go = Instantiate(this.popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "Bank error in your favor \n Collect $200";

        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        // activePlayerId is read again at each use rather than cached, so these lines assume it
        // stays the same from the wait through the SetNextPlayer call.
        this.players[Manager1.Instance.activePlayerId].AddMoney(200);
        Debug.Log(this.players[Manager1.Instance.activePlayerId]._Name + " receive $200 from bank");
        // The turn ends once the bank payment is applied. CC4 to CC11 repeat the same add, log and
        // next-player steps with other amounts.
        Manager1.Instance.SetNextPlayer();
    }
    IEnumerator CC4()
    {
        GameObject go = Instantiate(this.popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "From sale of stock \n you get $50";

        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        this.players[Manager1.Instance.activePlayerId].AddMoney(50);
        Debug.Log(this.players[Manager1.Instance.activePlayerId]._Name + " receive $50 from bank");

        Manager1.Instance.SetNextPlayer();
    }
    IEnumerator CC5()
    {
        GameObject go = Instantiate(this.popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "Holiday Fund matures \n Receive $100";

        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        this.players[Manager1.Instance.activePlayerId].AddMoney(100);
        Debug.Log(this.players[Manager1.Instance.activePlayerId]._Name + " receive $100 from bank");

        Manager1.Instance.SetNextPlayer();
    }
    IEnumerator CC6()
    {
        GameObject go = Instantiate(this.popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "Income tax refund \n Collect $20";

        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        this.players[Manager1.Instance.activePlayerId].AddMoney(20);
        Debug.Log(this.players[Manager1.Instance.activePlayerId]._Name + " receive $20 from bank");

        Manager1.Instance.SetNextPlayer();
    }
    IEnumerator CC7()
    {
        GameObject go = Instantiate(this.popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "It is your birthday \n Collect $10";

        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        this.players[Manager1.Instance.activePlayerId].AddMoney(10);
        Debug.Log(this.players[Manager1.Instance.activePlayerId]._Name + " receive $10 from bank");

        Manager1.Instance.SetNextPlayer();
    }
    IEnumerator CC8()
    {
        GameObject go = Instantiate(this.popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "Life insurance matures \n Collect $100";

        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        this.players[Manager1.Instance.activePlayerId].AddMoney(100);
        Debug.Log(this.players[Manager1.Instance.activePlayerId]._Name + " receive $100 from bank");

        Manager1.Instance.SetNextPlayer();
    }
    IEnumerator CC9()
    {
        GameObject go = Instantiate(this.popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "Receive $25 consultancy fee";

        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        this.players[Manager1.Instance.activePlayerId].AddMoney(25);
        Debug.Log(this.players[Manager1.Instance.activePlayerId]._Name + " receive $25 from bank");

        Manager1.Instance.SetNextPlayer();
    }
    IEnumerator CC10()
    {
        GameObject go = Instantiate(this.popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "You have won second \n prize in a beauty contest \n Collect $10";

        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        this.players[Manager1.Instance.activePlayerId].AddMoney(10);
        Debug.Log(this.players[Manager1.Instance.activePlayerId]._Name + " receive $10 from bank");

        Manager1.Instance.SetNextPlayer();
    }
    IEnumerator CC11()
    {
        GameObject go = Instantiate(this.popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "You inherit $100";

        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        this.players[Manager1.Instance.activePlayerId].AddMoney(100);
        Debug.Log(this.players[Manager1.Instance.activePlayerId]._Name + " receive $100 from bank");

        Manager1.Instance.SetNextPlayer();
    }
    IEnumerator CC12()
    {
        GameObject go = Instantiate(this.popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "Pay hospital fees of $100";

        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        // CC12 to CC14 deduct the money first, then pass Manager1.Instance.bank to
        // SetLatestPropertiesOwnerExecuted, and only then call SetNextPlayer.
        this.players[Manager1.Instance.activePlayerId].TakeMoney(100);
        Manager1.Instance.SetLatestPropertiesOwnerExecuted(Manager1.Instance.bank);
        Debug.Log(this.players[Manager1.Instance.activePlayerId]._Name + " pay $100");

        Manager1.Instance.SetNextPlayer();
    }
    IEnumerator CC13()
    {
        GameObject go = Instantiate(this.popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "Doctor's fee \n Pay $50";

        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        this.players[Manager1.Instance.activePlayerId].TakeMoney(50);
        Manager1.Instance.SetLatestPropertiesOwnerExecuted(Manager1.Instance.bank);
        Debug.Log(this.players[Manager1.Instance.activePlayerId]._Name + " pay $50");

        Manager1.Instance.SetNextPlayer();
    }
    IEnumerator CC14()
    {
        GameObject go = Instantiate(this.popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "Pay school fees of $150";

        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        this.players[Manager1.Instance.activePlayerId].TakeMoney(150);
        Manager1.Instance.SetLatestPropertiesOwnerExecuted(Manager1.Instance.bank);
        Debug.Log(this.players[Manager1.Instance.activePlayerId]._Name + " pay $150");

        Manager1.Instance.SetNextPlayer();
    }
    IEnumerator CC15()
    {
        GameObject go = Instantiate(this.popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "Collect $50 from every player";

        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        // With fewer than two players no money moves. The log below still runs and prints $0 for a
        // single player.
        if (this.players.Count >= 2) {
            for (int i = 0; i < this.players.Count; i++) {
                if (i != Manager1.Instance.activePlayerId) {
                    // Each other player pays 50, and the active player gains 50 per payer. With
                    // four players and activePlayerId 1, player 1 gains 150 and players 0, 2 and 3
                    // each lose 50.
                    this.players[Manager1.Instance.activePlayerId].AddMoney(50);
                    this.players[i].TakeMoney(50);
                }
            }
        }

        // The logged amount is recomputed from the player count. It matches what the loop paid
        // whenever there are at least two players.
        Debug.Log(this.players[Manager1.Instance.activePlayerId]._Name + " receive $" + (Manager1.Instance.players.Count-1)*50);

        Manager1.Instance.SetNextPlayer();
    }
    IEnumerator CC16()
    {
        GameObject go = Instantiate(this.popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "You are assessed for street repairs \n $40 per house \n $115 per hotel";

        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);

        // The charge is 40 per house plus 115 per hotel, so 3 houses and 1 hotel give 120 + 115 =
        // 235.
        int total = 0;
        if (this.players[Manager1.Instance.activePlayerId]._OwnedHouses > 0)
        {
            total += this.players[Manager1.Instance.activePlayerId]._OwnedHouses * 40;
        }
        // Each count is read when its own check runs, after the pause before it.
        yield return new WaitForSeconds(0.2f);
        if (this.players[Manager1.Instance.activePlayerId]._OwnedHotels > 0)
        {
            total += this.players[Manager1.Instance.activePlayerId]._OwnedHotels * 115;
        }
        yield return new WaitForSeconds(0.2f);
        // With no buildings the total stays 0, so nothing is taken and the bank is not passed on,
        // but the turn still changes.
        if (total > 0)
        {
            Debug.Log(this.players[Manager1.Instance.activePlayerId]._Name + " pay $" + total);
            this.players[Manager1.Instance.activePlayerId].TakeMoney(total);
            Manager1.Instance.SetLatestPropertiesOwnerExecuted(Manager1.Instance.bank);
        }
        Manager1.Instance.SetNextPlayer();
    }
}
