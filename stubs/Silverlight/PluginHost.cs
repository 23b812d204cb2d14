// The host-facing part of the Silverlight stand-in: what the plug-in and the browser did for the application, for the
// host example and the tests. Points are on the page, as MouseEventArgs.GetPosition(null) gives them.
using System;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace System.Windows
{
    public static class PluginHost
    {
        internal static UIElement Captured;

        // starts the UI thread, and on it creates the entry type with Host.Source set and raises Startup
        public static Application Start(Type entryType, Uri source)
        {
            var dispatcher = Dispatcher.Current = new Dispatcher();
            new Thread(dispatcher.Run) { IsBackground = true, Name = "UI" }.Start();
            return Invoke(() =>
            {
                var application = (Application)Activator.CreateInstance(entryType);
                application.Host.Source = source;
                application.RaiseStartup();
                return application;
            });
        }

        // runs work on the UI thread and waits for it (at once when called there); what escapes it goes to Application.UnhandledException
        public static T Invoke<T>(Func<T> work)
        {
            Dispatcher dispatcher = Dispatcher.Current;
            if (SynchronizationContext.Current == dispatcher) return work();
            T result = default;
            using (var done = new ManualResetEventSlim())
            {
                dispatcher.BeginInvoke(() => { try { result = work(); } finally { done.Set(); } });
                while (!done.Wait(50))
                    if (!dispatcher.Running) throw new InvalidOperationException("The application has ended.", dispatcher.Error);
            }
            return result;
        }

        public static void Invoke(Action work) { Invoke(() => { work(); return 0; }); }

        // raises Exit and ends the UI thread
        public static void Stop()
        {
            Invoke(() => Application.Current.RaiseExit());
            Dispatcher.Current.Stop();
        }

        // types a line into the focused TextBox and presses Enter
        public static void Type(string line)
        {
            Invoke(() =>
            {
                if (!(FocusManager.GetFocusedElement() is TextBox box)) return;
                box.Text = line;
                box.RaiseKeyUp(new KeyEventArgs { Key = Key.Enter });
            });
        }

        public static void MouseDown(UIElement element, Point point)
        {
            Invoke(() => element.RaiseMouseDown(new MouseButtonEventArgs { Position = point }));
        }

        public static void MouseMove(UIElement element, Point point)
        {
            Invoke(() => (Captured ?? element).RaiseMouseMove(new MouseEventArgs { Position = point }));
        }

        public static void MouseUp(UIElement element, Point point)
        {
            Invoke(() =>
            {
                UIElement captured = Captured;
                Captured = null;
                (captured ?? element).RaiseMouseUp(new MouseButtonEventArgs { Position = point });
                captured?.RaiseLostMouseCapture(new MouseEventArgs { Position = point });
            });
        }

        public static void Click(Button button) { Invoke(() => button.RaiseClick()); }
    }
}
