/*
 * Holds inspector-assigned arrays of the board's property, station and utility spaces.
 */
using UnityEngine;

public class Properties : MonoBehaviour {

    public Property[] properties;

    public Station[] stations;

    public Utility[] utilities;

}
