// Stand-in for the Silverlight runtime's System.Windows.Data. The screen is written afresh each
// time, so a binding reads its value when asked and tracks no changes.
using System.Globalization;

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public enum BindingMode
    {
        OneWay,
        TwoWay
    }

    public class Binding
    {
        public string Path { get; set; }

        public BindingMode Mode { get; set; }

        public IValueConverter Converter { get; set; }

        /// <summary>
        /// Reads the path from the source by reflection and passes it through the converter.
        /// </summary>
        public object Evaluate(object source, Type targetType)
        {
            object value = source.GetType().GetProperty(this.Path).GetValue(source);
            return this.Converter == null ? value : this.Converter.Convert(value, targetType, null, CultureInfo.CurrentCulture);
        }
    }
}
