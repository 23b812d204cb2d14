// Stand-in for Silverlight 2's System.Windows.Input: keys, mouse events and focus, raised by PluginHost.
using System;
using System.Windows.Controls;

namespace System.Windows.Input
{
    public enum Key { Enter }

    public class KeyEventArgs : RoutedEventArgs
    {
        public Key Key { get; internal set; }
    }

    public delegate void KeyEventHandler(object sender, KeyEventArgs e);

    public class MouseEventArgs : RoutedEventArgs
    {
        // where the mouse is on the page
        internal Point Position;

        /// <summary>
        /// The offset comes only from Canvas.Left and Canvas.Top up the parent chain, where
        /// Silverlight also counts render transforms and layout.
        /// </summary>
        public Point GetPosition(UIElement relativeTo)
        {
            Point p = Position;
            for (UIElement e = relativeTo; e != null; e = e.Parent)
            {
                p.X -= Convert.ToDouble(e.GetValue(Canvas.LeftProperty));
                p.Y -= Convert.ToDouble(e.GetValue(Canvas.TopProperty));
            }
            return p;
        }
    }

    public class MouseButtonEventArgs : MouseEventArgs { }

    public delegate void MouseEventHandler(object sender, MouseEventArgs e);

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);

    public static class FocusManager
    {
        internal static object Focused;

        public static object GetFocusedElement() { return Focused; }
    }
}
