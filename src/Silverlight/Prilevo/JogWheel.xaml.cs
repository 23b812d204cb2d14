/*
 * Turns mouse drags on a finger grip into a rotation of the wheel, and that rotation into a
 * fraction of a full turn. A left press captures the mouse, and each move while pressed converts
 * the pointer to an angle, applies it through SetAngle and raises Update_Event. Release or lost
 * capture ends the drag. With Restrict set, a hemisphere flag keeps the wheel on one side of the
 * top, switching sides only when the angle crosses the bottom.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Prilevo
{
    public partial class JogWheel : UserControl
    {
        public delegate void Update_EventHandler(Object sender, MouseEventArgs e);

        public event Update_EventHandler Update_Event;

        public JogWheel()
        {
            InitializeComponent();

            FingerDepression.MouseLeftButtonDown += new MouseButtonEventHandler(FingerDepression_MouseLeftButtonDown);
            FingerDepression.MouseLeftButtonUp += new MouseButtonEventHandler(FingerDepression_MouseLeftButtonUp);
            FingerDepression.MouseMove += new MouseEventHandler(FingerDepression_MouseMove);
            FingerDepression.LostMouseCapture += new MouseEventHandler(FingerDepression_LostMouseCapture);

            ResetAngle(0.0);
        }

        void FingerDepression_LostMouseCapture(object sender, MouseEventArgs e)
        {
            MouseDown = false;
        }

        void FingerDepression_MouseMove(object sender, MouseEventArgs e)
        {
            if (!MouseDown) return;

            Point p = e.GetPosition(this);

            // The wheel's centre is taken as (70, 70), and adding 90 makes up 0, right 90, down
            // 180 and left 270, so results run from -90 to 270. For example, (70, 0) gives
            // atan2(-70, 0) = -90, plus 90 = 0.
            double theta = Math.Atan2(p.Y - 70.0, p.X - 70.0);
            double degrees = theta * (180 / Math.PI);

            degrees += 90;

            SetAngle(degrees);

            Update_Event.Invoke(this, null);
        }

        bool MouseDown = false;

        public void ResetAngle(double NewAngle)
        {
            // Angles above 270 leave the hemisphere flag as it was.
            if (((NewAngle >= 180) && (NewAngle <= 270)) || NewAngle < 0) { FirstHemi = false; }

            if ((NewAngle >= 0) && (NewAngle < 180)) { FirstHemi = true; }

            SetAngle(NewAngle, false);
        }

        private void SetAngle(double NewAngle)
        {
            SetAngle(NewAngle, Restrict);
        }

        double LastAngle = 0.0;

        bool FirstHemi = false;

        public bool Restrict = false;

        private void SetAngle(double NewAngle, bool Restrict)
        {
            // Moving from 90..180 into 180..270, or back, crosses the bottom and switches
            // hemisphere.
            if ((LastAngle <= 180) && (LastAngle >= 90) && ((NewAngle >= 180) && (NewAngle <= 270)))
            { FirstHemi = false; }

            if ((LastAngle <= 270) && (LastAngle >= 180) && ((NewAngle >= 90) && (NewAngle <= 180)))
            { FirstHemi = true; }

            if (Restrict)
            {
                if (FirstHemi)
                {
                    if ((NewAngle <= 0) || (NewAngle >= 180)) { return; }
                }
                else
                {
                    if ((NewAngle <= 180) && (NewAngle >= 0)) { return; }
                }
            }

            ((RotateTransform)Rotator.RenderTransform).Angle = NewAngle;
            ((RotateTransform)FingerDepression.RenderTransform).Angle = -NewAngle;

            LastAngle = NewAngle;

            Range = CalculateRange(LastAngle);
        }

        public double Range = 0.0;

        private double CalculateRange(double NewAngle)
        {
            // Negative angles are wrapped: -45 becomes 315, giving a Range of 0.875.
            if (NewAngle < 0) NewAngle = 360 + NewAngle;

            return (NewAngle / 360);
        }

        void FingerDepression_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            MouseDown = false;
        }

        void FingerDepression_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MouseDown = true;

            // Capturing keeps move events arriving when the pointer leaves the grip mid-drag.
            FingerDepression.CaptureMouse();
        }

        public void TriggerUpdateEvent()
        {
            Update_Event.Invoke(this, null);
        }
    }
}
