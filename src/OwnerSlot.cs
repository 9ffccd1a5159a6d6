/*
 * Tints the owner marker with the owning hand's colour and remembers that colour, so it can be
 * restored after the grey mortgage tint.
 */
using UnityEngine;
using UnityEngine.UI;

public class OwnerSlot : MonoBehaviour {
    public Image ownerImage;
    private Vector4 activeColor;

    public void SetColor(Hand c)
    {
        this.activeColor = c.GetColor();
        this.ownerImage.color = c.GetColor();
    }
    public void OnMortageState()
    {
        this.ownerImage.color = Color.grey;
    }
    public void OnUnmortageState()
    {
        this.ownerImage.color = this.activeColor;
    }
}
