/*
 * Shows an animated loading message made of ten stacked copies of the same text, each spinning
 * once around a pivot near its left side. The copies fade in steps and spin progressively slower,
 * giving a trailing effect. The copies must be built before AddAnimations runs, since it records
 * the last copy's name. The Completed handler uses that name to restart every storyboard once the
 * slowest one finishes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.Generic;

namespace Prilevo
{
    public partial class Loading : UserControl
    {
        List<TextBlock> Messages = new List<TextBlock>();
        int UID;
        string LastName = "";

        public Loading()
        {
            InitializeComponent();
            UID = 0;

            BuildMessages("Loading...");

            AddAnimations();

            DisplayMessages();
        }

        void AddAnimations()
        {
            // Durations run 600, 700, ... 1500 ms across the ten copies, and opacities run 1.0,
            // 0.9, ... 0.1.
            int stagger = 500;
            double opac = 1.0;

            foreach (TextBlock b in Messages)
            {
                b.Opacity = opac;

                stagger += 100;

                Storyboard stbSpin = new Storyboard();

                DoubleAnimation dblAngle = new DoubleAnimation();
                dblAngle.From = 0;
                dblAngle.To = 360;
                dblAngle.Duration = new Duration(new TimeSpan(0, 0, 0, 0, stagger));
                Storyboard.SetTarget(dblAngle, b.RenderTransform);
                Storyboard.SetTargetProperty(dblAngle, new PropertyPath("(Angle)"));

                stbSpin.Children.Add(dblAngle);

                stbSpin.SetValue(FrameworkElement.NameProperty, string.Format("SPIN{0}", b.Name));

                stbSpin.Completed += new EventHandler(stbSpin_Completed);

                stbSpin.Begin();

                // Each storyboard is stored under "SPIN" plus its text block's name so the
                // completion handler can find it again.
                LayoutRoot.Resources.Add((string)stbSpin.GetValue(FrameworkElement.NameProperty), stbSpin);

								// After the loop this holds the last copy's name, whose storyboard
								// has the longest duration.
								LastName = b.Name;

                opac -= 0.1;
            }
        }

        void stbSpin_Completed(object sender, EventArgs e)
        {
            Storyboard sb = (Storyboard)sender;

            string name = (string)sb.GetValue(FrameworkElement.NameProperty);

            // Only the slowest storyboard's completion restarts the set, so all copies begin
            // spinning again together.
            if (name == string.Format("SPIN{0}", LastName))
            {
                foreach (TextBlock b in Messages)
                {
                    Storyboard s = (Storyboard)LayoutRoot.FindName(string.Format("SPIN{0}", b.Name));

                    // A storyboard not found by name is skipped.
                    if (s != null)
                    {
                        s.Stop();
                        s.Seek(new TimeSpan(0, 0, 0));              
                        s.Begin();
                    }
                }
            }
        }

        void DisplayMessages()
        {
            foreach (TextBlock b in Messages)
            {
                // Centres each copy in LayoutRoot using the size measured when the copy was built.
                b.SetValue(Canvas.TopProperty, (LayoutRoot.Height - b.ActualHeight) / 2);
                b.SetValue(Canvas.LeftProperty, (LayoutRoot.Width - b.ActualWidth) / 2);
                LayoutRoot.Children.Add(b);
            }
        }

        void BuildMessages(string message)
        {
            for (int i = 0; i < 10; i++)
            {
                Messages.Add(BuildMessage(message));
                // UID gives each copy a distinct name, LOADING0 through LOADING9.
                UID++;
            }
        }

        TextBlock BuildMessage(string message)
        {
            TextBlock tbMessage = new TextBlock();
            tbMessage.Text = message;
            tbMessage.FontSize = 64;

            // Layout is updated first so ActualWidth and ActualHeight hold real sizes for the
            // rotation centre.
            tbMessage.UpdateLayout();

            RotateTransform t = new RotateTransform();
            t.Angle = 0;
            // The pivot sits one fifth of the way across the text and halfway down.
            t.CenterX = tbMessage.ActualWidth / 5;
            t.CenterY = tbMessage.ActualHeight / 2;
            tbMessage.RenderTransform = t;

            tbMessage.SetValue(Canvas.NameProperty, string.Format("LOADING{0}", UID));

            return tbMessage;
        }
    }
}
