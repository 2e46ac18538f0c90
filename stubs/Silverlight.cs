// Stand-in for the Silverlight 2 runtime, with a reader for the embedded XAML. Nothing is drawn.
using System.Collections;
using System.Globalization;
using System.Xml.Linq;
using System.Windows.Controls;
using System.Windows.Threading;

namespace System.Windows
{
    public class DependencyProperty
    {
    }

    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new();

        /// <summary>
        /// A property that was never set gives null here; Silverlight returns the property's
        /// registered default value instead.
        /// </summary>
        public object GetValue(DependencyProperty property) => this.values.GetValueOrDefault(property);

        public void SetValue(DependencyProperty property, object value) => this.values[property] = value;
    }

    public class UIElement : DependencyObject
    {
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> Names = new();

        public FrameworkElement Parent { get; internal set; }

        public ResourceDictionary Resources { get; } = new();

        /// <summary>
        /// The style has no getter here, and its setters are copied onto the element at once; in
        /// Silverlight the Style property can also be read back.
        /// </summary>
        public Style Style
        {
            set
            {
                foreach (var setter in value.Setters)
                {
                    this.SetValue(setter.Property, setter.Value);
                }
            }
        }

        /// <summary>
        /// Only names that LoadComponent gathered for this element are found, so a child element
        /// finds nothing; Silverlight's FindName searches the whole namescope the element belongs
        /// to.
        /// </summary>
        public object FindName(string name) => this.Names.GetValueOrDefault(name);
    }

    public class ResourceDictionary : Dictionary<object, object>
    {
    }

    public class Style
    {
        public Type TargetType { get; set; }

        public List<Setter> Setters { get; } = new();
    }

    public class Setter
    {
        public DependencyProperty Property { get; set; }

        public object Value { get; set; }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; internal set; }

        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new();

        public Dispatcher Dispatcher { get; } = new();
    }

    public class Application
    {
        private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        public Application()
        {
            Current = this;
            Deployment.Current.Dispatcher.BeginInvoke(() => this.Startup?.Invoke(this, new StartupEventArgs()));
        }

        public event EventHandler<StartupEventArgs> Startup;

        public event EventHandler Exit;

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public ResourceDictionary Resources { get; } = new();

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            // Only the last segment of the URI is used, as a manifest resource name in the
            // component's assembly, so /ChartDragDrop;component/App.xaml looks up App.xaml;
            // Silverlight resolves the full component path.
            using var stream = component.GetType().Assembly.GetManifestResourceStream(Path.GetFileName(resourceLocator.OriginalString));
            Fill(component, XElement.Load(stream), (component as FrameworkElement)?.Names ?? new());
        }

        internal bool Handle(Exception exception)
        {
            var e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
            this.UnhandledException?.Invoke(this, e);
            return e.Handled;
        }

        private static void Fill(object target, XElement element, Dictionary<string, object> names)
        {
            foreach (var attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                var (ns, name) = (attribute.Name.Namespace, attribute.Name.LocalName);
                if (ns == Xaml && name == "Name")
                {
                    names[attribute.Value] = target;
                }
                else if (name.Contains('.'))
                {
                    var set = Owner(ns == XNamespace.None ? element.GetDefaultNamespace() : ns, name, out var member).GetMethod("Set" + member);
                    set.Invoke(null, new[] { target, Parse(element, attribute.Value, set.GetParameters()[1].ParameterType) });
                }
                else if (ns != Xaml)
                {
                    var property = target.GetType().GetProperty(name);
                    property.SetValue(target, Parse(element, attribute.Value, property.PropertyType));
                }
            }

            foreach (var child in element.Elements())
            {
                // <Type.Property> fills that property; other children fill the content.
                var parts = child.Name.LocalName.Split('.');
                var name = parts.Length > 1 ? parts[1] : target is Panel ? "Children" : target is Style ? "Setters" : "Content";
                var property = target.GetType().GetProperty(name);
                foreach (var item in parts.Length > 1 ? child.Elements() : new[] { child })
                {
                    var value = Activator.CreateInstance(Owner(item.Name.Namespace, item.Name.LocalName, out _));
                    Fill(value, item, names);
                    switch (property.GetValue(target))
                    {
                        case IDictionary dictionary:
                            dictionary[item.Attribute(Xaml + "Key").Value] = value;
                            break;
                        case IList list:
                            list.Add(value);
                            break;
                        default:
                            property.SetValue(target, value);
                            break;
                    }
                }
            }
        }

        // "prefix:Type" becomes a Type, "prefix:Owner.Name" the field Owner.NameProperty.
        private static object Parse(XElement element, string text, Type type)
        {
            if (type != typeof(Type) && type != typeof(DependencyProperty))
            {
                // Plain attribute text goes through Convert.ChangeType, so markup extensions such
                // as StaticResource are not understood, unlike Silverlight's XAML parser.
                return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }

            var parts = text.Split(':');
            var owner = Owner(element.GetNamespaceOfPrefix(parts[0]), parts[1], out var member);
            return type == typeof(Type) ? owner : owner.GetField(member + "Property").GetValue(null);
        }

        private static Type Owner(XNamespace ns, string name, out string member)
        {
            var parts = name.Split('.');
            member = parts[^1];
            var clr = ns.NamespaceName.Split(':', ';');
            var namespaces = clr[0] == "clr-namespace" ? new[] { clr[1] } : new[] { "System.Windows.Controls", "System.Windows" };
            return namespaces.Select(n => typeof(Application).Assembly.GetType(n + "." + parts[0])).First(t => t != null);
        }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private readonly Queue<Action> queue = new();

        public void BeginInvoke(Action action) => this.queue.Enqueue(action);

        // The host's part; an unhandled exception is thrown on.
        public void Run()
        {
            while (this.queue.TryDequeue(out var action))
            {
                try
                {
                    action();
                }
                catch (Exception exception) when (Application.Current.Handle(exception))
                {
                }
            }
        }
    }
}

namespace System.Windows.Controls
{
    public class ContentControl : FrameworkElement
    {
        private object content;

        public object Content
        {
            get => this.content;
            set
            {
                this.content = value;
                if (value is FrameworkElement child)
                {
                    child.Parent = this;
                }
            }
        }
    }

    public class UserControl : ContentControl
    {
    }

    public class Panel : FrameworkElement
    {
        /// <summary>
        /// Children removed from the panel keep this panel as their Parent; Silverlight clears the
        /// parent on removal.
        /// </summary>
        public Panel() => this.Children.CollectionChanged += (sender, e) => ((FrameworkElement)e.NewItems?[0])?.Parent = this;

        public Collections.ObjectModel.ObservableCollection<UIElement> Children { get; } = new();
    }

    public class Grid : Panel
    {
        public static readonly DependencyProperty ColumnProperty = new();

        public List<ColumnDefinition> ColumnDefinitions { get; } = new();

        public static void SetColumn(FrameworkElement element, int value) => element.SetValue(ColumnProperty, value);
    }

    public class ColumnDefinition
    {
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new();
    }

    public class HtmlWindow
    {
        // No script engine: shown as a browser's error console would.
        public void Eval(string code) => Console.Error.WriteLine(code);
    }
}

namespace System.Windows.Ink
{
    internal class Imported
    {
    }
}

namespace System.Windows.Media.Animation
{
    internal class Imported
    {
    }
}
