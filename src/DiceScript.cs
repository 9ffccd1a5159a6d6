/*
 * Rolls two dice values within ranges taken from Manager1.Instance.diceResult. It shows them by
 * creating a dice prefab under the canvas found through ParentGameObject, after destroying any
 * previous dice object. Disabling the component resets both values to zero.
 */
using UnityEngine;

public class DiceScript : MonoBehaviour {
    private Vector4 gacukColor;
    public GameObject dice;
    public bool isOnMove;

    private GameObject diceGo;

    private GameObject canvas;

    private GameObject[] decks;

    public int intDice1;
    public int intDice2;
    // Use this for initialization
    void Awake () {
        canvas = Manager1.Instance.GetComponent<ParentGameObject>().canvas;
	}
    void OnEnable() {
    }
    void OnDisable()
    {
        intDice1 = 0;
        intDice2 = 0;
    }
    public void Intialize (Vector4 color) {
        gacukColor = color;
    }
    public void ThrowThisDice()
    {
        // Each range comes from one entry's x and y, cast to int. The upper bound is exclusive, so
        // x = 1 and y = 7 give 1 to 6.
        intDice1 = Random.Range((int)Manager1.Instance.diceResult[0].x, (int)Manager1.Instance.diceResult[0].y);
        intDice2 = Random.Range((int)Manager1.Instance.diceResult[1].x, (int)Manager1.Instance.diceResult[1].y);
        // Only one dice display exists at a time, because the old one is removed before the new
        // one is made.
        if (diceGo != null) {
            Destroy(diceGo.gameObject);
        }
        diceGo = Instantiate(dice);
        diceGo.name = "dice";
            diceGo.GetComponent<DiceController>().SetNumber(intDice1, intDice2);
            diceGo.transform.SetParent(canvas.transform, false);
            diceGo.transform.localPosition = Vector3.zero;
            diceGo.transform.localScale = Vector3.one;
    }
    public void DestroyDiceGo()
    {
        Destroy(diceGo);
    }
}
