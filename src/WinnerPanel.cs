/*
 * When created, announces the player at index 0 as the winner; its button resets the game through
 * Manager1.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinnerPanel : MonoBehaviour {

    public Text winnerText;

    void Awake() {
        winnerText.text = Manager1.Instance.players[0]._Name + " WIN";
    }

    public void ButtonPressed() {
        Manager1.Instance.ResetGame();
    }
}
