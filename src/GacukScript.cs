/*
 * Moves one player's token around a ring of deck slot objects, stepping one slot at a time through
 * coroutines so each hop is visible. targetParentId is the token's position; every movement
 * routine shares it and changes it. Forward steps that wrap from the last slot to slot 0 call
 * AddMoneyWhenPassingStart. Most moves end by passing the final index to Manager1.Execute, while
 * the jail routines instead set player flags and, in one case, hand the turn to the next player.
 * Awake must run before Intialize, because Intialize indexes the cached decks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GacukScript : MonoBehaviour
{
    public GameObject gacuk;

    GameObject[] decks;

    public GameObject gacukGo;

    /// <summary>
    /// Index into decks where the token sits; it starts at 0 and stays in 0..decks.Length-1.
    /// </summary>
    int targetParentId;

    private void Awake()
    {
        decks = Manager1.Instance.GetComponent<DeckManager>().decks;

        targetParentId = 0;
    }

    /// <summary>
    /// Passing false to SetParent keeps the prefab's local layout under the starting slot instead
    /// of preserving its world position.
    /// </summary>
    public void Intialize(Vector4 color)
    {
        gacukGo = Instantiate(gacuk);
        gacukGo.GetComponent<Image>().color = color;
        gacukGo.transform.SetParent(decks[targetParentId].transform, false);
    }

    public void MoveGacukGo(int diceResult)
    {
        StartCoroutine(CoroMoveGacukGo(diceResult));
    }

    /// <summary>
    /// Waits 0.8 s, then makes one hop per pip. Example with 40 slots at index 38 and a roll of 3:
    /// the token goes to 39, then 0 (money is added), then 1, and Execute(1) runs.
    /// </summary>
    IEnumerator CoroMoveGacukGo(int diceResult)
    {
        yield return new WaitForSeconds(0.8f);

        for (int a = 0; a < diceResult; a++)
        {
            yield return new WaitForSeconds(0.2f);

            AudioSource.PlayClipAtPoint(Manager1.Instance.clip, transform.position);

            SetNextTargetParentId();

            gacukGo.transform.SetParent(decks[targetParentId].transform, false);
            // The scale and position are reset after each reparent so the token sits centred at
            // normal size in its new slot.
            gacukGo.transform.localScale = Vector3.one;
            gacukGo.transform.localPosition = Vector3.zero;
        }
        
        yield return new WaitForSeconds(0.5f);

        Manager1.Instance.Execute(targetParentId);

    }

    /// <summary>
    /// Wrapping forward from the last slot to 0 is the only place that pays for passing start.
    /// </summary>
    void SetNextTargetParentId()
    {
        if (targetParentId >= decks.Length - 1)
        {
            Manager1.Instance.AddMoneyWhenPassingStart();
            targetParentId = 0;
        }
        else
        {
            targetParentId++;
        }
    }

    /// <summary>
    /// Wrapping backward from 0 goes to the last slot and pays nothing.
    /// </summary>
    void SetPreviousTargetParentId()
    {
        if (targetParentId <= 0)
        {
            targetParentId = decks.Length - 1;
        }
        else
        {
            targetParentId--;
        }
    }

    public void GacukMoveToJail()
    {
        StartCoroutine(CoroGacukMoveToJail());
    }

    /// <summary>
    /// Puts the token on slot 10 in one jump without stepping, so start money is never paid. It
    /// marks the active player as jailed, clears their double-dice flag, then passes the turn after
    /// 1 s.
    /// </summary>
    IEnumerator CoroGacukMoveToJail()
    {
        yield return new WaitForSeconds(0.8f);

        targetParentId = 10;
        gacukGo.transform.SetParent(decks[targetParentId].transform, false);
        gacukGo.transform.localScale = Vector3.one;
        gacukGo.transform.localPosition = Vector3.zero;
        Manager1.Instance.players[Manager1.Instance.activePlayerId].isOnJail = true;
        Manager1.Instance.players[Manager1.Instance.activePlayerId].isPlayerGotDoubleDice = false;
        yield return new WaitForSeconds(1f);

        Manager1.Instance.SetNextPlayer();
    }

    public void MoveOnJailGotDifferentDice()
    {
        StartCoroutine(CoroMoveOnJailGotNothing());
    }

    /// <summary>
    /// Makes no move at all; it only gives a 1.5 s pause before the turn passes.
    /// </summary>
    IEnumerator CoroMoveOnJailGotNothing()
    {
        yield return new WaitForSeconds(1.5f);

        Manager1.Instance.SetNextPlayer();
    }

    public void GacukMoveToJailNotSetNextPlayer()
    {
        StartCoroutine(CoroGacukMoveToJailNotSetNextPlayer());
    }

    /// <summary>
    /// Same placement and flags as CoroGacukMoveToJail, but the turn is left with the current
    /// player.
    /// </summary>
    IEnumerator CoroGacukMoveToJailNotSetNextPlayer()
    {
        yield return new WaitForSeconds(0.8f);

        targetParentId = 10;
        gacukGo.transform.SetParent(decks[targetParentId].transform, false);
        gacukGo.transform.localScale = Vector3.one;
        gacukGo.transform.localPosition = Vector3.zero;
        Manager1.Instance.players[Manager1.Instance.activePlayerId].isOnJail = true;
        Manager1.Instance.players[Manager1.Instance.activePlayerId].isPlayerGotDoubleDice = false;
        yield return new WaitForSeconds(1f);
    }

    public void GacukGoMoveTo(int target)
    {
        StartCoroutine(CoroGacukGoMoveTo(target));
    }

    /// <summary>
    /// Steps forward every 0.02 s with no sound until the token reaches target, so start money is
    /// paid if the path wraps. If the token is already on target, Execute runs immediately.
    /// </summary>
    IEnumerator CoroGacukGoMoveTo(int target)
    {
        while (targetParentId != target)
        {
            yield return new WaitForSeconds(0.02f);

            SetNextTargetParentId();
            gacukGo.transform.SetParent(decks[targetParentId].transform, false);
            gacukGo.transform.localScale = Vector3.one;
            gacukGo.transform.localPosition = Vector3.zero;

        }
        Manager1.Instance.Execute(targetParentId);
    }

    public void GacukGoMoveToNearest(List<int> positions)
    {
        Debug.Log("void executed");
        StartCoroutine(CoroGacukGoMoveToNearest(positions));
    }

    /// <summary>
    /// Measures the forward distance to each candidate and walks the smallest one. Example with 40
    /// slots at 35 and candidates {5, 15}: the distances are 10 and 20, so the token takes 10 steps
    /// and lands on 5.
    /// </summary>
    IEnumerator CoroGacukGoMoveToNearest(List<int> positions)
    {
        List<int> distanceTemps = new List<int>();
        for (int a = 0; a < positions.Count; a++)
        {
            int distance = FindDistance(targetParentId, positions[a]);
            distanceTemps.Add(distance);
        }

        distanceTemps.Sort();

        for(int i=0; i<distanceTemps[0]; i++)
        {
            yield return new WaitForSeconds(0.02f);

            SetNextTargetParentId();
            gacukGo.transform.SetParent(decks[targetParentId].transform, false);
            gacukGo.transform.localScale = Vector3.one;
            gacukGo.transform.localPosition = Vector3.zero;
        }

        Manager1.Instance.Execute(targetParentId);
    }

    /// <summary>
    /// Forward distance around the ring. When target equals source it returns a full lap
    /// (decks.Length), not 0.
    /// </summary>
    int FindDistance(int source, int target)
    {
        if (target - source <= 0)
        {
            return (target - source) + decks.Length;
        }
        else
        {
            return target - source;
        }
    }

    public void GacukGoMoveBackward(int distance)
    {
        StartCoroutine(CoroGacukGoMoveBackward(distance));
    }

    /// <summary>
    /// Steps back one slot per 0.2 s with sound. Moving backward past slot 0 never pays start
    /// money.
    /// </summary>
    IEnumerator CoroGacukGoMoveBackward(int distance)
    {
        for(int i=0; i<distance; i++)
        {
            yield return new WaitForSeconds(0.2f);

            AudioSource.PlayClipAtPoint(Manager1.Instance.clip, transform.position);

            SetPreviousTargetParentId();

            gacukGo.transform.SetParent(decks[targetParentId].transform, false);
            gacukGo.transform.localScale = Vector3.one;
            gacukGo.transform.localPosition = Vector3.zero;
        }
        Manager1.Instance.Execute(targetParentId);
    }

    public int GetGacukPosition()
    {
        return this.targetParentId;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
