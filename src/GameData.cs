/*
 * Holds three splash textures; its reset and score methods do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameData : MonoBehaviour
{
    public Texture2D beginStateSplash;
    public Texture2D lostStateSplash;
    public Texture2D wonStateSplash;

	void Start () {
	
	}

    public void ResetPlayer()
    {
    }

    public void SetScore()
    {
    }
}
