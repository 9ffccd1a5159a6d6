/*
 * Fills a property card with eleven ready-made strings and keeps the property it describes. Each
 * frame, the OK button is enabled only while the active player can afford the property's
 * _SellPrice. Both buttons destroy the card and ask Manager1 to move the turn on; Buy first moves
 * the property from the bank to the active player through BuyProperty. SetPropertyPopUp must run
 * before the first Update, because Update reads baseProperties.
 */
using UnityEngine;
using UnityEngine.UI;

/* popup card */

public class PropertyPopUp : MonoBehaviour {

    public Text propertyName;
    public Text complexName;
    public Text sellPrice;
    public Text rentPrice;
    public Text rentWith1House;
    public Text rentWith2Houses;
    public Text rentWith3Houses;
    public Text rentWith4Houses;
    public Text rentWithHotle;
    public Text mortagePrice;
    public Text buildHousePrice;
    public GameObject buttonPanel;

    /// <summary>
    /// Holds exactly one element once SetPropertyPopUp has run.
    /// </summary>
    BaseProperty[] baseProperties;

    public GameObject humanFinishPopUp;
    public GameObject OkButton;

    private void Update() {
        if (baseProperties.Length > 0) {
            // Example: with 150 money and a _SellPrice of 200, OK is disabled; with 200 money it
            // is enabled, because the test is strictly less-than.
            if (Manager1.Instance.players[Manager1.Instance.activePlayerId]._Money 
                < baseProperties[0]._SellPrice) {
                OkButton.GetComponent<Button>().interactable = false;
            }
            else {
                OkButton.GetComponent<Button>().interactable = true;
            }
        }
    }

    /// <summary>
    /// Parameters a to k fill the text fields in order, from property name to house-build price. If
    /// show is false, the button panel is hidden and no choice is offered.
    /// </summary>
    public void SetPropertyPopUp(string a, string b, string c, string d, string e, 
        string f, string g, string h, string i, string j, string k, bool show, BaseProperty p) {
        propertyName.text = a;
        complexName.text = b;
        sellPrice.text = c;
        rentPrice.text = d;
        rentWith1House.text = e;
        rentWith2Houses.text = f;
        rentWith3Houses.text = g;
        rentWith4Houses.text = h;
        rentWithHotle.text = i;
        mortagePrice.text = j;
        buildHousePrice.text = k;
        // This only ever hides the panel; show being true never turns a hidden panel back on.
        if (!show) {
            buttonPanel.SetActive(false);
        }

        baseProperties = new BaseProperty[1];
        baseProperties[0] = p;
    }

    public void ButtonCancelPressed() {
        Manager1.Instance.SetNextPlayerIfRoutinesFinished();
        Destroy(this.gameObject);
    }

    public void ButtonBuyPressed() {
        Manager1.Instance.players[Manager1.Instance.activePlayerId].BuyProperty(Manager1.Instance.players[Manager1.Instance.activePlayerId], Manager1.Instance.bank, baseProperties[0]);
        // Destroy takes effect at the end of the frame, so the turn advance below still runs.
        Destroy(this.gameObject);
        Manager1.Instance.SetNextPlayerIfRoutinesFinished();
    }
}
