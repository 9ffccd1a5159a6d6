/*
 * Creates one bottom panel per player under the shared parent from ParentGameObject and forwards
 * property, housing and free-jail-card updates to its PropertyPanelButtom. Enabling or disabling
 * this component shows or hides that panel.
 */
using UnityEngine;

public class PlayerPropertyPanel : MonoBehaviour {

    public GameObject buttomPanel;
    private GameObject thisParent;
    public GameObject InstanceGo;
    private PropertyPanelButtom propertyScript;
    
    private void Awake()
    {
        thisParent = Manager1.Instance.gameObject.GetComponent<ParentGameObject>().buttomPanelPlayerProperty;

        InstanceGo = Instantiate(buttomPanel);
        // Passing false keeps local values, and position and scale are then reset to centre the
        // panel.
        InstanceGo.transform.SetParent(thisParent.transform, false);
        InstanceGo.transform.localPosition  = Vector3.zero;
        InstanceGo.transform.localScale  = Vector3.one;
        propertyScript = InstanceGo.GetComponent<PropertyPanelButtom>();
    }

    void OnEnable()
    {  
        InstanceGo.SetActive(true);
    }

    void OnDisable()
    {
        // This guards against the panel object having already been destroyed when this component
        // is disabled.
        if(InstanceGo != null)
            InstanceGo.SetActive(false);

    }

    public void UpdateHousingPanel(int houses, int hotels)
    {
        if(InstanceGo != null)
            InstanceGo.GetComponent<PropertyPanelButtom>().UpdateHousingPanel(houses, hotels);
    }

    public void PropertySetActive(int index)
    {
        propertyScript.PropertySetActive(index);
    }

    public void PropertySetDeactive(int index)
    {
        propertyScript.PropertySetDeactive(index);
    }

    public void SetOnTrade(int index)
    {
    }

    public void ActivateFreeJailChance()
    {
        propertyScript.ActivateFreeJailChance();
    }

    public void DeactivatedFreeJailChance()
    {
        propertyScript.DeactivatedFreeJailChance();
    }

    public void ActivateFreeJailCC()
    {
        propertyScript.ActivateFreeJailCC();
    }
    public void DeactivatedFreeJailCC()
    {
        propertyScript.DeactivatedFreeJailCC();
    }
}
