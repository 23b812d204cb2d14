// Stand-in for Silverlight 2's System.Windows.Controls and System.Windows.Shapes. What stands in for the screen:
// a TextBlock in RootVisual's tree whose Text changes to something non-empty writes "Name: text" on standard output.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class UIElementCollection : Collection<UIElement>
    {
        readonly UIElement owner;

        internal UIElementCollection(UIElement owner) { this.owner = owner; }

        protected override void InsertItem(int index, UIElement item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
        }
    }

    public class Panel : FrameworkElement
    {
        public Panel() { Children = new UIElementCollection(this); }

        public UIElementCollection Children { get; }
        public Brush Background { get; set; }

        internal override IEnumerable<UIElement> VisualChildren() { return Children; }
    }

    public class Canvas : Panel
    {
        public static readonly DependencyProperty LeftProperty = new DependencyProperty(typeof(double), 0.0);
        public static readonly DependencyProperty TopProperty = new DependencyProperty(typeof(double), 0.0);
        public static readonly DependencyProperty ZIndexProperty = new DependencyProperty(typeof(int), 0);
    }

    public class Control : FrameworkElement
    {
        /// <summary>
        /// Focus here always takes focus and returns true, where Silverlight's Control.Focus
        /// returns false and leaves focus where it is if the control cannot be focused.
        /// </summary>
        public bool Focus()
        {
            FocusManager.Focused = this;
            return true;
        }
    }

    public class UserControl : Control
    {
        UIElement content;

        public UIElement Content
        {
            get { return content; }
            set
            {
                content = value;
                // A null Content throws here when Parent is set on it, where Silverlight's
                // UserControl accepts null content.
                value.Parent = this;
            }
        }

        internal override IEnumerable<UIElement> VisualChildren() { return new[] { content }; }
    }

    public class TextBlock : FrameworkElement
    {
        string text = "";

        public double FontSize { get; set; }
        public Brush Foreground { get; set; }

        public string Text
        {
            get { return text; }
            set
            {
                if (value != text && !string.IsNullOrEmpty(value) && InRootVisual()) Console.WriteLine(Name + ": " + value);
                text = value;
            }
        }
    }

    public class TextBox : Control
    {
        public string Text { get; set; } = "";
    }

    public class Button : Control
    {
        public object Content { get; set; }

        public event RoutedEventHandler Click;

        internal void RaiseClick() { Click?.Invoke(this, new RoutedEventArgs()); }
    }
}

namespace System.Windows.Shapes
{
    public class Shape : FrameworkElement
    {
        public Brush Fill { get; set; }
        public Brush Stroke { get; set; }
        public double StrokeThickness { get; set; }
    }

    public class Rectangle : Shape { }

    public class Ellipse : Shape { }

    public class Path : Shape
    {
        public Geometry Data { get; set; }
    }
}
