// Stand-in for the Silverlight runtime's System.Windows.Threading. Nothing runs on its own: the
// dispatcher's caller advances its clock, the host in real time and a test at once.
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private readonly Queue<Action> calls = new Queue<Action>();

        internal List<DispatcherTimer> Timers { get; } = new List<DispatcherTimer>();

        internal TimeSpan Now { get; private set; }

        public void BeginInvoke(Action action)
        {
            this.calls.Enqueue(action);
        }

        /// <summary>
        /// Moves the clock on, running the queued calls and the ticks that fall due, in order.
        /// </summary>
        public void Advance(TimeSpan time)
        {
            TimeSpan end = this.Now + time;
            while (true)
            {
                while (this.calls.Count > 0)
                {
                    this.Invoke(this.calls.Dequeue());
                }
                DispatcherTimer timer = this.Timers.Where(t => t.Due <= end).OrderBy(t => t.Due).FirstOrDefault();
                if (timer == null)
                {
                    break;
                }
                this.Now = timer.Due;
                timer.Due += timer.Interval;
                this.Invoke(timer.OnTick);
            }
            this.Now = end;
        }

        /// <summary>
        /// An exception is raised as the application's UnhandledException, and if left unhandled
        /// goes on up to the host, as the plug-in would stop the application.
        /// </summary>
        private void Invoke(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
                Application.Current.OnUnhandledException(e);
                if (!e.Handled)
                {
                    throw;
                }
            }
        }
    }

    public class DispatcherTimer
    {
        private readonly Dispatcher dispatcher = Deployment.Current.Dispatcher;

        public TimeSpan Interval { get; set; }

        internal TimeSpan Due { get; set; }

        public event EventHandler Tick;

        public void Start()
        {
            this.Due = this.dispatcher.Now + this.Interval;
            this.dispatcher.Timers.Add(this);
        }

        internal void OnTick()
        {
            this.Tick?.Invoke(this, EventArgs.Empty);
        }
    }
}
