using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;
using Galmevan.BeeKit.CodeBaseAdaptation.Properties;
using Galmevan.BeeKit.Validation;
using Microsoft.ApplicationBlocks.ExceptionManagement;

namespace Galmevan.BeeKit.CodeBaseAdaptation
{
    /// <summary>
    /// A property holding a text value (attributes value and default), written into its file in
    /// its format (attribute format, "{0}" when absent) where its regular expression (attributes
    /// regEx, a library entry name, and param1) matches. A value is checked against the code
    /// base's schema when it is set.
    /// </summary>
    public class ValueProperty
        : ComponentPropertyBase, IValueProperty
    {
        /// <summary>
        /// The placeholder of the value in the format.
        /// </summary>
        private const string ValuePlaceholder = "{0}";

        /// <summary>
        /// The expression finding the formatted value in the file, or null.
        /// </summary>
        private readonly IRegularExpression _regularExpression;

        /// <summary>
        /// Creates a <see cref="ValueProperty"/> instance.
        /// </summary>
        /// <param name="component">The component owning the property.</param>
        /// <param name="propertyContainer">The container holding the property.</param>
        /// <param name="propertyElement">The property element.</param>
        internal ValueProperty(ComponentBase component, IPropertyContainer propertyContainer, XmlElement propertyElement)
            : base(component, propertyContainer, propertyElement)
        {
            string entryName = propertyElement.GetAttribute("regEx");
            if (entryName.Length > 0)
            {
                _regularExpression = new RegularExpression(component.CodeBase.GetRegularExpressionEntry(entryName),
                    propertyElement.GetAttribute("param1"));
            }
        }

        #region Validation

        /// <summary>
        /// Raised when validation is starting.
        /// </summary>
        public event EventHandler<EventArgs> Validating;

        /// <summary>
        /// Raised when validation has finished.
        /// </summary>
        public event EventHandler<ValidatedEventArgs> Validated;

        /// <summary>
        /// Checks the property element against the code base's schema.
        /// </summary>
        /// <returns>True when the value is valid.</returns>
        public bool Validate()
        {
            return ValidateElement().Count == 0;
        }

        /// <summary>
        /// Checks the property element, raising <see cref="Validating"/> and <see cref="Validated"/>.
        /// </summary>
        /// <returns>The errors found.</returns>
        private ReadOnlyCollection<ValidationErrorBaseType> ValidateElement()
        {
            if (Validating != null)
            {
                Validating(this, EventArgs.Empty);
            }

            ReadOnlyCollection<ValidationErrorBaseType> errors = Component.CodeBase.Validator.Validate(
                PropertyElement.OwnerDocument, PropertyElement, false);

            if (Validated != null)
            {
                Validated(this, new ValidatedEventArgs(errors));
            }
            return errors;
        }
        #endregion

        /// <summary>
        /// Sets the value back to the default.
        /// </summary>
        public override void Reset()
        {
            Value = ValueDefault;
        }

        /// <summary>
        /// Puts a value into the format, e.g. "0x{0}" turns "1A" into "0x1A".
        /// </summary>
        /// <param name="unformattedValue">The value.</param>
        /// <returns>The formatted text.</returns>
        public string ValueToFormat(string unformattedValue)
        {
            return string.Format(CultureInfo.InvariantCulture, Format, unformattedValue);
        }

        /// <summary>
        /// Takes the value out of formatted text, e.g. "0x1A" gives "1A" for the format "0x{0}".
        /// </summary>
        /// <param name="formattedValue">The formatted text.</param>
        /// <returns>The value.</returns>
        /// <exception cref="FormatException">The text does not have the format.</exception>
        public string ValueFromFormat(string formattedValue)
        {
            string format = Format;
            int index = format.IndexOf(ValuePlaceholder, StringComparison.Ordinal);
            string prefix = format.Substring(0, index);
            string suffix = format.Substring(index + ValuePlaceholder.Length);
            if (formattedValue == null
                || formattedValue.Length < prefix.Length + suffix.Length
                || !formattedValue.StartsWith(prefix, StringComparison.Ordinal)
                || !formattedValue.EndsWith(suffix, StringComparison.Ordinal))
            {
                throw new FormatException(string.Format(Resources.ExceptionValueFormat, formattedValue, format));
            }
            return formattedValue.Substring(prefix.Length, formattedValue.Length - prefix.Length - suffix.Length);
        }

        /// <summary>
        /// Gets the format of the value in the file.
        /// </summary>
        public string Format
        {
            get
            {
                string format = PropertyElement.GetAttribute("format");
                return format.Length > 0 ? format : ValuePlaceholder;
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        public string ValueDefault
        {
            get
            {
                return PropertyElement.GetAttribute("default");
            }
        }

        /// <summary>
        /// Gets or sets the value. A value the schema refuses is not kept.
        /// </summary>
        /// <exception cref="PropertyInvalidValueException">The value is not valid.</exception>
        public string Value
        {
            get
            {
                return PropertyElement.GetAttribute("value");
            }
            set
            {
                string oldValue = PropertyElement.HasAttribute("value") ? Value : null;
                if (oldValue == value)
                {
                    return;
                }

                PropertyElement.SetAttribute("value", value);
                ReadOnlyCollection<ValidationErrorBaseType> errors = ValidateElement();
                if (errors.Count > 0)
                {
                    // The old attribute goes back as it was, or goes away when there was none.
                    if (oldValue == null)
                    {
                        PropertyElement.RemoveAttribute("value");
                    }
                    else
                    {
                        PropertyElement.SetAttribute("value", oldValue);
                    }
                    throw new PropertyInvalidValueException(errors);
                }
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Gets the options of the regular expression.
        /// </summary>
        public RegexOptions Options
        {
            get
            {
                return _regularExpression == null ? RegexOptions.None : _regularExpression.Options;
            }
        }

        /// <summary>
        /// Gets the regular expression finding the formatted value in the file, or null when the
        /// property is not written into the file.
        /// </summary>
        public string Expression
        {
            get
            {
                return _regularExpression == null ? null : _regularExpression.Expression;
            }
        }

        /// <summary>
        /// Thrown when a value set is not valid; the value is not kept.
        /// </summary>
        public sealed class PropertyInvalidValueException : BaseApplicationException
        {
            /// <summary>
            /// The validation errors of the value.
            /// </summary>
            private readonly ReadOnlyCollection<ValidationErrorBaseType> _errors;

            /// <summary>
            /// Creates a <see cref="PropertyInvalidValueException"/> instance.
            /// </summary>
            /// <param name="errors"><see cref="Errors"/></param>
            public PropertyInvalidValueException(ReadOnlyCollection<ValidationErrorBaseType> errors)
                : base(JoinErrors(errors))
            {
                _errors = errors;
            }

            private static string JoinErrors(ReadOnlyCollection<ValidationErrorBaseType> errors)
            {
                StringBuilder message = new StringBuilder(Resources.ExceptionPropertyInvalidValue);
                foreach (ValidationErrorBaseType error in errors)
                {
                    message.AppendLine().Append(error.Error);
                }
                return message.ToString();
            }

            /// <summary>
            /// Gets the validation errors of the value.
            /// </summary>
            public ReadOnlyCollection<ValidationErrorBaseType> Errors
            {
                get
                {
                    return _errors;
                }
            }
        }
    }
}
