/*
 * Board square for a utility, with rent levels 0, 1 and 2 mapped to 0, 35 and 75. Action always
 * reports the landing to the active player's OnProperty, and opens a buy card only when the bank
 * owns the utility. The card shows buttons only when player 0 is active; for any other player it
 * closes after two seconds and the turn moves on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/* utility class */
public class Utility : BaseProperty {

    public GameObject popUpUtilityGo;
    public GameObject canvas;

    private void Awake() {
        canvas = Manager1.Instance.gameObject.GetComponent<ParentGameObject>().canvas;
        priceState = 0;
    }

    public override void SetPrice(int index) {
        priceState = index;
        // Example: SetPrice(2) sets rent to 75. An index above 2 is still stored in priceState but
        // keeps the previous rent.
        switch (priceState) {
            case 0:
                _RentPrice = 0;
                break;
            case 1:
                _RentPrice = 35;
                break;
            case 2:
                _RentPrice = 75;
                break;
            default:
                break;
        }
    }

    void ShowPopUp() {
        StartCoroutine(CoroShowPopUp());
    }

    IEnumerator CoroShowPopUp() {
        GameObject go = Instantiate(popUpUtilityGo);
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;

        bool show = false;
        if(Manager1.Instance.activePlayerId == 0) show = true;
        // The utility card prefab uses the StationPopUp component, which needs only a name and the
        // property.
        go.GetComponent<StationPopUp>().SetStationPopUp(_Name, show, GetBase());
        // WaitForSeconds follows scaled time, so while timeScale is 0 the card stays open.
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
