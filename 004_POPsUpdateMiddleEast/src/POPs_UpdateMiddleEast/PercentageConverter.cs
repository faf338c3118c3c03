/*
 * Formats a numeric binding value as a percentage label for display; the conversion works in one
 * direction only.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace POPs_UpdateMiddleEast
{
    class PercentageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            // Values below 1 show as "0 %". Others use "#.#", so 42.35 gives "42.4 %" and 50 gives
            // "50 %".
            if (System.Convert.ToDouble(value.ToString()) < 1)
                return "0 %";
            else
                return System.Convert.ToDouble(value.ToString()).ToString("#.#") + " %";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
