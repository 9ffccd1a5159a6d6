/*
 * Finds and carries out swaps for one player's turn. targets holds properties this player wants
 * and weOvers properties it will give up. CheckTrade looks for another owner who wants a property
 * from a complex that this player offers. AskTrade then opens a TradePanel showing both players'
 * property panels with arrows on the two properties. With a computer counterpart the swap happens
 * after two seconds; with player 0 as counterpart, the panel's buttons decide.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Trade : MonoBehaviour {

    public List<BaseProperty> targets;
    public List<BaseProperty> weOvers;

    Hand thisHand;

    public GameObject tradePanel;

	// Use this for initialization
	void Awake () {
        thisHand = GetComponent<Player>().GetBase();
        targets = new List<BaseProperty>();
        weOvers = new List<BaseProperty>();
    }
	
	/// <summary>
	/// With no targets the routine ends at once and the turn can move on.
	/// </summary>
	public void DoingRoutine() {
        if(targets.Count > 0) {
            CheckTrade();
        }
        else {
            Manager1.Instance.SetNextPlayerIfRoutinesFinished();
        }
    }

    public void CheckTrade() {
        // The first match starts a trade and returns, so at most one trade is proposed per call.
        if (targets.Count > 0 && weOvers.Count > 0) {
            for (int i = 0; i < targets.Count; i++) {
                // Bank-owned targets are skipped, since there is no player to swap with.
                if (targets[i].GetOwner() != Manager1.Instance.bank) {
                    for (int j = 0; j < targets[i].GetOwner().GetComponent<Trade>().targets.Count; j++) {
                        // Example: we want P in complex A, owned by X, and X wants Q in complex B.
                        // If B differs from A and one of our weOvers is in B, Q is offered as ours
                        // in exchange for P.
                        if (targets[i].GetComplex() != targets[i].GetOwner().GetComponent<Trade>().targets[j].GetComplex()) {
                            for (int k = 0; k < weOvers.Count; k++) {
                                if (targets[i].GetOwner().GetComponent<Trade>().targets[j].GetComplex() == weOvers[k].GetComplex()) {
                                    AskTrade(targets[i].GetOwner(), targets[i].GetOwner().GetComponent<Trade>().targets[j], targets[i]);
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }
        // Reached only when nothing matched, so the turn moves on without a trade.
        Manager1.Instance.SetNextPlayerIfRoutinesFinished();
    }

    public void AskTrade(Hand h, BaseProperty our, BaseProperty lookingFor) {
        StartCoroutine(CoroAskTrade(h,our,lookingFor));
    }

    IEnumerator CoroAskTrade(Hand h, BaseProperty our, BaseProperty lookingFor) {
        Debug.Log("Trade executed, " + our._Name + " exchanged with " + lookingFor._Name);
        GameObject go = Instantiate(tradePanel);
        go.transform.SetParent(Manager1.Instance.GetComponent<ParentGameObject>().canvas.transform, false);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        // Clones of each player's InstanceGo are activated and placed in the trade panel, so the
        // originals stay where they are.
        GameObject trader1 = Instantiate(GetComponent<PlayerPropertyPanel>().InstanceGo);
        trader1.SetActive(true);
        GameObject trader2 = Instantiate(h.GetComponent<PlayerPropertyPanel>().InstanceGo);
        trader2.SetActive(true);

        go.GetComponent<TradePanel>().SetOnTrade(GetComponent<Player>().GetBase(),h,trader1,trader2,our,lookingFor);

        // Arrow 0 marks what we give and arrow 1 what we receive.
        trader1.GetComponent<PropertyPanelButtom>().SetOnTrade(0, our.GetIndex());
        trader2.GetComponent<PropertyPanelButtom>().SetOnTrade(1, lookingFor.GetIndex());

        yield return new WaitForSeconds(2f);

        // Against player 0 nothing happens here; TradePanel's OK or Cancel finishes the trade.
        // Otherwise each property is removed from one hand before it is added to the other, and
        // its icon is reset on the giver's panel.
        if (h != Manager1.Instance.players[0]) {
            GetComponent<Player>().GetBase().RemoveProperty(our);
            h.AddProperty(our);
            GetComponent<PlayerPropertyPanel>().PropertySetDeactive(our.GetIndex());
            h.RemoveProperty(lookingFor);
            GetComponent<Player>().GetBase().AddProperty(lookingFor);
            h.GetComponent<PlayerPropertyPanel>().PropertySetDeactive(lookingFor.GetIndex());
            Manager1.Instance.SetNextPlayer();
            Destroy(go.gameObject);
        }
    }
}
