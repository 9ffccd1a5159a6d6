/*
 * Shows a two-dice roll by passing each value to its own DiceObject face display.
 */
using UnityEngine;

public class DiceController : MonoBehaviour {
    public DiceObject[] dices;
	
	public void SetNumber(int dice1, int dice2)
    {
        this.dices[0].ToogleActivateNumbers(dice1, true);
        this.dices[1].ToogleActivateNumbers(dice2, true);
    }
}
