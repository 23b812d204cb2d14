// Stand-in for Silverlight 2's XAML loading (Application.LoadComponent): the presentation namespace's elements are this
// stand-in's types, clr-namespace prefixes the program's own; attributes set properties and hook the file root's methods
// to events; each file's x:Names form its root's namescope.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Xml.Linq;

namespace System.Windows
{
    static class XamlLoader
    {
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        static readonly Dictionary<string, Type> Types = typeof(UIElement).Assembly.GetExportedTypes().ToDictionary(t => t.Name);

        internal static void Load(object component, Uri resourceLocator)
        {
            string path = resourceLocator.OriginalString;
            Assembly assembly = component.GetType().Assembly;
            XElement root;
            using (var stream = assembly.GetManifestResourceStream(path.Substring(path.LastIndexOf('/') + 1)))
                root = XElement.Load(stream);
            Fill(component, root, component, new Dictionary<string, object>());
        }

        static object Create(XElement element, object root, Dictionary<string, object> scope)
        {
            string ns = element.Name.NamespaceName;
            Type type = ns.StartsWith("clr-namespace:")
                ? root.GetType().Assembly.GetType(ns.Substring(14).Split(';')[0] + "." + element.Name.LocalName, true)
                : Types[element.Name.LocalName];
            object created = Activator.CreateInstance(type);
            Fill(created, element, root, scope);
            return created;
        }

        static void Fill(object target, XElement element, object root, Dictionary<string, object> scope)
        {
            if (target is FrameworkElement fe && fe.NameScope == null) fe.NameScope = scope;
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                string name = attribute.Name.LocalName;
                if (attribute.Name.Namespace == X)
                {
                    if (name != "Name") continue;
                    scope[attribute.Value] = target;
                    ((DependencyObject)target).SetValue(FrameworkElement.NameProperty, attribute.Value);
                }
                else if (target.GetType().GetEvent(name) is EventInfo e)
                    e.AddEventHandler(target, Delegate.CreateDelegate(e.EventHandlerType, root,
                        root.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)));
                else
                    SetMember(target, name, attribute.Value);
            }
            foreach (XElement child in element.Elements())
            {
                string name = child.Name.LocalName;
                if (name.Contains('.'))
                {
                    PropertyInfo property = target.GetType().GetProperty(name.Substring(name.IndexOf('.') + 1));
                    foreach (XElement value in child.Elements())
                    {
                        object created = Create(value, root, scope);
                        if (property.GetValue(target) is ResourceDictionary resources)
                            resources.Add((string)value.Attribute(X + "Key") ?? (string)value.Attribute(X + "Name"), created);
                        else
                            property.SetValue(target, created);
                    }
                }
                else
                {
                    object created = Create(child, root, scope);
                    switch (target)
                    {
                        // Content of any other element is dropped here without error, where
                        // Silverlight's parser rejects content an element does not accept.
                        case Panel panel: panel.Children.Add((UIElement)created); break;
                        case UserControl control: control.Content = (UIElement)created; break;
                        case Storyboard storyboard: storyboard.Children.Add((Timeline)created); break;
                    }
                }
            }
        }

        // name is a property of target, or Owner.Property for an attached one; a string value is converted to its type
        internal static void SetMember(object target, string name, object value)
        {
            int dot = name.IndexOf('.');
            if (dot > 0)
            {
                var dp = (DependencyProperty)Types[name.Substring(0, dot)].GetField(name.Substring(dot + 1) + "Property").GetValue(null);
                ((DependencyObject)target).SetValue(dp, Convert(value, dp.Type));
            }
            else
            {
                PropertyInfo property = target.GetType().GetProperty(name);
                property.SetValue(target, Convert(value, property.PropertyType));
            }
        }

        static object Convert(object value, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (!(value is string text) || type == typeof(string) || type == typeof(object)) return value;
            if (type == typeof(Color)) return ParseColor(text);
            if (type == typeof(Brush)) return new SolidColorBrush(ParseColor(text));
            // Only TimeSpan text is read here, where Silverlight's XAML also accepts Automatic and
            // Forever for a Duration.
            if (type == typeof(Duration)) return new Duration(TimeSpan.Parse(text, CultureInfo.InvariantCulture));
            if (type == typeof(Rect))
            {
                double[] n = text.Split(',').Select(part => double.Parse(part, CultureInfo.InvariantCulture)).ToArray();
                return new Rect(n[0], n[1], n[2], n[3]);
            }
            if (type.IsPrimitive) return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            return Activator.CreateInstance(type, text);
        }

        static Color ParseColor(string text)
        {
            // A named color resolves here only through this Colors class, where Silverlight's XAML
            // accepts its whole set of known color names.
            if (text[0] != '#') return (Color)typeof(Colors).GetProperty(text).GetValue(null);
            uint argb = uint.Parse(text.Substring(1), NumberStyles.HexNumber);
            if (text.Length == 7) argb |= 0xFF000000;
            return Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
        }
    }
}
