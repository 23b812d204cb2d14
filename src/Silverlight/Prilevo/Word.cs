/*
 * Holds one word-list entry: lowercased text with a good or bad designation. Lowercasing lets it
 * compare equal to `Projectile` text.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Prilevo
{
    public class Word
    {
        public String Value;
        public DesignationOfWord Designation;

        public Word(String value, DesignationOfWord designation)
        {
            Value = value.ToLower();
            Designation = designation;
        }

        public override string ToString()
        {
            return String.Format("{0}:{1}", Value, Designation);
        }
    }
}
