using System.Xml;

using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;

namespace Galmevan.BeeKit.CodeBaseAdaptation
{
    /// <summary>
    /// A property whose value is the XML content of its element (e.g. a table), not edited in the
    /// property grid; file actions transform it into the file.
    /// </summary>
    public sealed class ComplexValueProperty
        : ValueProperty
    {
        /// <summary>
        /// Creates a <see cref="ComplexValueProperty"/> instance.
        /// </summary>
        internal ComplexValueProperty(ComponentBase component, IPropertyContainer propertyContainer, XmlElement propertyElement)
            : base(component, propertyContainer, propertyElement)
        {
        }
    }
}
