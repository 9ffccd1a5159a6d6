/*
 * Stores pre-game setup, namely the human player's name and the number of registered players, for
 * later reads. In Start it fills a default name list and four colour presets, and it fixes
 * startMoney at 2000, overwriting any inspector value.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerManager : MonoBehaviour {

    private int _regPlayer;
    private int turnPlayerId;
    [HideInInspector]
    public List<Vector4> topColorPresets;
    private string humanName;
    public int startMoney;
    public List<string> nameLibs;

	void Start ()
    {
        startMoney = 2000;
        turnPlayerId = 0;

        nameLibs = new List<string>();
        nameLibs.Add("Casandra");
        nameLibs.Add("Paijo");
        nameLibs.Add("Mikoto");
        nameLibs.Add("Michelle");
        nameLibs.Add("Igor");

        topColorPresets = new List<Vector4>();
        // Dividing by 255 maps 0–255 channel values into the 0–1 range of a colour vector, so an
        // alpha of 255 becomes 1.
        topColorPresets.Add(new Vector4(168, 255, 98, 255) / 255);
        topColorPresets.Add(new Vector4(234, 90, 90, 255) / 255);
        topColorPresets.Add(new Vector4(73, 120, 255, 255) / 255);
        topColorPresets.Add(new Vector4(255, 116, 205, 255) / 255);
        
	}

    public void SetHumanName (string name)
    {
        humanName = name;
    }

    public void SetRegisteredPlayer (int ammount)
    {
        _regPlayer = ammount;
    }

    public string GetHumanName()
    {
        return humanName;
    }

    public int GetRegisteredPlayers()
    {
        return _regPlayer;
    }
}
