/*
 * Moves players[0]'s token to the index typed in the input field; Convert.ToInt32 throws on
 * non-numeric text.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerScriptForDebugOnly : MonoBehaviour {

    public InputField inputField;

    private void Awake()
    {

    }

    public void OnButtonPressed()
    {
        int index = System.Convert.ToInt32(inputField.text);

        Manager1.Instance.players[0].GetComponent<GacukScript>().GacukGoMoveTo(index);

    }
}
