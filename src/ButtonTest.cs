/*
 * Sends a numbered button press to one of three handlers, picked by the global GameState mode;
 * each handler only logs its name.
 */
using UnityEngine;

public class ButtonTest : MonoBehaviour {

    delegate void DelegateButton(int idx);
    DelegateButton delegateButton;

    /// <summary>
    /// In Build or Sell mode no handler runs, and delegateButton keeps whatever target it had
    /// before.
    /// </summary>
    public void OnButtonPressed(int idx) {
        if (GameState.IsNormal) {
            delegateButton = OnButtonNormal;
            delegateButton(idx);
        }else if (GameState.IsMortage) {
            delegateButton = OnButtonMortage;
            delegateButton(idx);
        }else if (GameState.IsUnmortaged) {
            delegateButton = OnButtonUnmortage;
            delegateButton(idx);
        }
    }

    void OnButtonNormal(int idx) {
        Debug.Log("OnButtonNormal");
    }

    void OnButtonMortage(int idx) {
        Debug.Log("OnButtonMortage");
    }

    void OnButtonUnmortage(int idx) {
        Debug.Log("OnButtonUnmortage");
    }
}
