/*
 * Shows one die face by activating only the child at index number minus one. For example, 3
 * activates numbers[2] and hides the others.
 */
using UnityEngine;

public class DiceObject : MonoBehaviour {
    public GameObject[] numbers;

    public void ToogleActivateNumbers(int number, bool value) {
        for (int i = 0; i < numbers.Length; i++) {
            if (i == number - 1) {
                numbers[i].SetActive(true);
            }else {
                numbers[i].SetActive(false);
            }
        }
    }
    public void DeactiveNumbers() {
        for (int i = 0; i < numbers.Length; i++) {
            numbers[i].SetActive(false);
        }
    }
}
