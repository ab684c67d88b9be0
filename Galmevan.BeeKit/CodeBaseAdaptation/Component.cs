using System.Xml;

using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;

namespace Galmevan.BeeKit.CodeBaseAdaptation
{
    /// <summary>
    /// A component that holds no other components.
    /// </summary>
    public sealed class Component
        : ComponentBase
    {
        /// <summary>
        /// Creates a <see cref="Component"/> instance.
        /// </summary>
        internal Component(CodeBase codeBase, string directoryPath, ComponentBase definition,
            XmlElement componentXml, XmlNamespaceManager namespaceManager, IComponentContainer container)
            : base(codeBase, directoryPath, definition, componentXml, namespaceManager, container)
        {
        }
    }
}
