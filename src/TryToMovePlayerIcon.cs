/*
 * Pressing A rolls two dice and moves playerIcon that many decks forward, one step every 0.2
 * seconds, wrapping past the last deck to the first.
 */
using UnityEngine;
using System.Collections;

public class TryToMovePlayerIcon : MonoBehaviour {

    public GameObject playerIcon;
    GameObject[] decks;
    int targetParentId;

    void Awake() {
        decks = GetComponent<DeckManager>().decks;
        // The counter starts at 1, so the first step lands on the deck after index 0.
        targetParentId = 1;
    }

	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.A)) {
            // Pressing A again during a move starts a second coroutine that advances the same
            // counter.
            StartCoroutine(MoveIcon());
        }
	}

    IEnumerator MoveIcon() {
        // Random.Range with ints excludes the upper bound, so each die gives 1..6 and the sum is
        // 2..12.
        int picked1 = Random.Range(1, 7);
        int picked2 = Random.Range(1, 7);
        int picked = picked1 + picked2;
        Debug.Log(picked);
        for (int i = 0; i < picked; i++) {
            playerIcon.transform.parent = decks[targetParentId].transform;
            playerIcon.transform.localPosition = Vector3.zero;
            playerIcon.transform.localScale = Vector3.one;
            
            targetParentId++;
            // Example: the icon is placed on the last deck, then the counter wraps to 0 for the
            // next step.
            if (targetParentId == decks.Length) {
                targetParentId = 0;
            }
            yield return new WaitForSeconds(.2f);
        }
    }
}
