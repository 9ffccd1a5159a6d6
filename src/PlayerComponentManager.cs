/*
 * Runs one player's turn. When the component is enabled, a non-human player rolls and moves at
 * once, while players[0] gets a dice pop-up. That pop-up is the jail prefab when the player is
 * jailed, has just rolled a double, or the normal pop-up still exists. DoRoutine and
 * HumanJailRoutine read the two dice and move the token by their sum. They count repeated doubles,
 * or failed jail rolls, in sameThrowAmmount and move the player into or out of jail. While
 * players[0] is active, Update matches the top-menu buttons to this player's holdings, and
 * OnDisable switches them off again.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerComponentManager : MonoBehaviour {

    public TopName topName;
    public GacukScript gacukScript;
    public DiceScript diceScript;
    /// <summary>
    /// This counter is shared by both routines. Outside jail it counts consecutive doubles, and in
    /// jail it counts non-double rolls. It returns to 0 on reaching 3, on a non-double outside
    /// jail, or on leaving jail.
    /// </summary>
    public int sameThrowAmmount;
    private Player player;

    public GameObject playerThrowDicePopUp;
    private GameObject playerThrowDicePopUpGo;
    public GameObject playerThrowDicePopUpOnJail;
    private GameObject playerThrowDicePopUpOnJailGo;
    /// <summary>
    /// This is the shared top-menu array. Index 1 is build, 2 is demolish, 3 is mortgage and 4 is
    /// unmortgage; index 0 is never touched here.
    /// </summary>
    private Button[] topButtons;

    private void Awake()
    {
        player = GetComponent<Player>();
        // Manager1.Instance and its ParentGameObject must already exist when this component
        // awakes.
        topButtons = Manager1.Instance.GetComponent<ParentGameObject>().topMenuButton;
    }

    public void Intialize(string name, int money, Vector4 color)
    {
        topName.Intialize(name, money, color);
        gacukScript.Intialize(color);
    }

    private void Update()
    {
        // The gate checks whether players[0] is active, whichever player owns this component. The
        // lists it reads are this component's own player's.
        if(Manager1.Instance.players[0].isActive)
        { 
            //check allowed mortage
            if(player.ownedProperties.Count > 0)
            {
                // ownedProperties loses any property whose complex got a house, because those move
                // to propertiesHaveHouse. Once they move, they no longer enable mortgaging here.
                topButtons[3].interactable = true;
            }
            else if(player.ownedProperties.Count <= 0)
            {
                topButtons[3].interactable = false;

            }

            //check allowed unmortage
            if(player.mortagedProperties.Count > 0)
            {
                topButtons[4].interactable = true;
            }
            else if(player.mortagedProperties.Count <= 0)
            {
                topButtons[4].interactable = false;

            }

            //check if allowed to build houses
            if(GetComponent<ComplexChecker>().listComplexBuildHouse.Count > 0)
            {
                topButtons[1].interactable = true;
            }
            else if(GetComponent<ComplexChecker>().listComplexBuildHouse.Count <= 0)
            {
                topButtons[1].interactable = false;

            }

            //check if enabled demolish house
            if(player._OwnedHouses > 0 || player._OwnedHotels > 0)
            {
                // The demolish button is enabled by any house or hotel count. It is disabled only
                // when both listComplexAllHotel and propertiesHaveHouse are empty; in any other
                // case its state is left as it was.
                topButtons[2].interactable = true;
            }
            else if(GetComponent<ComplexChecker>().listComplexAllHotel.Count <= 0 && player.propertiesHaveHouse.Count <= 0)
            {
                topButtons[2].interactable = false;

            }

        }



    }

    void OnEnable()
    {
        // DoRoutine reads intDice1 and intDice2 in the same call, straight after ThrowThisDice.
        if(player != Manager1.Instance.players[0])
        {
            diceScript.ThrowThisDice();

            DoRoutine();

        }
        else if(playerThrowDicePopUpGo == null && player.isOnJail == false && GetComponent<Player>().isPlayerGotDoubleDice == false)
        {
            // The stored reference stops a second pop-up from being created on re-enable. Once
            // Unity destroys the object, the reference compares equal to null again.
            playerThrowDicePopUpGo = Instantiate(playerThrowDicePopUp);

            // After reparenting to the canvas, scale and position are reset so that the pop-up
            // sits centred at normal size.
            playerThrowDicePopUpGo.transform.SetParent(Manager1.Instance.GetComponent<ParentGameObject>().canvas.transform);
            playerThrowDicePopUpGo.transform.localScale = Vector3.one;
            playerThrowDicePopUpGo.transform.localPosition = Vector3.zero;
            playerThrowDicePopUpGo.GetComponent<HumanThrowDice>().Intialize(diceScript, this);

        }
        else if(playerThrowDicePopUpOnJailGo == null)
        {
            playerThrowDicePopUpOnJailGo = Instantiate(playerThrowDicePopUpOnJail);

            playerThrowDicePopUpOnJailGo.transform.SetParent(Manager1.Instance.GetComponent<ParentGameObject>().canvas.transform);
            playerThrowDicePopUpOnJailGo.transform.localScale = Vector3.one;
            playerThrowDicePopUpOnJailGo.transform.localPosition = Vector3.zero;
            playerThrowDicePopUpOnJailGo.GetComponent<HumanThrowDice>().Intialize(diceScript, this);
        }
    }

    /// <summary>
    /// A double frees the player and moves them by the sum; for example, 3 and 3 moves 6 spaces. On
    /// the third non-double in a row, the player pays 50, the bank is recorded through
    /// SetLatestPropertiesOwnerExecuted, and the player leaves jail and moves. For example, 2 and 5
    /// moves 7 spaces.
    /// </summary>
    public void HumanJailRoutine()
    {
        if(diceScript.intDice1 == diceScript.intDice2)
        {
            player.isOnJail = false;

            gacukScript.MoveGacukGo(diceScript.intDice1 + diceScript.intDice2);

            sameThrowAmmount = 0;
        }
        else
        {
            sameThrowAmmount++;

            if(sameThrowAmmount >= 3)
            {
                player.TakeMoney(50);

                Manager1.Instance.SetLatestPropertiesOwnerExecuted(Manager1.Instance.bank);

                player.isOnJail = false;

                sameThrowAmmount = 0;

                gacukScript.MoveGacukGo(diceScript.intDice1 + diceScript.intDice2);


            }
            else if(player == Manager1.Instance.players[0])
            {
                // When fewer than three misses have been rolled, the human passes the turn here,
                // while other players go through MoveOnJailGotDifferentDice.
                Manager1.Instance.SetNextPlayerIfRoutinesFinished();

            }
            else
            {
                gacukScript.MoveOnJailGotDifferentDice();

            }
        }
    }

    public void DoRoutine()
    {
        
        // Outside jail, a third consecutive double sends the token to jail without moving by the
        // dice. Earlier doubles set isPlayerGotDoubleDice and move by the sum. A non-double clears
        // both the counter and the flag.
        if(player.isOnJail == false)
        {
            
            if(diceScript.intDice1 == diceScript.intDice2)
            {
                
                sameThrowAmmount++;

                if(sameThrowAmmount >= 3)
                {
                    player.isOnJail = true;
                    player.isPlayerGotDoubleDice = false;

                    sameThrowAmmount = 0;

                    gacukScript.GacukMoveToJail();
                }
                
                else
                {
                    player.isPlayerGotDoubleDice = true;
                    gacukScript.MoveGacukGo(diceScript.intDice1 + diceScript.intDice2);
                    
                }
            }
            else
            {
                sameThrowAmmount = 0;
                player.isPlayerGotDoubleDice = false;

                gacukScript.MoveGacukGo(diceScript.intDice1 + diceScript.intDice2);

            }
        }
        else if(player.isOnJail == true)
        {   
            player.isPlayerGotDoubleDice = false;

            // In jail, a player holding at least 70 pays 50 before the dice are considered, so 70
            // leaves 20. With less money, a double frees them, and a third miss forces the 50
            // payment.
            if(player._Money >= 70)
            {
                player.TakeMoney(50);
                
                player.isOnJail = false;

                Debug.Log(player._Name + " pay $50 to get out from jail");

                sameThrowAmmount = 0;

                player.isPlayerGotDoubleDice = false;

                gacukScript.MoveGacukGo(diceScript.intDice1 + diceScript.intDice2);

            }
            else if(diceScript.intDice1 == diceScript.intDice2)
            {
                player.isOnJail = false;

                gacukScript.MoveGacukGo(diceScript.intDice1 + diceScript.intDice2);

                sameThrowAmmount = 0;
            }
            else
            {

                // On entering jail through triple doubles the counter was reset, so this counts
                // misses from 0.
                sameThrowAmmount++;

                if(sameThrowAmmount >= 3)
                {
                    player.TakeMoney(50);

                    Manager1.Instance.SetLatestPropertiesOwnerExecuted(Manager1.Instance.bank);

                    player.isOnJail = false;

                    sameThrowAmmount = 0;

                    gacukScript.MoveGacukGo(diceScript.intDice1 + diceScript.intDice2);

                }
                else
                {
                    gacukScript.MoveOnJailGotDifferentDice();

                }

            } 
        }
    }

    void OnDisable()
    {   
        // The top buttons are cleared only for the human player, from index 1 upward, and null
        // entries are skipped.
        diceScript.DestroyDiceGo();


        if(player == Manager1.Instance.players[0])
        {
            for(int i = 1; i < topButtons.Length; i++)
            {
                if(topButtons[i] != null)
                    topButtons[i].interactable = false;
            }
        }

    }
}
