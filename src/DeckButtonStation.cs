/*
 * Handles a station button the same way as the property buttons, but looks up Properties.stations
 * on Manager1.Instance's GameObject. Presses are dispatched by GameState mode; in Mortage and
 * Unmortaged modes a station is acted on only if the active player holds it, and Build and Sell
 * presses do nothing. Update re-evaluates interactability each frame from the station at buttonId,
 * while presses use the idx passed in.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeckButtonStation : MonoBehaviour
{
    /// <summary>
    /// Index into the stations array that Update checks.
    /// </summary>
    public int buttonId;

    private delegate void DelegateButton(int idx);
    private DelegateButton delegateButton;
    /// <summary>
    /// The first mode flag found true selects the handler; Build and Sell map to handlers with no
    /// body.
    /// </summary>
    public void OnButtonPressed(int idx) {
        if (GameState.IsNormal) {
            delegateButton = new DelegateButton(OnButtonNormal);
            delegateButton(idx);
        } else if (GameState.IsMortage) {
            delegateButton = new DelegateButton(OnButtonMortage);
            delegateButton(idx);
        } else if (GameState.IsUnmortaged) {
            delegateButton = new DelegateButton(OnButtonUnmortage);
            delegateButton(idx);
        } else if (GameState.IsBuild) {
            delegateButton = new DelegateButton(OnButtonBuild);
            delegateButton(idx);
        } else if (GameState.IsSell) {
            delegateButton = new DelegateButton(OnButtonSell);
            delegateButton(idx);
        }
    }

    /// <summary>
    /// Build and Sell modes always disable station buttons, whoever owns them; Mortage and
    /// Unmortaged modes change the button only when the active player owns the station and leave it
    /// as it was otherwise.
    /// </summary>
    private void Update() {
        if (GameState.IsNormal) {
            gameObject.GetComponent<Button>().interactable = true;
        } else if (GameState.IsMortage && Manager1.Instance.GetComponent<Properties>().stations[buttonId].GetOwner() == Manager1.Instance.players[Manager1.Instance.activePlayerId]) {
            if (Manager1.Instance.GetComponent<Properties>().stations[buttonId]._AllowToMortage) {
                gameObject.GetComponent<Button>().interactable = true;
            } else {
                gameObject.GetComponent<Button>().interactable = false;
            }
        } else if (GameState.IsUnmortaged && Manager1.Instance.GetComponent<Properties>().stations[buttonId].GetOwner() == Manager1.Instance.players[Manager1.Instance.activePlayerId]) {
            if (Manager1.Instance.GetComponent<Properties>().stations[buttonId]._IsMortaged) {
                gameObject.GetComponent<Button>().interactable = true;
            } else {
                gameObject.GetComponent<Button>().interactable = false;
            }
        } else if (GameState.IsBuild) {
            gameObject.GetComponent<Button>().interactable = false;
        } else if (GameState.IsSell) {
            gameObject.GetComponent<Button>().interactable = false;
        }
    }

    private void OnButtonNormal(int idx) {
        Debug.Log("OnButtonNormal");
    }
    private void OnButtonMortage(int idx) {
        Debug.Log("OnButtonMortage");
        // Mortages the station only if it is in the active player's ownedProperties.
        if (Manager1.Instance.players[Manager1.Instance.activePlayerId].ownedProperties.Contains(Manager1.Instance.GetComponent<Properties>().stations[idx])) {
            Manager1.Instance.players[Manager1.Instance.activePlayerId].MortageProperty(Manager1.Instance.GetComponent<Properties>().stations[idx]);
        }
    }
    private void OnButtonUnmortage(int idx) {
        Debug.Log("OnButtonUnmortage");
        // Unmortages only a station found in the active player's mortagedProperties.
        if (Manager1.Instance.players[Manager1.Instance.activePlayerId].mortagedProperties.Contains(Manager1.Instance.GetComponent<Properties>().stations[idx])) {
            Manager1.Instance.players[Manager1.Instance.activePlayerId].UnmortageProperty(Manager1.Instance.GetComponent<Properties>().stations[idx]);
        }
    }
    /// <summary>
    /// Has no body; Update disables station buttons in Build and Sell modes.
    /// </summary>
    private void OnButtonBuild(int idx) {
    }
    private void OnButtonSell(int idx) {
    }
}
