using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Prilevo.Tests
{
    // Starts Prilevo as stubs/Host does, with the Live Search stand-in, started here, as the HTTP proxy; reads the
    // screen (standard output) and the page's console (standard error).
    public abstract class PrilevoRun : IDisposable
    {
        protected const string LiveSearch = "http://127.0.0.1:5079";
        /// <summary>
        /// These buffers are static and shared by all tests, which is why test parallelization is
        /// turned off for the assembly.
        /// </summary>
        static readonly StringWriter screen = new StringWriter(), console = new StringWriter();
        static readonly TextWriter screenWriter = TextWriter.Synchronized(screen), consoleWriter = TextWriter.Synchronized(console);

        static PrilevoRun()
        {
            Console.SetOut(screenWriter);
            Console.SetError(consoleWriter);
            string[] args = { "--urls", LiveSearch, "--Logging:LogLevel:Default=Warning" };
            new Thread(() => Assembly.Load("LiveSearch").EntryPoint.Invoke(null, new object[] { args })) { IsBackground = true }.Start();
            for (int tries = 0; ; tries++)
                try { using (new TcpClient("127.0.0.1", 5079)) break; }
                catch (SocketException) when (tries < 100) { Thread.Sleep(100); }
            WebRequest.DefaultWebProxy = new WebProxy(LiveSearch);
        }

        protected readonly Page Page;

        protected PrilevoRun()
        {
            // Clears happen under a lock on the same writers that Screen and PageConsole lock, so
            // each test sees only its own application's output.
            lock (screenWriter) screen.GetStringBuilder().Clear();
            lock (consoleWriter) console.GetStringBuilder().Clear();
            Application app = PluginHost.Start(typeof(App), new Uri(Path.Combine(AppContext.BaseDirectory, "ClientBin", "Prilevo.xap")));
            Page = PluginHost.Invoke(() => (Page)app.RootVisual);
        }

        public void Dispose() { PluginHost.Stop(); }

        protected static string Screen { get { lock (screenWriter) return screen.ToString(); } }
        protected static string PageConsole { get { lock (consoleWriter) return console.ToString(); } }

        protected T Find<T>(string name) { return PluginHost.Invoke(() => (T)Page.FindName(name)); }

        protected static T Field<T>(object owner, string name)
        {
            // GetField returns null for an unknown name, so a wrong name fails with
            // NullReferenceException.
            return PluginHost.Invoke(() => (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner));
        }

        /// <summary>
        /// Polls the condition on the UI thread every 20 ms and throws TimeoutException after 60
        /// seconds; Find calls inside the condition run at once, because Invoke sees it is already
        /// on the UI thread.
        /// </summary>
        protected static void WaitFor(Func<bool> condition)
        {
            DateTime until = DateTime.UtcNow.AddSeconds(60);
            while (!PluginHost.Invoke(condition))
            {
                if (DateTime.UtcNow > until) throw new TimeoutException();
                Thread.Sleep(20);
            }
        }
    }
}
