using System;
using System.ComponentModel;
using System.Globalization;

namespace JalvaTor.Helpers
{
    /// <summary>
    /// Shows the job settings expandable in the property grid, under the display name of their class.
    /// </summary>
    public class JobSettingsTypeConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null)
                return ((DisplayNameAttribute)TypeDescriptor.GetAttributes(value)[typeof(DisplayNameAttribute)]).DisplayName;
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
