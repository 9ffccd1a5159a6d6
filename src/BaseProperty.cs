/*
 * Holds the data shared by every board space: owner, rent, sell and mortgage values. It keeps the
 * linked DeckScript in step whenever ownership or mortgage state changes. Mortgaging zeroes rent
 * through the virtual SetPrice(0) and blocks a second mortgage. Unmortgaging re-registers the
 * space with the owner's ComplexChecker before restoring rent through SetPrice(1).
 */
using UnityEngine;

public class BaseProperty : MonoBehaviour {

    public string _Complex;
    public int _MaxComplexCount;
    public string _Name;
    public int _Index;
    public int _SellPrice;
    public int _RentPrice;
    public int _MortagePrice;
    public Hand _Owner;
    public bool _AllowToMortage = true;
    public DeckScript connectedDeck;
    public bool _IsMortaged;
    /// <summary>
    /// Rent tier index. The base class never writes it, and Property's SetPrice stores its index
    /// here.
    /// </summary>
    public int priceState; 

    void Start()
    {
        // Start sets this back to true, so a false value set in the inspector does not survive
        // startup.
        _AllowToMortage = true;
        
    }

    /// <summary>
    /// In the base version, index 0 zeroes rent, 1 keeps the current rent, and any other index
    /// changes nothing. Subclasses override it with their own tiers.
    /// </summary>
    public virtual void SetPrice(int index)
    {
        switch(index)
        {
            case 0: _RentPrice = 0;
            break;

            case 1: _RentPrice = _RentPrice;
            break;

            
        }

    }

    public virtual string GetComplex()
    {
        // The base complex key is the constant "0". Property returns its _Complex instead.
        return "0";
    }

    public BaseProperty GetBase()
    {
        return this;
    }

    public void SetOwner(Hand owner)
    {
        _Owner = owner;
        // connectedDeck must be assigned, because every ownership change is mirrored onto it.
        connectedDeck.SetOwner(owner);
    }

    public Hand GetOwner()
    {
        return _Owner;
    }

    public int GetPrice()
    {
        return _RentPrice;
    }

    public int GetIndex()
    {
        return _Index;
    }

    public int GetMortagePrice()
    {
        return _MortagePrice;
    }

    public void OnMortageState()
    {
        _IsMortaged = true;
        _AllowToMortage = false;
        // This dispatches virtually, so on a Property it also sets priceState to 0.
        SetPrice(0);
        connectedDeck.OnMortageState();
     }
         

    public void OnUnmortageState()
    {
        _IsMortaged = false;
        _AllowToMortage = true;
        // This needs a ComplexChecker on the owner's object, and it runs before rent is restored.
        GetOwner().GetComponent<ComplexChecker>().AddProperty(this);
        SetPrice(1);
        connectedDeck.OnUnmortageState();
    }
}
