/*
 * Holds an array of deck GameObjects, forty by default, that CommunityChest reads.
 */
using UnityEngine;

public class DeckManager : MonoBehaviour {
    public GameObject[] decks = new GameObject[40];
	
}
