/*
 * Drives a glass graphic. The liquid's colour is made translucent and its visible height is set
 * through a clip rectangle. A counter tracks consecutive positive heights so a percentage of a
 * given total can be shown beside a label.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Prilevo
{
    public partial class Glass : UserControl
    {
        private double liquidheight = 0.0;
        /// <summary>
        /// Counts consecutive LiquidHeight assignments above zero; any zero or negative height
        /// resets it to 0.
        /// </summary>
        private double count = 0.0;

        public Glass()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        public void SetLiquidColour(Color c)
        {
            // Alpha 100 of 255 leaves the liquid partly transparent, whatever colour is passed in.
            c.A = 100;
            LiquidColour.Color = c;
        }

        private void SetLiquidHeight(double height)
        {
            // The clip keeps the bottom of a 200-unit-tall area: height 50 gives Rect(0, 150, 200,
            // 200), exposing the lowest 50 units.
            LiquidClip.Rect = new Rect(0, 200 - height, 200, 200);

            if (height > 0.0)
                count++;
            else
                count = 0.0;

        }

        public double LiquidHeight
        {
            get { return liquidheight; }
            set
            {
                liquidheight = value;
                SetLiquidHeight(liquidheight);
            }
        }

        public void SetResults(string percent, string label)
        {
            SetResults(percent, label, 0.0);
        }

        // how many consecutive times it has been this percentage or higher for the detect
        public double GetPercentage(double total)
        {
            // Example: count 3 and total 8 give 3 / 8 * 100 = 37.5.
            return Math.Round(count / total * 100, 1);
        }

        // used to change the result
        public void SetResults(string percent, string label, double offset)
        {
            DisplayMessage.Text = label;

			DisplayPercentage.Text = percent;
			// The offset moves only the label horizontally; the percentage text stays where it is.
			DisplayMessage.SetValue(Canvas.LeftProperty, offset);
        }
    }
}
