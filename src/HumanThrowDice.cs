/*
 * Holds the button handlers for a human player's dice prompt. Intialize must supply the DiceScript
 * and the PlayerComponentManager before any handler runs. Each handler rolls, hands control to the
 * manager, then destroys this prompt. Pay50 first charges the active player 50, clears isOnJail
 * and resets sameThrowAmmount, then continues as a normal roll.
 */
using UnityEngine;

public class HumanThrowDice : MonoBehaviour {
    private DiceScript diceScript;
    private PlayerComponentManager pCM;
    // Use this for initialization
    void Awake () {
	
	}
    public void Intialize(DiceScript ds, PlayerComponentManager pcm)
    {
        diceScript = ds;
        pCM = pcm;
    }
    public void ThrowDice()
    {
        diceScript.ThrowThisDice();
        this.pCM.DoRoutine();
        Destroy(gameObject);
    }
    public void ThrowDiceOnJail()
    {
        diceScript.ThrowThisDice();
        this.pCM.HumanJailRoutine();
        Destroy(gameObject);
    }
    public void Pay50()
    {
        Manager1.Instance.players[Manager1.Instance.activePlayerId].TakeMoney(50);
        Manager1.Instance.players[Manager1.Instance.activePlayerId].isOnJail = false;
        Manager1.Instance.players[Manager1.Instance.activePlayerId].GetComponent<PlayerComponentManager>().sameThrowAmmount = 0;
        diceScript.ThrowThisDice();
        this.pCM.DoRoutine();
        Destroy(gameObject);
    }
}
