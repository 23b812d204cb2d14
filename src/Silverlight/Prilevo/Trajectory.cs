/*
 * Holds a launch state: position, angle in degrees, velocity, and elapsed time. It is also reused
 * as the computed position and heading.
 */
using System;
using System.Windows;

namespace Prilevo
{
    public class Trajectory
    {
        public Point Pos;
        public double Angle;
        public double Velocity;
        public double Time;

        public override string ToString()
        {
            return String.Format("Pos[{0}] : Angle[{1}] : Velocity[{2}] : Time[{3}]", Pos, Angle, Velocity, Time);
        }
    }

}
