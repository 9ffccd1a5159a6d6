/*
 * Turns a slider's value into a global GameState mode: 0 sets Normal, 1 Mortage and 2 Unmortage,
 * then logs the new mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeStateButon : MonoBehaviour {

    public Slider slider;
    int sliderValue;

	void Update () {
	}

    public void ChangeState() {
        // The cast truncates, so 1.7 counts as 1; a value outside 0..2 leaves the mode unchanged.
        sliderValue = (int)slider.value;
        if(sliderValue == 0) {
            GameState.ChangeState(GameState.States.Normal);
            Debug.Log("Game state : " + GameState.state);
        } else if(sliderValue == 1) {
            GameState.ChangeState(GameState.States.Mortage);
            Debug.Log("Game state : " + GameState.state);
        } else if(sliderValue == 2) {
            GameState.ChangeState(GameState.States.Unmortage);
            Debug.Log("Game state : " + GameState.state);
        }
    }
}
