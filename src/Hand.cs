/*
 * Tracks a participant's name, color and money, and holds three property lists: ownedProperties,
 * mortagedProperties and propertiesHaveHouse. Buying, mortgaging, unmortgaging and building move a
 * BaseProperty between these lists. Each move is paired with calls to sibling components on the
 * same GameObject: ComplexChecker hears when a property joins or leaves ownedProperties through
 * AddProperty, RemoveProperty and the mortgage methods, and AddProperty passes the property's
 * index to PlayerPropertyPanel. Money changes go through the virtual AddMoney and TakeMoney, so a
 * subclass can attach side effects to every balance change.
 */
using System.Collections.Generic;
using UnityEngine;

public class Hand : AbstractBehaviour
{
    public Vector4 _Color;
    public string _Name;
    public int _Money;
    public int _OwnedHouses;
    public int _OwnedHotels;
    public List<BaseProperty> ownedProperties;
    public List<BaseProperty> mortagedProperties;
    public List<BaseProperty> propertiesHaveHouse;


    private void Awake()
    {
            ownedProperties = new List<BaseProperty>();
    }

    public Hand GetBase()
    {
        return this;
    }

    public Vector4 GetColor()
    {
        return _Color;
    }

    public void SetName(string name)
    {
        _Name = name;
    }

    public void SetMoney(int money)
    {
        _Money = money;
    }

    public void AddMortagedProperty(BaseProperty p)
    {
        // Unlike MortageProperty, this neither pays out money nor tells ComplexChecker.
        mortagedProperties.Add(p); p.OnMortageState();
    }

    public void AddProperty(BaseProperty p)
    {
        p.SetOwner(this);
        GetComponent<PlayerPropertyPanel>().PropertySetActive(p.GetIndex());

        // A property that arrives already mortgaged goes only into mortagedProperties and is not
        // reported to ComplexChecker.
        if (p._IsMortaged)
        {
            mortagedProperties.Add(p);
            p.OnMortageState();
        }

        else
        {
            ownedProperties.Add(p);
            GetComponent<ComplexChecker>().AddProperty(p);
        }
    }

    public void RemoveProperty(BaseProperty p)
    {
        GetComponent<ComplexChecker>().RemoveProperty(p);

        ownedProperties.Remove(p);
    }

    public virtual void MortageProperty(BaseProperty p)
    {
        // Mortgaging credits the mortgage price and unmortgaging charges the same price, so a
        // round trip leaves _Money unchanged.
        AddMoney(p.GetMortagePrice());
        ownedProperties.Remove(p);
        mortagedProperties.Add(p);
        GetComponent<ComplexChecker>().RemoveProperty(p);
        p.OnMortageState();
        Debug.Log(p._Name +" have been mortaged");
    }

    public virtual void UnmortageProperty(BaseProperty p)
    {
        TakeMoney(p.GetMortagePrice());
        ownedProperties.Add(p);
        mortagedProperties.Remove(p);
        GetComponent<ComplexChecker>().AddProperty(p);
        p.OnUnmortageState();
    }

    public void AddPropertiesHaveHouse(BaseProperty p)
    {
        // A built-on property is moved out of ownedProperties, and RemovePropertiesHaveHouse moves
        // it back.
        propertiesHaveHouse.Add(p);
        ownedProperties.Remove(p);
    }

    public void RemovePropertiesHaveHouse(BaseProperty p)
    {
        propertiesHaveHouse.Remove(p);
        ownedProperties.Add(p);
    }

    public virtual void AddMoney(int x)
    {
        _Money += x;
    }

    public virtual void TakeMoney(int x)
    {
        // The balance has no lower bound and can go negative.
        _Money -= x;
    }
}
