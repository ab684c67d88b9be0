using System.ComponentModel;
using System.Xml;

using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;

namespace Galmevan.BeeKit.CodeBaseAdaptation
{
    /// <summary>
    /// Base of the properties of a component, each read from one property element of a file's
    /// properties: valueProperty, enumProperty, booleanProperty or complexProperty.
    /// </summary>
    public abstract class ComponentPropertyBase
        : IProperty
    {
        /// <summary>
        /// The component owning the property.
        /// </summary>
        private readonly ComponentBase _component;

        /// <summary>
        /// The container holding the property.
        /// </summary>
        private readonly IPropertyContainer _propertyContainer;

        /// <summary>
        /// The property element.
        /// </summary>
        private readonly XmlElement _propertyElement;

        /// <summary>
        /// Creates a <see cref="ComponentPropertyBase"/> instance.
        /// </summary>
        /// <param name="component"><see cref="Component"/></param>
        /// <param name="propertyContainer"><see cref="PropertyContainer"/></param>
        /// <param name="propertyElement"><see cref="PropertyElement"/></param>
        protected ComponentPropertyBase(ComponentBase component, IPropertyContainer propertyContainer, XmlElement propertyElement)
        {
            _component = component;
            _propertyContainer = propertyContainer;
            _propertyElement = propertyElement;
        }

        /// <summary>
        /// Creates the property described by a property element; an enumProperty becomes an
        /// <see cref="EnumProperty"/> holding the values of its item elements.
        /// </summary>
        /// <param name="component">The component owning the property.</param>
        /// <param name="propertyContainer">The container holding the property.</param>
        /// <param name="propertyElement">The property element.</param>
        /// <param name="namespaceManager">The namespace manager for XML handling.</param>
        /// <returns>The property.</returns>
        public static IProperty Create(ComponentBase component, IPropertyContainer propertyContainer,
            XmlElement propertyElement, XmlNamespaceManager namespaceManager)
        {
            switch (propertyElement.LocalName)
            {
                case "booleanProperty":
                    return new BooleanProperty(component, propertyContainer, propertyElement);
                case "complexProperty":
                    return new ComplexValueProperty(component, propertyContainer, propertyElement);
                case "enumProperty":
                    EnumProperty enumProperty = new EnumProperty(new ValueProperty(component, propertyContainer, propertyElement));
                    foreach (XmlNode item in propertyElement.ChildNodes)
                    {
                        if (item.LocalName == "item")
                        {
                            enumProperty.AddEnumeration(((XmlElement)item).GetAttribute("value"));
                        }
                    }
                    return enumProperty;
                default:
                    return new ValueProperty(component, propertyContainer, propertyElement);
            }
        }

        /// <summary>
        /// Raised when the value of the property has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">The name of the changed member.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Sets the property back to its default.
        /// </summary>
        public abstract void Reset();

        /// <summary>
        /// Gets the component owning the property.
        /// </summary>
        public ComponentBase Component
        {
            get
            {
                return _component;
            }
        }

        /// <summary>
        /// Gets the container holding the property.
        /// </summary>
        public IPropertyContainer PropertyContainer
        {
            get
            {
                return _propertyContainer;
            }
        }

        /// <summary>
        /// Gets the property element.
        /// </summary>
        public XmlElement PropertyElement
        {
            get
            {
                return _propertyElement;
            }
        }

        /// <summary>
        /// Gets the name of the property (attribute name).
        /// </summary>
        public string Name
        {
            get
            {
                return _propertyElement.GetAttribute("name");
            }
        }

        /// <summary>
        /// Gets the name shown to the user (attribute displayName, else the name).
        /// </summary>
        public string DisplayName
        {
            get
            {
                string displayName = _propertyElement.GetAttribute("displayName");
                return displayName.Length > 0 ? displayName : Name;
            }
        }

        /// <summary>
        /// Gets the description shown to the user (attribute description).
        /// </summary>
        public string Description
        {
            get
            {
                return _propertyElement.GetAttribute("description");
            }
        }

        /// <summary>
        /// Gets the name of the external editor to edit the property with (attribute editor), or
        /// null.
        /// </summary>
        public string PreferredEditor
        {
            get
            {
                return _propertyElement.HasAttribute("editor") ? _propertyElement.GetAttribute("editor") : null;
            }
        }
    }
}
