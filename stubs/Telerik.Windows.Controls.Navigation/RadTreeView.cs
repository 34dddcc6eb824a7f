// Stand-in for Telerik's RadTreeView control for Silverlight (Telerik.Windows.Controls.Navigation):
// in place of drawing, it writes its tree as plain text.
using System.Collections;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class RadTreeView : ItemsControl
    {
        public DataTemplate ItemTemplate { get; set; }

        public Style ItemContainerStyle { get; set; }

        public bool IsOptionElementsEnabled { get; set; }

        /// <summary>
        /// One line an item, indented by level, and an expanded item's children beneath it.
        /// </summary>
        public override string ToString()
        {
            StringBuilder screen = new StringBuilder();
            this.Write(screen, this.ItemsSource ?? this.Items, this.ItemTemplate, "");
            return screen.ToString();
        }

        private void Write(StringBuilder screen, IEnumerable items, DataTemplate template, string indent)
        {
            foreach (object item in items)
            {
                // A new container is made for each item on every write and set once from the
                // style; the binding's Mode is not read, so nothing flows back to the item as a
                // TwoWay binding would in Telerik's control.
                RadTreeViewItem container = new RadTreeViewItem();
                foreach (Setter setter in this.ItemContainerStyle?.Setters ?? new())
                {
                    PropertyInfo property = typeof(RadTreeViewItem).GetProperty(setter.Property);
                    Binding binding = setter.Value as Binding;
                    property.SetValue(container, binding == null ? setter.Value : binding.Evaluate(item, property.PropertyType));
                }
                string check = !this.IsOptionElementsEnabled ? "" : container.CheckState == ToggleState.On ? "[x] " : "[ ] ";
                string header = template == null ? item.ToString() : template.LoadContent(item).ToString();
                screen.Append(indent + check + header + (container.IsSelected ? " *" : "") + "\n");
                HierarchicalDataTemplate hierarchical = template as HierarchicalDataTemplate;
                if (container.IsExpanded && hierarchical != null)
                {
                    this.Write(screen, (IEnumerable)hierarchical.ItemsSource.Evaluate(item, typeof(IEnumerable)), hierarchical.ItemTemplate, indent + "    ");
                }
            }
        }
    }

    public class RadTreeViewItem
    {
        public ToggleState CheckState { get; set; }

        public bool IsSelected { get; set; }

        public bool IsExpanded { get; set; }
    }
}
