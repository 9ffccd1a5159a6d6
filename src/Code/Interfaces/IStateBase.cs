namespace Assets.Code.Interfaces
{
    /// <summary>
    /// A state of the game; StateManager calls StateUpdate from its Update and ShowIt from its OnGUI.
    /// </summary>
    public interface IStateBase
    {
        void StateUpdate();
        void ShowIt();
    }
}
