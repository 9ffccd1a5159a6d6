/*
 * Shows a player's money in a Text that is assigned at setup. UpdateMoney must be called to
 * refresh it.
 */
using UnityEngine;
using UnityEngine.UI;

public class OutsideRoutine : MonoBehaviour
{
    public Player player;
    public Text _moneyText;
    
    public void IntializeMoneyObject(Text moneyText)
    {
        this._moneyText = moneyText;
    }

    public void UpdateMoney()
    {
        _moneyText.text = player._Money.ToString();
    }
}
