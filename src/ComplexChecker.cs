/*
 * Tracks which lots one player owns in each of the eight lot groups (board indices 0–21), the
 * stations (22–25) and the utilities (26–27), and drives house building and selling on those
 * groups. AddProperty and RemoveProperty keep the per-group lists, call SetPrice, set build
 * permission and update the Trade component's targets and weOvers. A group that becomes complete
 * with no mortgaged lot joins listComplexBuildHouse, and it moves to listComplexAllHotel once
 * every lot reaches house state 5. The automated passes start one coroutine per set and share
 * complexFinished and complexNeedToFinish, so only the last coroutine to end picks the next step
 * through PlayerInTrouble or Manager1. The human entry points change one lot at a time, and every
 * change is followed by CheckHouseStateWhenBuild or CheckHouseStateWhenSellHouse to refresh the
 * set's caps, floors and build, sell and mortgage flags.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Expects Player, PlayerInTrouble and Trade components on the same GameObject, because it looks
/// each of them up with GetComponent.
/// </summary>
public class ComplexChecker : MonoBehaviour {

    /// <summary>
    /// Read in Awake. Its _Money decides when the build and sell loops stop, and its
    /// ownedProperties decides whether a sell pass that leaves debt falls back to mortgaging.
    /// </summary>
    private Player player;
    /// <summary>
    /// Obtained from player.GetBase(). AddProperty compares lot owners against it when it fills
    /// Trade.targets and Trade.weOvers.
    /// </summary>
    private Hand thisHand;

    /// <summary>
    /// Station components this player holds. Whenever the list changes, each remaining station gets
    /// SetPrice with the list's count.
    /// </summary>
    private List<Station> stations;
    /// <summary>
    /// Utility components this player holds. Whenever the list changes, each one is repriced with
    /// the list's count, as with stations.
    /// </summary>
    private List<Utility> utilities;

    /// <summary>
    /// Lots held from the group at indices 0 and 1, which is complete at two. complexsB to
    /// complexsG each cover three indices, from 2–4 up to 17–19, and complexsH covers 20 and 21.
    /// </summary>
    public List<Property> complexsA;
    public List<Property> complexsB;
    public List<Property> complexsC;
    public List<Property> complexsD;
    public List<Property> complexsE;
    public List<Property> complexsF;
    public List<Property> complexsG;
    public List<Property> complexsH;

    /// <summary>
    /// Holds the group lists themselves, not copies, so RemoveProperty can find and remove a set by
    /// reference. It holds complete sets that had no mortgaged lot when they were completed and are
    /// not yet all at state 5. DoingRoutine tests whether it is empty, and the automated passes
    /// start one coroutine per entry.
    /// </summary>
    public List<List<Property>> listComplexBuildHouse;

    /// <summary>
    /// Sets whose every lot is at house state 5. A set arrives here from listComplexBuildHouse and
    /// goes back there as soon as one of its houses is sold.
    /// </summary>
    public List<List<Property>> listComplexAllHotel;

    /// <summary>
    /// Counts build or sell coroutines that have ended since the last reset; complexNeedToFinish
    /// is how many the current pass started.
    /// </summary>
    private int complexFinished;
    private int complexNeedToFinish;

    /// <summary>
    /// Creates every list before AddProperty or RemoveProperty can use one. player must be found
    /// first because thisHand is read from it.
    /// </summary>
    private void Awake() {
        player = GetComponent<Player>();
        thisHand = player.GetBase();

        stations = new List<Station>();
        utilities = new List<Utility>();

        complexsA = new List<Property>();
        complexsB = new List<Property>();
        complexsC = new List<Property>();
        complexsD = new List<Property>();
        complexsE = new List<Property>();
        complexsF = new List<Property>();
        complexsG = new List<Property>();
        complexsH = new List<Property>();

        listComplexBuildHouse = new List<List<Property>>();

        listComplexAllHotel = new List<List<Property>>();
    }


    /// <summary>
    /// Automated build step. When at least one set can be built on, it starts the build coroutines,
    /// and the handover to PlayerInTrouble then comes from the last of them. Otherwise it hands
    /// over at once.
    /// </summary>
    public void DoingRoutine()
    {
        if(listComplexBuildHouse.Count >= 1)
        {
            TryToBuildHouse();
        }
        else
        {
            // Goes to the PlayerInTrouble of whichever player Manager1 marks as active, not to a
            // component looked up on this GameObject.
            Manager1.Instance.players[Manager1.Instance.activePlayerId].GetComponent<PlayerInTrouble>().DoingRoutine();
        }
    }

    /// <summary>
    /// Raises money by selling. It starts one CoroSellHouses per set in listComplexBuildHouse. When
    /// that list is empty it falls back to the all-hotel sets, and when both are empty it declares
    /// this player bankrupt.
    /// </summary>
    public void SellHouses()
    {
        // The counter and target are reset before any coroutine starts, so the count compared at
        // each coroutine's end belongs to this pass alone. The target is the number of sets when
        // the loop begins.
        complexFinished = 0;
        complexNeedToFinish = listComplexBuildHouse.Count;

        if (listComplexBuildHouse.Count > 0)
        {
            // A coroutine changes the set lists only after its first yield, so this loop starts
            // one coroutine for each set counted above.
            for (int i = 0; i < listComplexBuildHouse.Count; i++)
            {
                SellHouse(listComplexBuildHouse[i]);
            }
        }
        else if (listComplexAllHotel.Count > 0)
        {
            SellHotels();
        }
        else
        {
            // Reached only when no set has houses or hotels left to sell.
            GetComponent<PlayerInTrouble>().DeclareBankrupt();
        }
    }

    /// <summary>
    /// Starts a sell coroutine for every set that has all lots at 5; the last of them to finish
    /// decides the next step, the same way as in the house-selling pass.
    /// </summary>
    public void SellHotels()
    {
        // Overwrites any target set by SellHouses, so only the hotel coroutines are waited for.
        complexFinished = 0;
        complexNeedToFinish = listComplexAllHotel.Count;

        for (int i = 0; i < listComplexAllHotel.Count; i++)
        {
            SellHouse(listComplexAllHotel[i]);
        }
    }

    /// <summary>
    /// Starts one CoroBuildHouses per buildable set. The last one to end calls
    /// PlayerInTrouble.DoingRoutine for the active player.
    /// </summary>
    public void TryToBuildHouse()
    {
        // Reset before the coroutines start, for the same reason as in SellHouses.
        complexFinished = 0;
        complexNeedToFinish = listComplexBuildHouse.Count;

        // Each build coroutine moves its set to the hotel list only after its first yield, so
        // every set counted above gets its coroutine.
        for (int i = 0; i < listComplexBuildHouse.Count; i++)
        {
            BuildHouse(listComplexBuildHouse[i]);
        }
    }

    /// <summary>
    /// Runs after a build or after a set is completed. It raises or spreads _MaxHouseState (the
    /// cap) and _MinHouseState (the floor) across the set, then allows building below each lot's
    /// cap and selling above each lot's floor. With caps all 1 and houses 1,1,1, every lot may
    /// build and, with floors at 0, sell.
    /// </summary>
    void CheckHouseStateWhenBuild(List<Property> complex)
    {
        // Takes the highest cap in the set, not the highest house count. Because the comparison is
        // >=, ties make no difference.
        int maxHouseStateTemp = 0;

        for (int i = 0; i < complex.Count; i++)
        {
            if (complex[i]._MaxHouseState >= maxHouseStateTemp)
            {
                maxHouseStateTemp = complex[i]._MaxHouseState;
            }
        }
        
        // The set is level when every lot already stands at the highest cap. Only then may the
        // caps rise by one: caps of 1 with houses 1,1,1 become caps of 2.
        bool isLevel = complex.All(item => item._HouseState == maxHouseStateTemp);

        // Caps stop at 5, the hotel state. A level set at 5 keeps its caps at 5, so no lot can
        // build further.
        if (isLevel && maxHouseStateTemp < 5)
        {
            for (int i = 0; i < complex.Count; i++)
            {
                complex[i]._MaxHouseState = maxHouseStateTemp + 1;
                // A floor of 1 or less becomes one below the old cap: a cap of 0 gives −1, and a
                // cap of 1 gives 0. Higher floors are left for the uneven branch below to set.
                if(complex[i]._MinHouseState <= 1)
                {
                    complex[i]._MinHouseState = maxHouseStateTemp - 1;
                }
                
            }
        }
        else if(!isLevel && maxHouseStateTemp >= 1)
        {
            // When the set is uneven, every floor becomes one below the highest cap. With a cap of
            // 2 and houses 2,1,1, all floors become 1. The loops below then allow building only on
            // the two lots at 1 and selling only on the lot at 2.
            for (int i = 0; i < complex.Count; i++)
            {
                complex[i]._MinHouseState = maxHouseStateTemp - 1;
            }
        }

        // A lot may build only while its house state is below its own cap.
        for (int i = 0; i < complex.Count; i++)
        {
            if (complex[i]._HouseState < complex[i]._MaxHouseState)
            {
                complex[i].SetAllowToBuildHouse(true);
            }
            else
            {
                complex[i].SetAllowToBuildHouse(false);
            }
        }

        // A lot may sell only while its house state is above its own floor.
        for (int i = 0; i < complex.Count; i++)
        {
            if (complex[i]._HouseState > complex[i]._MinHouseState)
            {
                complex[i].SetAllowToSellHouse(true);
            }
            else
            {
                complex[i].SetAllowToSellHouse(false);
            }
        }

        // A single lot with a house is enough to block mortgaging on the whole set. This method
        // never turns mortgaging back on; the sell check does that once the set has no houses.
        bool isHouseExist = false;

        for (int i = 0; i < complex.Count; i++)
        {
            if (complex[i]._HouseState >= 1)
            {
                isHouseExist = true;
            }
        }

        if (isHouseExist)
        {
            for (int i = 0; i < complex.Count; i++)
            {
                complex[i]._AllowToMortage = false;
            }
        }

    }

    /// <summary>
    /// The sell-side counterpart of the build check. After a sale it moves the caps down to one
    /// above the lowest floor, so a lot that was sold down cannot be rebuilt above the others. When
    /// the set holds no houses, it allows mortgaging again.
    /// </summary>
    void CheckHouseStateWhenSellHouse(List<Property> complex)
    {
        // Lowest floor in the set. Starting at 4 caps the result at 4, the highest floor
        // CheckHouseStateWhenBuild sets (from a cap of 5).
        int minHouseStateTemp = 4;

        for (int i = 0; i < complex.Count; i++)
        {
            if (complex[i]._MinHouseState <= minHouseStateTemp)
            {
                minHouseStateTemp = complex[i]._MinHouseState;
            }
        }

        // The set is level when every lot stands at that lowest floor. With floors of 1 and houses
        // 1,1,1, caps become 2 and floors drop to 0, so each lot can sell once more.
        bool isLevel = complex.All(item => item._HouseState == minHouseStateTemp );

        // The >= 0 test skips a floor of −1, which the build check gives to a set that has no
        // houses yet.
        if (isLevel && minHouseStateTemp >= 0)
        {
            for (int i = 0; i < complex.Count; i++)
            {
                complex[i]._MaxHouseState = minHouseStateTemp + 1;
                
                // Floors of 0 or below are left as they are, so a level set with no houses is not
                // pushed below 0 here.
                if(complex[i]._MinHouseState >= 1)
                {
                    complex[i]._MinHouseState = minHouseStateTemp - 1;
                }
                
            }
        }
        else if (!isLevel && minHouseStateTemp >= 0)
        {
            // When the set is uneven, only the caps move. With floors of 1 and houses 1,2,2, every
            // cap becomes 2. The loops below then allow building only on the lot at 1 and selling
            // only on the two lots at 2.
            for (int i = 0; i < complex.Count; i++)
            {
                complex[i]._MaxHouseState = minHouseStateTemp + 1;
            }
        }

        // Sell permission is refreshed first here, the reverse of the order in the build check.
        // Each flag depends only on its own lot's numbers, so the order does not change the
        // result.
        for (int i = 0; i < complex.Count; i++)
        {
            if (complex[i]._HouseState > complex[i]._MinHouseState)
            {
                complex[i].SetAllowToSellHouse(true);
            }
            else
            {
                complex[i].SetAllowToSellHouse(false);
            }
        }

        for (int i = 0; i < complex.Count; i++)
        {
            if (complex[i]._HouseState < complex[i]._MaxHouseState)
            {
                complex[i].SetAllowToBuildHouse(true);
            }
            else
            {
                complex[i].SetAllowToBuildHouse(false);
            }
        }

        // Once every lot is back at 0 houses, mortgaging is allowed again, but only on lots that
        // are below their cap.
        bool isHouseSold = complex.All(item => item._HouseState == 0);

        if (isHouseSold)
        {
            for (int i = 0; i < complex.Count; i++)
            {
                if (complex[i]._HouseState < complex[i]._MaxHouseState)
                {
                    complex[i]._AllowToMortage = true;
                }
            }
        }


    }


    /// <summary>
    /// Builds one house on a lot chosen by a human player, then reruns the build check. If the set
    /// is then all hotels, it moves the set to listComplexAllHotel. Nothing happens when the lot
    /// belongs to no buildable set or the player's money is not above the price.
    /// </summary>
    public void BuildHouseForHuman(Property p)
    {
        // An empty list means no set was found. If p appeared in more than one entry, the last
        // match would win.
        List<Property> complex = new List<Property>();
        if(listComplexBuildHouse.Count > 0) {
            for (int o = 0; o < listComplexBuildHouse.Count; o++)
            {
                if (listComplexBuildHouse[o].Contains(p))
                {
                    complex = listComplexBuildHouse[o];
                }
            }
        }

        // The comparison is strict: with a price of 150, _Money must be at least 151.
        if (complex.Count > 0 && p._BuildHousePrice < player._Money)
        {       
            p.BuildHouse();

            // When the lot reads state 0 after BuildHouse, every lot of the set is added to its
            // owner's propertiesHaveHouse. Lots already listed there are skipped.
            if(p._HouseState == 0)
            {
                for (int j = 0; j < complex.Count; j++)
                {
                    if (!complex[j].GetOwner().propertiesHaveHouse.Contains(complex[j]))
                    {
                        complex[j].GetOwner().AddPropertiesHaveHouse(complex[j]);
                    }

                }
            }
                //check state

                CheckHouseStateWhenBuild(complex);

            // A set with all five-state lots leaves the build list, so automated build passes skip
            // it and SellHouses reaches it only through SellHotels.
            bool allHaveHotel = complex.All(item => item._HouseState == 5);

            if(allHaveHotel)
            {
                listComplexBuildHouse.Remove(complex);
                listComplexAllHotel.Add(complex);
            }


        }
    }

    /// <summary>
    /// Starts the coroutine on this component, so it lives as long as this component's GameObject.
    /// </summary>
    private void BuildHouse(List<Property> complex)
    {
        StartCoroutine(CoroBuildHouses(complex));
    }

    /// <summary>
    /// Builds round-robin over one set, one house every half second, while the player keeps a
    /// margin of at least 100 over the price and the set is not all hotels. Afterwards it counts
    /// itself finished, and the last coroutine of the pass hands over to PlayerInTrouble.
    /// </summary>
    IEnumerator CoroBuildHouses(List<Property> complex)
    {
        bool allHaveHotel = false;

        // Uses the first lot's build price for every lot in the set. With _Money 400 and a price
        // of 150 the margin is 250, so the loop starts; the margin must still be at least 100
        // before each further house.
        int moneyRequired = GetComponent<Player>()._Money - complex[0]._BuildHousePrice;
        int j = 0;

        while(moneyRequired >= 100 && !allHaveHotel)
        {
            // j wraps to 0 after the last lot, so houses go around the set as lot 0, 1, 2, 0 and
            // so on.
            if (j == complex.Count)
            {
                j = 0;
            }


            complex[j].BuildHouse();

            // Same owner registration as in BuildHouseForHuman.
            if (complex[j]._HouseState == 0)
            {
                for (int i = 0; i < complex.Count; i++)
                {
                    if (!complex[i].GetOwner().propertiesHaveHouse.Contains(complex[i]))
                    {
                        complex[i].GetOwner().AddPropertiesHaveHouse(complex[i]);
                    }

                }
            }


            CheckHouseStateWhenBuild(complex);

            // Waits half a second between houses. This is also the first yield, so StartCoroutine
            // returns to TryToBuildHouse here and the list moves below happen after its loop has
            // finished.
            yield return new WaitForSeconds(0.5f);


            // Margin and hotel state are read again after the wait, so any change to _Money during
            // the wait is taken into account.
            moneyRequired = GetComponent<Player>()._Money - complex[0]._BuildHousePrice;

            allHaveHotel = complex.All(item => item._HouseState == 5);

            j++;

            // allHaveHotel also ends the loop, so this move happens at most once per coroutine.
            if(allHaveHotel)
            {
                listComplexBuildHouse.Remove(complex);
                listComplexAllHotel.Add(complex);
            }

            
        }

        yield return new WaitForSeconds(0.2f);

        yield return new WaitForSeconds(0.2f);

        // Counted even when the loop never ran, for example when the starting margin was below
        // 100. Every coroutine the pass started therefore adds exactly one.
        complexFinished++;

        // Only the coroutine that brings the counter up to the number this pass started hands
        // over to PlayerInTrouble.
        if (complexFinished >= complexNeedToFinish)
        {
            Manager1.Instance.players[Manager1.Instance.activePlayerId].GetComponent<PlayerInTrouble>().DoingRoutine();
        }
    }

    /// <summary>
    /// Sells one house from a lot for a human player. It finds the lot's set in either list and
    /// moves an all-hotel set back to listComplexBuildHouse before selling. It then reruns the sell
    /// check, and once the set has no houses it removes the set's lots from their owners'
    /// propertiesHaveHouse.
    /// </summary>
    public void SellHouseForHuman(Property p)
    {
        List<Property> complex = new List<Property>();

        if (listComplexBuildHouse.Count > 0)
        {
            for (int o = 0; o < listComplexBuildHouse.Count; o++)
            {
                if (listComplexBuildHouse[o].Contains(p))
                {
                    complex = listComplexBuildHouse[o];
                }
            }
        }

        // Searched second, so a match in the all-hotel list wins over one in the build list.
        if (listComplexAllHotel.Count > 0)
        {
            for (int o = 0; o < listComplexAllHotel.Count; o++)
            {
                if (listComplexAllHotel[o].Contains(p))
                {
                    complex = listComplexAllHotel[o];
                }
            }
        }

        // Checked before the sale, because afterwards one lot would be at 4 and the set would no
        // longer read as all hotels.
        bool allHaveHotel = complex.All(item => item._HouseState == 5);

        if (allHaveHotel)
        {
            listComplexBuildHouse.Add(complex);
            listComplexAllHotel.Remove(complex);
        }

        p.SellHouse();

        CheckHouseStateWhenSellHouse(complex);

        // Unlike CoroSellHouses, this path leaves the emptied set in listComplexBuildHouse.
        bool isHouseSold = complex.All(item => item._HouseState == 0);

        if (isHouseSold)
        {
            for (int j = 0; j < complex.Count; j++)
            {
                if (complex[j].GetOwner().propertiesHaveHouse.Contains(complex[j]))
                {
                    complex[j].GetOwner().RemovePropertiesHaveHouse(complex[j]);
                }

            }
        }
    }

    /// <summary>
    /// Starts the sell coroutine on this component; SellHouses and SellHotels call it once per set.
    /// </summary>
    private void SellHouse(List<Property> complex)
    {
        StartCoroutine(CoroSellHouses(complex));
    }

    /// <summary>
    /// Sells houses round-robin from one set, one every half second, while the player's money is
    /// below 0 and the set still has a house. It then counts itself finished. The last coroutine of
    /// the pass chooses among mortgaging, a hotel pass, bankruptcy, or paying the creditor and
    /// ending the turn.
    /// </summary>
    IEnumerator CoroSellHouses(List<Property> complex)
    {
        bool allHaveHotel = false;
        bool allHouseSold = false;

        // The test here is raw money, not a margin. With _Money at −120 the loop keeps selling
        // until a sale lifts money to 0 or more, or the set runs out of houses.
        int moneyRequired = GetComponent<Player>()._Money;
        int j = 0;

        while (moneyRequired < 0 && !allHouseSold)
        {
            if (j == complex.Count)
            {
                j = 0;
            }

            // Read before the sale, because afterwards one lot would be below 5 and the set would
            // no longer read as all hotels.
            allHaveHotel = complex.All(item => item._HouseState == 5);

            complex[j].SellHouse();

            CheckHouseStateWhenSellHouse(complex);

            // This is the first yield. SellHouses' and SellHotels' loops therefore finish before
            // any list is changed below.
            yield return new WaitForSeconds(0.5f);


            // A set that was all hotels goes back to the build list on its first sale. On later
            // iterations allHaveHotel reads false, so the set is not added again.
            if (allHaveHotel)
            {
                listComplexBuildHouse.Add(complex);
                listComplexAllHotel.Remove(complex);
            }

            allHouseSold = complex.All(item => item._HouseState == 0);

            // An emptied set leaves the build list and its lots leave their owners'
            // propertiesHaveHouse. The loop then ends through allHouseSold.
            if (allHouseSold)
            {
                for (int i = 0; i < complex.Count; i++)
                {
                    if (complex[i].GetOwner().propertiesHaveHouse.Contains(complex[i]))
                    {
                        complex[i].GetOwner().RemovePropertiesHaveHouse(complex[i]);
                    }

                }

                listComplexBuildHouse.Remove(complex);
            }

            // Money is read again after the sale to decide whether another house must go.
            moneyRequired = GetComponent<Player>()._Money;

            j++;
        }

        yield return new WaitForSeconds(0.2f);

        yield return new WaitForSeconds(0.2f);

        // Counted whether or not the loop ran, so every coroutine of the pass adds exactly one.
        complexFinished++;

        Debug.Log(" complex finished = " + complexFinished);

        // Only the coroutine that brings the counter up to the pass's target continues past this
        // point; the others stop here.
        if (complexFinished >= complexNeedToFinish)
        {
            // Still in debt after all the sell loops: mortgage if any property is owned, otherwise
            // sell hotels if any set is all hotels, otherwise go bankrupt.
            if (player._Money < 0)
            {
                if (player.ownedProperties.Count > 0)
                {
                    GetComponent<PlayerInTrouble>().MortageProperties();
                }
                else if(listComplexAllHotel.Count > 0)
                {
                    // Starts a fresh pass over the hotel sets. It resets the counter and target,
                    // so those coroutines are counted separately from this pass.
                    SellHotels();
                }
                else
                {
                    GetComponent<PlayerInTrouble>().DeclareBankrupt();
                }
            }
            else if (player._Money >= 0)
            {
                // Only this coroutine's set is put back, and only if this coroutine emptied it.
                // Sets emptied by other coroutines of the same pass stay out of
                // listComplexBuildHouse.
                if(allHouseSold)
                {
                    listComplexBuildHouse.Add(complex);
                }

                // With money at 0 or more, a creditor other than the bank receives the GetPrice of
                // the lot Manager1 last processed, and the turn may then pass on.
                if(Manager1.Instance.GetLatestPropertiesOwnerExecuted() != Manager1.Instance.bank)
                {
                    Manager1.Instance.GetLatestPropertiesOwnerExecuted().AddMoney(Manager1.Instance.GetLatestPropertiesExecuted().GetPrice());
                }

                // Manager1 decides whether the turn moves on.
                Manager1.Instance.SetNextPlayerIfRoutinesFinished();
            }
        }
    }

    #region complex

    /// <summary>
    /// Removes a lot this player no longer owns from its group. If that breaks a complete set,
    /// every lot of the group, found by board index, gets SetPrice(1) and loses build permission,
    /// and the set leaves listComplexBuildHouse. Each group branch also clears its indices from
    /// Trade.targets and Trade.weOvers. Stations and utilities drop the lot and reprice the rest by
    /// how many remain.
    /// </summary>
    public void RemoveProperty(BaseProperty p)
    {

        #region complex A
        // Group A covers indices 0 and 1. It is complete at two lots, so it breaks when one is
        // left.
        if (p.GetIndex() <= 1 && p.GetIndex() >= 0)
        {
            int[] compIndex = { 0, 1 };

            // Removes the Property component on the lot's own GameObject. A lot that is not in the
            // list leaves it unchanged.
            complexsA.Remove(p.gameObject.GetComponent<Property>());

            // A count of 1 marks the moment the pair breaks. Removing the last lot gives a count
            // of 0 and does not repeat the reset.
            if (complexsA.Count == 1)
            {
                for (int i = 0; i < compIndex.Length; i++)
                {
                    // The indices address Manager1.Instance.properties, so every lot of the group
                    // is reset, including lots held by other players.
                    Manager1.Instance.properties[compIndex[i]].SetPrice(1);

                    Manager1.Instance.properties[compIndex[i]].SetAllowToBuildHouse(false);
                }

                if(listComplexBuildHouse.Contains(complexsA))
                {
                    listComplexBuildHouse.Remove(complexsA);
                }
            }

            // This runs on every removal from the group, whether or not the set broke.
            for (int i = 0; i < compIndex.Length; i++)
            {
                if (GetComponent<Trade>().targets.Count > 0 && GetComponent<Trade>().targets.Contains(Manager1.Instance.properties[compIndex[i]]))
                {
                    GetComponent<Trade>().targets.Remove(Manager1.Instance.properties[compIndex[i]]);
                }

                if (GetComponent<Trade>().weOvers.Count > 0 && GetComponent<Trade>().weOvers.Contains(Manager1.Instance.properties[compIndex[i]]))
                {
                    GetComponent<Trade>().weOvers.Remove(Manager1.Instance.properties[compIndex[i]]);
                }
            }


        }
        #endregion
        #region complex B
        // Three-lot group at indices 2–4, broken when two are left. Groups C to G follow the same
        // steps with their own three indices.
        if (p.GetIndex() <= 4 && p.GetIndex() >= 2)
        {
            int[] compIndex = { 2, 3, 4 };

            complexsB.Remove(p.gameObject.GetComponent<Property>());

            // Only the step from three lots to two triggers the reset; a further drop to one does
            // not.
            if (complexsB.Count == 2)
            {
                for (int i = 0; i < compIndex.Length; i++)
                {
                    Manager1.Instance.properties[compIndex[i]].SetPrice(1);

                    Manager1.Instance.properties[compIndex[i]].SetAllowToBuildHouse(false);
                }

                if (listComplexBuildHouse.Contains(complexsB))
                {
                    listComplexBuildHouse.Remove(complexsB);
                }
            }

            for (int i = 0; i < compIndex.Length; i++)
            {
                if (GetComponent<Trade>().targets.Count > 0 && GetComponent<Trade>().targets.Contains(Manager1.Instance.properties[compIndex[i]]))
                {
                    GetComponent<Trade>().targets.Remove(Manager1.Instance.properties[compIndex[i]]);
                }

                if (GetComponent<Trade>().weOvers.Count > 0 && GetComponent<Trade>().weOvers.Contains(Manager1.Instance.properties[compIndex[i]]))
                {
                    GetComponent<Trade>().weOvers.Remove(Manager1.Instance.properties[compIndex[i]]);
                }
            }
        }
        #endregion
        #region complex C
        // Indices 5–7, handled like group B.
        if (p.GetIndex() <= 7 && p.GetIndex() >= 5)
        {
            int[] compIndex = { 5, 6, 7 };

            complexsC.Remove(p.gameObject.GetComponent<Property>());

            if (complexsC.Count == 2)
            {
                for (int i = 0; i < compIndex.Length; i++)
                {
                    Manager1.Instance.properties[compIndex[i]].SetPrice(1);

                    Manager1.Instance.properties[compIndex[i]].SetAllowToBuildHouse(false);
                }

                if (listComplexBuildHouse.Contains(complexsC))
                {
                    listComplexBuildHouse.Remove(complexsC);
                }
            }

            for (int i = 0; i < compIndex.Length; i++)
            {
                if (GetComponent<Trade>().targets.Count > 0 && GetComponent<Trade>().targets.Contains(Manager1.Instance.properties[compIndex[i]]))
                {
                    GetComponent<Trade>().targets.Remove(Manager1.Instance.properties[compIndex[i]]);
                }

                if (GetComponent<Trade>().weOvers.Count > 0 && GetComponent<Trade>().weOvers.Contains(Manager1.Instance.properties[compIndex[i]]))
                {
                        GetComponent<Trade>().weOvers.Remove(Manager1.Instance.properties[compIndex[i]]);
                }
            }
        }
        #endregion
        #region complex D
        // Indices 8–10, handled like group B.
        if (p.GetIndex() <= 10 && p.GetIndex() >= 8)
        {
            int[] compIndex = { 8, 9, 10 };

            complexsD.Remove(p.gameObject.GetComponent<Property>());

            if (complexsD.Count == 2)
            {
                for (int i = 0; i < compIndex.Length; i++)
                {
                    Manager1.Instance.properties[compIndex[i]].SetPrice(1);

                    Manager1.Instance.properties[compIndex[i]].SetAllowToBuildHouse(false);
                }

                if (listComplexBuildHouse.Contains(complexsD))
                {
                    listComplexBuildHouse.Remove(complexsD);
                }
            }

            for (int i = 0; i < compIndex.Length; i++)
            {
                if (GetComponent<Trade>().targets.Count > 0 && GetComponent<Trade>().targets.Contains(Manager1.Instance.properties[compIndex[i]]))
                {
                    GetComponent<Trade>().targets.Remove(Manager1.Instance.properties[compIndex[i]]);
                }

                if (GetComponent<Trade>().weOvers.Count > 0 && GetComponent<Trade>().weOvers.Contains(Manager1.Instance.properties[compIndex[i]]))
                {
                    GetComponent<Trade>().weOvers.Remove(Manager1.Instance.properties[compIndex[i]]);
                }
            }
        }
        #endregion
        #region complex E
        // Indices 11–13, handled like group B.
        if (p.GetIndex() <= 13 && p.GetIndex() >= 11)
        {
            int[] compIndex = { 11, 12, 13 };

            complexsE.Remove(p.gameObject.GetComponent<Property>());

            if (complexsE.Count == 2)
            {
                for (int i = 0; i < compIndex.Length; i++)
                {
                    Manager1.Instance.properties[compIndex[i]].SetPrice(1);

                    Manager1.Instance.properties[compIndex[i]].SetAllowToBuildHouse(false);
                }

                if (listComplexBuildHouse.Contains(complexsE))
                {
                    listComplexBuildHouse.Remove(complexsE);
                }
            }

            for (int i = 0; i < compIndex.Length; i++)
            {
                if (GetComponent<Trade>().targets.Count > 0 && GetComponent<Trade>().targets.Contains(Manager1.Instance.properties[compIndex[i]]))
                {
                    GetComponent<Trade>().targets.Remove(Manager1.Instance.properties[compIndex[i]]);
                }

                if (GetComponent<Trade>().weOvers.Count > 0 && GetComponent<Trade>().weOvers.Contains(Manager1.Instance.properties[compIndex[i]]))
                {
                    GetComponent<Trade>().weOvers.Remove(Manager1.Instance.properties[compIndex[i]]);
                }
            }
        }
        #endregion
        #region complex F
        // Indices 14–16, handled like group B.
        if (p.GetIndex() <= 16 && p.GetIndex() >= 14)
        {
            int[] compIndex = { 14, 15, 16 };

            complexsF.Remove(p.gameObject.GetComponent<Property>());

            if (complexsF.Count == 2)
            {
                for (int i = 0; i < compIndex.Length; i++)
                {
                    Manager1.Instance.properties[compIndex[i]].SetPrice(1);

                    Manager1.Instance.properties[compIndex[i]].SetAllowToBuildHouse(false);
                }

                if (listComplexBuildHouse.Contains(complexsF))
                {
                    listComplexBuildHouse.Remove(complexsF);
                }
            }

            for (int i = 0; i < compIndex.Length; i++)
            {
                if (GetComponent<Trade>().targets.Count > 0 && GetComponent<Trade>().targets.Contains(Manager1.Instance.properties[compIndex[i]]))
                {
                    GetComponent<Trade>().targets.Remove(Manager1.Instance.properties[compIndex[i]]);
                }

                if (GetComponent<Trade>().weOvers.Count > 0 && GetComponent<Trade>().weOvers.Contains(Manager1.Instance.properties[compIndex[i]]))
                {
                    GetComponent<Trade>().weOvers.Remove(Manager1.Instance.properties[compIndex[i]]);
                }
            }
        }
        #endregion
        #region complex G
        // Indices 17–19, handled like group B.
        if (p.GetIndex() <= 19 && p.GetIndex() >= 17)
        {
            int[] compIndex = { 17, 18, 19 };

            complexsG.Remove(p.gameObject.GetComponent<Property>());

            if (complexsG.Count == 2)
            {
                for (int i = 0; i < compIndex.Length; i++)
                {
                    Manager1.Instance.properties[compIndex[i]].SetPrice(1);

                    Manager1.Instance.properties[compIndex[i]].SetAllowToBuildHouse(false);
                }

                if (listComplexBuildHouse.Contains(complexsG))
                {
                    listComplexBuildHouse.Remove(complexsG);
                }
            }

            for (int i = 0; i < compIndex.Length; i++)
            {
                if (GetComponent<Trade>().targets.Count > 0 && GetComponent<Trade>().targets.Contains(Manager1.Instance.properties[compIndex[i]]))
                {
                    GetComponent<Trade>().targets.Remove(Manager1.Instance.properties[compIndex[i]]);
                }

                if (GetComponent<Trade>().weOvers.Count > 0 && GetComponent<Trade>().weOvers.Contains(Manager1.Instance.properties[compIndex[i]]))
                {
                    GetComponent<Trade>().weOvers.Remove(Manager1.Instance.properties[compIndex[i]]);
                }
            }
        }
        #endregion
        #region complex H
        // Two-lot group at indices 20 and 21, handled like group A and broken when one lot is
        // left.
        if (p.GetIndex() <= 21 && p.GetIndex() >= 20)
        {
            int[] compIndex = { 20, 21 };

            complexsH.Remove(p.gameObject.GetComponent<Property>());

            if (complexsH.Count == 1)
            {
                for (int i = 0; i < compIndex.Length; i++)
                {
                    Manager1.Instance.properties[compIndex[i]].SetPrice(1);

                    Manager1.Instance.properties[compIndex[i]].SetAllowToBuildHouse(false);
                }

                if (listComplexBuildHouse.Contains(complexsH))
                {
                    listComplexBuildHouse.Remove(complexsH);
                }
            }

            for (int i = 0; i < compIndex.Length; i++)
            {
                if (GetComponent<Trade>().targets.Count > 0 && GetComponent<Trade>().targets.Contains(Manager1.Instance.properties[compIndex[i]]))
                {
                    GetComponent<Trade>().targets.Remove(Manager1.Instance.properties[compIndex[i]]);
                }

                if (GetComponent<Trade>().weOvers.Count > 0 && GetComponent<Trade>().weOvers.Contains(Manager1.Instance.properties[compIndex[i]]))
                {
                    GetComponent<Trade>().weOvers.Remove(Manager1.Instance.properties[compIndex[i]]);
                }
            }
        }
        #endregion
        #region complex Utilities
        // Utilities are indices 26 and 27. The removed utility is not repriced here, and each one
        // still held gets the new count, so after losing one of two the other gets SetPrice(1).
        if (p.GetIndex() <= 27 && p.GetIndex() >= 26)
        {

            // Removes the Utility only if it is held; otherwise only the repricing below runs.
            if (utilities.Contains(p.gameObject.GetComponent<Utility>()))
            {
                utilities.Remove(p.gameObject.GetComponent<Utility>());
            }

            for (int i = 0; i < utilities.Count; i++)
            {

                utilities[i].SetPrice(utilities.Count);
            }

        }
        #endregion
        #region complex Stations
        // Stations are indices 22–25. With three held, losing one calls SetPrice(2) on each of the
        // other two. Losing the last one empties the list, so nothing is repriced.
        if (p.GetIndex() <= 25 && p.GetIndex() >= 22)
        {

            if (stations.Contains(p.gameObject.GetComponent<Station>()))
            {
                stations.Remove(p.gameObject.GetComponent<Station>());
            }

            for (int i = 0; i < stations.Count; i++)
            {

                stations[i].SetPrice(stations.Count);
            }
        }
        #endregion

    }




    /// <summary>
    /// Records a lot this player has gained. For the eight lot groups it adds the Property once.
    /// When that completes the group with no mortgaged lot, it calls SetPrice(2), allows building,
    /// adds the set to listComplexBuildHouse and runs CheckHouseStateWhenBuild. Short of complete,
    /// it fills Trade.targets and Trade.weOvers instead. Stations and utilities are added once and
    /// repriced by count.
    /// </summary>
    public void AddProperty(BaseProperty p)
    {

        #region complex A
        if (p.GetIndex() <= 1 && p.GetIndex() >= 0)
        {
            bool alreadyExist = false;
            int[] compIndex = { 0, 1 };

            // alreadyExist stays false for an empty list, so the group's first lot is always
            // added. A repeat call for a lot already held changes nothing in this group.
            if (complexsA.Count > 0)
            {
                if (complexsA.Contains(p.gameObject.GetComponent<Property>()))
                {
                    alreadyExist = true;
                }
                else
                {
                    alreadyExist = false;
                }
            }

            if (!alreadyExist)
            {

                complexsA.Add(p.gameObject.GetComponent<Property>());

                // All runs over the lots held so far, so any held lot with _IsMortaged set blocks
                // completion.
                bool complexOwned = complexsA.All(item => !item._IsMortaged);

                // A complete pair with a mortgaged lot takes neither branch, so it stays out of
                // listComplexBuildHouse here.
                if (complexsA.Count == 2 && complexOwned)
                {
                    for (int i = 0; i < complexsA.Count; i++)
                    {
                        complexsA[i].SetPrice(2);

                        complexsA[i].SetAllowToBuildHouse(true);

                    }

                    // The entry is complexsA itself, so later removals from complexsA show up in
                    // this list too.
                    listComplexBuildHouse.Add(complexsA);

                    // Sets caps, floors and flags from the lots' current house states.
                    CheckHouseStateWhenBuild(complexsA);

                    // Once the pair is complete, neither of its lots stays in targets or weOvers.
                    for (int i = 0; i < compIndex.Length; i++)
                    {
                        if (GetComponent<Trade>().targets.Count > 0 && GetComponent<Trade>().targets.Contains(Manager1.Instance.properties[compIndex[i]]))
                        {
                            GetComponent<Trade>().targets.Remove(Manager1.Instance.properties[compIndex[i]]);
                        }

                        if (GetComponent<Trade>().weOvers.Count > 0 && GetComponent<Trade>().weOvers.Contains(Manager1.Instance.properties[compIndex[i]]))
                        {
                            GetComponent<Trade>().weOvers.Remove(Manager1.Instance.properties[compIndex[i]]);
                        }
                    }

                }
                else if (complexsA.Count == 1)
                {
                    // With one of two held, a lot whose owner is not player becomes a target. A
                    // lot owned by thisHand becomes a weOver.
                    for (int i = 0; i < compIndex.Length; i++)
                    {
                        if (Manager1.Instance.properties[compIndex[i]].GetOwner() != player)
                        {

                            GetComponent<Trade>().targets.Add(Manager1.Instance.properties[compIndex[i]]);
                        }
                        else if (Manager1.Instance.properties[compIndex[i]].GetOwner() == thisHand)
                        {

                            GetComponent<Trade>().weOvers.Add(Manager1.Instance.properties[compIndex[i]]);
                        }
                    }
                }

            }
        }
        #endregion
        #region complex B
        // Three-lot group at indices 2–4. Groups C to G repeat these steps with their own indices.
        if (p.GetIndex() <= 4 && p.GetIndex() >= 2)
        {
            int[] compIndex = { 2, 3, 4 };

            bool alreadyExist = false;

            if (complexsB.Count > 0)
            {
                if (complexsB.Contains(p.gameObject.GetComponent<Property>()))
                {
                    alreadyExist = true;
                }
                else
                {
                    alreadyExist = false;
                }
            }

            if (!alreadyExist)
            {

                complexsB.Add(p.gameObject.GetComponent<Property>());

                bool complexOwned = complexsB.All(item => !item._IsMortaged);

                // Complete with three lots and none mortgaged.
                if (complexsB.Count == 3 && complexOwned)
                {
                    for (int i = 0; i < complexsB.Count; i++)
                    {
                        complexsB[i].SetPrice(2);

                        complexsB[i].SetAllowToBuildHouse(true);

                        // compIndex[i] and complexsB[i] match only by position. Both have three
                        // entries, so each of indices 2–4 is cleared from targets.
                        if (GetComponent<Trade>().targets.Count > 0 && GetComponent<Trade>().targets.Contains(Manager1.Instance.properties[compIndex[i]]))
                        {
                            GetComponent<Trade>().targets.Remove(Manager1.Instance.properties[compIndex[i]]);
                        }
                    }

                    listComplexBuildHouse.Add(complexsB);

                    CheckHouseStateWhenBuild(complexsB);
                }
                else if (complexsB.Count == 2)
                {
                    // With two of three held, every lot of the group not owned by thisHand becomes
                    // a target, and all three leave weOvers.
                    for (int i = 0; i < compIndex.Length; i++)
                    {
                        if (Manager1.Instance.properties[compIndex[i]].GetOwner() != thisHand)
                        {

                            GetComponent<Trade>().targets.Add(Manager1.Instance.properties[compIndex[i]]);
                        }

                        if (GetComponent<Trade>().weOvers.Count > 0 && GetComponent<Trade>().weOvers.Contains(Manager1.Instance.properties[compIndex[i]]))
                        {
                            GetComponent<Trade>().weOvers.Remove(Manager1.Instance.properties[compIndex[i]]);
                        }
                    }
                }
                else if (complexsB.Count == 1)
                {
                    // On the group's first lot, p itself becomes a weOver.
                    GetComponent<Trade>().weOvers.Add(p);
                }


            }
        }
        #endregion
        #region complex C
        // Indices 5–7, with the same steps as group B.
        if (p.GetIndex() <= 7 && p.GetIndex() >= 5)
        {
            bool alreadyExist = false;
            int[] compIndex = { 5, 6, 7 };

            if (complexsC.Count > 0)
            {
                if (complexsC.Contains(p.gameObject.GetComponent<Property>()))
                {
                    alreadyExist = true;
                }
                else
                {
                    alreadyExist = false;
                }
            }

            if (!alreadyExist)
            {

                complexsC.Add(p.gameObject.GetComponent<Property>());

                bool complexOwned = complexsC.All(item => !item._IsMortaged);

                if (complexsC.Count == 3 && complexOwned)
                {
                    for (int i = 0; i < complexsC.Count; i++)
                    {
                        complexsC[i].SetPrice(2);

                        complexsC[i].SetAllowToBuildHouse(true);

                        if (GetComponent<Trade>().targets.Count > 0 && GetComponent<Trade>().targets.Contains(Manager1.Instance.properties[compIndex[i]]))
                        {
                            GetComponent<Trade>().targets.Remove(Manager1.Instance.properties[compIndex[i]]);
                        }
                    }

                    listComplexBuildHouse.Add(complexsC);

                    CheckHouseStateWhenBuild(complexsC);
                }
                else if (complexsC.Count == 2)
                {
                    for (int i = 0; i < compIndex.Length; i++)
                    {
                        if (Manager1.Instance.properties[compIndex[i]].GetOwner() != thisHand)
                        {

                            GetComponent<Trade>().targets.Add(Manager1.Instance.properties[compIndex[i]]);
                        }

                        if (GetComponent<Trade>().weOvers.Count > 0 && GetComponent<Trade>().weOvers.Contains(Manager1.Instance.properties[compIndex[i]]))
                        {
                            GetComponent<Trade>().weOvers.Remove(Manager1.Instance.properties[compIndex[i]]);
                        }
                    }
                }
                else if (complexsC.Count == 1)
                {
                    GetComponent<Trade>().weOvers.Add(p);
                }


            }
        }
        #endregion
        #region complex D
        // Indices 8–10, with the same steps as group B.
        if (p.GetIndex() <= 10 && p.GetIndex() >= 8)
        {
            bool alreadyExist = false;
            int[] compIndex = { 8, 9, 10 };

            if (complexsD.Count > 0)
            {
                if (complexsD.Contains(p.gameObject.GetComponent<Property>()))
                {
                    alreadyExist = true;
                }
                else
                {
                    alreadyExist = false;
                }
            }

            if (!alreadyExist)
            {

                complexsD.Add(p.gameObject.GetComponent<Property>());

                bool complexOwned = complexsD.All(item => !item._IsMortaged);

                if (complexsD.Count == 3 && complexOwned)
                {
                    for (int i = 0; i < complexsD.Count; i++)
                    {
                        complexsD[i].SetPrice(2);

                        complexsD[i].SetAllowToBuildHouse(true);

                        if (GetComponent<Trade>().targets.Count > 0 && GetComponent<Trade>().targets.Contains(Manager1.Instance.properties[compIndex[i]]))
                        {
                            GetComponent<Trade>().targets.Remove(Manager1.Instance.properties[compIndex[i]]);
                        }

                    }

                    listComplexBuildHouse.Add(complexsD);

                    CheckHouseStateWhenBuild(complexsD);
                }
                else if (complexsD.Count == 2)
                {
                    for (int i = 0; i < compIndex.Length; i++)
                    {
                        if (Manager1.Instance.properties[compIndex[i]].GetOwner() != thisHand)
                        {

                            GetComponent<Trade>().targets.Add(Manager1.Instance.properties[compIndex[i]]);
                        }

                        if (GetComponent<Trade>().weOvers.Count > 0 && GetComponent<Trade>().weOvers.Contains(Manager1.Instance.properties[compIndex[i]]))
                        {
                            GetComponent<Trade>().weOvers.Remove(Manager1.Instance.properties[compIndex[i]]);
                        }
                    }
                }
                else if (complexsD.Count == 1)
                {
                    GetComponent<Trade>().weOvers.Add(p);
                }


            }
        }
        #endregion
        #region complex E
        // Indices 11–13, with the same steps as group B.
        if (p.GetIndex() <= 13 && p.GetIndex() >= 11)
        {
            bool alreadyExist = false;
            int[] compIndex = { 11, 12, 13 };

            if (complexsE.Count > 0)
            {
                if (complexsE.Contains(p.gameObject.GetComponent<Property>()))
                {
                    alreadyExist = true;
                }
                else
                {
                    alreadyExist = false;
                }
            }

            if (!alreadyExist)
            {

                complexsE.Add(p.gameObject.GetComponent<Property>());

                bool complexOwned = complexsE.All(item => !item._IsMortaged);

                if (complexsE.Count == 3 && complexOwned)
                {
                    for (int i = 0; i < complexsE.Count; i++)
                    {
                        complexsE[i].SetPrice(2);

                        complexsE[i].SetAllowToBuildHouse(true);

                        if (GetComponent<Trade>().targets.Count > 0 && GetComponent<Trade>().targets.Contains(Manager1.Instance.properties[compIndex[i]]))
                        {
                            GetComponent<Trade>().targets.Remove(Manager1.Instance.properties[compIndex[i]]);
                        }
                    }

                    listComplexBuildHouse.Add(complexsE);

                    CheckHouseStateWhenBuild(complexsE);
                }
                else if (complexsE.Count == 2)
                {
                    for (int i = 0; i < compIndex.Length; i++)
                    {
                        if (Manager1.Instance.properties[compIndex[i]].GetOwner() != thisHand)
                        {

                            GetComponent<Trade>().targets.Add(Manager1.Instance.properties[compIndex[i]]);
                        }

                        if (GetComponent<Trade>().weOvers.Count > 0 && GetComponent<Trade>().weOvers.Contains(Manager1.Instance.properties[compIndex[i]]))
                        {
                            GetComponent<Trade>().weOvers.Remove(Manager1.Instance.properties[compIndex[i]]);
                        }
                    }
                }
                else if (complexsE.Count == 1)
                {
                    GetComponent<Trade>().weOvers.Add(p);
                }


            }
        }
        #endregion
        #region complex F
        // Indices 14–16, with the same steps as group B.
        if (p.GetIndex() <= 16 && p.GetIndex() >= 14)
        {
            bool alreadyExist = false;
            int[] compIndex = { 14, 15, 16 };

            if (complexsF.Count > 0)
            {
                if (complexsF.Contains(p.gameObject.GetComponent<Property>()))
                {
                    alreadyExist = true;
                }
                else
                {
                    alreadyExist = false;
                }
            }

            if (!alreadyExist)
            {

                complexsF.Add(p.gameObject.GetComponent<Property>());

                bool complexOwned = complexsF.All(item => !item._IsMortaged);

                if (complexsF.Count == 3 && complexOwned)
                {
                    for (int i = 0; i < complexsF.Count; i++)
                    {
                        complexsF[i].SetPrice(2);

                        complexsF[i].SetAllowToBuildHouse(true);

                        if (GetComponent<Trade>().targets.Count > 0 && GetComponent<Trade>().targets.Contains(Manager1.Instance.properties[compIndex[i]]))
                        {
                            GetComponent<Trade>().targets.Remove(Manager1.Instance.properties[compIndex[i]]);
                        }
                    }

                    listComplexBuildHouse.Add(complexsF);

                    CheckHouseStateWhenBuild(complexsF);
                }
                else if (complexsF.Count == 2)
                {
                    for (int i = 0; i < compIndex.Length; i++)
                    {
                        if (Manager1.Instance.properties[compIndex[i]].GetOwner() != thisHand)
                        {

                            GetComponent<Trade>().targets.Add(Manager1.Instance.properties[compIndex[i]]);
                        }

                        if (GetComponent<Trade>().weOvers.Count > 0 && GetComponent<Trade>().weOvers.Contains(Manager1.Instance.properties[compIndex[i]]))
                        {
                            GetComponent<Trade>().weOvers.Remove(Manager1.Instance.properties[compIndex[i]]);
                        }
                    }
                }
                else if (complexsF.Count == 1)
                {
                    GetComponent<Trade>().weOvers.Add(p);
                }


            }
        }
        #endregion
        #region complex G
        // Indices 17–19, with the same steps as group B.
        if (p.GetIndex() <= 19 && p.GetIndex() >= 17)
        {
            bool alreadyExist = false;
            int[] compIndex = { 17, 18, 19 };

            if (complexsG.Count > 0)
            {
                if (complexsG.Contains(p.gameObject.GetComponent<Property>()))
                {
                    alreadyExist = true;
                }
                else
                {
                    alreadyExist = false;
                }
            }

            if (!alreadyExist)
            {

                complexsG.Add(p.gameObject.GetComponent<Property>());

                bool complexOwned = complexsG.All(item => !item._IsMortaged);

                if (complexsG.Count == 3 && complexOwned)
                {
                    for (int i = 0; i < complexsG.Count; i++)
                    {
                        complexsG[i].SetPrice(2);

                        complexsG[i].SetAllowToBuildHouse(true);

                        if (GetComponent<Trade>().targets.Count > 0 && GetComponent<Trade>().targets.Contains(Manager1.Instance.properties[compIndex[i]]))
                        {
                            GetComponent<Trade>().targets.Remove(Manager1.Instance.properties[compIndex[i]]);
                        }
                    }

                    listComplexBuildHouse.Add(complexsG);

                    CheckHouseStateWhenBuild(complexsG);
                }
                else if (complexsG.Count == 2)
                {
                    for (int i = 0; i < compIndex.Length; i++)
                    {
                        if (Manager1.Instance.properties[compIndex[i]].GetOwner() != thisHand)
                        {

                            GetComponent<Trade>().targets.Add(Manager1.Instance.properties[compIndex[i]]);
                        }

                        if (GetComponent<Trade>().weOvers.Count > 0 && GetComponent<Trade>().weOvers.Contains(Manager1.Instance.properties[compIndex[i]]))
                        {
                            GetComponent<Trade>().weOvers.Remove(Manager1.Instance.properties[compIndex[i]]);
                        }
                    }
                }
                else if (complexsG.Count == 1)
                {
                    GetComponent<Trade>().weOvers.Add(p);
                }


            }
        }
        #endregion
        #region complex H
        // Two-lot group at indices 20 and 21, handled like group A. With one lot held, lots not
        // owned by thisHand become targets and lots owned by thisHand become weOvers.
        if (p.GetIndex() <= 21 && p.GetIndex() >= 20)
        {
            bool alreadyExist = false;
            int[] compIndex = { 20, 21 };

            if (complexsH.Count > 0)
            {
                if (complexsH.Contains(p.gameObject.GetComponent<Property>()))
                {
                    alreadyExist = true;
                }
                else
                {
                    alreadyExist = false;
                }
            }

            if (!alreadyExist)
            {

                complexsH.Add(p.gameObject.GetComponent<Property>());

                bool complexOwned = complexsH.All(item => !item._IsMortaged);

                // A complete pair with a mortgaged lot takes neither branch and stays out of
                // listComplexBuildHouse.
                if (complexsH.Count == 2 && complexOwned)
                {
                    for (int i = 0; i < complexsH.Count; i++)
                    {
                        complexsH[i].SetPrice(2);

                        complexsH[i].SetAllowToBuildHouse(true);
                    }

                    listComplexBuildHouse.Add(complexsH);

                    CheckHouseStateWhenBuild(complexsH);

                    for (int i = 0; i < compIndex.Length; i++)
                    {
                        if (GetComponent<Trade>().targets.Count > 0 && GetComponent<Trade>().targets.Contains(Manager1.Instance.properties[compIndex[i]]))
                        {
                            GetComponent<Trade>().targets.Remove(Manager1.Instance.properties[compIndex[i]]);
                        }

                        if (GetComponent<Trade>().weOvers.Count > 0 && GetComponent<Trade>().weOvers.Contains(Manager1.Instance.properties[compIndex[i]]))
                        {
                            GetComponent<Trade>().weOvers.Remove(Manager1.Instance.properties[compIndex[i]]);
                        }
                    }
                }
                else if (complexsH.Count == 1)
                {
                    for (int i = 0; i < compIndex.Length; i++)
                    {
                        if (Manager1.Instance.properties[compIndex[i]].GetOwner() != thisHand)
                        {

                            GetComponent<Trade>().targets.Add(Manager1.Instance.properties[compIndex[i]]);
                        }
                        else if (Manager1.Instance.properties[compIndex[i]].GetOwner() == thisHand)
                        {

                            GetComponent<Trade>().weOvers.Add(Manager1.Instance.properties[compIndex[i]]);
                        }
                    }
                }

            }
        }
        #endregion
        #region complex Utilities
        // Utilities at indices 26 and 27. Duplicates are found by GetIndex rather than by
        // reference.
        if (p.GetIndex() <= 27 && p.GetIndex() >= 26)
        {
            bool alreadyContain = false;

            for (int i = 0; i < utilities.Count; i++)
            {

                if (p.GetIndex() == utilities[i].GetIndex())
                {
                    alreadyContain = true;
                }
            }

            if (!alreadyContain)
            {
                utilities.Add(p.gameObject.GetComponent<Utility>());
            }

            for (int i = 0; i < utilities.Count; i++)
            {

                // Runs whether or not a lot was added. For example, gaining a second utility calls
                // SetPrice(2) on both.
                utilities[i].SetPrice(utilities.Count);
            }
        }
        #endregion
        #region complex Stations
        // Stations at indices 22–25, handled like utilities. With all four held, each station gets
        // SetPrice(4).
        if (p.GetIndex() <= 25 && p.GetIndex() >= 22)
        {
            bool alreadyContain = false;

            for (int i = 0; i < stations.Count; i++)
            {

                if (p.GetIndex() == stations[i].GetIndex())
                {
                    alreadyContain = true;
                }
            }

            if (!alreadyContain)
            {
                stations.Add(p.gameObject.GetComponent<Station>());
            }

            for (int i = 0; i < stations.Count; i++)
            {

                stations[i].SetPrice(stations.Count);
            }
        }
        #endregion

    }
    #endregion
}
