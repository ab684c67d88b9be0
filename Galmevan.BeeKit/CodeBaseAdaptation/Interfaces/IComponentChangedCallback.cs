namespace Galmevan.BeeKit.CodeBaseAdaptation.Interfaces
{
    /// <summary>
    /// Callback the components of a project use to tell the project that they changed.
    /// </summary>
    internal interface IComponentChangedCallback
    {
        /// <summary>
        /// Called after a property value changed or a component was added or removed.
        /// </summary>
        /// <param name="componentsChanged">True when a component was added or removed.</param>
        void ComponentChanged(bool componentsChanged);
    }
}
