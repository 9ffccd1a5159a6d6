/*
 * Creates at most one finish pop-up under the shared canvas.
 */
using UnityEngine;

public class HumanPopUpManager : MonoBehaviour
{
    public GameObject humanFinishPopUp;

    GameObject humanFinishPopUpGo;

    public void InstantiateHumanFinishPopUp()
    {
        // Unity's overloaded null check also treats a destroyed pop-up as null, so a new one can
        // be made after the old one is destroyed.
        if(humanFinishPopUpGo == null)
        {
            humanFinishPopUpGo = Instantiate(humanFinishPopUp);

            // This SetParent keeps world position, so the scale and position are reset on the next
            // lines.
            humanFinishPopUpGo.transform.SetParent(Manager1.Instance.GetComponent<ParentGameObject>().canvas.transform);
            humanFinishPopUpGo.transform.localScale = Vector3.one;
            humanFinishPopUpGo.transform.localPosition = Vector3.zero;
        }
    }
}
