/*
 * Board square for a station. Rent comes from a level index from 0 to 4. Action always reports the
 * landing to the active player's OnProperty, and opens a buy card only when the bank owns the
 * station. The card shows its buttons only when player 0 is active; for any other player it closes
 * after two seconds and the turn moves on directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/* station class */

public class Station : BaseProperty {

    public GameObject popUpPropertyGo;
    public GameObject canvas;

    private void Awake() {
        canvas = Manager1.Instance.gameObject.GetComponent<ParentGameObject>().canvas;
        // Level 0, which SetPrice maps to zero rent.
        priceState = 0;
    }

    public override void SetPrice(int index) {
        priceState = index;
        // Example: SetPrice(3) sets rent to 100. An index outside 0..4 is still stored in
        // priceState but leaves _RentPrice unchanged.
        switch (priceState) {
            case 0:
                _RentPrice = 0;
                break;
            case 1:
                _RentPrice = 25;
                break;
            case 2:
                _RentPrice = 50;
                break;
            case 3:
                _RentPrice = 100;
                break;
            case 4:
                _RentPrice = 200;
                break;
            default:
                break;
        }
    }

    void ShowPopUp() {
        StartCoroutine(CoroShowPopUp());
    }

    IEnumerator CoroShowPopUp() {
        GameObject go = Instantiate(popUpPropertyGo);
        // Passing false makes the card take the canvas's local layout instead of keeping its world
        // position.
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;

        bool show = false;
        if (Manager1.Instance.activePlayerId == 0) show = true;
        go.GetComponent<StationPopUp>().SetStationPopUp(_Name, show, GetBase());
        // When player 0 is active the card stays open until a StationPopUp button is pressed, and
        // that button moves the turn on.
        yield return new WaitForSeconds(2f);
        if (!show) {
            Destroy(go.gameObject);
            Manager1.Instance.SetNextPlayer();
        }
    }

    public void Action() {
        if (GetOwner() == Manager1.Instance.bank) {
            Manager1.Instance.players[Manager1.Instance.activePlayerId].OnProperty(this);
            ShowPopUp();
        } else {
            Manager1.Instance.players[Manager1.Instance.activePlayerId].OnProperty(this);
        }
    }
}
