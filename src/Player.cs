/*
 * Extends Hand with turn flags and the logic that runs when a player lands on a property. Awake
 * caches sibling components, and Update applies isActive through ToogleAllScripts on every frame.
 * OnProperty branches on the property's owner: an affordable bank property is bought, another
 * player's property costs rent, and a property the player already owns only ends the turn. Turns
 * end through Manager1, using SetNextPlayer for most players and SetNextPlayerIfRoutinesFinished
 * for players[0]. The overrides of the money and mortgage methods also refresh the money display
 * through OutsideRoutine.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : Hand
{
    private delegate void listComplexsToBuild();

    public bool isActive = true;
    public bool isPlayerGotDoubleDice;
    public bool isOnJail;

    PlayerComponentManager playerComponentManager;

    private List<listComplexsToBuild> complexsBuildList;
    private PlayerInTrouble playerInTrouble;

    public bool _isBanckrupt;
    public bool _isFinish;
    public int _HumandThrowDiceAmmount;

    private void IntializeThisPlayer(string name, int money, Vector4 color)
    {
        SetName(name);
        SetMoney(money);
        _Color = color;
    }

    private void Awake()
    {
        ToogleAllScripts(false);
        playerInTrouble = GetComponent<PlayerInTrouble>();
        playerComponentManager = GetComponent<PlayerComponentManager>();
        complexsBuildList = new List<listComplexsToBuild>();
        _isBanckrupt = false;
    }

    private void Update()
    {
        // Because this runs every frame, setting isActive anywhere takes effect on the next frame.
        if (isActive == true)
        {
            ToogleAllScripts(true);
        }

        else if (isActive == false)
        {
            ToogleAllScripts(false);
        }
    }

    public void SetColor(Vector4 color)
    {
        _Color = color;
    }

    public void Intialize()
    {
        playerComponentManager.Intialize(_Name,_Money,_Color);
    }

    public void OnProperty(BaseProperty p)
    {
        // If the bank owns the property but the price exceeds _Money, no branch matches, so
        // nothing is bought and the turn is not advanced here. For example, a price of 200 with
        // 150 money falls through all three checks.
        if (p.GetOwner() == Manager1.Instance.bank && p._SellPrice <= _Money)
        {
            // players[0] is skipped here, so neither a purchase nor a turn change happens for it
            // in this branch.
            if (this != Manager1.Instance.players[0])
            {
                BuyProperty(this, Manager1.Instance.bank, p);
            }
        }

        else
       if (p.GetOwner() != Manager1.Instance.bank && p.GetOwner() != this)
        {
            // Rent is taken first, and the owner is credited only if the payer's balance stays at
            // zero or above. For example, 50 money and a rent of 80 leaves the payer at -30 and
            // the owner gets nothing.
            TakeMoney(p.GetPrice());
            if (_Money >= 0) { p.GetOwner().AddMoney(p.GetPrice()); }
            // Manager1 records the property and its owner for this landing.
            Manager1.Instance.SetLatestPropertiesExecuted(p);
            Manager1.Instance.SetLatestPropertiesOwnerExecuted(p.GetOwner());
            Debug.Log(_Name + " pay $" + p.GetPrice() + " to " + p.GetOwner()._Name);

            if (this != Manager1.Instance.players[0])
            {
                Manager1.Instance.SetNextPlayer();
            }

            else Manager1.Instance.SetNextPlayerIfRoutinesFinished();
        }

        else if (p.GetOwner() == this)
        {
            if (this != Manager1.Instance.players[0])
            {
                Manager1.Instance.SetNextPlayer();
            }
            else Manager1.Instance.SetNextPlayerIfRoutinesFinished();
        }
    }

    public void BuyProperty(Hand buyer, Hand seller, BaseProperty p)
    {
        // AddProperty on the buyer calls SetOwner again, and PropertySetActive also runs twice,
        // once inside AddProperty and once below.
        p.SetOwner(this);
        buyer.TakeMoney(p._SellPrice);
        seller.AddMoney(p._SellPrice);
        buyer.AddProperty(p);

        // The seller's lists are only updated when the seller is not the bank.
        if (seller != Manager1.Instance.bank)
        {
            seller.RemoveProperty(p);
        }

        Debug.Log(buyer._Name + " buy " + p._Name + " from " + seller._Name + " $" + p._SellPrice);
        GetComponent<PlayerPropertyPanel>().PropertySetActive(p.GetIndex());
    }

    public override void AddMoney(int x)
    {
        _Money += x;
        GetComponent<OutsideRoutine>().UpdateMoney();
    }

    public override void TakeMoney(int x)
    {
        _Money -= x;
        GetComponent<OutsideRoutine>().UpdateMoney();
    }

    public override void MortageProperty(BaseProperty p)
    {
        // AddMoney already calls UpdateMoney, so the display refreshes twice. Unlike the base
        // version, nothing is logged.
        AddMoney(p.GetMortagePrice());
        ownedProperties.Remove(p);
        mortagedProperties.Add(p);
        GetComponent<ComplexChecker>().RemoveProperty(p);
        p.OnMortageState();
        GetComponent<OutsideRoutine>().UpdateMoney();
    }

    public override void UnmortageProperty(BaseProperty p)
    {
        // An inactive player's unmortgage request changes neither money nor lists.
        if (isActive)
        {
            TakeMoney(p.GetMortagePrice());
            ownedProperties.Add(p);
            mortagedProperties.Remove(p);
            p.OnUnmortageState();
            GetComponent<ComplexChecker>().AddProperty(p);
            GetComponent<OutsideRoutine>().UpdateMoney();
        }
    }
}
