using System.Xml;

using Galmevan.BeeKit.Helpers.Xml;
using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;

namespace Galmevan.BeeKit.CodeBaseAdaptation
{
    /// <summary>
    /// A property holding a boolean, stored and written into its file as "1" or "0".
    /// </summary>
    public sealed class BooleanProperty
        : ValueProperty
    {
        /// <summary>
        /// Creates a <see cref="BooleanProperty"/> instance.
        /// </summary>
        internal BooleanProperty(ComponentBase component, IPropertyContainer propertyContainer, XmlElement propertyElement)
            : base(component, propertyContainer, propertyElement)
        {
        }

        /// <summary>
        /// Gets or sets the value as a boolean.
        /// </summary>
        public new bool Value
        {
            get
            {
                return XmlHelper.ParseBoolean(base.Value);
            }
            set
            {
                base.Value = value ? "1" : "0";
            }
        }

        /// <summary>
        /// Gets the default value as a boolean.
        /// </summary>
        public new bool ValueDefault
        {
            get
            {
                return XmlHelper.ParseBoolean(base.ValueDefault);
            }
        }
    }
}
