// Stand-in for Silverlight 2's System.Windows.Browser. What stands in for the page's console: a script given to
// Eval is written as a line on standard error.
using System;

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}
