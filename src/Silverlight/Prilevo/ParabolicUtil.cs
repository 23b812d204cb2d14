/*
 * Computes where a projectile is after its elapsed time and which way it is heading, using
 * projectile motion with screen Y growing downward. The tick calls the one-argument form with a
 * gravity of 1.
 */
using System;
using System.Windows;

namespace Prilevo
{
    public class ParabolicUtil
    {
        const double DefaultGravity = 1.0;


        /// <summary>
        /// Example: velocity 20, angle 45, t 2 gives x = x0 + 28.28 and y = y0 − 28.28 + 2. The
        /// heading comes from the slope tan θ − g·Δx / (v²·cos²θ).
        /// </summary>
        public static Trajectory CalculateParabola(Trajectory StartingState, double Gravity)
        {
            Trajectory retVal = new Trajectory();
            double t = StartingState.Time;
            retVal.Pos.X = StartingState.Velocity * Math.Cos(ToRadians(StartingState.Angle)) * t + StartingState.Pos.X;
            retVal.Pos.Y = Gravity * (t * t) / 2 - StartingState.Velocity * Math.Sin(ToRadians(StartingState.Angle)) * t + StartingState.Pos.Y;
            var cos = Math.Cos(ToRadians(StartingState.Angle));
            retVal.Angle = FromRadians(Math.Atan(-(retVal.Pos.X - StartingState.Pos.X) * Gravity / (cos * cos * StartingState.Velocity * StartingState.Velocity) +
                Math.Tan(ToRadians(StartingState.Angle))));
            return retVal;
        }

        public static Trajectory CalculateParabola(Trajectory StartingState)
        {
            return CalculateParabola(StartingState, DefaultGravity);
        }

        private static double ToRadians(double angle)
        {
            return (angle * Math.PI) / 180;
        }

        private static double FromRadians(double Radians)
        {
            return (Radians * 180) / Math.PI ;
        }
    }
}
