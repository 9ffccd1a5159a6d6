using Assets.Code.Interfaces;

namespace Assets.Code.States
{
    /// <summary>
    /// The state while the menu scene shows; SceneManager0 runs the menu itself.
    /// </summary>
    public class BeginState : IStateBase
    {
        public BeginState(StateManager managerRef)
        {
        }

        public void StateUpdate()
        {
        }

        public void ShowIt()
        {
        }
    }
}
