/*
 * Shows a popup that closes itself. On activation it starts the injected timer once for Timeout
 * milliseconds, and the elapsed callback stops the timer and closes the window. Close stops the
 * timer and closes the window early.
 */
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using TobiiDynavox.SharedComponents.Localization;
using TobiiDynavox.FrameworkAbstraction.Client;
using System.Threading;
using EnvironmentalControlApplication.Utilities.Interfaces;
using System;
using EnvironmentalControlApplication.ViewModels.Interfaces;

namespace EnvironmentalControlApplication.ViewModels
{
    public sealed class LoadingSpinnerViewModel : RemoteAppBaseViewModel,
        IToastMessageViewModel
    {
        private ITimer _timer;
        /// <summary>
        /// The constructor assigns this as the starting Timeout, and the Activated handler reads
        /// Timeout, so any other value must be set before activation.
        /// </summary>
        private const int DefaultPopupShowingTimeout = 600; //Time in ms

        public LoadingSpinnerViewModel(
            IEventAggregatorWrapper eventAggregatorWrapper,
            LocalizedResourceManager localizedResourceManager,
            ITimer timer,
            HostManager hostManager)
            : base(eventAggregatorWrapper, localizedResourceManager, hostManager)
        {
            Activated += LoadingSpinnerViewModel_Activated;
            _timer = timer;
            Timeout = DefaultPopupShowingTimeout;
        }

        public string Header { get; set; }
        public string Text { get; set; }
        public int Timeout { get; set; }

        public void Close()
        {
            _timer.Stop();
            TryClose();
        }

        private void LoadingSpinnerViewModel_Activated(Object sender, ActivationEventArgs e)
        {
            // The InRun check keeps a second activation from restarting a timer that is already
            // counting.
            if (_timer != null && !_timer.InRun)
            {
                // An Infinite period makes the callback fire only once, Timeout ms after
                // activation.
                _timer.Start(TimerElapsed, null, Timeout, System.Threading.Timeout.Infinite);
            }
        }

        private void TimerElapsed(Object objState)
        {
            _timer.Stop();
            TryClose();
        }
    }
}
