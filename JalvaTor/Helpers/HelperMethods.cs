using System;
using System.Linq.Expressions;

namespace JalvaTor.Helpers
{
    public static partial class HelperMethods
    {
        /// <summary>
        /// The name of the member an expression reads, e.g. () => settings.DigitalGain gives
        /// "DigitalGain".
        /// </summary>
        public static string GetVariableName<T>(Expression<Func<T>> expression)
        {
            return ((MemberExpression)expression.Body).Member.Name;
        }
    }
}
