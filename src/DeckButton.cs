/*
 * Handles a property button on the deck, sending each press to the active player's action for the
 * current GameState mode and updating every frame whether the button can be clicked.
 * OnButtonPressed indexes Manager1.Instance.properties with the idx it is given, while Update
 * checks the property at buttonId, so the two should name the same property for the enabled state
 * to match what a press does.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeckButton : MonoBehaviour
{
    /// <summary>
    /// Index into Manager1.Instance.properties that Update uses to decide interactability.
    /// </summary>
    public int buttonId;

    private delegate void DelegateButton(int idx);
    private DelegateButton delegateButton;
    /// <summary>
    /// Modes are tested in a fixed order and the first true one picks the handler; if no mode flag
    /// is true the press does nothing.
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
    /// In Normal mode the button is always clickable. In the other modes it is re-evaluated only
    /// when the active player owns the property, and then the matching flag on the property
    /// decides; for a property owned by someone else no branch runs and interactable keeps its
    /// previous value.
    /// </summary>
    private void Update() {
        if (GameState.IsNormal) {
            gameObject.GetComponent<Button>().interactable = true;
        } else if (GameState.IsMortage && Manager1.Instance.properties[buttonId].GetOwner() == Manager1.Instance.players[Manager1.Instance.activePlayerId]) {
            if (Manager1.Instance.properties[buttonId]._AllowToMortage) {
                gameObject.GetComponent<Button>().interactable = true;
            } else {
                gameObject.GetComponent<Button>().interactable = false;
            }
        } else if (GameState.IsUnmortaged && Manager1.Instance.properties[buttonId].GetOwner() == Manager1.Instance.players[Manager1.Instance.activePlayerId]) {
            if (Manager1.Instance.properties[buttonId]._IsMortaged) {
                gameObject.GetComponent<Button>().interactable = true;
            } else {
                gameObject.GetComponent<Button>().interactable = false;
            }
        } else if (GameState.IsBuild && Manager1.Instance.properties[buttonId].GetOwner() == Manager1.Instance.players[Manager1.Instance.activePlayerId]) {
            if (Manager1.Instance.properties[buttonId]._allowBuildHouse) {
                gameObject.GetComponent<Button>().interactable = true;
            } else {
                gameObject.GetComponent<Button>().interactable = false;
            }
        } else if (GameState.IsSell && Manager1.Instance.properties[buttonId].GetOwner() == Manager1.Instance.players[Manager1.Instance.activePlayerId]) {
            if (Manager1.Instance.properties[buttonId]._allowSellHouse) {
                gameObject.GetComponent<Button>().interactable = true;
            } else {
                gameObject.GetComponent<Button>().interactable = false;
            }
        }
    }

    private void OnButtonNormal(int idx) {
        Debug.Log("OnButtonNormal");
    }
    private void OnButtonMortage(int idx) {
        Debug.Log("OnButtonMortage");
        // Acts only when the active player's ownedProperties contains this property, so a press on
        // someone else's property is ignored.
        if (Manager1.Instance.players[Manager1.Instance.activePlayerId].ownedProperties.Contains(Manager1.Instance.properties[idx])) {
            Manager1.Instance.players[Manager1.Instance.activePlayerId].MortageProperty(Manager1.Instance.properties[idx]);
        }
    }
    private void OnButtonUnmortage(int idx) {
        Debug.Log("OnButtonUnmortage");
        // Checks mortagedProperties instead, so only the active player's own mortaged properties
        // can be unmortaged.
        if (Manager1.Instance.players[Manager1.Instance.activePlayerId].mortagedProperties.Contains(Manager1.Instance.properties[idx])) {
            Manager1.Instance.players[Manager1.Instance.activePlayerId].UnmortageProperty(Manager1.Instance.properties[idx]);
        }
    }
    private void OnButtonBuild(int idx) {
        Debug.Log("Try to build house on " + Manager1.Instance.properties[idx]._Name);
        // The press is checked again against _allowBuildHouse before the active player's
        // ComplexChecker builds.
        if (Manager1.Instance.properties[idx]._allowBuildHouse) {
            Manager1.Instance.players[Manager1.Instance.activePlayerId].GetComponent<ComplexChecker>().BuildHouseForHuman(Manager1.Instance.properties[idx]);
        }
    }
    private void OnButtonSell(int idx) {
        Debug.Log("Try to build house on " + Manager1.Instance.properties[idx]._Name);
        // Selling goes through the active player's ComplexChecker only when _allowSellHouse is
        // set.
        if (Manager1.Instance.properties[idx]._allowSellHouse) {
            Manager1.Instance.players[Manager1.Instance.activePlayerId].GetComponent<ComplexChecker>().SellHouseForHuman(Manager1.Instance.properties[idx]);
        }
    }
}
