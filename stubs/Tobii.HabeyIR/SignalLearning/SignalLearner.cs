// Stand-in for the transmitter driver's signal learning. The button pressed on a real remote is
// the environment variable HABEYIR_LEARNED_SIGNAL: set, learning succeeds after about 100 ms with
// that text; unset or empty, it times out after about 1 s.
using System;
using System.Threading;

namespace Tobii.HabeyIR.SignalLearning
{
    public interface ISignalLearner
    {
        event EventHandler OnLearnSuccess;
        event EventHandler OnLearningFailed;
        event EventHandler OnLearningTimedOut;
        void StartSignalLearning();
        void StopSignalLearning();
        string GetLearnedSignal();
    }

    public class SignalLearner : ISignalLearner
    {
        private const string LearnedSignalVariable = "HABEYIR_LEARNED_SIGNAL";
        private const int LearnDelayMs = 100;
        private const int TimeoutDelayMs = 1000;

        private readonly object _lock = new object();
        private Timer _timer;
        private int _attempt;
        private string _learnedSignal;

        internal SignalLearner()
        {
        }

        public event EventHandler OnLearnSuccess;
        // Part of the learner's contract; this stand-in never fails, it times out instead.
#pragma warning disable CS0067
        public event EventHandler OnLearningFailed;
#pragma warning restore CS0067
        public event EventHandler OnLearningTimedOut;

        /// <summary>Replaces any pending start; at most one event follows each start.</summary>
        public void StartSignalLearning()
        {
            var signal = Environment.GetEnvironmentVariable(LearnedSignalVariable);
            lock (_lock)
            {
                CancelPending();
                _learnedSignal = null;
                var attempt = _attempt;
                _timer = new Timer(_ => Complete(attempt, signal), null,
                    string.IsNullOrEmpty(signal) ? TimeoutDelayMs : LearnDelayMs, Timeout.Infinite);
            }
        }

        public void StopSignalLearning()
        {
            lock (_lock)
            {
                CancelPending();
            }
        }

        public string GetLearnedSignal()
        {
            lock (_lock)
            {
                return _learnedSignal;
            }
        }

        private void CancelPending()
        {
            _attempt++;
            _timer?.Dispose();
            _timer = null;
        }

        // Raised under the lock, so no event can follow a StopSignalLearning or a newer start.
        private void Complete(int attempt, string signal)
        {
            lock (_lock)
            {
                if (attempt != _attempt)
                {
                    return;
                }

                CancelPending();
                if (string.IsNullOrEmpty(signal))
                {
                    OnLearningTimedOut?.Invoke(this, EventArgs.Empty);
                }
                else
                {
                    _learnedSignal = signal;
                    OnLearnSuccess?.Invoke(this, EventArgs.Empty);
                }
            }
        }
    }
}
