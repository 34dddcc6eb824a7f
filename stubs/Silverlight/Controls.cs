// Stand-in for the Silverlight runtime's System.Windows.Controls: each control writes itself as
// plain text, a panel its children in turn, an items control one line an item.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public UIElement Content { get; set; }

        public override string ToString()
        {
            return this.Content.ToString();
        }
    }

    public class Grid : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();

        public List<ColumnDefinition> ColumnDefinitions { get; } = new List<ColumnDefinition>();

        public static void SetColumn(UIElement element, int value)
        {
            element.GridColumn = value;
        }

        public override string ToString()
        {
            return string.Concat(this.Children.OrderBy(child => child.GridColumn));
        }
    }

    /// <summary>
    /// Empty here; Silverlight's ColumnDefinition has Width, MinWidth and MaxWidth.
    /// </summary>
    public class ColumnDefinition
    {
    }

    public class ItemsControl : FrameworkElement
    {
        public List<object> Items { get; } = new List<object>();

        /// <summary>
        /// Silverlight throws when this is set while Items holds entries; this stub checks nothing
        /// and lets it win.
        /// </summary>
        public IEnumerable ItemsSource { get; set; }

        public override string ToString()
        {
            return string.Concat((this.ItemsSource ?? this.Items).Cast<object>().Select(item => item + "\n"));
        }
    }

    public class ListBox : ItemsControl
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }

        public override string ToString()
        {
            return this.Text;
        }
    }
}
