/*
 * Runs a shuffled deck of chance cards, each a coroutine that shows a pop-up on the canvas, waits,
 * removes it and then moves, pays or charges the player at Manager1.Instance.activePlayerId. Awake
 * fills a list with sixteen delegates, where Chance0 is a placeholder that Shuffle uses as swap
 * space and then drops, leaving fifteen playable cards. Execute starts the card at the front and
 * rotates it to the back, so the cards repeat in one fixed shuffled cycle. Movement cards hand off
 * to the player's GacukScript, while the jail and money cards end by calling
 * Manager1.Instance.SetNextPlayer themselves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Chance : MonoBehaviour
{
    /// <summary>
    /// Each entry is a method that builds a new iterator when called, so a card rotated to the back
    /// can be started again from its first step.
    /// </summary>
    private delegate IEnumerator ChanceIEnumerator();
    /// <summary>
    /// Deck order: index 0 is the next card Execute runs.
    /// </summary>
    private List<ChanceIEnumerator> chanceList;
    /// <summary>
    /// Seconds each card's pop-up stays on screen before its effect is applied.
    /// </summary>
    public float popUpDuration = 2;

    /// <summary>
    /// Prefab instantiated for every card; it must carry a PopUpChanceScript whose popUpText
    /// receives the card text.
    /// </summary>
    public GameObject popUpObject;
    public GameObject canvas;

    /// <summary>
    /// Taken from Manager1.Instance.players in Awake; each card indexes it with activePlayerId read
    /// at the moment of use, not when the card started.
    /// </summary>
    private List<Player> players;
    private GameObject[] decks;

    /// <summary>
    /// Needs Manager1.Instance set up and a DeckManager on this GameObject before it runs. Chance0
    /// must be added first, because Shuffle treats slot 0 as scratch space and then removes it.
    /// </summary>
    private void Awake() {
        chanceList = new List<ChanceIEnumerator>();
        players = Manager1.Instance.players;
        decks = GetComponent<DeckManager>().decks;
        chanceList.Add(Chance0);
        chanceList.Add(Chance1);
        chanceList.Add(Chance2);
        chanceList.Add(Chance3);
        chanceList.Add(Chance4);
        chanceList.Add(Chance5);
        chanceList.Add(Chance6);
        chanceList.Add(Chance7);
        chanceList.Add(Chance8);
        chanceList.Add(Chance9);
        chanceList.Add(Chance10);
        chanceList.Add(Chance11);
        chanceList.Add(Chance12);
        chanceList.Add(Chance13);
        chanceList.Add(Chance14);
        chanceList.Add(Chance15);
        Shuffle();
    }

    /// <summary>
    /// Walks slots 1 up to the last, swapping each slot a with a random slot b and using slot 0 as
    /// the temporary holder; with a = 3 and b = 1, slot 0 takes card 3, slot 3 takes card 1, and
    /// slot 1 takes card 3. Slot 0 ends up holding a copy of the last swapped card, or still
    /// Chance0 if no swap happened, and Remove deletes the first match, which is slot 0 itself.
    /// Called from Awake, this turns sixteen entries into the fifteen real cards in random order.
    /// </summary>
    public void Shuffle() {
        for (int a = 1; a < chanceList.Count; ++a) {
            // b is drawn from slots 1 to a, so every order of the cards is equally likely.
            int b = Random.Range(1, a + 1);
            if (b != a) {
                chanceList[0] = chanceList[a];
                chanceList[a] = chanceList[b];
                chanceList[b] = chanceList[0];
            }
        }
        chanceList.Remove(chanceList[0]);
    }

    /// <summary>
    /// Starts the front card's coroutine, which runs up to its first yield before this method
    /// continues, then appends that card to the end and removes it from the front. With a deck of
    /// [Chance4, Chance9, Chance2, ...], one call runs Chance4 and leaves [Chance9, Chance2, ...,
    /// Chance4].
    /// </summary>
    public void Execute() {
        if (chanceList.Count >= 0) {
            StartCoroutine(chanceList[0]());
            chanceList.Add(chanceList[0]);
            chanceList.RemoveAt(0);
        }
    }

    // dummy
    private IEnumerator Chance0() {
        yield return new WaitForSeconds(0f);
    }

    // Advance to Go (Collect $200)
    private IEnumerator Chance1() {
        // Every card opens with these pop-up steps: parent to the canvas without keeping world
        // position, reset the scale, centre it, set the text, wait popUpDuration, then destroy it
        // before the effect.
        GameObject go = Instantiate(popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "Advance to Go \n (Collect $200)";
        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        // Moves to space 0; this card and the other movement cards up to Chance8 do not call
        // SetNextPlayer here.
        players[Manager1.Instance.activePlayerId].GetComponent<GacukScript>().GacukGoMoveTo(0);
    }

    // Advance to space 25. If you pass Go, collect $200.
    private IEnumerator Chance2() {
        GameObject go = Instantiate(popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "Advance to C If you pass Go, \n collect $200";
        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        // The pop-up text is shown exactly as written; the space actually reached is the number
        // passed to GacukGoMoveTo.
        players[Manager1.Instance.activePlayerId].GetComponent<GacukScript>().GacukGoMoveTo(25);
    }

    // Advance to space 5. If you pass Go, collect $200.
    private IEnumerator Chance3() {
        GameObject go = Instantiate(popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "Advance to A If you pass Go, \n collect $200";
        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        players[Manager1.Instance.activePlayerId].GetComponent<GacukScript>().GacukGoMoveTo(5);
    }

    // Advance to space 24. If you pass Go, collect $200.
    private IEnumerator Chance4() {
        GameObject go = Instantiate(popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "Advance to 14 If you pass Go, \n collect $200";
        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        players[Manager1.Instance.activePlayerId].GetComponent<GacukScript>().GacukGoMoveTo(24);
    }

    // Advance to space 39. If you pass Go, collect $200.
    private IEnumerator Chance5() {
        GameObject go = Instantiate(popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "Advance to 22 If you pass Go, \n collect $200";
        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        players[Manager1.Instance.activePlayerId].GetComponent<GacukScript>().GacukGoMoveTo(39);
    }

    // Advance token to nearest Utility.
    private IEnumerator Chance6() {
        GameObject go = Instantiate(popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "Advance token to nearest Utility.";
        yield return new WaitForSeconds(popUpDuration);
        
        // Candidate board spaces, handed to GacukGoMoveToNearest in ascending order.
        List<int> targets = new List<int>();
        targets.Add(12);
        targets.Add(28);

        Destroy(go.gameObject);
        players[Manager1.Instance.activePlayerId].GetComponent<GacukScript>().GacukGoMoveToNearest(targets);
    }

    // Advance token to the nearest Railroad.
    private IEnumerator Chance7() {
        GameObject go = Instantiate(popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "Advance token to the nearest Railroad.";
        yield return new WaitForSeconds(popUpDuration);
        
        // Four candidate spaces, ten apart, also passed in ascending order.
        List<int> targets = new List<int>();
        targets.Add(5);
        targets.Add(15);
        targets.Add(25);
        targets.Add(35);

        Destroy(go.gameObject);
        players[Manager1.Instance.activePlayerId].GetComponent<GacukScript>().GacukGoMoveToNearest(targets);
    }

    // Go back 3 spaces
    private IEnumerator Chance8() {
        GameObject go = Instantiate(popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "Go Back 3 Spaces";
        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        // Moves back three spaces through GacukGoMoveBackward rather than to a fixed space.
        players[Manager1.Instance.activePlayerId].GetComponent<GacukScript>().GacukGoMoveBackward(3);
    }

    // Go to Jail. Go directly to Jail. Do not pass Go, do not collect $200
    private IEnumerator Chance9() {
        GameObject go = Instantiate(popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "Go to Jail \n Do not pass Go, \n do not collect $200";
        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        // The jail move is told not to advance the turn; this coroutine does that itself, setting
        // the next player one second after the jail move is started.
        players[Manager1.Instance.activePlayerId].GetComponent<GacukScript>().GacukMoveToJailNotSetNextPlayer();
        yield return new WaitForSeconds(1f);
        Manager1.Instance.SetNextPlayer();
    }

    // Bank pays you dividend of $50
    private IEnumerator Chance10() {
        GameObject go = Instantiate(popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "Bank pays you dividend of $50";
        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        // Only the player's balance grows; no amount is taken from Manager1.Instance.bank here,
        // and the same holds for the 150 and 100 cards.
        players[Manager1.Instance.activePlayerId].AddMoney(50);
        Debug.Log(players[Manager1.Instance.activePlayerId]._Name + " receive $50 from bank");
        Manager1.Instance.SetNextPlayer();
    }

    // Pay poor tax of $15
    private IEnumerator Chance11() {
        GameObject go = Instantiate(popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "Pay poor tax of $15";
        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        players[Manager1.Instance.activePlayerId].TakeMoney(15);
        // Records the bank via SetLatestPropertiesOwnerExecuted; the cards that charge the player
        // (11, 14, and 15 when it charges) make this call, while the paying-out cards do not.
        Manager1.Instance.SetLatestPropertiesOwnerExecuted(Manager1.Instance.bank);
        Debug.Log(players[Manager1.Instance.activePlayerId]._Name + " pay $15 to bank");
        Manager1.Instance.SetNextPlayer();
    }

    // Your building and loan matures. Collect $150
    private IEnumerator Chance12() {
        GameObject go = Instantiate(popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "Your building and loan matures \n Collect $150";
        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        players[Manager1.Instance.activePlayerId].AddMoney(150);
        Debug.Log(players[Manager1.Instance.activePlayerId]._Name + " receive $150 from bank");
        Manager1.Instance.SetNextPlayer();
    }

    // You have won a crossword competition. Collect $100
    private IEnumerator Chance13() {
        GameObject go = Instantiate(popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "You have won a crossword competition \n Collect $100";
        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        players[Manager1.Instance.activePlayerId].AddMoney(100);
        Debug.Log(players[Manager1.Instance.activePlayerId]._Name + " receive $100 from bank");
        Manager1.Instance.SetNextPlayer();
    }

    // You have been elected Chairman of the Board. Pay each player $50
    private IEnumerator Chance14() {
        GameObject go = Instantiate(popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "You have been elected Chairman of the Board \n Pay each player $50";
        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        // With fewer than two players nobody is paid. Otherwise the active player pays 50 once per
        // other player: with four players and active id 1, players 0, 2 and 3 each get 50 and
        // player 1 pays 150.
        if (players.Count >= 2) {
            for (int i = 0; i < players.Count; ++i) {
                if (i != Manager1.Instance.activePlayerId) {
                    players[Manager1.Instance.activePlayerId].TakeMoney(50);
                    players[i].AddMoney(50);
                }
            }
        }
        // The logged total is (Count - 1) * 50, which matches the amount paid when there are at
        // least two players; with one player it logs $0.
        Debug.Log(players[Manager1.Instance.activePlayerId]._Name + " pay $" + (Manager1.Instance.players.Count-1)*50);
        Manager1.Instance.SetLatestPropertiesOwnerExecuted(Manager1.Instance.bank);
        Manager1.Instance.SetNextPlayer();
    }

    // Make general repairs on all your property.
    // Pay 25 for each house, 100 for each hotel
    private IEnumerator Chance15() {
        GameObject go = Instantiate(popUpObject);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<PopUpChanceScript>().popUpText.text = "Make general repairs on all your property \n For each house pay $25 \n For each hotel $100";
        yield return new WaitForSeconds(popUpDuration);
        Destroy(go.gameObject);
        // Cost is houses * 25 plus hotels * 100; 3 houses and 1 hotel give 75 + 100 = 175.
        int total = 0;
        if (players[Manager1.Instance.activePlayerId]._OwnedHouses > 0) {
            total += players[Manager1.Instance.activePlayerId]._OwnedHouses * 25;
        }
        // Short pauses between steps; the active player is looked up again from Manager1.Instance
        // after each one.
        yield return new WaitForSeconds(0.2f);
        if (players[Manager1.Instance.activePlayerId]._OwnedHotels > 0) {
            total += players[Manager1.Instance.activePlayerId]._OwnedHotels * 100;
        }
        yield return new WaitForSeconds(0.2f);
        // With no houses or hotels nothing is charged and the bank is not recorded, but the turn
        // still moves on.
        if (total > 0) {
            Debug.Log(players[Manager1.Instance.activePlayerId]._Name + " pay $" + total);
            players[Manager1.Instance.activePlayerId].TakeMoney(total);
            Manager1.Instance.SetLatestPropertiesOwnerExecuted(Manager1.Instance.bank);
        }
        Manager1.Instance.SetNextPlayer();
    }
}
