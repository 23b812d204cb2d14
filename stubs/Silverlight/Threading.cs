// Stand-in for Silverlight 2's System.Windows.Threading: one UI thread that runs posted work and timer ticks in real
// time and is that thread's SynchronizationContext. An exception escaping work raises Application.UnhandledException;
// left unhandled there, it ends the run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace System.Windows.Threading
{
    public class Dispatcher : SynchronizationContext
    {
        internal static new Dispatcher Current;

        readonly List<(DateTime Due, long Order, Action Work)> queue = new List<(DateTime, long, Action)>();
        long order;
        internal volatile bool Running = true;
        internal Exception Error;

        internal Dispatcher() { }

        /// <summary>
        /// This returns nothing, where Silverlight's Dispatcher.BeginInvoke returns a
        /// DispatcherOperation.
        /// </summary>
        public void BeginInvoke(Action a) { Schedule(TimeSpan.Zero, a); }

        public override void Post(SendOrPostCallback d, object state) { Schedule(TimeSpan.Zero, () => d(state)); }

        internal void Schedule(TimeSpan delay, Action work)
        {
            lock (queue)
            {
                queue.Add((DateTime.UtcNow + delay, order++, work));
                Monitor.PulseAll(queue);
            }
        }

        internal void Stop()
        {
            lock (queue)
            {
                Running = false;
                Monitor.PulseAll(queue);
            }
        }

        internal void Run()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                Action work;
                lock (queue)
                {
                    if (!Running) return;
                    if (queue.Count == 0) { Monitor.Wait(queue); continue; }
                    var next = queue.MinBy(item => (item.Due, item.Order));
                    TimeSpan wait = next.Due - DateTime.UtcNow;
                    if (wait > TimeSpan.Zero) { Monitor.Wait(queue, wait); continue; }
                    queue.Remove(next);
                    work = next.Work;
                }
                try { work(); }
                catch (Exception e)
                {
                    if (Application.Current == null || !Application.Current.RaiseUnhandledException(e))
                    {
                        Error = e;
                        Stop();
                    }
                }
            }
        }
    }

    public class DispatcherTimer
    {
        int run;

        public TimeSpan Interval { get; set; }

        public event EventHandler Tick;

        public void Start()
        {
            int mine = ++run;
            Dispatcher.Current.Schedule(Interval, () => Fire(mine));
        }

        void Fire(int mine)
        {
            if (mine != run) return;
            Dispatcher.Current.Schedule(Interval, () => Fire(mine));
            Tick?.Invoke(this, EventArgs.Empty);
        }

        public void Stop() { run++; }
    }
}
