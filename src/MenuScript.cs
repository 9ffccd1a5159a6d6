/*
 * Handles the pause menu's buttons. Every handler sets Time.timeScale back to 1, undoing the 0
 * that OnMenuButtonPressed set when it opened the menu.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {

	public void OnButtonResume() { // resume game
        Time.timeScale = 1;
        // Destroying the overlay closes the menu, and play goes on from where it stopped.
        Destroy(this.gameObject);
    }

    public void OnButtonRestart() {
        Application.LoadLevel("Scene1");
        Time.timeScale = 1;
    }

    public void OnButtonQuit() {
        Manager1.Instance.ResetGame();
        Time.timeScale = 1;
    }

    public void OnButtonExit() {
        Manager1.Instance.ResetGame();
        Time.timeScale = 1;
    }
}
