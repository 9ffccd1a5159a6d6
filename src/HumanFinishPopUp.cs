/*
 * Shows one label and one button that acts on player 0's money. Above zero, the button marks the
 * active player finished and returns the game to Normal; at zero or below, it resets the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class HumanFinishPopUp : MonoBehaviour
{
    public GameObject finishPopUp;

    GameObject goFinishPopUp;

    public Text finishOrBanckrupt;

    DelegateButton delegateButton;

    delegate void DelegateButton();

    private void Update()
    {
        // Runs every frame so the label follows money changes while the pop-up is open.
        if(Manager1.Instance.players[0]._Money > 0)
        {
            finishOrBanckrupt.text = "Finish";
        }
        else
        {
            finishOrBanckrupt.text = "Bankrupt";
        }
    }

    public void OnButtonPressed()
    {
        if(Manager1.Instance.players[0]._Money > 0)
        {
            delegateButton = OnButtonFinishPressed;
            delegateButton();
        }
        else
        {
            delegateButton = OnButtonBankruptPressed;
            delegateButton();
        }
    }

    public void OnButtonFinishPressed()
    {
        // Destroy only takes effect at the end of the frame, so the lines below still run.
        Destroy(gameObject);
        
        Manager1.Instance.players[Manager1.Instance.activePlayerId]._isFinish = true;

        Manager1.Instance.SetNextPlayerIfRoutinesFinished();

        GameState.ChangeState(GameState.States.Normal);
    }

    public void OnButtonBankruptPressed()
    {
        Debug.Log("bankrupt button pressed");
        Manager1.Instance.ResetGame();
    }

}
