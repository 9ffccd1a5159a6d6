/*
 * Controls a player's property panel. It tints one icon per property index, tints the two
 * get-out-of-jail card icons, shows house and hotel counts, and puts an arrow marker on an icon
 * during a trade.
 */
using UnityEngine;
using UnityEngine.UI;

public class PropertyPanelButtom : MonoBehaviour {

    public Image[] iconImages;
    public Image freeJailChance;
    public Image freeJailCC;
    public Text houseCount;
    public Text hotelCount;

    /// <summary>
    /// Arrow prefabs: Trade passes 0 for the property offered and 1 for the property asked for.
    /// </summary>
    public GameObject[] arrow;

    public void PropertySetActive(int index) {
        // Indexes at or beyond the icon count are ignored. Callers must not pass a negative index,
        // because only the upper bound is checked.
        if(index < iconImages.Length) {
            iconImages[index].color = Color.green;
        }
    }

    public void PropertySetDeactive(int index) {
        if (index < iconImages.Length) {
            iconImages[index].color = Color.white;
        }
    }

    public void ActivateFreeJailChance() {
        freeJailChance.color = Color.red;
    }

    public void DeactivatedFreeJailChance() {
        freeJailChance.color = Color.white;
    }

    public void ActivateFreeJailCC() {
        freeJailCC.color = Color.green;
    }

    public void DeactivatedFreeJailCC() {
        freeJailCC.color = Color.white;
    }

    public void UpdateHousingPanel(int houses, int hotels) {
        houseCount.text = "Houses : " + houses.ToString();
        hotelCount.text = "Hotels : " + hotels.ToString();
    }

    /// <summary>
    /// Only player indexes 0 and 1 add a marker. Every call makes a new arrow, so two calls for the
    /// same icon stack two arrows.
    /// </summary>
    public void SetOnTrade(int playerIdx, int index) {
        if (index < iconImages.Length && playerIdx <= 1) {
            if (playerIdx == 0) {
                GameObject g = Instantiate(arrow[0]);
                // SetParent without a second argument keeps the world transform, so scale and
                // anchored position are reset afterwards to centre the arrow on the icon.
                g.transform.SetParent(iconImages[index].gameObject.transform);
                g.transform.localScale = Vector3.one;
                g.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            } else if (playerIdx == 1) {
                GameObject g = Instantiate(arrow[1]);
                g.transform.SetParent(iconImages[index].gameObject.transform);
                g.transform.localScale = Vector3.one;
                g.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            }
        }
    }

}
