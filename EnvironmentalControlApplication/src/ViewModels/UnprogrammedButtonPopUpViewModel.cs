/*
 * Popup that leads from a clicked remote button to the button-programming window. It subscribes to
 * the event aggregator and keeps the latest ButtonClickedMessage. ProgramButton awaits a
 * connection check on the IR client. On success it builds a ProgramButtonMessage from the stored
 * pad name, pad position and button plus the eye-tracker state, closes itself and opens
 * IProgramButtonViewModel. If the check returns false, the popup stays open and nothing is sent.
 */
using System;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using TobiiDynavox.SharedComponents.Localization;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using VirtualRemote.Models.Interfaces;
using Tobii.HgbIRLibrary;
using EnvironmentalControlApplication.Utilities.Interfaces;
using EnvironmentalControlApplication.ViewModels.Interfaces;
using VirtualRemote.Models;

namespace EnvironmentalControlApplication.ViewModels
{
    public class UnprogrammedButtonPopUpViewModel : RemoteAppBaseViewModel,
        IHandle<ButtonClickedMessage>,
        IUnprogrammedButtonPopUpViewModel
    {

        public System.Windows.Input.ICommand ProgramButtonCommand { get; private set; }

        readonly IHabeyIrClient _habeyIrClient;
        ButtonClickedMessage _buttonClickedMessage;

        public UnprogrammedButtonPopUpViewModel(
            IEventAggregatorWrapper eventAggregatorWrapper,
            LocalizedResourceManager resourceManager,
            IWindowManager windowManager,
            IRemoteControllerCollection remoteControllerCollection,
            HostManager hostManager,
            IHabeyIrClient habeyIrClient)
            : base(eventAggregatorWrapper, resourceManager, windowManager, remoteControllerCollection, hostManager)
        {
            _habeyIrClient = habeyIrClient;
            eventAggregatorWrapper.Subscribe(this);
            ProgramButtonCommand = new Command(ProgramButton, p => true);
        }

        public async void ProgramButton(object args)
        {
            var isHabeyIrConnected = await _habeyIrClient.CheckConnection(true);
            if (isHabeyIrConnected)
            {
                // A ButtonClickedMessage must have been handled first, otherwise
                // _buttonClickedMessage is null here. WasEyeTrackerRunning is read before
                // TryClose.
                var programButtonMessage = new ProgramButtonMessage(_buttonClickedMessage.PadName, _buttonClickedMessage.PadPosition,
                    _buttonClickedMessage.RemoteButton, WasEyeTrackerRunning(), false);
                TryClose();
                this.ShowWindow<IProgramButtonViewModel>(programButtonMessage);
            }
        }

        public void Handle(ButtonClickedMessage message)
        {
            _buttonClickedMessage = message;
        }

        /// <summary>
        /// Overridden so that this popup only closes itself.
        /// </summary>
        public override void GoAndUpdateMainView()
        {
            TryClose();
        }
    }
}
