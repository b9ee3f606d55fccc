/*
 * Wraps an infrared transmitter handler so callers can learn, send and repeat remote signals
 * without managing the hardware connection themselves. Every public send path first runs
 * CheckConnection, which connects on demand, shows a spinner if connecting takes over a second,
 * and can show a missing-hardware window. Sending and learning exclude each other: each send stops
 * any learning in progress. All hardware sends run on worker threads under one static lock. The
 * nested SignalLearner turns the handler's learning events and a timeout into one awaitable
 * result. HabeySignal carries either table indices or a raw signal string.
 */
using Caliburn.Micro;
using EnvironmentalControlApplication.Utilities.Interfaces;
using EnvironmentalControlApplication.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Tobii.HabeyIR;
using Tobii.HabeyIR.SignalLearning;

namespace EnvironmentalControlApplication.Utilities
{
    public sealed class HabeyIrClient : IHabeyIrClient
    {
        private const string Window_NAME = "Virtual Remote";
        private const int DEFAULTSIGNALLENGTHINMS = 200;
        private const double LEARNINGTIMEOUTINMS = 20000;

        /// <summary>
        /// Fetched once in the constructor and reused, so CloseSpinner can always close the same
        /// instance whether or not ShowSpinner ran.
        /// </summary>
        private readonly LoadingSpinnerViewModel _spinner;
        private readonly ICommPort _commPort;
        private IHabeyIrHandler _habeyIrHandler;
        private IWindowManager _windowManager;

        /// <summary>
        /// Static, so sends from every HabeyIrClient instance in the process are serialized, not
        /// just those of one client.
        /// </summary>
        private static readonly object _sendLock = new object();
        private SignalLearner _signalLearner;
        private bool _disposed;

        public HabeyIrClient(ICommPort commPort, IHabeyIrHandler habeyIrHandler, IWindowManager windowManager)
        {
            _commPort = commPort;
            _habeyIrHandler = habeyIrHandler;
            _windowManager = windowManager;
            _spinner = ViewModelInstanceFactory.GetViewModel<LoadingSpinnerViewModel>();
        }

        /// <summary>
        /// Returns true at once when notifications are disabled in settings or by the environment
        /// variable, without touching the hardware. Otherwise it connects. Throws
        /// ObjectDisposedException once disposed, which also covers Send, SendContinuously and
        /// StopSending because they call this first.
        /// </summary>
        public async Task<bool> CheckConnection(bool showMessageView)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(HabeyIrClient));
            }

            // A missing or unparsable variable makes TryParse yield false, so only a value such as
            // "true" counts.
            bool.TryParse(Environment.GetEnvironmentVariable("VIRTUALREMOTE_NOTIFICATIONSDISABLED"), out var notificationsDisabled);
            var connected = AppSettings.NotificationsDisabled || notificationsDisabled || _habeyIrHandler.ConnectionHandler.IsConnected();
            if (!connected)
            {
                var connectTask = Connect();
                var delayTask = Task.Delay(TimeSpan.FromSeconds(1));
                // The spinner appears only if connecting takes longer than one second. A connect
                // that finishes in 300 ms never shows it.
                if (await Task.WhenAny(connectTask, delayTask) != connectTask)
                {
                    ShowSpinner();
                }

                connected = await connectTask;
                // Runs even when the spinner was never shown.
                CloseSpinner();
            }

            if (!connected && showMessageView)
            {
                var viewModel = ViewModelInstanceFactory.GetViewModel<IrTransmitterMessageViewModel>();
                viewModel.DisplayName = Window_NAME;
                ViewModelsHelper.ShowWindow(viewModel, _windowManager);
                // Rechecks disposal after the window call, so a client disposed in the meantime
                // still reports false.
                if (_disposed)
                {
                    return false;
                }
            }

            return connected;
        }

        public string GetHardwareVersion()
        {
            // For example, "1 2 3" becomes "1.2.3". Connect relies on an empty result to reject a
            // port.
            return _habeyIrHandler.GetHabeyIrUnitVersion().Replace(" ", ".");
        }

        /// <summary>
        /// Returns the learned signal wrapped as a raw-value HabeySignal, or null on failure,
        /// hardware timeout or the 20 s timer. If another call disposes the learner while this
        /// awaits, it ends with a cancellation exception instead.
        /// </summary>
        public async Task<HabeySignal> LearnSignal()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(HabeyIrClient));
            }

            // Disposing an earlier learner cancels its pending task, so only one learn is ever
            // active.
            _signalLearner?.Dispose();
            var signalLearner = _signalLearner = new SignalLearner(_habeyIrHandler.SignalLearner);
            bool.TryParse(Environment.GetEnvironmentVariable("VIRTUALREMOTE_LEARNSUCCESS", EnvironmentVariableTarget.Process), out var learnSuccess);
            // The environment flag skips the hardware entirely and returns a raw-value signal
            // after 200 ms.
            if (learnSuccess)
            {
                await Task.Delay(200);
                return new HabeySignal(string.Empty);
            }

            try
            {
                var signal = await signalLearner.LearnSignal();
                return signal != null ? new HabeySignal(signal) : null;
            }
            finally
            {
                // Stops and disposes this call's learner, whatever the outcome, so the hardware
                // does not stay in learning mode; a learner that a later call started is left running.
                if (_signalLearner == signalLearner)
                {
                    StopLearning();
                }
            }
        }

        /// <summary>
        /// Safe to call repeatedly: it nulls the field, so later calls do nothing until LearnSignal
        /// creates a new learner.
        /// </summary>
        public void StopLearning()
        {
            if (_signalLearner != null)
            {
                _signalLearner.StopLearning();
                _signalLearner.Dispose();
                _signalLearner = null;
            }
        }

        public Task Send(HabeySignal signal)
        {
            return Send(new[] {signal});
        }

        /// <summary>
        /// Quietly does nothing when no connection can be made; the user sees the missing-hardware
        /// window instead.
        /// </summary>
        public async Task Send(IEnumerable<HabeySignal> signals)
        {
            var connected = await CheckConnection(true);
            if (!connected)
            {
                return;
            }

            StopLearning();
            
            // Materializes the sequence before leaving for the worker thread, so a lazy caller
            // sequence is not enumerated there.
            var signalsCopy = signals.ToList();
            await Task.Run(() =>
            {
                lock (_sendLock)
                {
                    foreach (var signal in signalsCopy)
                    {
                        // A length of exactly 200 ms counts as the default and uses the overloads
                        // without a length. Any other length passes through explicitly.
                        if (signal.SignalLength.HasValue && signal.SignalLength.Value != DEFAULTSIGNALLENGTHINMS)
                        {
                            // Indices take precedence over Value. Signals built from indices have
                            // a null Value, so they never reach SendSignal.
                            if (signal.RemoteControlIndex.HasValue && signal.ButtonIndex.HasValue && signal.DeviceGroupIndex.HasValue)
                            {
                                _habeyIrHandler.SignalSender.SendSignalAtIndex(signal.RemoteControlIndex.Value, signal.ButtonIndex.Value, signal.DeviceGroupIndex.Value, signal.SignalLength.Value);
                                continue;
                            }

                            if (signal.Value == null)
                            {
                                continue;
                            }

                            _habeyIrHandler.SignalSender.SendSignal(signal.Value, signal.SignalLength.Value);
                            continue;
                        }

                        if (signal.RemoteControlIndex.HasValue && signal.ButtonIndex.HasValue && signal.DeviceGroupIndex.HasValue)
                        {
                            _habeyIrHandler.SignalSender.SendSignalAtIndex(signal.RemoteControlIndex.Value, signal.ButtonIndex.Value, signal.DeviceGroupIndex.Value);
                            continue;
                        }

                        if (signal.Value == null)
                        {
                            continue;
                        }

                        _habeyIrHandler.SignalSender.SendSignal(signal.Value);
                    }
                }
            });
        }

        /// <summary>
        /// Starts a repeating send that keeps going until StopSending is called. The constructors
        /// set either all three indices or Value, never both, so only one of the two blocks below
        /// runs.
        /// </summary>
        public async Task SendContinuously(HabeySignal signal)
        {
            var connected = await CheckConnection(true);
            if (!connected)
            {
                return;
            }

            StopLearning();
            if (signal.RemoteControlIndex.HasValue && signal.ButtonIndex.HasValue && signal.DeviceGroupIndex.HasValue)
            {
                await Task.Run(() =>
                {
                    lock (_sendLock)
                    {
                        _habeyIrHandler.ContinuousSignalSender.StartSendSignal(signal.RemoteControlIndex.Value, signal.ButtonIndex.Value, signal.DeviceGroupIndex.Value);
                    }
                });
            }

            if (signal.Value != null)
            {
                await Task.Run(() =>
                {
                    lock (_sendLock)
                    {
                        _habeyIrHandler.ContinuousSignalSender.StartSendSignal(signal.Value);
                    }
                });
            }
        }

        public async Task StopSending()
        {
            var isConnected = await CheckConnection(true);
            if (!isConnected)
            {
                return;
            }

            await Task.Run(() =>
            {
                lock (_sendLock)
                {
                    _habeyIrHandler.ContinuousSignalSender.StopContinuousSending();
                }
            });
        }

        /// <summary>
        /// Disconnects and then disposes the handler. The nulled fields mean no method that uses
        /// the hardware can work afterwards.
        /// </summary>
        public void Dispose()
        {
            if (!_disposed)
            {
                _habeyIrHandler.ConnectionHandler.Disconnect();
                _habeyIrHandler.Dispose();
                _habeyIrHandler = null;
                _windowManager = null;
                _disposed = true;
            }
        }

        /// <summary>
        /// First tries the saved port if it is an FTDI port. Otherwise it tries each available port
        /// and takes the first one that connects and reports a non-empty hardware version. The
        /// chosen port is saved either way. If nothing matched, the handler is disconnected, the old
        /// port is saved again, and the result is false.
        /// </summary>
        private Task<bool> Connect()
        {
            return Task.Run(() =>
            {
                var port = AppSettings.ConnectionPort;
                var isConnected = false;
                if (_commPort.IsFtdiPort(port))
                {
                    isConnected = _habeyIrHandler.ConnectionHandler.ConnectAtPort(port);
                    if (isConnected)
                    {
                        AppSettings.InfraredHardwareVersion = GetHardwareVersion();
                        return true;
                    }
                }

                foreach (var portNumber in _commPort.GetPortNumbers())
                {
                    isConnected = _habeyIrHandler.ConnectionHandler.ConnectAtPort(portNumber);
                    var hardwareVersion = GetHardwareVersion();
                    isConnected = isConnected && !string.IsNullOrEmpty(hardwareVersion);
                    if (isConnected)
                    {
                        port = portNumber;
                        AppSettings.InfraredHardwareVersion = hardwareVersion;
                        break;
                    }
                }

                if (!isConnected)
                {
                    _habeyIrHandler.ConnectionHandler.Disconnect();
                }

                AppSettings.ConnectionPort = port;
                AppSettings.Save();
                return isConnected;
            });
        }

        private void ShowSpinner()
        {
            // Setting the Timeout to int.MaxValue leaves CloseSpinner, after the connect task
            // ends, to close the spinner.
            _spinner.Timeout = int.MaxValue;
            _spinner.DisplayName = Window_NAME;
            ViewModelsHelper.ShowWindow(_spinner, _windowManager);
        }

        private void CloseSpinner()
        {
            _spinner?.Close();
        }

        /// <summary>
        /// Completes one task from whichever comes first: the success event with the learned
        /// string, a failed or timed-out event with null, or the single-shot timer with null.
        /// </summary>
        private sealed class SignalLearner : IDisposable
        {
            private readonly ISignalLearner _signalLearner;
            private readonly TaskCompletionSource<string> _taskCompletionSource = new TaskCompletionSource<string>();
            private readonly System.Timers.Timer _timer;
            private bool _disposed;

            public SignalLearner(ISignalLearner signalLearner)
            {
                _signalLearner = signalLearner;
                _signalLearner.OnLearnSuccess += OnLearnSuccess;
                _signalLearner.OnLearningFailed += OnLearningFailed;
                _signalLearner.OnLearningTimedOut += OnLearningFailed;
                // The timer is created disabled with AutoReset off, so it fires at most once, 20 s
                // after LearnSignal enables it.
                _timer = new System.Timers.Timer(LEARNINGTIMEOUTINMS) { AutoReset = false, Enabled = false };
                _timer.Elapsed += (sender, args) => _taskCompletionSource.TrySetResult(null);
            }

            public async Task<string> LearnSignal()
            {
                if (_disposed)
                {
                    throw new ObjectDisposedException(nameof(SignalLearner));
                }

                _signalLearner.StartSignalLearning();
                _timer.Enabled = true;
                return await _taskCompletionSource.Task;
            }

            public void StopLearning()
            {
                if (_disposed)
                {
                    throw new ObjectDisposedException(nameof(SignalLearner));
                }

                _signalLearner.StopSignalLearning();
            }

            /// <summary>
            /// Unsubscribes from the shared handler's events so a disposed learner no longer reacts
            /// to them. TrySetCanceled cancels the result only if it has not already completed.
            /// </summary>
            public void Dispose()
            {
                if (!_disposed)
                {
                    _timer.Dispose();
                    _signalLearner.OnLearnSuccess -= OnLearnSuccess;
                    _signalLearner.OnLearningFailed -= OnLearningFailed;
                    _signalLearner.OnLearningTimedOut -= OnLearningFailed;
                    _taskCompletionSource.TrySetCanceled();
                    _disposed = true;
                }
            }

            private void OnLearnSuccess(object sender, EventArgs e)
            {
                var signalString = _signalLearner.GetLearnedSignal();
                _taskCompletionSource.TrySetResult(signalString);
            }

            private void OnLearningFailed(object sender, EventArgs e)
            {
                _taskCompletionSource.TrySetResult(null);
            }
        }
    }

    /// <summary>
    /// Describes a signal in one of two ways, either by remote, button and device-group indices or
    /// by a raw string value, each with an optional length in milliseconds. A raw value may not be
    /// null.
    /// </summary>
    public class HabeySignal
    {
        public HabeySignal(int remoteControlIndex, int buttonIndex, int deviceGroupIndex, int signalLength) : this(remoteControlIndex, buttonIndex, deviceGroupIndex)
        {
            SignalLength = signalLength;
        }

        public HabeySignal(int remoteControlIndex, int buttonIndex, int deviceGroupIndex)
        {
            RemoteControlIndex = remoteControlIndex;
            ButtonIndex = buttonIndex;
            DeviceGroupIndex = deviceGroupIndex;
        }

        public HabeySignal(string value, int signalLength) : this(value)
        {
            SignalLength = signalLength;
        }

        public HabeySignal(string value)
        {
            Value = value ?? throw new ArgumentNullException(nameof(value));
        }

        public int? DeviceGroupIndex { get; }
        public int? RemoteControlIndex { get; }
        public int? ButtonIndex { get; }
        public int? SignalLength { get; }
        public string Value { get; }
    }
}
