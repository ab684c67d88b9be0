using System;
using System.ComponentModel;
using System.Globalization;
using Galmevan.BeeKit.CodeBaseAdaptation;

namespace Galmevan.BeeKit.Windows.Forms.PropertyEditors
{
    /// <summary>
    /// Converter of an EnumProperty row of a PropertyBag, whose value travels as the text of the
    /// enumeration: a string passes as it is, and the enumerations are the only values, so the grid
    /// lets the user pick one (EnumPropertyEditor) but not type one.
    /// </summary>
    class EnumPropertyConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return value is string ? value : base.ConvertFrom(context, culture, value);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Without the row in the context there are no values to give.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            PropertyBag.PropertySpecDescriptor descriptor = context == null ? null : context.PropertyDescriptor as PropertyBag.PropertySpecDescriptor;
            if (descriptor == null)
            {
                return null;
            }
            return new StandardValuesCollection(((EnumProperty)descriptor.Item.Tag).Enumerations);
        }
    }
}
