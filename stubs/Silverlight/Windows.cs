// Stand-in for the Silverlight runtime's System.Windows: the application model, elements,
// templates and styles; Start and Stop are the plug-in's part. In place of drawing, each element's
// ToString writes it as plain text.
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows.Threading;

namespace System.Windows
{
    public class Application
    {
        /// <summary>
        /// Each new application is the current one, with a fresh dispatcher.
        /// </summary>
        public Application()
        {
            Application.Current = this;
            Deployment.Current.Dispatcher = new Dispatcher();
        }

        public static Application Current { get; private set; }

        public event EventHandler<StartupEventArgs> Startup;

        public event EventHandler Exit;

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public UIElement RootVisual { get; set; }

        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            new XamlReader(component).Load(resourceLocator);
        }

        public void Start()
        {
            this.Startup?.Invoke(this, new StartupEventArgs());
        }

        public void Stop()
        {
            this.Exit?.Invoke(this, EventArgs.Empty);
        }

        internal void OnUnhandledException(ApplicationUnhandledExceptionEventArgs e)
        {
            this.UnhandledException?.Invoke(this, e);
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }

        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        public Dispatcher Dispatcher { get; internal set; }
    }

    public class ResourceDictionary : Dictionary<object, object>
    {
    }

    public class UIElement
    {
        internal int GridColumn { get; set; }
    }

    public class FrameworkElement : UIElement
    {
        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        public object DataContext { get; set; }
    }

    public class DataTemplate
    {
        /// <summary>
        /// Reads the template's content afresh, with the given item as its DataContext.
        /// </summary>
        public Func<object, FrameworkElement> LoadContent { get; internal set; }
    }

    public class HierarchicalDataTemplate : DataTemplate
    {
        public Binding ItemsSource { get; set; }

        public DataTemplate ItemTemplate { get; set; }
    }

    public class Style
    {
        public Type TargetType { get; set; }

        public List<Setter> Setters { get; } = new List<Setter>();
    }

    public class Setter
    {
        public string Property { get; set; }

        public object Value { get; set; }
    }
}
