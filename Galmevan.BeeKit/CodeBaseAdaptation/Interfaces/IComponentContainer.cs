using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Galmevan.BeeKit.CodeBaseAdaptation.Interfaces
{
    /// <summary>
    /// Holds the components of a project: the project itself or a container component.
    /// </summary>
    public interface IComponentContainer
    {
        /// <summary>
        /// Gets the components held directly by this container.
        /// </summary>
        IEnumerable<ComponentBase> Components { get; }

        /// <summary>
        /// Gets the component definitions of the code base that may be added here.
        /// </summary>
        ReadOnlyCollection<ComponentBase> PossibleChildComponents { get; }

        /// <summary>
        /// Adds a new component built from one of the <see cref="PossibleChildComponents"/>.
        /// </summary>
        /// <param name="possibleChildComponent">The component definition.</param>
        /// <returns>The component added.</returns>
        ComponentBase AddComponent(ComponentBase possibleChildComponent);

        /// <summary>
        /// Removes a component held directly by this container.
        /// </summary>
        /// <param name="component">The component to remove.</param>
        /// <returns>True when the component was removed.</returns>
        bool RemoveComponent(ComponentBase component);
    }
}
