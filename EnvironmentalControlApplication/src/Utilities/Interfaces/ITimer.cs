/*
 * Disposable timer started with the callback, state, due time and period that
 * System.Threading.Timer takes.
 */
using System;
using System.Threading;

namespace EnvironmentalControlApplication.Utilities.Interfaces
{
    public interface ITimer : IDisposable
    {
        bool InRun { get; }

        void Start(TimerCallback callback, object state, int dueTime, int period);

        void Stop();
    }
}
