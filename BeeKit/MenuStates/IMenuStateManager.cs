namespace Galmevan.BeeKit.Windows.MenuStates
{
    /// <summary>
    /// Interface to broadcast a change in the state of the system
    /// </summary>
    internal interface IMenuStateManager
    {
        /// <summary>
        /// Broadcasts the new state to whatever tracks menu availability.
        /// </summary>
        void ChangeState(MenuStateBase state);
    }
}
