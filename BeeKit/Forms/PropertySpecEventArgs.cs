using System;

namespace Galmevan.BeeKit.Windows.Forms
{
    /// <summary>
    /// Carries a row of a <see cref="PropertyBag"/> and its value to and from the bag's listeners.
    /// </summary>
    public class PropertySpecEventArgs : EventArgs
    {
        private readonly PropertySpec _property;
        private object _value;

        /// <summary>
        /// Initializes a new instance for a row and a value.
        /// </summary>
        /// <param name="property">the row</param>
        /// <param name="value">the value to set, or null when the value is requested</param>
        public PropertySpecEventArgs(PropertySpec property, object value)
        {
            _property = property;
            _value = value;
        }

        /// <summary>
        /// Gets the row.
        /// </summary>
        public PropertySpec Property
        {
            get { return _property; }
        }

        /// <summary>
        /// Gets or sets the value: a listener of PropertyValueRequested sets it.
        /// </summary>
        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
