using System.Collections.ObjectModel;

namespace Galmevan.BeeKit.CodeBaseAdaptation.Interfaces
{
    /// <summary>
    /// Holds the component definitions of the code base that may be placed inside it.
    /// </summary>
    public interface IPossibleChildComponentsContainer
    {
        /// <summary>
        /// Adds a component definition that may be placed inside this container.
        /// </summary>
        /// <param name="component">The component definition.</param>
        void AddPossibleChildComponent(ComponentBase component);

        /// <summary>
        /// Gets the component definitions that may be placed inside this container.
        /// </summary>
        ReadOnlyCollection<ComponentBase> PossibleChildComponents { get; }
    }
}
