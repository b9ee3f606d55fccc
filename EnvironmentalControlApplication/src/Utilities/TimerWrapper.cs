using System.Threading;
using EnvironmentalControlApplication.Utilities.Interfaces;

namespace EnvironmentalControlApplication.Utilities
{
    /// <summary>
    /// Wrapper class for <see cref="Timer"/>
    /// </summary>
    public class TimerWrapper : ITimer
    {
        private Timer _timer;

        /// <summary>
        /// Indicates if the timer is running.
        /// </summary>
        public bool InRun { get; private set; }

        /// <summary>
        /// Disposes
        /// </summary>
        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// Starts the specified callback on the given period.
        /// </summary>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <param name="dueTime">The due time.</param>
        /// <param name="period">The period.</param>
        public void Start(TimerCallback callback, object state, int dueTime, int period)
        {
            InRun = true;
            if (_timer == null)
            {
                _timer = new Timer(callback, state, dueTime, period);
            }
        }

        /// <summary>
        /// Stops the timer.
        /// </summary>
        public void Stop()
        {
            _timer?.Dispose();
            InRun = false;
            _timer = null;
        }
    }
}
