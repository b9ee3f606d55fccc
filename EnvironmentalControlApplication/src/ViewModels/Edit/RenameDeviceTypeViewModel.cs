/*
 * Lets the user rename the current remote. When the remote has a non-empty Brand, the new text
 * goes to TypeText; otherwise it replaces Name. On activation, DeviceTypeName is prefilled from
 * that same field, but only when it is blank. Confirming trims the text, stores it and moves to
 * EditModeViewModel with a refresh request. Cancel only closes the keyboard and returns to
 * EditRemoteViewModel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.Utilities.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models;
using VirtualRemote.Models.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client;

namespace EnvironmentalControlApplication.ViewModels.Edit
{
    public sealed class RenameDeviceTypeViewModel : RemoteAppBaseViewModel
    {
        private readonly IEventAggregatorWrapper _eventAggregator;
        private IOnScreenKeyboard _onScreenKeyboard;

        private string _deviceTypeName;

        public RenameDeviceTypeViewModel(IEventAggregatorWrapper eventAggregatorWrapper,
                                         LocalizedResourceManager resourceManager,
                                         IRemoteControllerCollection remoteControllerCollection,
                                         HostManager hostManager,
                                         IOnScreenKeyboard onScreenKeyboard)
            : base(eventAggregatorWrapper, resourceManager, remoteControllerCollection, hostManager)
        {
            _eventAggregator = eventAggregatorWrapper;
            _onScreenKeyboard = onScreenKeyboard;
            // Both commands can always execute; blank input is rejected inside the methods
            // instead.
            RenameDeviceTypeCommand = new Command(NameDeviceType, p => true);
            EnterCommand = new Command(Enter, p => true);
            Activated += RenameDeviceTypeViewModel_Activated;
        }

        public ICommand RenameDeviceTypeCommand { get; private set; }

        public ICommand EnterCommand { get; private set; }

        public string DeviceTypeName
        {
            get
            {
                return _deviceTypeName;
            }
            set
            {
                _deviceTypeName = value;
                NotifyOfPropertyChange("DeviceTypeName");
            }
        }

        public string CurrentRemoteDeviceBrand
        {
            get { return CurrentRemote.Brand; }
        }

        public void Enter(object args)
        {
            // Whitespace-only input does nothing here and leaves the keyboard open.
            if (!String.IsNullOrWhiteSpace(DeviceTypeName))
            {
                _onScreenKeyboard.CloseKeyboard();
                NameDeviceType(args);
            }
        }

        public void NameDeviceType(object args)
        {
            if (!String.IsNullOrWhiteSpace(DeviceTypeName))
            {
                // The trimmed text is stored back on the property, so "  Living room TV  " is
                // saved and shown as "Living room TV".
                DeviceTypeName = DeviceTypeName.Trim();
                // The Brand check picks the target field, and the activation handler uses the same
                // check so the prefill and the save use the same property.
                if (!String.IsNullOrEmpty(CurrentRemote.Brand))
                {
                    CurrentRemote.TypeText = DeviceTypeName;
                }
                else
                {
                    CurrentRemote.Name = DeviceTypeName;
                }

                // The page change is published before the refresh request, so the update message
                // follows the move to EditModeViewModel.
                EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(EditModeViewModel)));
                EventAggregatorWrapper.PublishOnUIThread(new UpdateEditModeViewMessage());
            }
        }

        public override void GoAndUpdateMainView()
        {
            _onScreenKeyboard.CloseKeyboard();
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(EditModeViewModel)));
            EventAggregatorWrapper.PublishOnUIThread(new UpdateEditModeViewMessage());
        }

        /// <summary>
        /// Nothing is saved here, and DeviceTypeName keeps whatever was typed.
        /// </summary>
        public override void Cancel(object args)
        {
            _onScreenKeyboard.CloseKeyboard();
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(EditRemoteViewModel)));
        }
      
        /// <summary>
        /// A non-blank DeviceTypeName is kept instead of being re-read from the remote, so leftover
        /// text survives when this instance is activated again.
        /// </summary>
        private void RenameDeviceTypeViewModel_Activated(object sender, ActivationEventArgs e)
        {
            if (!String.IsNullOrEmpty(CurrentRemote.Brand))
            {
                if (String.IsNullOrWhiteSpace(DeviceTypeName))
                {
                    DeviceTypeName = CurrentRemote.TypeText;
                }
            }
            else if (String.IsNullOrWhiteSpace(DeviceTypeName))
            {
                DeviceTypeName = CurrentRemote.Name;
            }
        }
    }
}
