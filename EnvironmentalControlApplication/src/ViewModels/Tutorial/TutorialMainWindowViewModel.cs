/*
 * Hosts the tutorial pages and switches between them. Each page publishes
 * ChangeTutorialPageMessage, and Handle activates the matching injected page instance.
 * TutorialDoneMessage closes the window, and every activation resets the window to the Devices
 * page. When an initialized eye-assist settings host is available, its pause events are mirrored
 * into IsNotInPausedState. Exit removes the current remote from the collection and asks the main
 * view to update.
 */
using System.ComponentModel;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.Utilities.EyeAssist;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models.Interfaces;
using Caliburn.Micro;

namespace EnvironmentalControlApplication.ViewModels.Tutorial
{
    public class TutorialMainWindowViewModel : RemoteAppBaseViewModel, IHandle<TutorialDoneMessage>, IHandle<ChangeTutorialPageMessage>
    {
        private YourDevicesTutorialViewModel _yourDevicesTutorialViewModel;
        private YourButtonsTutorialViewModel _yourButtonsTutorialViewModel;
        private EmptyButtonsTutorialViewModel _emptyButtonsTutorialViewModel;
        private EditModeTutorialViewModel _editModeTutorialViewModel;
        private MinimizeTutorialViewModel _minimizeTutorialViewModel;
        private AddDeviceTutorialViewModel _addDeviceTutorialViewModel;
        private IRemoteControllerCollection _remoteControllerCollection;
        private EyeAssistSettingsHost _settingsHost;
        /// <summary>
        /// Defaults to true, so without a settings host the window never reports a paused state.
        /// </summary>
        private bool _isNotPaused = true;        

        public TutorialMainWindowViewModel(IEventAggregatorWrapper eventAggregatorWrapper, 
            LocalizedResourceManager localizedResourceManager, 
            HostManager hostManager,
            YourDevicesTutorialViewModel yourDevicesTutorialViewModel,
            YourButtonsTutorialViewModel yourButtonsTutorialViewModel,
            EmptyButtonsTutorialViewModel emptyButtonsTutorialViewModel,
            EditModeTutorialViewModel editModeTutorialViewModel,
            MinimizeTutorialViewModel minimizeTutorialViewModel,
            AddDeviceTutorialViewModel addDeviceTutorialViewModel,
            IRemoteControllerCollection remoteControllerCollection) : base(eventAggregatorWrapper, localizedResourceManager, hostManager)
        {
            _yourDevicesTutorialViewModel = yourDevicesTutorialViewModel;
            _yourButtonsTutorialViewModel = yourButtonsTutorialViewModel;
            _emptyButtonsTutorialViewModel = emptyButtonsTutorialViewModel;
            _editModeTutorialViewModel =editModeTutorialViewModel;
            _minimizeTutorialViewModel = minimizeTutorialViewModel;
            _addDeviceTutorialViewModel = addDeviceTutorialViewModel;
            _remoteControllerCollection = remoteControllerCollection;

            // Pause tracking is set up only when HostManager.Instance exists and its settings host
            // is initialized; otherwise _settingsHost stays null. The cast throws
            // InvalidCastException if the settings host is not an EyeAssistSettingsHost.
            if (HostManager.Instance != null && HostManager.Instance.IsSettingsHostInitialized)
            {
                _settingsHost = (EyeAssistSettingsHost)HostManager.Instance.SettingsHost;
                _settingsHost.IsPausedChanged += IsPausedChanged;
                // The handler is subscribed before the current IsPaused value is copied in. Later
                // changes then arrive through IsPausedChanged.
                IsNotInPausedState = !_settingsHost.IsPaused;
            }

            // OnActivated runs on every activation, not just the first one.
            Activated += OnActivated;
        }

        /// <summary>
        /// The setter raises change notification on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public bool IsNotInPausedState
        {
            get { return _isNotPaused; }

            set
            {
                _isNotPaused = value;
                NotifyOfPropertyChange("IsNotInPausedState");
            }
        }

        public void Exit(CancelEventArgs e)
        {
            // Removes whichever remote is Current when this runs. UpdateMainViewMessage is
            // published afterwards so the main view can reflect the removal. e is not read.
            _remoteControllerCollection.Remove(_remoteControllerCollection.Current);
            EventAggregatorWrapper.PublishOnUIThread(new UpdateMainViewMessage());
        }

        public void Handle(ChangeTutorialPageMessage message)
        {
            // A page value without a case here leaves the active page unchanged.
            switch (message.TutorialPage)
            {
                case TutorialPage.Devices:
                    ActivateItem(_yourDevicesTutorialViewModel);
                    break;

                case TutorialPage.Buttons:
                    ActivateItem(_yourButtonsTutorialViewModel);
                    break;

                case TutorialPage.EmptyButtons:
                    ActivateItem(_emptyButtonsTutorialViewModel);
                    break;

                case TutorialPage.EditMode:
                    ActivateItem(_editModeTutorialViewModel);
                    break;

                case TutorialPage.Minimize:
                    ActivateItem(_minimizeTutorialViewModel);
                    break;

                case TutorialPage.AddDevice:
                    ActivateItem(_addDeviceTutorialViewModel);
                    break;
            }
        }

        public void Handle(TutorialDoneMessage message)
        {
            // Closes the tutorial window after the last page's Done command.
            TryClose();
        }

        private void OnActivated(object sender, ActivationEventArgs activationEventArgs)
        {
            // Setting ActiveItem directly means every reactivation starts again from the Devices
            // page, whichever page was last shown.
            ActiveItem = _yourDevicesTutorialViewModel;
        }

        private void IsPausedChanged(object sender, bool isPaused)
        {
            // Stores the inverse of the flag, so a pause sets IsNotInPausedState to false.
            IsNotInPausedState = !isPaused;
        }
    }
}
