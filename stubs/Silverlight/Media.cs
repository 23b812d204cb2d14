// Stand-in for Silverlight 2's System.Windows.Media and System.Windows.Media.Animation: nothing is drawn, and a
// storyboard sets each animation's To on its target once the animations' Duration has passed, then raises Completed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b) { return new Color { A = a, R = r, G = g, B = b }; }
    }

    public static class Colors
    {
        public static Color Black { get { return Color.FromArgb(255, 0, 0, 0); } }
        public static Color White { get { return Color.FromArgb(255, 255, 255, 255); } }
        public static Color Gray { get { return Color.FromArgb(255, 128, 128, 128); } }
        public static Color Green { get { return Color.FromArgb(255, 0, 128, 0); } }
        public static Color Yellow { get { return Color.FromArgb(255, 255, 255, 0); } }
    }

    public class Brush : DependencyObject { }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush() { }

        public SolidColorBrush(Color color) { Color = color; }

        public Color Color { get; set; }
    }

    public class Transform : DependencyObject { }

    public class RotateTransform : Transform
    {
        public double Angle { get; set; }
        public double CenterX { get; set; }
        public double CenterY { get; set; }
    }

    public class ScaleTransform : Transform
    {
        public double ScaleX { get; set; } = 1;
        public double ScaleY { get; set; } = 1;
    }

    // kept as its path text
    public class Geometry : DependencyObject
    {
        public Geometry() { }

        public Geometry(string pathText) { PathText = pathText; }

        public string PathText { get; }
    }

    public class RectangleGeometry : Geometry
    {
        public Rect Rect { get; set; }
    }
}

namespace System.Windows.Media.Animation
{
    public class Timeline : DependencyObject
    {
        public Duration Duration { get; set; }
    }

    public class DoubleAnimation : Timeline
    {
        public double? From { get; set; }
        public double? To { get; set; }
    }

    public class Storyboard : Timeline
    {
        public static readonly DependencyProperty TargetNameProperty = new DependencyProperty(typeof(string), null);
        public static readonly DependencyProperty TargetPropertyProperty = new DependencyProperty(typeof(PropertyPath), null);
        static readonly DependencyProperty TargetProperty = new DependencyProperty(typeof(DependencyObject), null);

        // the element whose Resources hold this storyboard, where TargetName is looked up
        internal FrameworkElement Owner;
        int run;

        public List<Timeline> Children { get; } = new List<Timeline>();

        public event EventHandler Completed;

        public static void SetTarget(Timeline timeline, DependencyObject target) { timeline.SetValue(TargetProperty, target); }

        public static void SetTargetProperty(Timeline timeline, PropertyPath path) { timeline.SetValue(TargetPropertyProperty, path); }

        public void Begin()
        {
            int mine = ++run;
            // An empty Children list throws here from Max, where Silverlight begins an empty
            // storyboard without error.
            Dispatcher.Current.Schedule(Children.Max(c => c.Duration.TimeSpan), () =>
            {
                if (mine != run) return;
                foreach (DoubleAnimation animation in Children)
                {
                    object target = animation.GetValue(TargetProperty) ?? Owner.FindName((string)animation.GetValue(TargetNameProperty));
                    // An animation with no To throws here on To.Value, where Silverlight animates
                    // toward the property's base value.
                    XamlLoader.SetMember(target, ((PropertyPath)animation.GetValue(TargetPropertyProperty)).Path.Trim('(', ')'), animation.To.Value);
                }
                Completed?.Invoke(this, EventArgs.Empty);
            });
        }

        /// <summary>
        /// Stop only drops the pending end, so values already set stay, where Silverlight's Stop
        /// also returns the animated properties to their base values.
        /// </summary>
        public void Stop() { run++; }

        /// <summary>
        /// Seek does nothing here, where Silverlight moves the storyboard to that offset.
        /// </summary>
        public void Seek(TimeSpan offset) { }
    }
}
