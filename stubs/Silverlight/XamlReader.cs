// Stand-in for the Silverlight runtime's XAML parser, behind Application.LoadComponent: reads a
// page that the markup compile embedded, and builds its objects by reflection.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using System.Xml.Linq;

namespace System.Windows
{
    internal class XamlReader
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        private static readonly string[] ContentProperties = { "Children", "Items", "Content", "Setters" };

        private readonly object component;

        private readonly Dictionary<string, object> resources = new Dictionary<string, object>();

        public XamlReader(object component)
        {
            this.component = component;
        }

        /// <summary>
        /// "/Assembly;component/Page.xaml" names the resource "Page.xaml" in the component's assembly.
        /// </summary>
        public void Load(Uri resourceLocator)
        {
            string name = resourceLocator.OriginalString.Split(";component/")[1];
            using Stream stream = this.component.GetType().Assembly.GetManifestResourceStream(name);
            this.Build(XElement.Load(stream), this.component, null);
        }

        private object Build(XElement element, object target, object dataContext)
        {
            object item = target ?? Activator.CreateInstance(this.Resolve(element.Name));
            if (item is FrameworkElement frameworkElement)
            {
                // Silverlight inherits DataContext from the parent at run time; here each built
                // element is given the context passed down at load, null outside a template, so a
                // parent's later DataContext reaches no child.
                frameworkElement.DataContext = dataContext;
            }
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                string[] name = attribute.Name.LocalName.Split('.');
                if (attribute.Name == X + "Name")
                {
                    this.component.GetType().GetField(attribute.Value, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this.component, item);
                }
                else if (name.Length == 2)
                {
                    MethodInfo setter = this.Resolve(element.GetDefaultNamespace() + name[0]).GetMethod("Set" + name[1]);
                    setter.Invoke(null, new[] { item, this.Convert(attribute.Value, setter.GetParameters()[1].ParameterType, element, item) });
                }
                else if (attribute.Name.Namespace != X)
                {
                    this.SetProperty(item, name[0], attribute.Value, element);
                }
            }
            foreach (XElement child in element.Elements())
            {
                string[] name = child.Name.LocalName.Split('.');
                if (name.Length == 2)
                {
                    PropertyInfo property = item.GetType().GetProperty(name[1]);
                    foreach (XElement value in child.Elements())
                    {
                        this.Add(item, property, value, dataContext);
                    }
                }
                else if (item is DataTemplate template)
                {
                    template.LoadContent = context => (FrameworkElement)this.Build(child, null, context);
                }
                else
                {
                    // Silverlight finds the content property through the type's ContentProperty
                    // attribute; here it is the first property whose name is in ContentProperties,
                    // and a type with none throws.
                    this.Add(item, item.GetType().GetProperties().First(p => ContentProperties.Contains(p.Name)), child, dataContext);
                }
            }
            return item;
        }

        private void Add(object item, PropertyInfo property, XElement element, object dataContext)
        {
            object value = this.Build(element, null, dataContext);
            object current = property.GetValue(item);
            if (current is IDictionary dictionary)
            {
                string key = element.Attribute(X + "Key").Value;
                dictionary.Add(key, value);
                this.resources[key] = value;
            }
            else if (current is IList list)
            {
                list.Add(value);
            }
            else
            {
                property.SetValue(item, value);
            }
        }

        private void SetProperty(object item, string name, string text, XElement element)
        {
            PropertyInfo property = item.GetType().GetProperty(name);
            property.SetValue(item, this.Convert(text, property.PropertyType, element, item));
        }

        /// <summary>
        /// A binding that the property cannot hold gives its value from the item's DataContext.
        /// </summary>
        private object Convert(string text, Type type, XElement element, object item)
        {
            if (text.StartsWith("{"))
            {
                object value = this.ReadMarkup(text, element);
                return value is Binding binding && !type.IsInstanceOfType(binding) ? binding.Evaluate(((FrameworkElement)item).DataContext, type) : value;
            }
            if (type == typeof(Type))
            {
                string[] name = text.Split(':');
                return this.Resolve(element.GetNamespaceOfPrefix(name[0]) + name[1]);
            }
            return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
        }

        /// <summary>
        /// Reads "{StaticResource Key}" and "{Binding Path, Name=Value, ...}".
        /// </summary>
        private object ReadMarkup(string text, XElement element)
        {
            string[] words = text.Substring(1, text.Length - 2).Split(' ', 2);
            if (words[0] == "StaticResource")
            {
                // Only keys read earlier in this same load are found, so a key kept in
                // Application.Resources throws KeyNotFoundException here, where Silverlight would
                // find it.
                return this.resources[words[1]];
            }
            Binding binding = new Binding();
            foreach (string part in words[1].Split(','))
            {
                string[] pair = part.Trim().Split('=', 2);
                if (pair.Length == 1)
                {
                    binding.Path = pair[0];
                }
                else
                {
                    this.SetProperty(binding, pair[0], pair[1], element);
                }
            }
            return binding;
        }

        /// <summary>
        /// The default xmlns is this runtime's own types; "clr-namespace:N;assembly=A" is N in A,
        /// and without an assembly, N in the page's own.
        /// </summary>
        private Type Resolve(XName name)
        {
            string[] clr = name.NamespaceName.Split("clr-namespace:");
            if (clr.Length == 1)
            {
                return typeof(XamlReader).Assembly.GetTypes().First(t => t.IsPublic && t.Name == name.LocalName);
            }
            string[] parts = clr[1].Split(";assembly=");
            Assembly assembly = parts.Length == 2 ? Assembly.Load(parts[1]) : this.component.GetType().Assembly;
            return assembly.GetType(parts[0] + "." + name.LocalName, true);
        }
    }
}
