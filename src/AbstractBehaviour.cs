/*
 * Lets a subclass turn on or off every listed script, or a single one by its index in the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class AbstractBehaviour : MonoBehaviour
{
    public List<MonoBehaviour> listScripts;

    protected void ToogleAllScripts(bool value)
    {
        for(int a=0; a<listScripts.Count; a++)
        {
            listScripts[a].enabled = value;
        }
    }

    protected void SetScript(int number, bool value)
    {
        if(listScripts.Count >= 1)
        {
            listScripts[number].enabled = value;
        }
    }
}
