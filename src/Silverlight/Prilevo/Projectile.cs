/*
 * Represents one word or letter in flight: its lowercased text, a UID for its canvas name, its
 * start point, and its trajectory. It starts out awaiting launch, with no detonation height and no
 * matched `Word`.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Prilevo
{
    public class Projectile
    {
        public String Value;
       public Trajectory trajectory;
        public bool MarkedForDeletion;
        public bool AwaitingLaunch;
        public int Detonate;
        public int UID;
        public Point Start;
        public Word word = null;

        public Projectile(String value, int uid, Point start)
        {
            Value = value.ToLower();
            UID = uid;
            trajectory = new Trajectory();
            MarkedForDeletion = false;
            AwaitingLaunch = true;
            Detonate = 0;
            Start = start;
        }

        public override string ToString()
        {
            return String.Format("{0}:{1}:{2}", Value, trajectory, UID);
        }
    }
}
