using System.Collections.Generic;
using System.Collections.ObjectModel;

using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;

namespace Galmevan.BeeKit.CodeBaseAdaptation
{
    /// <summary>
    /// The top level of a code base's component definitions: those that may be placed directly in
    /// a project.
    /// </summary>
    public sealed class PossibleChildComponentsContainer
        : IPossibleChildComponentsContainer
    {
        /// <summary>
        /// The code base holding the definitions.
        /// </summary>
        private readonly CodeBase _codeBase;

        /// <summary>
        /// The component definitions in code base order.
        /// </summary>
        private readonly List<ComponentBase> _components = new List<ComponentBase>();

        /// <summary>
        /// Creates a <see cref="PossibleChildComponentsContainer"/> instance.
        /// </summary>
        /// <param name="codeBase">The code base holding the definitions.</param>
        public PossibleChildComponentsContainer(CodeBase codeBase)
        {
            _codeBase = codeBase;
        }

        /// <summary>
        /// Gets the code base holding the definitions.
        /// </summary>
        public CodeBase CodeBase
        {
            get
            {
                return _codeBase;
            }
        }

        /// <summary>
        /// Adds a component definition.
        /// </summary>
        /// <param name="component">The component definition.</param>
        public void AddPossibleChildComponent(ComponentBase component)
        {
            _components.Add(component);
        }

        /// <summary>
        /// Removes and disposes of every component definition.
        /// </summary>
        public void ClearComponents()
        {
            foreach (ComponentBase component in _components)
            {
                component.Dispose();
            }
            _components.Clear();
        }

        /// <summary>
        /// Gets the component definitions.
        /// </summary>
        public ReadOnlyCollection<ComponentBase> PossibleChildComponents
        {
            get
            {
                return _components.AsReadOnly();
            }
        }
    }
}
