using System.Threading;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Utilities.Interfaces;
using EnvironmentalControlApplication.ViewModels.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.SharedComponents.Localization;

namespace EnvironmentalControlApplication.ViewModels
{
    /// <summary>
    /// ToastMessageViewModel inherits RemoteAppBaseViewModel and implements IToastMessageViewModel
    /// ToastMessageViewModel creates popup image on main screen
    /// </summary>
    public sealed class ToastMessageViewModel : RemoteAppBaseViewModel, IToastMessageViewModel
    {
        private const int PopupMessageShowingTimeout = 3000;

        private ITimer _timer;

        /// <summary>
        /// Constructor of ToastMessageViewModel
        /// Subscribes to Activated event
        /// </summary>
        /// <param name="eventAggregatorWrapper">see <see cref="IEventAggregatorWrapper" />interface</param>
        /// <param name="localizedResourceManager">
        /// <see cref="LocalizedResourceManager" />
        /// </param>
        /// <param name="timer">see <see cref="ITimer" />interface</param>
        /// <param name="hostManager">
        /// <see cref="HostManager" />
        /// </param>
        public ToastMessageViewModel(IEventAggregatorWrapper eventAggregatorWrapper,
            LocalizedResourceManager localizedResourceManager, ITimer timer, HostManager hostManager)
            : base(eventAggregatorWrapper, localizedResourceManager, hostManager)
        {
            Activated += ToastMessageViewModel_Activated;
            _timer = timer;
        }


        /// <summary>
        /// Used for header text
        /// Binded in <see cref="ToastMessageViewModel"/>
        /// </summary>
        public string Header { get; set; }


        /// <summary>
        /// Used for text content
        /// Binded in <see cref="ToastMessageViewModel"/>
        /// </summary>
        public string Text { get; set; }


        /// <summary>
        /// Method that subscribes to Activated event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">see <see cref="ActivationEventArgs" />/></param>
        void ToastMessageViewModel_Activated(object sender, ActivationEventArgs e)
        {
            if (_timer != null && !_timer.InRun)
            {
                _timer.Start(TimerElapsed, null, PopupMessageShowingTimeout, Timeout.Infinite);
            }
        }

        /// <summary>
        /// Method for _timer elapsed event
        /// Closes popup message
        /// </summary>
        private void TimerElapsed(object objState)
        {
            _timer.Stop();
            TryClose();
        }
    }
}
