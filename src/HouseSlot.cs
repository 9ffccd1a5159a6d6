/*
 * Holds the house images that DeckScript turns green or transparent one at a time.
 */
using UnityEngine;
using UnityEngine.UI;

public class HouseSlot : MonoBehaviour {

    public Image[] houseSlotImages;
}
