/*
 * Keeps a single StateManager alive across scene loads. It passes Unity's Update and OnGUI calls
 * on to the active IStateBase, which starts as BeginState and is replaced through SwitchState.
 */
using UnityEngine;
using Assets.Code.States;
using Assets.Code.Interfaces;

public class StateManager : MonoBehaviour {

    private IStateBase activeState;
    public static StateManager instanceRef=null;

    void Awake() {
        if (instanceRef == null) {
            instanceRef = this;
            DontDestroyOnLoad(gameObject);
        } else {
            // A second copy arriving with a reloaded scene destroys itself at once, so only the
            // first instance drives the states.
            DestroyImmediate(gameObject);
        }
           
    }

	// Use this for initialization
	void Start () {
        activeState = new BeginState(this);
    }
	
	// Update is called once per frame
	void Update () {
        if(activeState != null) {
            activeState.StateUpdate();
        }
    }

    void OnGUI() {
        if (activeState != null) {
            activeState.ShowIt();
        }
    }

    public void SwitchState(IStateBase newState) {
        activeState = newState;
    }

    /// <summary>
    /// After Destroy, Unity's null check treats the static reference as null, so the StateManager
    /// in the reloaded Scene0 can become the instance.
    /// </summary>
    public void Reset() {
        Destroy(this.gameObject);
        Application.LoadLevel("Scene0");
        
    }
}
