using UnityEngine;
using Assets.Code.Interfaces;

namespace Assets.Code.States
{
    /// <summary>
    /// The state while a game is played: entering it loads the board scene, where Manager1 reads the
    /// settings stored in PlayerManager.
    /// </summary>
    public class PlayState : IStateBase
    {
        public PlayState(StateManager managerRef)
        {
            Application.LoadLevel("Scene1");
        }

        public void StateUpdate()
        {
        }

        public void ShowIt()
        {
        }
    }
}
