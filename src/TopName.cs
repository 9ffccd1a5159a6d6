/*
 * Builds a player's name-and-money tile in the top panel and ties the tile's centre fill to this
 * component being enabled. Intialize also gives the tile's money Text to OutsideRoutine.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopName : MonoBehaviour {

    public GameObject topNamePrefab;
    public GameObject topPanelGo;
    Image topImage;

    public void Intialize(string name,int money,Vector4 color) {
        topPanelGo = Instantiate(topNamePrefab);
        topPanelGo.GetComponent<ShowNameMoney>().SetupThisObject(name,money,color);
        GetComponent<OutsideRoutine>().IntializeMoneyObject(topPanelGo.GetComponent<ShowNameMoney>().GetMoneyText());
        // The parent comes from a ParentGameObject on this object or an ancestor, so one must
        // exist.
        GameObject parent = GetComponentInParent<ParentGameObject>().topPanel;
        topPanelGo.transform.SetParent(parent.transform);
        topPanelGo.transform.localPosition = Vector3.zero;
        topPanelGo.transform.localScale = Vector3.one;
        topImage = topPanelGo.GetComponent<Image>();
    }

    private void OnEnable() {
        // topImage stays null until Intialize runs, so earlier enable and disable events do
        // nothing.
        if(topImage != null) {
            topImage.fillCenter = true;
        }
    }

    private void OnDisable() {
        if (topImage != null) {
            topImage.fillCenter = false;
        }
    }

    /// <summary>
    /// Needs Intialize to have run first, because topImage is only set there.
    /// </summary>
    public void OnBankruptState() {
        topImage.fillCenter = true;
    }

    private void Update() {
    }
}
