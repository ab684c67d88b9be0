using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing.Design;

namespace Galmevan.BeeKit.Windows.Forms
{
    /// <summary>
    /// An object whose properties are the rows in <see cref="Properties"/>, for use as the
    /// SelectedObject of a PropertyGrid. It keeps no values: the grid reads and writes them through
    /// PropertyValueRequested and PropertyValueChanging.
    /// </summary>
    public class PropertyBag : ICustomTypeDescriptor
    {
        #region PropertySpecDescriptor

        /// <summary>
        /// Describes one row of the bag to the grid. Values go through the bag's events.
        /// </summary>
        public class PropertySpecDescriptor : PropertyDescriptor
        {
            private readonly PropertyBag _bag;
            private readonly PropertySpec _item;

            /// <summary>
            /// Initializes a new instance for a row of a bag.
            /// </summary>
            public PropertySpecDescriptor(PropertySpec item, PropertyBag bag, Attribute[] attributes)
                : base(item.Name, attributes)
            {
                _bag = bag;
                _item = item;
            }

            /// <summary>
            /// Gets the row described.
            /// </summary>
            public PropertySpec Item
            {
                get { return _item; }
            }

            public override Type ComponentType
            {
                get { return typeof(PropertyBag); }
            }

            public override bool IsReadOnly
            {
                get { return Attributes.Contains(ReadOnlyAttribute.Yes); }
            }

            public override Type PropertyType
            {
                get { return _item.PropertyType; }
            }

            /// <summary>
            /// A row can be reset when it is editable, has a default value and holds another value.
            /// </summary>
            public override bool CanResetValue(object component)
            {
                return !IsReadOnly && _item.DefaultValue != null && ShouldSerializeValue(component);
            }

            public override object GetValue(object component)
            {
                PropertySpecEventArgs e = new PropertySpecEventArgs(_item, null);
                _bag.OnPropertyValueRequested(e);
                return e.Value;
            }

            public override void ResetValue(object component)
            {
                SetValue(component, _item.DefaultValue);
            }

            /// <summary>
            /// A value the listener refuses by throwing is not kept and its error is shown here:
            /// Mono's PropertyGrid drops the exception without a word.
            /// </summary>
            public override void SetValue(object component, object value)
            {
                try
                {
                    _bag.OnPropertyValueChanging(new PropertySpecEventArgs(_item, value));
                }
                catch (Exception ex)
                {
                    UserMessage.Error(ex.Message);
                    return;
                }
                OnValueChanged(component, EventArgs.Empty);
            }

            /// <summary>
            /// The grid shows a value in bold when it differs from the default.
            /// </summary>
            public override bool ShouldSerializeValue(object component)
            {
                return !Equals(_item.DefaultValue, GetValue(component));
            }
        }

        #endregion

        private readonly Collection<PropertySpec> _properties = new Collection<PropertySpec>();

        /// <summary>
        /// Raised when the grid needs the value of a row; the listener sets e.Value.
        /// </summary>
        public event EventHandler<PropertySpecEventArgs> PropertyValueRequested;

        /// <summary>
        /// Raised when the grid sets the value of a row; an exception thrown by the listener
        /// refuses the value.
        /// </summary>
        public event EventHandler<PropertySpecEventArgs> PropertyValueChanging;

        /// <summary>
        /// Gets the rows of the bag.
        /// </summary>
        public Collection<PropertySpec> Properties
        {
            get { return _properties; }
        }

        protected virtual void OnPropertyValueRequested(PropertySpecEventArgs e)
        {
            EventHandler<PropertySpecEventArgs> handler = PropertyValueRequested;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnPropertyValueChanging(PropertySpecEventArgs e)
        {
            EventHandler<PropertySpecEventArgs> handler = PropertyValueChanging;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #region ICustomTypeDescriptor Members

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            List<PropertyDescriptor> descriptors = new List<PropertyDescriptor>();
            foreach (PropertySpec spec in Properties)
            {
                List<Attribute> specAttributes = new List<Attribute>();
                if (spec.Category != null)
                {
                    specAttributes.Add(new CategoryAttribute(spec.Category));
                }
                if (spec.EditorTypeName != null)
                {
                    specAttributes.Add(new EditorAttribute(spec.EditorTypeName, typeof(UITypeEditor).AssemblyQualifiedName));
                }
                if (spec.Attributes != null)
                {
                    specAttributes.AddRange(spec.Attributes);
                }
                descriptors.Add(new PropertySpecDescriptor(spec, this, specAttributes.ToArray()));
            }
            return new PropertyDescriptorCollection(descriptors.ToArray());
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(new Attribute[0]);
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return null;
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        #endregion
    }
}
