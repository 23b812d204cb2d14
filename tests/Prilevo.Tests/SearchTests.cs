using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using Xunit;

namespace Prilevo.Tests
{
    public class SearchTests : PrilevoRun
    {
        string[] SearchFor(string term)
        {
            // Loading shows while the downloads run: it is looked for before they can complete, in the same work on the UI thread
            Assert.True(PluginHost.Invoke(() =>
            {
                // Already on the UI thread, so Type runs at once rather than being queued.
                PluginHost.Type(term);
                return Find<Canvas>("LayoutRoot").Children.Any(child => child is Loading);
            }));
            WaitFor(() => Find<TextBlock>("message").Text == "processing complete : Search Term is [" + term + "]");
            return Field<List<Projectile>>(Page, "Projectiles").Select(p => p.Value).ToArray();
        }

        [Fact]
        public void TypedTermFiresTheWordsOfThePagesFoundAndDropsTheSearchScreen()
        {
            // All twenty words of the two found pages become projectiles, yet only seven count as
            // matched.
            Assert.Equal(("crowds celebrate great harbour festival with joy and hope despite the storm "
                + "lifeboat crew praised for safe rescue the harbour").Split(' '), SearchFor("harbour"));
            Assert.Equal(7, Field<int>(Page, "TotalMatchedWords"));
            Assert.DoesNotContain(Find<Canvas>("LayoutRoot").Children, child => child is Loading);
            WaitFor(() => (double)Find<SearchScreen>("SearchScreenPage").GetValue(Canvas.TopProperty) == -700);
            Assert.Contains("message: processing complete : Search Term is [harbour]", Screen);
        }

        [Fact]
        public void TermThatNoPageHoldsFiresTheZeroResultsWords()
        {
            Assert.Equal("your search returned zero results try again".Split(' '), SearchFor("zebra"));
            Assert.Equal(0, Field<int>(Page, "TotalMatchedWords"));
        }

        [Fact]
        public void FailedDownloadIsReportedToThePage()
        {
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
            try
            {
                PluginHost.Type("harbour");
                WaitFor(() => PageConsole.Contains("Unhandled Error in Silverlight 2 Application download failed"));
            }
            finally { WebRequest.DefaultWebProxy = new WebProxy(LiveSearch); }
            // The failed download leaves the status message empty.
            Assert.Equal("", Find<TextBlock>("message").Text);
        }
    }
}
