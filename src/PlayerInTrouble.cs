/*
 * Settles a player's balance when called. A negative balance leads to mortgaging, then selling
 * houses, then bankruptcy. Money above 400 with mortgages outstanding leads to buying them back.
 * Any other case passes control to the active player's Trade routine. Both mortgage paths run as
 * coroutines that wait one second per step and then advance the turn. Bankruptcy hands holdings to
 * the creditor recorded in Manager1, or to the bank, and removes the player. It then either
 * declares a winner or activates the next player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerInTrouble : MonoBehaviour {

    private Player player;

    private void Awake()
    {
        player = GetComponent<Player>();
    }

    public void DoingRoutine()
    {
        if(player._Money < 0)
        {
            // Built properties count here, so a player whose only holdings have houses still
            // enters the mortgage coroutine, which then falls through to selling houses.
            if(player.ownedProperties.Count > 0 || player.propertiesHaveHouse.Count > 0)
            {
             
                MortageProperties();
                
            }
            else
            {
                DeclareBankrupt();

            }
        }
        else if(player.mortagedProperties.Count >= 1 && player._Money > 400)
        {

            UnMortageProperties();
        }
        else
        {
            // Trade is run on the active player's object, which need not be this player.
            Manager1.Instance.players[Manager1.Instance.activePlayerId].GetComponent<Trade>().DoingRoutine();
        }
    }

    public void DeclareBankrupt()
    {
        GameObject go = GetComponent<GacukScript>().gacukGo;
        GameObject topPanelGo = GetComponent<TopName>().topPanelGo;

        player.isPlayerGotDoubleDice = false;

        topPanelGo.GetComponent<ShowNameMoney>().OnBankruptState();

        if(player.mortagedProperties.Count >= 1)
        {
            // A player creditor receives the mortgaged properties in its mortgaged list.
            // OnMortageState is re-applied after the owner changes, so rent stays 0 and the deck
            // shows the mortgage. For the bank branch, only the owner and _IsMortaged change.
            if(Manager1.Instance.GetLatestPropertiesOwnerExecuted() != Manager1.Instance.bank)
            {
                for(int i = 0; i < player.mortagedProperties.Count; i++)
                {
                    Manager1.Instance.GetLatestPropertiesOwnerExecuted().AddMortagedProperty(player.mortagedProperties[i]);
                    player.mortagedProperties[i].SetOwner(Manager1.Instance.GetLatestPropertiesOwnerExecuted());
                    player.mortagedProperties[i].OnMortageState();
                }
            }
            else
            {
                for(int i = 0; i < player.mortagedProperties.Count; i++)
                {
                    player.mortagedProperties[i].SetOwner(Manager1.Instance.bank);
                    player.mortagedProperties[i]._IsMortaged = false;
                }
            }
        }


         if(player.ownedProperties.Count >= 1)
        {
            // Properties in ownedProperties go to the creditor, or to the bank, through
            // AddProperty and SetOwner.
            if(Manager1.Instance.GetLatestPropertiesOwnerExecuted() != Manager1.Instance.bank)
            {
                for(int i = 0; i < player.ownedProperties.Count; i++)
                {
                    Manager1.Instance.GetLatestPropertiesOwnerExecuted().AddProperty(player.ownedProperties[i]);
                    player.ownedProperties[i].SetOwner(Manager1.Instance.GetLatestPropertiesOwnerExecuted());
                }
            }
            else
            {
                for(int i = 0; i < player.ownedProperties.Count; i++)
                {
                    Manager1.Instance.bank.AddProperty(player.ownedProperties[i]);
                    player.ownedProperties[i].SetOwner(Manager1.Instance.bank);
                }
            }
        }


        Destroy(go);

        player.isActive = false;

        player._isBanckrupt = true;

         Manager1.Instance.players.Remove(GetComponent<Player>());


        // After removal the active index already points at the next player; past the last slot it
        // wraps to 0.
        if(Manager1.Instance.activePlayerId >= Manager1.Instance.players.Count)
        {
            Manager1.Instance.activePlayerId = 0;
        }
        

        // With one player or none left, GotWinner runs, and this object is not destroyed in that
        // branch.
        if(Manager1.Instance.players.Count <= 1)
        {
            Manager1.Instance.GotWinner();
        }

        else
        {

            Manager1.Instance.ActivateCurrentPlayer();

            // The next player is activated before this object is destroyed.
            Destroy(gameObject);
            
        }

    }

    public void MortageProperties()
    {
        StartCoroutine(CoroMortage());
    }

    /// <summary>
    /// Owned properties are split in two. Those with priceState 2, the only value strictly between
    /// 1 and 3, are mortgaged last, and every other state goes first. Each mortgage is followed by
    /// a one-second wait, and mortgaging stops as soon as money reaches 0 or more.
    /// </summary>
    IEnumerator CoroMortage()
    {

        int i = 0;

        int intOwnProperties = player.ownedProperties.Count;

        List<BaseProperty> propertiesAllowToBuild = new List<BaseProperty>();

        List<BaseProperty> propertiesGeneral = new List<BaseProperty>();

        for(int x = 0; x < player.ownedProperties.Count; x++)
        {
            if(player.ownedProperties[x].priceState > 1 && player.ownedProperties[x].priceState < 3)
            {
                propertiesAllowToBuild.Add(player.ownedProperties[x]);
            }
            else
            {
                propertiesGeneral.Add(player.ownedProperties[x]);
            }
        }

        // The outer loop is bounded by the starting count, but both lists empty on the first pass.
        // If money is still negative, each later pass only waits one second; for example, 3
        // properties give 3 passes.
        while(player._Money < 0 && i < intOwnProperties)
         {
            while(propertiesGeneral.Count > 0 && player._Money < 0)
            {
                player.MortageProperty(propertiesGeneral[0]);
                propertiesGeneral.RemoveAt(0);
                yield return new WaitForSeconds(1);
            }

            yield return new WaitForSeconds(1);

            while(propertiesAllowToBuild.Count > 0 && player._Money < 0)
            {
                player.MortageProperty(propertiesAllowToBuild[0]);
                propertiesAllowToBuild.RemoveAt(0);
                yield return new WaitForSeconds(1);
            }

            i++;
         }

        

          // If money is still negative, houses are sold through ComplexChecker when any exist;
          // without houses the player goes bankrupt.
          if(player._Money < 0)
            {
                if(player.propertiesHaveHouse.Count > 0)
                {
                    GetComponent<ComplexChecker>().SellHouses();

                }
                else
                {
                    DeclareBankrupt();

                }
            }
          else
          {
             

                if(Manager1.Instance.GetLatestPropertiesOwnerExecuted() != Manager1.Instance.bank)
                {
                    // A player creditor is paid the current rent of the last executed property,
                    // read through GetPrice. The bank gets nothing here.
                    Manager1.Instance.GetLatestPropertiesOwnerExecuted().AddMoney(Manager1.Instance.GetLatestPropertiesExecuted().GetPrice());
                }

             

                Manager1.Instance.SetNextPlayerIfRoutinesFinished();

          }



    }


    private void UnMortageProperties()
    {
        StartCoroutine(CoroUnMortage());
    }

    /// <summary>
    /// While money is above 100, the first mortgaged property is bought back each second, up to the
    /// starting count. The turn then advances through SetNextPlayer whether or not any were bought
    /// back.
    /// </summary>
    IEnumerator CoroUnMortage()
    {

        int i = 0;

        int intMortagedProperties = player.mortagedProperties.Count;

        while(player._Money > 100 && i < intMortagedProperties)
         {
            if(player.mortagedProperties.Count > 0)
            {
                player.UnmortageProperty(player.mortagedProperties[0]); 

            }
           
            yield return new WaitForSeconds(1);     

            i ++;
         }



        
            Manager1.Instance.SetNextPlayer();

          

    }
}
