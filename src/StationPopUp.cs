/*
 * Buy card for a station or utility that shows only the name. Update keeps OK enabled only while
 * the active player's money is at least the property's _SellPrice. Both buttons destroy the card
 * and ask Manager1 to move the turn on; Buy first transfers the property from the bank.
 */
using UnityEngine;
using UnityEngine.UI;

public class StationPopUp : MonoBehaviour {

    public Text stationName;
    public GameObject buttonPanel;

    BaseProperty[] baseProperties;

    public GameObject humanFinishPopUp;
    public GameObject OkButton;

    private void Update() {
        if (baseProperties.Length > 0) {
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
    /// Must be called right after the card is created, because Update reads baseProperties. If show
    /// is false the buttons are hidden, and Station or Utility closes the card itself.
    /// </summary>
    public void SetStationPopUp(string x, bool show, BaseProperty p) {
        stationName.text = x;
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
        // The active player is passed both as the caller and as the buyer, and the bank as the
        // seller.
        Manager1.Instance.players[Manager1.Instance.activePlayerId].BuyProperty(Manager1.Instance.players[Manager1.Instance.activePlayerId], Manager1.Instance.bank, baseProperties[0]);
        Destroy(this.gameObject);
        Manager1.Instance.SetNextPlayerIfRoutinesFinished();
    }
}
