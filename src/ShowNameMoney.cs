/*
 * Shows one player's name and money on a coloured Image tile. GetMoneyText hands out the money
 * Text so other components can update it directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowNameMoney : MonoBehaviour {

    public Text _Name;
    public Text _Money;

    public void SetupThisObject(string name,int money,Vector4 color) {
        _Name.text = name;
        _Money.text = money.ToString();
        GetComponent<Image>().color = color;
    }

    public Text GetMoneyText() {
        return _Money;
    }

    /// <summary>
    /// Sets money to $0, adds a suffix to the name and greys the tile. Each call adds the suffix
    /// again.
    /// </summary>
    public void OnBankruptState() {
        _Money.text = "$0";
        _Name.text += " (Bankrupt)";
        GetComponent<Image>().fillCenter = true;
        GetComponent<Image>().color = Color.grey;
    }

}
