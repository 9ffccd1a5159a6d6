/*
 * On Awake, creates one player from playerPrefab, names the object Player 1, and gives the player
 * the name Tester and 2000 money.
 */
using UnityEngine;

public class SceneManagerTest : MonoBehaviour {

    public GameObject playerPrefab;

	// Use this for initialization
	void Awake () {
        GameObject go = Instantiate(playerPrefab);
        go.name = "Player 1";
        go.GetComponent<Player>().SetName("Tester");
        go.GetComponent<Player>().SetMoney(2000);
	}

}
