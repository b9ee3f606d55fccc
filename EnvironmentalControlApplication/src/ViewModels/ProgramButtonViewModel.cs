/*
 * Drives the window in which a remote button learns an infrared signal. When a
 * ProgramButtonMessage arrives, it may show a spinner and switch off a core-device eye tracker,
 * then asks the IR client to learn a signal. A learned signal is written onto the message's
 * button, stored on the current remote and saved, and it is reported as statistics when the button
 * is being reprogrammed. A null signal shows a failure toast instead. Both outcomes close the
 * window and publish page-change messages that lead back to the edit mode page or the remote
 * device page.
 */
using System;
using System.Threading.Tasks;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.Interop.StatisticsMessages;
using EnvironmentalControlApplication.Utilities;
using EnvironmentalControlApplication.Utilities.Interfaces;
using EnvironmentalControlApplication.ViewModels.Edit;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models;
using VirtualRemote.Models.Interfaces;
using VirtualRemote.Models.Enums;
using ButtonState = VirtualRemote.Models.ButtonState;

namespace EnvironmentalControlApplication.ViewModels
{
    public sealed class ProgramButtonViewModel : RemoteAppBaseViewModel, IHandle<ProgramButtonMessage>, Interfaces.IProgramButtonViewModel
    {
        private readonly IHabeyIrClient _habeyIrClient;
        private readonly IWindowService _windowService;
        /// <summary>
        /// Copied from the message so that the finally block in Handle switches the tracker back on
        /// only if it was running when learning began.
        /// </summary>
        private bool _wasEyeTrackerRunning;
        private bool _isSpinnerVisible;
        /// <summary>
        /// Kept from Handle because SignalLearned reads the button, pad name, pad position and
        /// reprogramming flag from it after the awaits.
        /// </summary>
        private ProgramButtonMessage _programButtonMessage;

        public ProgramButtonViewModel(IEventAggregatorWrapper eventAggregatorWrapper, LocalizedResourceManager resourceManager, IWindowManager windowManager, IRemoteControllerCollection remoteControllerCollection, IHabeyIrClient habeyIrClient, IWindowService windowService, HostManager hostManager)
            : base(eventAggregatorWrapper, resourceManager, windowManager, remoteControllerCollection, hostManager)
        {
            _habeyIrClient = habeyIrClient;
            _windowService = windowService;
        }

        #region Properties

        public bool IsSpinnerVisible
        {
            get
            {
                return _isSpinnerVisible;
            }

            // Both notifications are raised because IsLearningDialogVisible is computed as the
            // inverse of this value and has no setter of its own.
            private set
            {
                _isSpinnerVisible = value;
                NotifyOfPropertyChange(() => IsSpinnerVisible);
                NotifyOfPropertyChange(() => IsLearningDialogVisible);
            }
        }

        public bool IsLearningDialogVisible
        {
            get { return !IsSpinnerVisible; }
        }

        /// <summary>
        /// A core-device eye tracker is switched off while a signal is learned and on again after.
        /// </summary>
        private bool IsCoreDeviceTracker
        {
            // A null HostManager or a null tracker gives false, so Handle never calls SetIsEnabled
            // on a missing tracker.
            get { return HostManager != null && HostManager.EyeTrackingHost.EyeTracker != null && HostManager.EyeTrackingHost.EngineType == EngineType.Coredevice; }
        }

        #endregion

        #region Public Methods

        public async void Handle(ProgramButtonMessage message)
        {
            try
            {
                _programButtonMessage = message;
                _wasEyeTrackerRunning = message.EyeTrackerRunning;

                // When the tracker was not running, the spinner and the 600 ms wait are skipped
                // and learning starts at once.
                if (_wasEyeTrackerRunning)
                {
                    IsSpinnerVisible = true;

                    if (IsCoreDeviceTracker)
                    {
                        HostManager.EyeTrackingHost.EyeTracker.SetIsEnabled(false);
                    }

                    //Give the sound mouse some time 
                    await Task.Delay(600);
                }

                // Hiding the spinner makes the learning dialog visible while LearnSignal is
                // awaited.
                IsSpinnerVisible = false;

                HabeySignal signal = await _habeyIrClient.LearnSignal();

                // If the view is no longer active when learning returns, no toast is shown and no
                // navigation happens.
                if (!IsActive)
                {
                    return;
                }

                // A null signal counts as a failed learn.
                if (signal != null)
                {
                    await SignalLearned(signal.Value);
                }
                else
                {
                    ShowUnsuccessfulPopup();
                    TryClose();
                    GoAndUpdateMainView();
                }
            }
            catch (TaskCanceledException)
            {
            }
            finally
            {
                // Runs after success, failure, an early return or a swallowed
                // TaskCanceledException. It re-checks the tracker state at this point, so a
                // tracker switched off above is switched back on.
                if (IsCoreDeviceTracker && _wasEyeTrackerRunning)
                {
                    HostManager.EyeTrackingHost.EyeTracker.SetIsEnabled(true);
                }
            }
        }

        #endregion

        #region Overridden Methods

        public override void Cancel(object args)
        {
            // Learning on the IR client is stopped before the base cancel logic runs.
            _habeyIrClient.StopLearning();
            base.Cancel(args);
        }

        public override void GoAndUpdateMainView()
        {
            // Leaving the learning window ends learning and closes the window if it is still open.
            _habeyIrClient.StopLearning();
            // The IsActive check skips TryClose when the view is no longer active, so callers that
            // already called TryClose do not close it twice.
            if (IsActive)
            {
                TryClose();
            }

            // IsInEditMode picks the destination. In each branch the page-change message is
            // published before the matching update message.
            if (IsInEditMode)
            {
                EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(EditModeViewModel)));
                EventAggregatorWrapper.PublishOnUIThread(new UpdateEditModeViewMessage());
            }
            else
            {
                EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(RemoteDeviceViewModel)));
                EventAggregatorWrapper.PublishOnUIThread(new UpdateMainViewMessage());
            }
        }

        #endregion

        #region Private Methods

        private async Task SignalLearned(string signal)
        {
            // The message's button object is changed in place and then stored on the current
            // remote under the pad name.
            IRemoteButton button = _programButtonMessage.RemoteButton;
            button.Signal = signal;
            button.ButtonType = ButtonType.SelfLearned;
            button.IsProgrammed = ButtonState.Programmed;
            button.SignalRemoved = true;

            CurrentRemote.SetButton(_programButtonMessage.PadName, button);

            ShowSuccessfulPopup();
            // Saving is awaited before statistics are sent and before navigation.
            await SaveApplicationState();

            // Statistics are sent only when the message marks the action as reprogramming.
            if (_programButtonMessage.Reprogramming)
            {
                PublishReprogrammedButton(_programButtonMessage.PadName, _programButtonMessage.PadPosition, button);
            }
            TryClose();
            GoAndUpdateMainView();
        }

        private void ShowSuccessfulPopup()
        {
            string header = LocalResourceManager.GetTranslation("SuccessfulProg.Header");
            string instructions = LocalResourceManager.GetTranslation("SuccessfulProg.Instructions");
            _windowService.ShowToastMessage(header, instructions);
        }

        private void ShowUnsuccessfulPopup()
        {
            string header = LocalResourceManager.GetTranslation("UnsuccessfulProg.Header");
            string instructions = LocalResourceManager.GetTranslation("UnsuccessfulProg.Instructions");
            _windowService.ShowToastMessage(header, instructions);
        }

        private void PublishReprogrammedButton(PadName padName, PadPosition padPosition, IRemoteButton button)
        {
            string buttonId = button.ButtonId.Id;
            int buttonIndex = button.ButtonIndex;
            string buttonType = button.ButtonType.ToString();
            // Falls back to "GENERIC" when the type text is blank. For the brand, a remote that is
            // not preprogrammed and has no brand reports "OTHER"; otherwise the brand is sent as
            // stored. For example, IsPreprogrammed false with Brand "" gives "OTHER", while
            // IsPreprogrammed true with Brand null sends null.
            string deviceType = string.IsNullOrWhiteSpace(CurrentRemote.TypeText) ? "GENERIC" : CurrentRemote.TypeText;
            bool hasABrand = !string.IsNullOrEmpty(CurrentRemote.Brand);
            string brand = CurrentRemote.IsPreprogrammed == false && !hasABrand ? "OTHER" : CurrentRemote.Brand;
            int modelIndex = CurrentRemote.ModelIndex;

            // Pad name and pad position are sent as the names of their enum values.
            var statisticsMessage = new ButtonReprogrammed(buttonId, buttonIndex, buttonType, deviceType, brand, modelIndex, padName.ToString(), padPosition.ToString());
            EventAggregatorWrapper.PublishOnUIThread(statisticsMessage);
        }
        #endregion
    }
}
