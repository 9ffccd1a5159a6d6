using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Game manager of the board scene: makes the players from the menu's settings, runs the action of
/// the square a token stops on and passes the turn. players[0] is the human; the others are played
/// by the computer.
/// </summary>
public class Manager1 : MonoBehaviour
{
    public static Manager1 Instance;

    public List<Player> players;
    public Bank bank;
    public int activePlayerId;
    public Property[] properties;

    /// <summary>
    /// One range per die: x the lowest face, y one more than the highest.
    /// </summary>
    public Vector2[] diceResult;
    public AudioClip clip;
    public GameObject playerPrefab;
    public GameObject winnerPanel;

    private BaseProperty latestPropertiesExecuted;
    private Hand latestPropertiesOwnerExecuted;

    /// <summary>
    /// Runs before any other component of the scene wakes, so they can read Instance and players.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        properties = GetComponent<Properties>().properties;
        latestPropertiesOwnerExecuted = bank;

        PlayerManager playerManager = GameObject.Find("GameManager").GetComponent<PlayerManager>();
        players = new List<Player>();

        for (int i = 0; i < playerManager.GetRegisteredPlayers(); i++)
        {
            Player player = Instantiate(playerPrefab).GetComponent<Player>();
            // TopName finds ParentGameObject above the player.
            player.transform.SetParent(transform, false);
            player.SetName(i == 0 ? playerManager.GetHumanName() : playerManager.nameLibs[i - 1]);
            player.SetMoney(playerManager.startMoney);
            player.SetColor(playerManager.topColorPresets[i]);
            player.isActive = i == 0;
            player.Intialize();
            players.Add(player);
        }
    }

    /// <summary>
    /// Runs the action of the board square (0-39) the active player's token stopped on.
    /// </summary>
    public void Execute(int square)
    {
        GameObject deck = GetComponent<DeckManager>().decks[square];

        if (deck.GetComponent<Property>() != null)
        {
            deck.GetComponent<Property>().Action();
        }
        else if (deck.GetComponent<Station>() != null)
        {
            deck.GetComponent<Station>().Action();
        }
        else if (deck.GetComponent<Utility>() != null)
        {
            deck.GetComponent<Utility>().Action();
        }
        else if (square == 7 || square == 22 || square == 36)
        {
            GetComponent<Chance>().Execute();
        }
        else if (square == 2 || square == 17 || square == 33)
        {
            GetComponent<CommunityChest>().Execute();
        }
        else if (square == 30)
        {
            // The jail move passes the turn itself.
            players[activePlayerId].GetComponent<GacukScript>().GacukMoveToJail();
        }
        else
        {
            SetNextPlayer();
        }
    }

    public void AddMoneyWhenPassingStart()
    {
        players[activePlayerId].AddMoney(200);
    }

    public void SetLatestPropertiesExecuted(BaseProperty p)
    {
        latestPropertiesExecuted = p;
    }

    public BaseProperty GetLatestPropertiesExecuted()
    {
        return latestPropertiesExecuted;
    }

    /// <summary>
    /// The creditor of the last charge: a lot's owner for rent, the bank for a card or a fine.
    /// </summary>
    public void SetLatestPropertiesOwnerExecuted(Hand owner)
    {
        latestPropertiesOwnerExecuted = owner;
    }

    public Hand GetLatestPropertiesOwnerExecuted()
    {
        return latestPropertiesOwnerExecuted;
    }

    /// <summary>
    /// The square's action is over. A computer player runs its own routines (build, money trouble,
    /// trade), which end in SetNextPlayerIfRoutinesFinished.
    /// </summary>
    public void SetNextPlayer()
    {
        if (activePlayerId != 0)
        {
            players[activePlayerId].GetComponent<ComplexChecker>().DoingRoutine();
        }
        else
        {
            SetNextPlayerIfRoutinesFinished();
        }
    }

    /// <summary>
    /// The human first gets the finish pop-up, whose Finish button sets _isFinish and calls this
    /// again. Then a double throws again; otherwise the next player in the list takes the turn.
    /// </summary>
    public void SetNextPlayerIfRoutinesFinished()
    {
        Player player = players[activePlayerId];

        if (activePlayerId == 0 && !player._isFinish)
        {
            GetComponent<HumanPopUpManager>().InstantiateHumanFinishPopUp();
            return;
        }

        player._isFinish = false;

        if (player.isPlayerGotDoubleDice)
        {
            // The flag is cleared first: PlayerComponentManager.OnEnable shows the human's throw
            // pop-up only while it is false.
            player.isPlayerGotDoubleDice = false;
            player.GetComponent<PlayerComponentManager>().enabled = false;
            player.GetComponent<PlayerComponentManager>().enabled = true;
        }
        else
        {
            player.isActive = false;
            activePlayerId = (activePlayerId + 1) % players.Count;
            ActivateCurrentPlayer();
        }
    }

    /// <summary>
    /// Player.Update then enables the player's scripts, and PlayerComponentManager starts its turn.
    /// The turn starts with the bank as the creditor, so a debt from another turn goes to the bank.
    /// </summary>
    public void ActivateCurrentPlayer()
    {
        latestPropertiesOwnerExecuted = bank;
        players[activePlayerId].isActive = true;
    }

    public void GotWinner()
    {
        GameObject go = Instantiate(winnerPanel);
        go.transform.SetParent(GetComponent<ParentGameObject>().canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
    }

    public void ResetGame()
    {
        StateManager.instanceRef.Reset();
    }
}
