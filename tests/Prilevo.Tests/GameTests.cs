/*
 * Drives whole games through PluginHost the way the host page would: a term typed into the focused
 * box starts a search, the found words fly, and the result label and the two glasses are read back
 * on the UI thread once the label is no longer empty. The jog wheel tests press, drag and release
 * its finger depression at page points around the wheel's centre. They read the page's private
 * Time and SpewMax fields by reflection. A separate class checks one parabola from ParabolicUtil
 * with no application running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Xunit;

namespace Prilevo.Tests
{
    public class GameTests : PrilevoRun
    {
        // the jog wheel stands at 700,10 on the page, so its centre is at 770,80
        static readonly Point Down = new Point(770, 130), At135Degrees = new Point(820, 130), AtMinus45Degrees = new Point(720, 30);

        /// <summary>
        /// Relies on the result label staying empty until a game ends, which holds for a fresh
        /// application and after Restart, then returns the label's text.
        /// </summary>
        string Play(string term)
        {
            PluginHost.Type(term);
            WaitFor(() => Find<TextBlock>("ResultLabel").Text != "");
            return Find<TextBlock>("ResultLabel").Text;
        }

        static string Shown(Glass glass, string name) { return PluginHost.Invoke(() => ((TextBlock)glass.FindName(name)).Text); }

        /// <summary>
        /// Presses and drags both go to this element; after MouseDown, PluginHost sends moves to
        /// whatever it holds as captured, else to this element.
        /// </summary>
        UIElement Finger { get { return PluginHost.Invoke(() => (UIElement)Find<JogWheel>("SpeedJogWheel").FindName("FingerDepression")); } }

        [Fact]
        public void GameFromATypedTermEndsWithTheResult()
        {
            PluginHost.Type("harbour");
            // Waits until the game is under way: the bar has shrunk below 200 and at least one
            // projectile holds a single character of the term.
            WaitFor(() => Find<Rectangle>("Bar").Width < 200
                && Field<List<Projectile>>(Page, "Projectiles").Any(p => p.Value.Length == 1 && "harbour".Contains(p.Value)));
            WaitFor(() => Find<TextBlock>("ResultLabel").Text != "");
            // six of the seven listed words of the two pages found are positive
            Assert.Equal("85.7%", Shown(Find<Glass>("GoodGlass"), "DisplayPercentage"));
            // One of seven is 14.3% once rounded to one decimal, just as six of seven gives 85.7%.
            Assert.Equal("14.3%", Shown(Find<Glass>("BadGlass"), "DisplayPercentage"));
            Assert.Equal("Positive", Shown(Find<Glass>("GoodGlass"), "DisplayMessage"));
            Assert.Equal(1.5, Find<ScaleTransform>("BadGlassScale").ScaleY);
            // The bar ends at zero width once the result is shown.
            Assert.Equal(0, Find<Rectangle>("Bar").Width);
            Assert.Contains("ResultLabel: Positive wins by a reasonable margin!", Screen);
        }

        [Theory]
        [InlineData("hospital", "Negative is the winner hands down!", "0%", "100%")]
        [InlineData("review", "Positive wins (just)", "66.7%", "33.3%")]
        [InlineData("budget", "Tie! Try again", "50%", "50%")]
        [InlineData("chess", "Nothing positive or negative found!", "0%", "0%")]
        public void ResultSaysWhichSideWon(string term, string result, string positive, string negative)
        {
            Assert.Equal(result, Play(term));
            Assert.Equal(positive, Shown(Find<Glass>("GoodGlass"), "DisplayPercentage"));
            Assert.Equal(negative, Shown(Find<Glass>("BadGlass"), "DisplayPercentage"));
        }

        [Fact]
        public void JogWheelSetsTheSpeedWithinItsRightHalf()
        {
            var wheel = Find<JogWheel>("SpeedJogWheel");
            Assert.Equal(0.25, Field<double>(Page, "Time"));
            // Pressing straight below the centre and dragging to 135 degrees sets Range, and with
            // it the page's Time, to 0.375, while SpewMax becomes 6.25.
            PluginHost.MouseDown(Finger, Down);
            PluginHost.MouseMove(Finger, At135Degrees);
            Assert.Equal(0.375, wheel.Range, 9);
            Assert.Equal(0.375, Field<double>(Page, "Time"), 9);
            Assert.Equal(6.25, Field<double>(Page, "SpewMax"), 9);
            // A drag to -45 degrees, outside the wheel's right half, leaves the range where it
            // was.
            PluginHost.MouseMove(Finger, AtMinus45Degrees);
            Assert.Equal(0.375, wheel.Range, 9);
            PluginHost.MouseUp(Finger, AtMinus45Degrees);
            // MouseUp has cleared the capture, so this move no longer turns the wheel.
            PluginHost.MouseMove(Finger, Down);
            Assert.Equal(0.375, wheel.Range, 9);
        }

        [Fact]
        public void RestartAfterAResultStartsOver()
        {
            // The speed is set to 0.375 first, so reading 0.25 after Restart shows that Restart
            // put Time back to its starting value.
            PluginHost.MouseDown(Finger, Down);
            PluginHost.MouseMove(Finger, At135Degrees);
            PluginHost.MouseUp(Finger, At135Degrees);
            Play("budget");
            PluginHost.Click(Find<Button>("RestartButton"));
            Assert.Equal(0, Find<Glass>("GoodGlass").LiquidHeight);
            Assert.Equal("", Shown(Find<Glass>("BadGlass"), "DisplayPercentage"));
            Assert.Equal("", Find<TextBlock>("ResultLabel").Text);
            Assert.Equal(1, Find<ScaleTransform>("GoodGlassScale").ScaleX);
            Assert.Equal(0.25, Field<double>(Page, "Time"), 9);
            var search = Find<SearchScreen>("SearchScreenPage");
            // A search moves the search screen to -700; after Restart it slides back to the top,
            // and the test waits for the slide to finish.
            WaitFor(() => (double)search.GetValue(Canvas.TopProperty) == 0);
            Assert.Same(search.FindName("SearchBox"), PluginHost.Invoke(() => FocusManager.GetFocusedElement()));
            Assert.Equal("", ((TextBox)search.FindName("SearchBox")).Text);
        }
    }

    public class ParabolicUtilTests
    {
        [Fact]
        public void FlightAtItsHighestPoint()
        {
            // The expected top fits a launch with unit gravity and y growing downward: speed 10 at
            // 45 degrees gives 5√2 across and 5√2 up per unit time, so after 5√2 units x = 50, y =
            // -(50 - 50/2) = -25, and the vertical speed is zero, hence angle 0.
            var start = new Trajectory { Pos = new Point(0, 0), Angle = 45, Velocity = 10, Time = 5 * Math.Sqrt(2) };
            Trajectory top = ParabolicUtil.CalculateParabola(start);
            Assert.Equal(50, top.Pos.X, 9);
            Assert.Equal(-25, top.Pos.Y, 9);
            Assert.Equal(0, top.Angle, 9);
        }
    }
}
