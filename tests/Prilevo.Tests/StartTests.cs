/*
 * Checks the application's state right after Start and two inputs that must not disturb it. One is
 * a blank term. The other is an exception on the UI thread, which is reported as a script on the
 * page's console while a later search still completes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Xunit;

namespace Prilevo.Tests
{
    public class StartTests : PrilevoRun
    {
        [Fact]
        public void StartsWithTheSearchBoxFocusedAndEmptyGlasses()
        {
            var box = (TextBox)Find<SearchScreen>("SearchScreenPage").FindName("SearchBox");
            Assert.Same(Page, PluginHost.Invoke(() => Application.Current.RootVisual));
            Assert.Same(box, PluginHost.Invoke(() => FocusManager.GetFocusedElement()));
            Assert.Equal("", box.Text);
            Assert.Equal(0, Find<Glass>("GoodGlass").LiquidHeight);
            Assert.Equal(0, Find<Glass>("BadGlass").LiquidHeight);
            Assert.Equal("", Find<TextBlock>("ResultLabel").Text);
        }

        [Fact]
        public void BlankTermStartsNoSearch()
        {
            // Type waits for its UI work to finish, so the checks below see the outcome: a term of
            // spaces leaves SearchTerm null and shows no Loading.
            PluginHost.Type("   ");
            Assert.Null(Page.SearchTerm);
            Assert.DoesNotContain(Find<Canvas>("LayoutRoot").Children, child => child is Loading);
        }

        [Fact]
        public void ErrorOnTheUiThreadIsReportedToThePageAndTheProgramGoesOn()
        {
            // BeginInvoke only queues the throwing work, so it fails after Invoke has returned,
            // outside any test code.
            PluginHost.Invoke(() => Deployment.Current.Dispatcher.BeginInvoke(() => throw new InvalidOperationException("boom")));
            WaitFor(() => PageConsole.Contains("throw new Error(\"Unhandled Error in Silverlight 2 Application boom"));
            PluginHost.Type("harbour");
            WaitFor(() => Find<TextBlock>("message").Text == "processing complete : Search Term is [harbour]");
        }
    }
}
