using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;

using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;

namespace Galmevan.BeeKit.CodeBaseAdaptation
{
    /// <summary>
    /// A component that holds other components. As a definition it holds the definitions that may
    /// be placed inside it (nested under it in CodeBase.xml); in a project it holds the components
    /// in its components element.
    /// </summary>
    public sealed class ContainerComponent
        : ComponentBase, IPossibleChildComponentsContainer, IComponentContainer
    {
        /// <summary>
        /// The definitions that may be placed inside; filled for a definition only.
        /// </summary>
        private readonly List<ComponentBase> _possibleChildComponents = new List<ComponentBase>();

        /// <summary>
        /// The components held in a project.
        /// </summary>
        private readonly List<ComponentBase> _components = new List<ComponentBase>();

        /// <summary>
        /// Creates a <see cref="ContainerComponent"/> instance; a project's container also loads
        /// the components it holds.
        /// </summary>
        internal ContainerComponent(CodeBase codeBase, string directoryPath, ComponentBase definition,
            XmlElement componentXml, XmlNamespaceManager namespaceManager, IComponentContainer container)
            : base(codeBase, directoryPath, definition, componentXml, namespaceManager, container)
        {
            if (definition != null)
            {
                foreach (XmlNode node in componentXml.SelectNodes(string.Format("./{0}:components/{0}:component", componentXml.Prefix), namespaceManager))
                {
                    _components.Add(Load(codeBase, (XmlElement)node, namespaceManager, this));
                }
            }
        }

        /// <summary>
        /// Adds a definition that may be placed inside this container.
        /// </summary>
        /// <param name="component">The component definition.</param>
        public void AddPossibleChildComponent(ComponentBase component)
        {
            _possibleChildComponents.Add(component);
        }

        /// <summary>
        /// Gets the definitions that may be placed inside; for a project's component those of its
        /// definition.
        /// </summary>
        public ReadOnlyCollection<ComponentBase> PossibleChildComponents
        {
            get
            {
                return Definition == null
                    ? _possibleChildComponents.AsReadOnly()
                    : ((ContainerComponent)Definition).PossibleChildComponents;
            }
        }

        /// <summary>
        /// Gets the components held in a project.
        /// </summary>
        public IEnumerable<ComponentBase> Components
        {
            get
            {
                return _components.AsReadOnly();
            }
        }

        /// <summary>
        /// Adds a new component built from one of the <see cref="PossibleChildComponents"/>.
        /// </summary>
        /// <param name="possibleChildComponent">The component definition.</param>
        /// <returns>The component added.</returns>
        public ComponentBase AddComponent(ComponentBase possibleChildComponent)
        {
            return AddChildComponent(this, ComponentXml, _components, possibleChildComponent);
        }

        /// <summary>
        /// Removes a component held directly by this container.
        /// </summary>
        /// <param name="component">The component to remove.</param>
        /// <returns>True when the component was removed.</returns>
        public bool RemoveComponent(ComponentBase component)
        {
            return RemoveChildComponent(_components, component);
        }

        /// <summary>
        /// Disposes of the component and the components it holds.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            foreach (ComponentBase component in _components)
            {
                component.Dispose();
            }
        }
    }
}
