/*
 * Holds scene references to panels, the canvas and the top-menu buttons for other scripts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParentGameObject : MonoBehaviour
{
    public GameObject topPanel;

    public GameObject canvas;

    public GameObject buttomPanelPlayerProperty;

    public Button[] topMenuButton;

}
