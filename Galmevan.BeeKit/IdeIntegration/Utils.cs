using System.Xml;

using Galmevan.BeeKit.Helpers.Xml;

namespace Galmevan.BeeKit.IdeIntegration
{
    /// <summary>
    /// Helpers for the IDE integration.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Creates a namespace manager knowing the namespaces declared on the document's root:
        /// "ns" for the root's own namespace and each declared prefix.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <returns>The namespace manager.</returns>
        public static XmlNamespaceManager getInitializedNamespaceManager(XmlDocument doc)
        {
            return XmlHelper.CreateNamespaceManager(doc);
        }
    }
}
