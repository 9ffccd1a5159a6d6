/*
 * Top-bar handlers that switch the global GameState and then limit which board decks can be
 * clicked. Each mode first disables every deck button. It then re-enables only the decks tied,
 * through connectedDeck, to player 0's properties: owned ones for mortgage, mortgaged ones for
 * unmortgage, and those listed by ComplexChecker for building. SetInteractableAllDecks restores
 * every deck, and the menu button pauses time and opens the menu overlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopButtonScript : MonoBehaviour {

    /// <summary>
    /// Taken from DeckManager on Manager1 in Awake, so Manager1.Instance must already exist when
    /// this component wakes.
    /// </summary>
    GameObject[] decks;

    public GameObject MenuPopUp;
    GameObject MenuPopUpGo;

	void Awake () {
        decks = Manager1.Instance.GetComponent<DeckManager>().decks;
        // Activates the menu template so that copies made from it later start active.
        MenuPopUp.SetActive(true);
	}

    public void OnMortageButtonPressed() {
        GameState.ChangeState(GameState.States.Mortage);
        for (int i = 0; i < decks.Length; i++) {
            decks[i].GetComponent<Button>().interactable = false;
        }

        // Decks are matched by GameObject identity. Example: if player 0 owns 3 properties,
        // exactly their 3 decks become clickable again.
        for (int i = 0; i < decks.Length; i++) {
            for (int j = 0; j < Manager1.Instance.players[0].ownedProperties.Count; j++) {
                if(decks[i] == Manager1.Instance.players[0].ownedProperties[j].connectedDeck.gameObject) {
                    decks[i].GetComponent<Button>().interactable = true;
                }
            }
        }
    }


    public void OnMenuButtonPressed() {
        // timeScale 0 also stops WaitForSeconds coroutines until MenuScript sets it back to 1.
        Time.timeScale = 0;
        MenuPopUpGo = Instantiate(MenuPopUp);
        MenuPopUpGo.transform.SetParent(GetComponent<ParentGameObject>().canvas.transform);
        MenuPopUpGo.transform.localScale = Vector3.one;
        // Zero offsets on both corners make the overlay fill its parent's anchor rectangle.
        MenuPopUpGo.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        MenuPopUpGo.GetComponent<RectTransform>().offsetMax = Vector2.zero;
    }

    public void OnUnmortageButtonPressed() {
        GameState.ChangeState(GameState.States.Unmortage);
        for (int i = 0; i < decks.Length; i++) {
            decks[i].GetComponent<Button>().interactable = false;
        }

        for (int i = 0; i < decks.Length; i++) {
            for (int j = 0; j < Manager1.Instance.players[0].mortagedProperties.Count; j++) {
                if (decks[i] == Manager1.Instance.players[0].mortagedProperties[j].connectedDeck.gameObject) {
                    decks[i].GetComponent<Button>().interactable = true;
                }
            }
        }
    }

    public void OnBuildButtonPressed() {
        GameState.ChangeState(GameState.States.Build);
        for (int i = 0; i < decks.Length; i++) {
            decks[i].GetComponent<Button>().interactable = false;
        }

        for (int i = 0; i < decks.Length; i++) {
            // ComplexChecker holds a list of groups. Every property in every group unlocks its
            // deck.
            for (int j = 0; j < Manager1.Instance.players[0].GetComponent<ComplexChecker>().listComplexBuildHouse.Count; j++) {
                for (int k = 0; k < Manager1.Instance.players[0].GetComponent<ComplexChecker>().listComplexBuildHouse[j].Count; k++) {
                    if (decks[i] == Manager1.Instance.players[0].GetComponent<ComplexChecker>().listComplexBuildHouse[j][k].connectedDeck.gameObject) {
                        decks[i].GetComponent<Button>().interactable = true;
                    }
                }
            }
        }
    }

    public void OnSellButtonPressed() {
        GameState.ChangeState(GameState.States.Sell);
        for (int i = 0; i < decks.Length; i++) {
            decks[i].GetComponent<Button>().interactable = false;
        }

        for (int i = 0; i < decks.Length; i++) {
            
        }
    }

    /// <summary>
    /// Re-enables every deck without touching GameState.
    /// </summary>
    public void SetInteractableAllDecks() {
        for (int i = 0; i < decks.Length; i++) {
            decks[i].GetComponent<Button>().interactable = true;
        }
    }
}
