/*
 * Runs the start screen. It shows the slider value as the player-count label. Play passes the
 * typed name and the slider count to PlayerManager and switches StateManager to a new PlayState.
 * Both managers are looked up on an object named GameManager in Start, so that object must exist
 * in the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Code.States;

public class SceneManager0 : MonoBehaviour {
    public Slider slider;
    public Text numberPlayerText;

    public Button playGame;
    public InputField playerNameInput;

    GameObject gameManager;
    StateManager stateManagerRef;
    PlayerManager playerManagerRef;

    void Start() {
        gameManager = GameObject.Find("GameManager");
        stateManagerRef = gameManager.GetComponent<StateManager>();
        playerManagerRef = gameManager.GetComponent<PlayerManager>();
    }

    void Update() {
        // The label is refreshed every frame rather than on a slider event.
        SyncSliderWithRegisteredPlayerText();
    }

    void SyncSliderWithRegisteredPlayerText() {
        numberPlayerText.text = "Number Player : " + slider.value;
    }

    public void PlayGame() {
        playerManagerRef.SetHumanName(playerNameInput.text);
        // The slider value is truncated to an int before it is registered as the player count.
        playerManagerRef.SetRegisteredPlayer((int)slider.value);
        stateManagerRef.SwitchState(new PlayState(stateManagerRef));
    }

    public void OnButtonExit() {
        // Application.Quit does nothing while running in the editor.
        Application.Quit();
    }
}
