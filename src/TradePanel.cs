/*
 * Shows a proposed swap between two hands and carries it out on OK. SetOnTrade stores both hands
 * and both properties, sets the names, and places the two panel copies into their slots. The
 * buttons are hidden unless the second hand is player 0. OK moves ourr from P1 to P2 and
 * lookingForr the other way. Cancel removes both from P1's Trade lists, so CheckTrade will not
 * choose that target again.
 */
using UnityEngine;
using UnityEngine.UI;

public class TradePanel : MonoBehaviour {

    public Text name1;
    public Text name2;

    public GameObject parent1;
    public GameObject parent2;

    public GameObject[] tradePanelButtons;

    Hand P1;
    Hand P2;
    BaseProperty ourr;
    BaseProperty lookingForr;

    public void SetOnTrade(Hand p1, Hand p2,GameObject go1,GameObject go2, BaseProperty our, BaseProperty lookingFor) {
        P1 = p1;
        P2 = p2;
        ourr = our;
        lookingForr = lookingFor;
        name1.text = p1._Name;
        name2.text = p2._Name;
        // Passing false places the copies by local layout inside each slot; position and scale are
        // reset afterwards.
        go1.transform.SetParent(parent1.transform, false);
        go1.transform.localPosition = Vector3.zero;
        go1.transform.localScale = Vector3.one;
        go2.transform.SetParent(parent2.transform, false);
        go2.transform.localPosition = Vector3.zero;
        go2.transform.localScale = Vector3.one;

        if (p2 != Manager1.Instance.players[0]) {
            for (int i = 0; i < tradePanelButtons.Length; i++) {
                tradePanelButtons[i].SetActive(false);
            }
        }
    }

    public void ButtonOkPressed() {
        P1.RemoveProperty(ourr);
        P2.AddProperty(ourr);
        // The giver's icon goes back to white because that player no longer owns the property.
        P1.GetComponent<PlayerPropertyPanel>().PropertySetDeactive(ourr.GetIndex());
        P2.RemoveProperty(lookingForr);
        P1.GetComponent<Player>().GetBase().AddProperty(lookingForr);
        P2.GetComponent<PlayerPropertyPanel>().PropertySetDeactive(lookingForr.GetIndex());
        
        // Destroy is deferred to the end of the frame, so the turn advance still runs.
        Destroy(this.gameObject);
        Manager1.Instance.SetNextPlayerIfRoutinesFinished();
    }

    public void ButtonCancelPressed() {
        Destroy(this.gameObject);
        Manager1.Instance.SetNextPlayerIfRoutinesFinished();

        // The Contains checks skip properties that are not in the lists; Destroy above is
        // deferred, so this cleanup still runs.
        if (P1.GetComponent<Trade>().weOvers.Contains(ourr)) {
            P1.GetComponent<Trade>().weOvers.Remove(ourr);
        }
        if (P1.GetComponent<Trade>().targets.Contains(lookingForr)) {
            P1.GetComponent<Trade>().targets.Remove(lookingForr);
        }
    }
}
