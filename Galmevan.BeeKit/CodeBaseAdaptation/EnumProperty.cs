using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using System.Xml;

using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;
using Galmevan.BeeKit.Validation;

namespace Galmevan.BeeKit.CodeBaseAdaptation
{
    /// <summary>
    /// Represents a component property that may only have enumeration values.
    /// </summary>
    /// <remarks>
    /// This class implements the decorator pattern.
    /// </remarks>
    public sealed class EnumProperty
        : IValueProperty
    {
        /// <summary>
        /// Stores references to all enumerations.
        /// </summary>
        private readonly List<string> _enumerations = new List<string>();

        /// <summary>
        /// The decorated property.
        /// </summary>
        private readonly ValueProperty _property;

        /// <summary>
        /// Creates a <see href="EnumProperty"/> instance that decorates the given property.
        /// </summary>
        /// <param name="property">The property to be decorated.</param>
        internal EnumProperty(ValueProperty property)
        {
            // The decorated property is kept for the life of this object, and every member below
            // forwards to it, so state and validation live in one place.
            _property = property;
            // Subscribing to all three events lets listeners attach to this decorator alone and
            // still see changes and validation from the wrapped property.
            _property.Validating += _property_Validating;
            _property.Validated += _property_Validated;
            _property.PropertyChanged += _property_PropertyChanged;
        }

        /// <summary>
        /// Adds an enumeration value to the property.
        /// </summary>
        /// <param name="enumeration">The enumeration value to be added.</param>
        public void AddEnumeration(string enumeration)
        {
            // Duplicates and nulls are accepted as given; nothing here checks the value against
            // the property or against earlier entries.
            _enumerations.Add(enumeration);
        }

        /// <summary>
        /// Gets a collection of all the component's enumeration values.
        /// </summary>
        public ReadOnlyCollection<string> Enumerations
        {
            get
            {
                // Callers get a read-only view of the live list, so values added later show up in
                // views already handed out, but callers cannot add to the list themselves.
                return _enumerations.AsReadOnly();
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raised when a property has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised when a property has changed.
        /// </summary>
        /// <param name="e">Information about the event.</param>
        private void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Checking for null first means raising the event with no subscribers does nothing
            // instead of throwing.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }
        /// <summary>
        /// Forwards the <see cref="ValueProperty"/> <see cref="INotifyPropertyChanged.PropertyChanged"/> event.
        /// </summary>
        /// <param name="sender"><see cref="ValueProperty"/></param>
        /// <param name="e">Information about the event and its related property.</param>
        private void _property_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The original event arguments are passed on unchanged, but the sender becomes this
            // decorator rather than the wrapped property.
            OnPropertyChanged(e);
        }

        #endregion

        #region Validation

        /// <summary>
        /// Raised when validation is starting.
        /// </summary>
        public event EventHandler<EventArgs> Validating;

        /// <summary>
        /// Raised when validation is starting.
        /// </summary>
        private void OnValidating()
        {
            if (Validating != null)
            {
                // Subscribers see this decorator as the sender, so they can tell it apart from a
                // bare value property.
                Validating(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Raised when validation is starting on the <see cref="ValueProperty"/>.
        /// </summary>
        /// <param name="sender">The <see cref="ValueProperty"/>.</param>
        /// <param name="e">Information about the event.</param>
        private void _property_Validating(object sender, EventArgs e)
        {
            // Validation is only ever started on the wrapped property; this handler just re-raises
            // the start under this decorator.
            OnValidating();
        }

        /// <summary>
        /// Raised when validation has finished.
        /// </summary>
        public event EventHandler<ValidatedEventArgs> Validated;

        /// <summary>
        /// Raised when validation has finished.
        /// </summary>
        /// <param name="e">Information about the validation.</param>
        private void OnValidated(ValidatedEventArgs e)
        {
            if (Validated != null)
            {
                // The wrapped property's result arguments are passed through as they are, so
                // subscribers see the same outcome the wrapped property reported.
                Validated(this, e);
            }
        }
        /// <summary>
        /// Raised when validation has finished on the <see cref="ValueProperty"/>.
        /// </summary>
        /// <param name="sender">The <see cref="ValueProperty"/>.</param>
        /// <param name="e">Information about the validation.</param>
        private void _property_Validated(object sender, ValidatedEventArgs e)
        {
            // This handler keeps the finish notification paired with the start forwarded by
            // _property_Validating.
            OnValidated(e);
        }

        /// <summary>
        /// Forwards to <see cref="ValueProperty.Validate"/>.
        /// </summary>
        /// <returns>Forwards to <see cref="ValueProperty.Validate"/>.</returns>
        public bool Validate()
        {
            // The enumeration list takes no part in validation here; the result is whatever the
            // wrapped property returns.
            return _property.Validate();
        }
        #endregion

        /// <summary>
        /// Forwards the <see cref="ValueProperty"/> <see cref="ComponentPropertyBase.PropertyElement"/> property.
        /// </summary>
        public System.Xml.XmlElement PropertyElement
        {
            get
            {
                // Reads return the wrapped property's element, so this decorator and the wrapped
                // property always share one XML node.
                return _property.PropertyElement;
            }
            // Assignments are discarded; the element can only be changed through the wrapped
            // property.
            set
            {
            }
        }

        /// <summary>
        /// Forwards to <see cref="ValueProperty.Reset"/>.
        /// </summary>
        public void Reset()
        {
            // Resetting acts on the wrapped property, and the enumeration list is left as it is.
            _property.Reset();
        }

        #region IProperty Members

        /// <summary>
        /// Forwards the <see cref="ValueProperty"/> <see cref="IProperty.Component"/> property.
        /// </summary>
        public ComponentBase Component
        {
            get
            {
                return _property.Component;
            }
        }

        /// <summary>
        /// Forwards the <see cref="ValueProperty"/> <see cref="IProperty.PropertyContainer"/> property.
        /// </summary>
        public IPropertyContainer PropertyContainer
        {
            get
            {
                return _property.PropertyContainer;
            }
        }

        /// <summary>
        /// Forwards the <see cref="ValueProperty"/> <see cref="IProperty.Name"/> property.
        /// </summary>
        public string Name
        {
            get
            {
                return _property.Name;
            }
        }

        /// <summary>
        /// Forwards the <see cref="ValueProperty"/> <see cref="IProperty.DisplayName"/> property.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return _property.DisplayName;
            }
        }

        /// <summary>
        /// Forwards the <see cref="ValueProperty"/> <see cref="IProperty.Description"/> property.
        /// </summary>
        public string Description
        {
            get
            {
                return _property.Description;
            }
        }
        #endregion

        #region IValueProperty Members

        /// <summary>
        /// Forwards to <see cref="ValueProperty.ValueToFormat"/>.
        /// </summary>
        /// <param name="unformattedValue">Forwards to <see cref="ValueProperty.ValueToFormat"/>.</param>
        /// <returns>Forwards to <see cref="ValueProperty.ValueToFormat"/>.</returns>
        public string ValueToFormat(string unformattedValue)
        {
            return _property.ValueToFormat(unformattedValue);
        }

        /// <summary>
        /// Forwards to <see cref="ValueProperty.ValueFromFormat"/>.
        /// </summary>
        /// <param name="formattedValue">Forwards to <see cref="ValueProperty.ValueFromFormat"/>.</param>
        /// <returns>Forwards to <see cref="ValueProperty.ValueFromFormat"/>.</returns>
        public string ValueFromFormat(string formattedValue)
        {
            return _property.ValueFromFormat(formattedValue);
        }

        /// <summary>
        /// Forwards the <see cref="ValueProperty"/> <see cref="IValueProperty.Format"/> property.
        /// </summary>
        public string Format
        {
            get
            {
                return _property.Format;
            }
        }

        /// <summary>
        /// Forwards the <see cref="ValueProperty"/> <see cref="IValueProperty.ValueDefault"/> property.
        /// </summary>
        public string ValueDefault
        {
            get
            {
                return _property.ValueDefault;
            }
        }

        /// <summary>
        /// Forwards the <see cref="ValueProperty"/> <see cref="IValueProperty.Value"/> property.
        /// </summary>
        public string Value
        {
            [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers")]
            get
            {
                return _property.Value;
            }
            [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers")]
            set
            {
                // Writes go straight to the wrapped property, and any change notification it
                // raises comes back here through _property_PropertyChanged.
                _property.Value = value;
            }
        }
        #endregion

        #region IRegularExpression Members

        /// <summary>
        /// Forwards the external <see cref="RegularExpressionEntry"/> <see cref="IRegularExpression.Options"/> property.
        /// </summary>
        public RegexOptions Options
        {
            get
            {
                return _property.Options;
            }
        }

        /// <summary>
        /// Forwards the external <see cref="RegularExpressionEntry"/> <see cref="IRegularExpression.Expression"/> property.
        /// </summary>
        public string Expression
        {
            get
            {
                return _property.Expression;
            }
        }
        #endregion
    }
}
