/*
 * Adds house-based rent tiers to a board space. priceState indexes a rent table: 0 is mortgaged, 1
 * is base, 2 is double base, 3–6 are one to four houses, and 7 is a hotel. SetPrice stores the
 * index and derives _RentPrice from it. Action reports the space to the active player through
 * OnProperty and shows a pop-up when the bank owns it. BuildHouse and SellHouse step priceState
 * and _HouseState together, update the owner's house and hotel counts, and refresh the deck and
 * the owner's panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Property : BaseProperty {

    public int _1HouseRentPrice;
    public int _2HouseRentPrice;
    public int _3HouseRentPrice;
    public int _4HouseRentPrice;
    public int _HotelRentPrice;
    public int _BuildHousePrice;
    public bool _allowBuildHouse;
    public bool _allowSellHouse;
    public int _HouseState;
    public int _MaxHouseState;
    public int _MinHouseState;
    private bool _IsHaveHouse;
    private int _defaultRentPrice;
    public GameObject popUpPropertyGo;
    public GameObject canvas;



    void Awake()
    {
        canvas = Manager1.Instance.gameObject.GetComponent<ParentGameObject>().canvas;
        priceState = 1;
        // Tiers 1 and 2 derive from this snapshot of the inspector rent; for example, a base of 10
        // gives 20 at tier 2.
        _defaultRentPrice = _RentPrice;
    }

    public override void SetPrice(int index)
    {

        // An index outside 0–7 is still stored, but the rent stays unchanged.
        priceState = index;


        switch(priceState)
        {
            case 0: _RentPrice = 0;
            break;

            case 1: _RentPrice = _defaultRentPrice;
            break;

            case 2: _RentPrice = 2 * _defaultRentPrice;
            break;

            //price if 1 house
            case 3: _RentPrice = _1HouseRentPrice;
            break;

            //price if 2 houses
            case 4: _RentPrice = _2HouseRentPrice;
            break;

            //price if 3 house
            case 5: _RentPrice = _3HouseRentPrice;
            break;

            //price if 4 houses
            case 6: _RentPrice = _4HouseRentPrice;
            break;

              //price if hotel
            case 7: _RentPrice = _HotelRentPrice;
            break;

        }

    }

    public override string GetComplex()
    {
        return _Complex;
    }

    public void Action()
    {

        

        if(GetOwner() == Manager1.Instance.bank)
        {
            Manager1.Instance.players[Manager1.Instance.activePlayerId].OnProperty(this);
            
            ShowPopUp();
        }
        else if(GetOwner() != Manager1.Instance.bank)
        {
            Manager1.Instance.players[Manager1.Instance.activePlayerId].OnProperty(this);
            
        }
    }

    public void SetAllowToBuildHouse(bool value)
    {
        _allowBuildHouse = value;
    }

    public void SetAllowToSellHouse(bool value)
    {
        _allowSellHouse = value;
    }

    public void BuildHouse()
    {
        Debug.Log("Build house executed");
        // Building requires the flag, enough of the owner's money, a house state below the
        // maximum, and no mortgage.
        if(_allowBuildHouse && (GetOwner()._Money >= _BuildHousePrice) && _HouseState < _MaxHouseState && !_IsMortaged)
        {
            GetOwner().TakeMoney(_BuildHousePrice);

            List<BaseProperty> houses = new List<BaseProperty>();

            // Every owned property sharing this complex key, including this one, moves from
            // ownedProperties to propertiesHaveHouse without duplicates. This takes them out of
            // the pool that mortgaging reads.
            for(int i = 0; i < GetOwner().ownedProperties.Count; i++)
            {
                if(GetComplex() == GetOwner().ownedProperties[i].GetComplex())
                {
                    houses.Add(GetOwner().ownedProperties[i]);
                }
            }

            Debug.Log(houses.Count);

            if(houses.Count > 0)
            {
                for (int i = 0; i < houses.Count; i++)
                {
                    if(GetOwner().ownedProperties.Contains(houses[i]))
                    {
                        GetOwner().ownedProperties.Remove(houses[i]);
                    }

                    if(!GetOwner().propertiesHaveHouse.Contains(houses[i]))
                    {
                        GetOwner().propertiesHaveHouse.Add(houses[i]);
                    }
                }
            }

            

            // From priceState 2, this step gives 3 and charges _1HouseRentPrice, so each build
            // advances the rent by one tier.
            priceState ++;

            _HouseState ++;

            SetPrice(priceState);

            connectedDeck.AddHouse();

            // The fifth step turns four counted houses into a hotel; for example, 4 houses and 0
            // hotels become 0 houses and 1 hotel.
            if(_HouseState >= 5)
            {
                GetOwner()._OwnedHotels ++;
                GetOwner()._OwnedHouses -= 4;
            }
            else
            {
                GetOwner()._OwnedHouses ++;

            }

            GetOwner().gameObject.GetComponent<PlayerPropertyPanel>().UpdateHousingPanel(GetOwner()._OwnedHouses, GetOwner()._OwnedHotels);

        }
    }

    public void SellHouse()
    {
        if(_allowSellHouse && _HouseState >= 1)
        {
            
            // Half the build price is refunded, truncated by the int cast, so 75 refunds 37.
            GetOwner().AddMoney((int)(_BuildHousePrice * 0.5f));

            priceState --;

            _HouseState --;

            SetPrice(priceState);

            connectedDeck.RemoveHouse();

             // After the decrement, a state of 4 means a hotel was sold, so the hotel count drops
             // by one and four houses return.
             if(_HouseState >= 4)
            {
                GetOwner()._OwnedHotels --;
                GetOwner()._OwnedHouses += 4;
            }
            else
            {
                GetOwner()._OwnedHouses --;

            }

            GetOwner().gameObject.GetComponent<PlayerPropertyPanel>().UpdateHousingPanel(GetOwner()._OwnedHouses, GetOwner()._OwnedHotels);
        }
    }

    void ShowPopUp()
    {
        StartCoroutine(CoroShowPopUp());
    }

    IEnumerator CoroShowPopUp()
    {
        GameObject go = Instantiate(popUpPropertyGo);

        // The pop-up is parented to the canvas with its local values kept, then centred at normal
        // scale.
        go.transform.SetParent(canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;

        bool show = false;

        // show is true only when the player at index 0 is active.
        if(Manager1.Instance.activePlayerId == 0)
        {
            show = true;
        }

        go.GetComponent<PropertyPopUp>().SetPropertyPopUp(_Name, _Complex, _SellPrice.ToString(), _RentPrice.ToString(),
         _1HouseRentPrice.ToString(), _2HouseRentPrice.ToString(), _3HouseRentPrice.ToString(), _4HouseRentPrice.ToString(), _HotelRentPrice.ToString(), _MortagePrice.ToString(), _BuildHousePrice.ToString(), show, GetBase());

        yield return new WaitForSeconds(2);

        // For other players, the pop-up is destroyed after two seconds and the turn advances here.
        if(!show)
        {
            Destroy(go.gameObject);
            Manager1.Instance.SetNextPlayer();
        }
    }

 
}
