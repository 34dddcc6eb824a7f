/*
 * Binding converter between a bool and an automation ToggleState: true maps to On and false to
 * Off.
 */
using System;
using System.Windows.Data;
using System.Windows.Automation;

namespace SilverlightApplication1
{
    public class CheckStateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null or non-bool value makes this unboxing cast throw.
            bool isChecked = (bool)value;
            if (isChecked)
            {
                return ToggleState.On;
            }
            else
            {
                return ToggleState.Off;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ToggleState state = (ToggleState)value;
            // Only On gives true; Off and Indeterminate both give false.
            if (state == ToggleState.On)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
