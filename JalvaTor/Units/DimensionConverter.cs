/*
 * Converts a length between inches and millimetres at 25.4 mm per inch.
 */
using ScanPackHelper;

namespace JalvaTor.Units
{
    /// <summary>Converts lengths between the job units.</summary>
    public static class DimensionConverter
    {
        private const double MillimetersPerInch = 25.4;

        public static double ConvertDimension(UserUnits from, double value, UserUnits to)
        {
            if (from == to)
            {
                return value;
            }
            // Any target other than inches multiplies: 2 in gives 50.8 mm, and 50.8 mm gives 2 in.
            return to == UserUnits.inches ? value / MillimetersPerInch : value * MillimetersPerInch;
        }
    }
}
