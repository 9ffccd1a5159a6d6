/*
 * Exposes the text element whose content each card pop-up sets.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpChanceScript : MonoBehaviour {
    public Text popUpText;

}
