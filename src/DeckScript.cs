/*
 * Draws a board square's ownership and building marks as child objects under the square. For any
 * hand other than the bank, SetOwner creates an owner marker on first use and tints it; when the
 * bank gets the square back, the marker is destroyed. The mortgage calls grey or restore that
 * marker, so they need SetOwner with a non-bank hand first. houseCount runs from 0 to 5. AddHouse
 * lights one house image per call, and on the fifth call it swaps the house slot for a hotel slot.
 * RemoveHouse walks the same steps back.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeckScript : MonoBehaviour {
    public GameObject ownerSlot;
    public GameObject houseSlot;
    public GameObject hotelSlot;

    private GameObject ownerSlotGo;
    private GameObject houseSlotGo;
    private GameObject hotelSlotGo;

    /// <summary>
    /// 0 means no buildings, 1 to 4 is the number of green house images, and 5 means a hotel.
    /// </summary>
    private int houseCount;

    private Vector4 transparentColor;
    private Vector4 greenColor;

    public Button deckButton;
    // Use this for initialization
    void Awake () {
        this.transparentColor = new Vector4(0, 0, 0, 0);
        // Vector4 converts implicitly to Color, so this is opaque green with blue at 65/255, about
        // 0.25. transparentColor has alpha 0, which hides an image.
        this.greenColor = new Vector4(0, 1, 65f / 255f, 1);
        // The public field is overwritten with the Button on this GameObject, or with null if
        // there is none.
        this.deckButton = GetComponent<Button>();
    }
    public void SetOwner(Hand p)
    {
        if (p != Manager1.Instance.bank) {
            if (ownerSlotGo == null)
            {
                InstantiateOwnerSlot();
            }
            this.ownerSlotGo.GetComponent<OwnerSlot>().SetColor(p);
        }

        else if (p == Manager1.Instance.bank && this.ownerSlotGo != null)
        {
            Destroy(ownerSlotGo.gameObject);
        }
    }
    public void OnMortageState()
    {
        this.ownerSlotGo.GetComponent<OwnerSlot>().OnMortageState();
    }
    public void OnUnmortageState()
    {
        this.ownerSlotGo.GetComponent<OwnerSlot>().OnUnmortageState();
    }
    public void AddHouse()
    {
        // For the first house the slot is created with image 0 green and the rest transparent. The
        // count advances only when that slot is created here.
        if (this.houseCount == 0)
        {
            if (this.houseSlotGo == null)
            {
                InstantiateHouseSlot();
                for (int i = 0; i < this.houseSlotGo.GetComponent<HouseSlot>().houseSlotImages.Length; i++)
                {
                    if (i >= 1)
                    {
                        this.houseSlotGo.GetComponent<HouseSlot>().houseSlotImages[i].color = transparentColor;
                    }
                    else if (i == 0)
                    {
                        this.houseSlotGo.GetComponent<HouseSlot>().houseSlotImages[i].color = greenColor;
                    }
                }
                this.houseCount++;
            }
        }
        else if (this.houseCount >= 1 && this.houseCount <= 3)
        {
            // For counts 1 to 3 the image at index houseCount lights up. With 2 houses, image 2
            // turns green and the count becomes 3.
            this.houseSlotGo.GetComponent<HouseSlot>().houseSlotImages[this.houseCount].color = greenColor;
            this.houseCount++;
        }
        else if (this.houseCount >= 4)
        {
            if (this.houseSlotGo != null)
            {
                Destroy(this.houseSlotGo.gameObject);
            }
            // From 4 houses the house slot gives way to a hotel slot, and the count becomes 5.
            InstantiateHotelSlot();
            this.houseCount++;
        }
    }

    public void RemoveHouse()
    {
        if (this.houseCount == 5)
        {
            if (this.hotelSlotGo != null)
            {
                Destroy(this.hotelSlotGo.gameObject);
            }
            // Stepping back from the hotel rebuilds the house slot with every image green, which
            // matches four houses.
            InstantiateHouseSlot();
            for (int i = 0; i < this.houseSlotGo.GetComponent<HouseSlot>().houseSlotImages.Length; i++)
            {
                this.houseSlotGo.GetComponent<HouseSlot>().houseSlotImages[i].color = greenColor;
            }
            this.houseCount--;
        }
        else if (this.houseCount <= 4 && this.houseCount >= 2)
        {
            // Hides the highest lit image. From 3 houses, image 2 goes transparent and the count
            // becomes 2.
            this.houseSlotGo.GetComponent<HouseSlot>().houseSlotImages[this.houseCount - 1].color = transparentColor;
            this.houseCount--;
        }
        else if (this.houseCount == 1)
        {
            // Removing the last house deletes the whole slot, so a later AddHouse builds a fresh
            // one.
            Destroy(this.houseSlotGo.gameObject);
            this.houseCount--;
        }
    }

    private void InstantiateOwnerSlot()
    {
        this.ownerSlotGo = Instantiate(this.ownerSlot);
        this.ownerSlotGo.transform.SetParent(this.gameObject.transform, false);
        this.ownerSlotGo.transform.localScale = Vector3.one;
    }
    private void InstantiateHouseSlot()
    {
        this.houseSlotGo = Instantiate(this.houseSlot);
        this.houseSlotGo.transform.SetParent(this.gameObject.transform, false);
        this.houseSlotGo.transform.localScale = Vector3.one;
    }
    private void InstantiateHotelSlot()
    {
        this.hotelSlotGo = Instantiate(this.hotelSlot);
        this.hotelSlotGo.transform.SetParent(this.gameObject.transform, false);
        this.hotelSlotGo.transform.localScale = Vector3.one;
    }



}
