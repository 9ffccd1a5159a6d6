/*
 * Handles a utility button, mirroring the station button but reading Properties.utilities from
 * Manager1.Instance's GameObject. Each press is routed by the current GameState mode to a handler
 * that mortages or unmortages the utility for the active player, and Build or Sell presses have no
 * effect. Every frame Update enables or disables the button from the utility at buttonId, while
 * handlers use the idx given with the press.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeckButtonUtility : MonoBehaviour
{
    /// <summary>
    /// Index into the utilities array that Update checks.
    /// </summary>
    public int buttonId;

    private delegate void DelegateButton(int idx);
    private DelegateButton delegateButton;
    /// <summary>
    /// Mode flags are tried in order Normal, Mortage, Unmortaged, Build, Sell, and only the first
    /// true one runs.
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
    /// Utilities never take houses, so Build and Sell modes disable the button outright; in Mortage
    /// and Unmortaged modes the utility's flags decide, but only when the active player is its
    /// owner.
    /// </summary>
    private void Update() {
        if (GameState.IsNormal) {
            gameObject.GetComponent<Button>().interactable = true;
        } else if (GameState.IsMortage && Manager1.Instance.GetComponent<Properties>().utilities[buttonId].GetOwner() == Manager1.Instance.players[Manager1.Instance.activePlayerId]) {
            if (Manager1.Instance.GetComponent<Properties>().utilities[buttonId]._AllowToMortage) {
                gameObject.GetComponent<Button>().interactable = true;
            } else {
                gameObject.GetComponent<Button>().interactable = false;
            }
        } else if (GameState.IsUnmortaged && Manager1.Instance.GetComponent<Properties>().utilities[buttonId].GetOwner() == Manager1.Instance.players[Manager1.Instance.activePlayerId]) {
            if (Manager1.Instance.GetComponent<Properties>().utilities[buttonId]._IsMortaged) {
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
        // A press on a utility not in the active player's ownedProperties is ignored.
        if (Manager1.Instance.players[Manager1.Instance.activePlayerId].ownedProperties.Contains(Manager1.Instance.GetComponent<Properties>().utilities[idx])) {
            Manager1.Instance.players[Manager1.Instance.activePlayerId].MortageProperty(Manager1.Instance.GetComponent<Properties>().utilities[idx]);
        }
    }
    private void OnButtonUnmortage(int idx) {
        Debug.Log("OnButtonUnmortage");
        // Only a utility already in the active player's mortagedProperties is unmortaged.
        if (Manager1.Instance.players[Manager1.Instance.activePlayerId].mortagedProperties.Contains(Manager1.Instance.GetComponent<Properties>().utilities[idx])) {
            Manager1.Instance.players[Manager1.Instance.activePlayerId].UnmortageProperty(Manager1.Instance.GetComponent<Properties>().utilities[idx]);
        }
    }
    /// <summary>
    /// Has no body, like the Sell handler below; Update keeps the button disabled in both modes.
    /// </summary>
    private void OnButtonBuild(int idx) {
    }
    private void OnButtonSell(int idx) {
    }
}
