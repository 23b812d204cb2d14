// Stand-in for Silverlight 2's System.Windows: the element tree, dependency properties, FindName and the Application.
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace System.Windows
{
    public class DependencyProperty
    {
        internal readonly Type Type;
        internal readonly object Default;

        internal DependencyProperty(Type type, object defaultValue)
        {
            Type = type;
            Default = defaultValue;
        }
    }

    public class DependencyObject
    {
        readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        /// <summary>
        /// No type check is made here, where Silverlight throws when the value does not fit the
        /// property's type.
        /// </summary>
        public void SetValue(DependencyProperty dp, object value) { values[dp] = value; }

        public object GetValue(DependencyProperty dp)
        {
            return values.TryGetValue(dp, out object value) ? value : dp.Default;
        }
    }

    public struct Point
    {
        public double X { get; set; }
        public double Y { get; set; }

        public Point(double x, double y) { X = x; Y = y; }
    }

    public struct Rect
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }

        public Rect(double x, double y, double width, double height) { X = x; Y = y; Width = width; Height = height; }
    }

    public struct Duration
    {
        public TimeSpan TimeSpan { get; }

        public Duration(TimeSpan timeSpan) { TimeSpan = timeSpan; }
    }

    public class PropertyPath
    {
        public string Path { get; }

        public PropertyPath(string path) { Path = path; }
    }

    public class RoutedEventArgs : EventArgs { }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class UIElement : DependencyObject
    {
        internal UIElement Parent;

        public Transform RenderTransform { get; set; }
        public Geometry Clip { get; set; }
        public double Opacity { get; set; } = 1;

        public event MouseButtonEventHandler MouseLeftButtonDown;
        public event MouseButtonEventHandler MouseLeftButtonUp;
        public event MouseEventHandler MouseMove;
        public event MouseEventHandler LostMouseCapture;
        public event KeyEventHandler KeyUp;

        /// <summary>
        /// This is empty here, where Silverlight runs a layout pass so that ActualWidth and
        /// ActualHeight become current.
        /// </summary>
        public void UpdateLayout() { }

        public bool CaptureMouse()
        {
            // Capture is always taken and true returned here, where Silverlight returns false when
            // capture cannot be taken, for instance when the left button is not down.
            PluginHost.Captured = this;
            return true;
        }

        internal virtual IEnumerable<UIElement> VisualChildren() { return Array.Empty<UIElement>(); }

        internal bool InRootVisual()
        {
            UIElement top = this;
            while (top.Parent != null) top = top.Parent;
            return Application.Current != null && top == Application.Current.RootVisual;
        }

        internal void RaiseMouseDown(MouseButtonEventArgs e) { MouseLeftButtonDown?.Invoke(this, e); }
        internal void RaiseMouseUp(MouseButtonEventArgs e) { MouseLeftButtonUp?.Invoke(this, e); }
        internal void RaiseMouseMove(MouseEventArgs e) { MouseMove?.Invoke(this, e); }
        internal void RaiseLostMouseCapture(MouseEventArgs e) { LostMouseCapture?.Invoke(this, e); }
        internal void RaiseKeyUp(KeyEventArgs e) { KeyUp?.Invoke(this, e); }
    }

    public class FrameworkElement : UIElement
    {
        public static readonly DependencyProperty NameProperty = new DependencyProperty(typeof(string), "");

        // the x:Names of the .xaml file that made this element
        internal Dictionary<string, object> NameScope;

        public FrameworkElement() { Resources = new ResourceDictionary(this); }

        public string Name { get { return (string)GetValue(NameProperty); } set { SetValue(NameProperty, value); } }
        public double Width { get; set; } = double.NaN;
        public double Height { get; set; } = double.NaN;
        /// <summary>
        /// Both actual sizes come only from Width and Height here, giving 0 when unset, where
        /// Silverlight gives the size the element got in layout.
        /// </summary>
        public double ActualWidth { get { return double.IsNaN(Width) ? 0 : Width; } }
        public double ActualHeight { get { return double.IsNaN(Height) ? 0 : Height; } }
        public ResourceDictionary Resources { get; }

        public event RoutedEventHandler Loaded;

        public object FindName(string name)
        {
            if (NameScope != null && NameScope.TryGetValue(name, out object named)) return named;
            return NamedBelow(this, name) ?? (Resources.Items.TryGetValue(name, out object resource) ? resource : null);
        }

        // elements named at run time, not looking into another file's UserControl
        static FrameworkElement NamedBelow(UIElement element, string name)
        {
            foreach (UIElement child in element.VisualChildren())
            {
                if (child is FrameworkElement f && f.Name == name) return f;
                FrameworkElement found = child is UserControl ? null : NamedBelow(child, name);
                if (found != null) return found;
            }
            return null;
        }

        internal void RaiseLoaded()
        {
            foreach (UIElement child in VisualChildren()) (child as FrameworkElement)?.RaiseLoaded();
            Loaded?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class ResourceDictionary
    {
        internal readonly Dictionary<object, object> Items = new Dictionary<object, object>();
        readonly FrameworkElement owner;

        internal ResourceDictionary(FrameworkElement owner) { this.owner = owner; }

        public void Add(object key, object value)
        {
            Items.Add(key, value);
            if (value is Storyboard storyboard) storyboard.Owner = owner;
        }
    }

    public class StartupEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; }
        public bool Handled { get; set; }

        internal ApplicationUnhandledExceptionEventArgs(Exception exception) { ExceptionObject = exception; }
    }

    public class SilverlightHost
    {
        public Uri Source { get; internal set; }
    }

    public class Application
    {
        UIElement rootVisual;

        public Application() { Current = this; }

        public static Application Current { get; private set; }
        public SilverlightHost Host { get; } = new SilverlightHost();
        public ResourceDictionary Resources { get; } = new ResourceDictionary(null);

        public UIElement RootVisual
        {
            get { return rootVisual; }
            set
            {
                rootVisual = value;
                (value as FrameworkElement)?.RaiseLoaded();
            }
        }

        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri resourceLocator) { XamlLoader.Load(component, resourceLocator); }

        internal void RaiseStartup() { Startup?.Invoke(this, new StartupEventArgs()); }
        internal void RaiseExit() { Exit?.Invoke(this, EventArgs.Empty); }

        internal bool RaiseUnhandledException(Exception exception)
        {
            var args = new ApplicationUnhandledExceptionEventArgs(exception);
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get { return Dispatcher.Current; } }
    }
}

namespace System.Windows.Ink
{
    // imported by Prilevo's files, nothing in it used
    class Marker { }
}

namespace System.Windows.Documents
{
    // imported by Prilevo's files, nothing in it used
    class Marker { }
}
